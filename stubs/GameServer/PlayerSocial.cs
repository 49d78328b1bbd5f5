// The stand-in game server: a player's friends, the friend requests waiting on the player, and
// the guild the player is in.
using System.Collections.Generic;

namespace GameServer
{
    public partial class Player
    {
        // Uids of friends, and of the players who asked to be friends.
        public readonly List<int> friends = new List<int>();
        public readonly List<int> applies = new List<int>();
        // 0: no guild. The guild score: what the player's guild boss fights brought in.
        public int guildId, guildScore;
    }
}

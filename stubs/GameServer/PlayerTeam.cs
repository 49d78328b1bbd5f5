// The stand-in game server: a player's team battle state: the team score (a new player starts with
// data.json's team.score), the team shop rows bought since the last refresh and the refreshes done.
using System.Collections.Generic;

namespace GameServer
{
    public partial class Player
    {
        public int teamScore = ServerData.Data.GetProperty("team").GetProperty("score").GetInt32();
        public int teamKills, teamRefreshes;
        public readonly List<int> teamBought = new List<int>();
    }
}

// The stand-in game server: a player's arena run (Arena.cs): its status, hero (an ArenaHeroConfig
// id, -1 none), wins and losses, the best run's wins, the drafted cards and what is offered.
using System.Collections.Generic;

namespace GameServer
{
    public partial class Player
    {
        public int arenaStatus = -1, arenaHero = -1, arenaWin, arenaFail, arenaBestWin;
        public readonly Dictionary<int, int> arenaCards = new Dictionary<int, int>();
        public List<int> arenaChoice = new List<int>();
    }
}

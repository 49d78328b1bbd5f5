// The stand-in game server: what the shop keeps per player: the packs' draw times, the shop packs
// bought, the stage unlocks, the limited chest and the payment orders made.
using System.Collections.Generic;

namespace GameServer
{
    public partial class Player
    {
        // Pack id -> { last free single draw, free single draws, last free ten draw } (Unix seconds).
        public readonly Dictionary<int, int[]> drawTimes = new Dictionary<int, int[]>();
        // ShopCardConfig ids bought, StageBuyConfig ids unlocked.
        public readonly List<int> shopCards = new List<int>();
        public readonly List<int> stageTickets = new List<int>();
        // The limited chest (a ShopCardConfig id) and its end time, 0 until its timer starts.
        public int limitChest, chestEndTime;
        // Order numbers of the payments started; none is ever paid here.
        public readonly List<string> orders = new List<string>();
    }
}

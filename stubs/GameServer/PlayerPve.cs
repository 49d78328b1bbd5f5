// The stand-in game server: a player's PvE progress (stars per stage won, the awards claimed, the
// last battle's reward waiting for C2S_BALANCE, the elite stages' attempts).
using System.Collections.Generic;

namespace GameServer
{
    public partial class Player
    {
        // Stars of each stage won, by stageId.
        public readonly Dictionary<int, int> stageStars = new Dictionary<int, int>();
        // The stages whose award was claimed (C2S_STAGE_REWARD).
        public readonly HashSet<int> stageRewarded = new HashSet<int>();
        public tcgNetwork.S2C_StageBattleEndReward pveReward;
        // An elite stage's attempts left (none kept: all of them) and attempts bought, by stageId.
        public readonly Dictionary<int, int> eliteLeft = new Dictionary<int, int>(), eliteBought = new Dictionary<int, int>();
    }
}

// The stand-in game server: a player's quests (the part of Player that Quests.cs serves) and his
// place on the ladder (Ranks.cs reads it; PvP changes it) and his last season's.
using System.Collections.Generic;
using tcgNetwork;

namespace GameServer
{
    public partial class Player
    {
        // The quests held (ChallengeQuestConfig ids, progress, when given), the rerolls left, the
        // last main quest claimed.
        public readonly List<DailyQuestInfo> quests = new List<DailyQuestInfo>();
        public int flushNum, mainQuestDone;
        // The ladder place (a StairConfig ID; the lowest is GlobalConfig STAIR_MINI_LEVEL's) and score.
        public int stair = 1, star, stairScore;
        // The season he was last seen in (Pvp.cs) and his place when his last season ended, with
        // whether he has yet to see its review.
        public int season, lastStair, lastStairScore;
        public bool seasonReview;
    }
}

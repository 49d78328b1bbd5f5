namespace TCG
{
    /// <summary>
    /// A player's place on the ladder as the screens show it: the stair (0 or less stands for the
    /// lowest stair) with its look from the stair table, and the legend score. A player with a
    /// legend score is a legend: he shows the score in place of stars and rank number.
    /// </summary>
    public class RankStair
    {
        public int ID { get; private set; }
        public int StairScore { get; private set; }
        public bool IsFirstTrigger { get; private set; }

        StairInfo m_stairInfo;

        public RankStair(int stair, int stairScore, bool isFirstTrigger = false)
        {
            ID = stair <= 0 ? StairInfo.MIN_LEVEL : stair;
            StairScore = stairScore;
            IsFirstTrigger = isFirstTrigger;
            if (!StaticData.ms_stairlistDic.TryGetValue(ID, out m_stairInfo))
            {
                LogMgr.Log("RankStair: no stair " + ID, UnityEngine.LogType.Error);
            }
        }

        public bool IsLegend
        {
            get { return StairScore > 0; }
        }

        public string BattleName
        {
            get { return m_stairInfo == null ? string.Empty : m_stairInfo.BattleName; }
        }

        public string StairRank
        {
            get { return m_stairInfo == null ? string.Empty : m_stairInfo.StairRank; }
        }

        public int RankNum
        {
            get { return m_stairInfo == null ? 0 : m_stairInfo.RankNum; }
        }

        /// <summary>
        /// 本段星数
        /// </summary>
        public int Star
        {
            get { return m_stairInfo == null ? 0 : m_stairInfo.Star; }
        }
    }
}

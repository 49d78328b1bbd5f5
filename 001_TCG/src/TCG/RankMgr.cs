using System;
using System.Collections.Generic;

namespace TCG
{
    /// <summary>
    /// 排行榜管理：请求排行数据，收到后交给 RankInfos；查看榜上玩家时把详细信息填进该玩家。
    /// A rank entry being watched (RankInfoModule.Watch) sets WatchingRank; the watch answer
    /// names no player, so it fills that entry.
    /// </summary>
    public class RankMgr
    {
        private readonly RankInfosModule m_rankInfos = new RankInfosModule();

        public RankInfosModule RankInfos
        {
            get { return m_rankInfos; }
        }

        public RankInfoModule WatchingRank { get; set; }

        /// <summary>
        /// Selects the rank type shown and asks the server for its list.
        /// </summary>
        public void NetRequireRankInfo(int nTypeID)
        {
            m_rankInfos.TypeID.Value = nTypeID;
            Singleton<NetSender>.Instance.C2S_RANK_INFO(nTypeID);
        }

        public void Process(tcgNetwork.S2C_RankInfo info)
        {
            m_rankInfos.SetRankInfo(info);
        }

        public void ProcessPlayerDetail(tcgNetwork.S2C_WatchInfo info)
        {
            if (WatchingRank == null || WatchingRank.PlayerInfo == null)
                return;

            PlayerInfo.PlayerDetail detail = WatchingRank.PlayerInfo.Detail as PlayerInfo.PlayerDetail;
            if (detail == null)
                return;

            detail.stair = info.stair;
            detail.star = info.star;
            detail.stairScore = info.stairScore;
            detail.bestWin = info.bestWin;
            detail.heroIdList = info.heroIdList;
            detail.strGuildName = info.guildName;
            detail.isDetailInited = true;
            WatchingRank = null;
        }
    }
}

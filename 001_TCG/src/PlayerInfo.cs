/*
 * Holds one player's data: uid, display name, friendship, level, status, vote count, vote
 * permission, icon, and an attached IPlayerDetail. The nested PlayerDetail carries the extra
 * profile values described by its own comments. Views can subscribe to its OnChanged event, which
 * fires only when NotifyChanged is called, so whoever fills a detail must call it afterwards for
 * waiting views to refresh.
 */
using System;
using System.Collections.Generic;
using tcgNetwork;
using TCG;

public class PlayerInfo: DataContainer, IPlayerInfo, IComparable<PlayerInfo>
{
    public event Action<bool> canVoteChanged;

    public PlayerInfo()
    {

    }

    public PlayerDetailLayoutState layoutState { get; set; }

    /// <summary>
    /// 玩家详细信息
    /// </summary>
    public class PlayerDetail : IPlayerDetail
    {
        public event Action<IPlayerDetail> OnChanged;
        public bool isDetailInited { get; set; }

        public PlayerDetail()
        {

        }

        /// <summary>
        /// 玩家英雄列表
        /// </summary>
        public List<int> heroIdList { get; set; }
        /// <summary>
        /// 玩家段位
        /// </summary>
        public int stair { get; set; }
        /// <summary>
        /// 星级
        /// </summary>
        public int star { get; set; }
        /// <summary>
        /// 星级积分
        /// </summary>
        public int stairScore { get; set; }
        /// <summary>
        /// 玩家历史最高连胜纪录
        /// </summary>
        public int bestWin { get; set; }

        /// <summary>
        /// 工会名称
        /// </summary>
        public string strGuildName { get; set; }

        public void Parse(IProto info)
        {
        }

        public void Parse(int nStair, int nStairScore )
        {
        }

        /// <summary>
        /// Tells the views waiting on this detail that it was filled.
        /// </summary>
        public void NotifyChanged()
        {
            // The event field is null while nothing has subscribed, and this check avoids a
            // NullReferenceException in that case, so calling NotifyChanged with no listeners does
            // nothing.
            if (OnChanged != null)
                OnChanged(this);
        }
    }


    #region 数据相关
    public int uid { get; set; }
    public string displayName { get; set; }
    public int friendShip { get; set; }
    public int lv { get; set; }
    public int status { get; set; }
    public int vote { get; set; }

    public int lastTime { get; set; }


    /// <summary>
    /// Typed as the interface, so any IPlayerDetail implementation can be attached; nothing in this
    /// class creates one.
    /// </summary>
    public IPlayerDetail Detail { get; set; }
    public int icon { get; set; }

    /// <summary>
    /// Marks the player as unable to vote by clearing canVote.
    /// </summary>
    public void SetVoted()
    {
        canVote = false;
    }

    public bool showVote
    {
        get
        {
            return false;

        }
    }

    public bool canVote { get; set; }

    #endregion

    #region 排序相关

    public int CompareTo(PlayerInfo other)
    {
        return 0;
    }

    #endregion
}

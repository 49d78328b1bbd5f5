using System;
using System.Collections.Generic;

using TCG;

/// <summary>
/// 七日登录礼包：七天每天一个礼包（SevenLoginConfig 1-7）。
/// The bag of login day N (days since registration, counting the first as 1) becomes claimable on
/// that day. The level reward message's sevenIndex (its rewardIndex counts the level rewards) says
/// how many bags are already taken, in day order.
/// </summary>
public class SevenBagMgr : DataContainer
{
    public const int BAG_DAYS = 7;

    public NumDataHandler<bool> isHaveNew;          // 有可领取的礼包
    public NumDataHandler<bool> isSevenBagOver;     // 七个礼包都已领取

    /// <summary>
    /// The bag of the current login day (the last one after day seven); null before the table
    /// is loaded.
    /// </summary>
    public SevenBagInfo _curbag;

    public Dictionary<int, SevenBagInfo> _seveninfos
    {
        get { return StaticData.ms_SevenInfo; }
    }

    public SevenBagMgr()
    {
        isHaveNew.Value = false;
        isSevenBagOver.Value = false;
    }

    /// <summary>
    /// 1 on the registration day, 2 the day after, and so on (24-hour days of server time).
    /// </summary>
    public int LoginDay
    {
        get { return Math.Max(0, TimeMgr.CurrentTime - Globals.Instance.m_userData.RegisterTime) / (24 * 3600) + 1; }
    }

    public void ProcessLevelReward(tcgNetwork.S2C_LvRewardInfo info)
    {
        int nTaken = Math.Min(info.sevenIndex, BAG_DAYS);
        int nDay = Math.Min(LoginDay, BAG_DAYS);
        bool bHaveNew = false;
        foreach (KeyValuePair<int, SevenBagInfo> kv in _seveninfos)
        {
            kv.Value.HasRetrive.Value = kv.Key <= nTaken;
            kv.Value.CanRetrive.Value = kv.Key <= nDay;
            bHaveNew |= kv.Value.CanRetrive.Value && !kv.Value.HasRetrive.Value;
        }

        SevenBagInfo curBag = null;
        _seveninfos.TryGetValue(nDay, out curBag);
        _curbag = curBag;
        isHaveNew.Value = bHaveNew;
        isSevenBagOver.Value = nTaken >= BAG_DAYS;
        EventManager.SendEvent(GameEvent.EventType.UI_SEVEN_BAG_CHANGED);
    }
}

using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One battle event from the server (tcgNetwork.EventInfo) as the record playback reads it. The
/// small events play in order and are taken off the list as they play.
/// </summary>
public class CliBattleEventData
{
    public int m_nIndex;                // 在包中的位置
    public int m_nknock;                // 1 为连击
    public int m_nBuffID;
    public GameDefine.BATTLE_EVENT_TYPE m_battleEventType;
    public List<CliBatSmallEventData> m_listBatSmallEventInfo = new List<CliBatSmallEventData>();
    public int m_nDeadReason;
    public List<int> m_listDead = new List<int>();          // 死亡的 fighterId
    public List<int> m_listBeforeAtk = new List<int>();     // 攻击前动作的 fighterId

    public void SetData(int nIndex, tcgNetwork.EventInfo info)
    {
        m_nIndex = nIndex;
        if (info == null)
        {
            LogMgr.Log("CliBattleEventData SetData : event " + nIndex + " is null", LogType.Error);
            return;
        }
        m_nknock = info.knock;
        m_nBuffID = info.buffId;
        m_battleEventType = (GameDefine.BATTLE_EVENT_TYPE)info.eventType;
        m_nDeadReason = info.deadReason;
        m_listDead = info.dead;
        m_listBeforeAtk = info.beforeAtk;

        List<tcgNetwork.SmallEventInfo> smallEvents = info.smallEvents;
        for (int i = 0; i < smallEvents.Count; i++)
        {
            if (smallEvents[i] == null)
                continue;
            CliBatSmallEventData smallEvent = new CliBatSmallEventData();
            smallEvent.SetData(smallEvents[i]);
            m_listBatSmallEventInfo.Add(smallEvent);
        }
    }
}

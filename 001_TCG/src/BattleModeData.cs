using UnityEngine;
/// <summary>
/// The battle setting of one stage, looked up by battle ID, with the name its button shows.
/// </summary>
public class BattleModeData
{
    public BattleInfo m_battleInfo;
    public string m_strBattleName;

    public BattleModeData(int nBattleID)
    {
        StaticData.ms_battleConfigListDic.TryGetValue(nBattleID, out m_battleInfo);
        if (m_battleInfo == null)
        {
            LogMgr.Log("BattleModeData : no battle config " + nBattleID, LogType.Warning);
            m_strBattleName = string.Empty;
            return;
        }
        m_strBattleName = m_battleInfo.strBattleName;
    }
}

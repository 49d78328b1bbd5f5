/// <summary>
/// A PvE stage as its entry windows show it: the entry row, the battle fought there (a stage's
/// battle has the stage's ID), the level it opens at, its description and picture.
/// </summary>
public class BattleEnterData
{
    public int m_nID;
    public BattleEnterInfo m_enterInfo;
    public BattleModeData m_modeData;
    public int m_nUnlockLv;
    public string m_strDes;
    public string m_strIcon;        // 图片路径

    public BattleEnterData(int nStageID)
    {
        m_nID = nStageID;
        m_modeData = new BattleModeData(nStageID);
        if (!StaticData.ms_dicEnterInfo.TryGetValue(nStageID, out m_enterInfo))
        {
            LogMgr.Log("BattleEnterData: no stage " + nStageID, UnityEngine.LogType.Error);
            m_enterInfo = new BattleEnterInfo();
            m_strDes = string.Empty;
            m_strIcon = string.Empty;
            return;
        }
        m_nUnlockLv = m_enterInfo.nUnlockLv;
        m_strDes = MessageManager.Instance.GetMessageInfo(m_enterInfo.nDes);
        m_strIcon = m_enterInfo.strAtlasName + "/" + m_enterInfo.strSpriteName;
    }
}

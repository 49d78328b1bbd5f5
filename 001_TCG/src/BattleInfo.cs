using UnityEngine;

/// <summary>
/// One battle's setting (a row of the battle table), matched by the enemy's net ID, which is the
/// stage ID in PvE.
/// </summary>
public class BattleInfo
{
    /// <summary>
    /// Which board grids are open. The table's 0 opens all six; GRID_OPEN_3 only the first three.
    /// </summary>
    public enum GRID_TYPE
    {
        GRID_OPEN_ALL = 0,
        GRID_OPEN_3 = 1,
    }

    public int nID;
    public string strBattleName { get { return MultiLanguageMgr.Instance.GetStr(_strBattleName); } }
    private string _strBattleName;
    public int nBossHide;           // 0 显示对方头像
    public string nBGMID;           // 背景音乐
    public int nResType;            // 场景底图类型
    public int nPlayerOpenTalk;
    public int nEnemyOpenTalk;
    public GRID_TYPE eGridType;
    public int nPresetDeck;         // 0 用自己的卡组
    public string strBossIcon;
    public string strUserHeadIcon;

    public void Parse(tcgData.BattleConfig sData)
    {
        nID = sData.ID;
        _strBattleName = sData.BattleName;
        nBossHide = sData.BossHide;
        nBGMID = sData.BGM;
        nResType = sData.BattleResType;
        nPlayerOpenTalk = sData.OpenTalk_Player;
        nEnemyOpenTalk = sData.OpenTalk_Enemy;
        eGridType = (GRID_TYPE)sData.BattleGridType;
        nPresetDeck = sData.PresetDeck;
        strBossIcon = sData.BossIcon;
        strUserHeadIcon = sData.UserHeadIcon;
    }
}

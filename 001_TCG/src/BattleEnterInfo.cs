using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// One PvE stage (a row of the battle entry table). Parse also fills the static lookups: the stage
/// IDs of each chapter, and the stage ID of each stage number on the normal and the elite line.
/// StaticData clears them before the table is read again.
/// </summary>
public class BattleEnterInfo
{
    /// <summary>
    /// The page the client goes back to after the battle. FALSE_TYPE (0) goes back to the stage
    /// list.
    /// </summary>
    public enum UIBackType
    {
        FALSE_TYPE = 0,     // 回关卡
        GAL = 1,            // 回看板娘
        PVPMENU = 2,        // 回对战菜单
        Guild = 3,          // 回公会
    }

    public static Dictionary<int, ArrayList> m_dicChapterEnter = new Dictionary<int, ArrayList>();     // 章节 -> 关卡ID
    public static Dictionary<int, int> m_dicStageNum = new Dictionary<int, int>();                     // 普通关卡序号 -> 关卡ID
    public static Dictionary<int, int> m_dicDifStageNum = new Dictionary<int, int>();                  // 精英关卡序号 -> 关卡ID

    public int nID;
    public string strEnterName { get { return MultiLanguageMgr.Instance.GetStr(_strEnterName); } }
    private string _strEnterName;
    public int nChapter;
    public int nMapArea;            // 章节内序号
    public int nCampaignID;         // 所属门票(特殊关卡)
    public string strAtlasName;
    public string strSpriteName;
    public int nType;               // CHAPTER_TYPE / PVE_BATTLE_TYPE
    public int nUnlockLv;
    public UIBackType uiBackType;
    public int nStageNum;
    public int nDes;
    public int nRewardItem1;
    public int nRewardItemNum1;
    public int nRewardItem2;
    public int nRewardItemNum2;
    public int nPreStroyID;
    public int nEndStroyId;

    public void Parse(tcgData.BattleEntryConfig sData)
    {
        nID = sData.ID;
        _strEnterName = sData.EntryName;
        nChapter = sData.Chapter;
        nMapArea = sData.MapArea;
        nCampaignID = sData.TicketId;
        strAtlasName = sData.Atlas;
        strSpriteName = sData.Sprite;
        nType = sData.Type;
        nUnlockLv = sData.UnlockLv;
        uiBackType = (UIBackType)sData.UIBackType;
        nStageNum = sData.StageNumber;
        nDes = sData.Describe;
        nRewardItem1 = sData.Reward1;
        nRewardItemNum1 = sData.RewardNum1;
        nRewardItem2 = sData.Reward2;
        nRewardItemNum2 = sData.RewardNum2;
        nPreStroyID = sData.PreStory;
        nEndStroyId = sData.EndStory;

        ArrayList stageIDs;
        if (!m_dicChapterEnter.TryGetValue(nChapter, out stageIDs))
        {
            stageIDs = new ArrayList();
            m_dicChapterEnter[nChapter] = stageIDs;
        }
        stageIDs.Add(nID);

        if (nType == (int)CHAPTER_TYPE.Difficult)
        {
            m_dicDifStageNum[nStageNum] = nID;
        }
        else
        {
            m_dicStageNum[nStageNum] = nID;
        }
    }
}

/*
 * Plain data containers for PVE state. PVECountData holds per-stage buy and remaining counts.
 * PVEData groups star totals, reward settings and lists, the current chapter, level and boss,
 * claimed rewards and ticket shop state. Collections start empty rather than null, so callers can
 * add to them directly.
 */
using System.Collections.Generic;

using tcgNetwork;

using TCG;

/// <summary>
/// Because this is a struct, a value read from m_dicStageCount is a copy; changes take effect only
/// once written back into the dictionary.
/// </summary>
public struct PVECountData
{
    public int m_nBuyCount;
    public int m_nRemainCount;
    public PVECountData(int nBuyCount, int nMaxCount, int nRemainCount)
    {
        m_nBuyCount = nBuyCount;
        m_nRemainCount = nRemainCount;
    }
}

/// <summary>
/// Has no methods; every field is public and is set and read directly.
/// </summary>
public class PVEData
{
    //星星的刷新方式
    public int m_nStarRefType;
    //次数的刷新方式
    public int m_nCountRefType;
    //普通副本的总关卡数
    public int m_nNormalStage;
    //精英副本的总关卡数
    public int m_nEliteStage;
    //快速战斗获得的金币
    public int m_nSweepRewardGold;
    //快速战斗获得的经验
    public int m_nSweepRewardExp;
    //战斗胜利获得的金币
    public int m_nBattleRewardGold;
    //战斗胜利获得金币的次数
    public int m_nBattleRewardGoldCount;
    //战斗胜利获得的经验
    public int m_nBattleRewardExp;
    //战斗胜利友情点
    public int m_nBattleRewardFavor;
    //每个关卡的星星数
    public Dictionary<int, int> m_dicStageStar = new Dictionary<int, int>();
    //每个章节的星星数
    public Dictionary<int, int> m_dicChapterStar = new Dictionary<int, int>();
    //关卡信息dic,key = levelid, value ==关卡行为次数
    public Dictionary<int, PVECountData> m_dicStageCount = new Dictionary<int, PVECountData>();
    //快速战斗界面的奖励列表
    public List<SweepRewardData> m_listSweepRewards = new List<SweepRewardData>();
    //PVE块速战斗界面的类型
    public CHAPTER_TYPE m_curPVE_ChapterType = CHAPTER_TYPE.Normal;
    //Boss 战斗奖励 按怪物Id
    public List<RewardObjectData> m_listBattleReward = new List<RewardObjectData>();
    //当前关卡Id
    public int m_curLevelId;
    //当前章节
    public int m_curPVEChapter = 0;
    //当前BossId
    public int m_nBossId;
    //当前加载剧情Id
    public int m_nPreStroyId;
    //当前加载剧情Id
    public int m_nEndStroyId;
    //战斗胜利收获的星星数
    public int m_nBattleRewardStars;
    //已经领取关卡奖励的章节列表
    public List<int> chapterRewardedList = new List<int>();
    //已经领取关卡每日奖励的章节列表
    public List<int> chapterRewardedDailyList = new List<int>();
    //已经领取的关卡奖励列表
    public List<int> stageRewardedList = new List<int>();
    //门票商店中已经购买的章节列表
    public List<StageTicketInfo> ShopChapterList = new List<StageTicketInfo>();
    //key:TicketInfoId, value:ticket.Index
    public Dictionary<int, int> m_finishedTicketIndex = new Dictionary<int, int>();
    //key:TicketInfoId, value:TicketInfo.boRedeemableStages
    public Dictionary<int, List<int>> m_finishedTicketStageRewardList = new Dictionary<int, List<int>>();
    //副本产出物品
    public List<DrawReward> rewardContent = new List<DrawReward>();
}

using UnityEngine;
using System.Collections.Generic;
using tcgNetwork;

/// <summary>
/// The battle's state: both sides, the round and phase, and the queues the server's battle
/// packets fill for BattleRecord and the battle UI to play. ReInit empties it at the start of
/// each battle.
/// </summary>
public class BattleData : Singleton<BattleData>
{
    public BATTLE_TYPE m_battleType = BATTLE_TYPE.BATTLE_NONE;
    public PVE_BATTLE_TYPE m_pveBattleType;
    public BattleInfo m_battleInfo;
    public BattleEnterInfo m_battleEnterInfo;
    public GameDefine.BATTLE_STATUS m_battleStatus = GameDefine.BATTLE_STATUS.BAT_STA_NONE;

    public CliBatPlayerData m_heroData = new CliBatPlayerData();     // 自己
    public CliBatPlayerData m_enemyData = new CliBatPlayerData();    // 对手

    public int m_nBigRound;                 // 大回合
    public int m_nStartLayoutTime;          // 本回合布阵开始时间(战斗服时间)
    public int m_nBattleStageTime;          // 重连时当前阶段的开始时间
    public int m_nBatResult;                // 1 赢 0 输
    public bool m_bInitLoad;                // 开场怪卡已摆好
    public bool m_bIsReConnect;
    public bool m_bIsLayoutEnd;             // 自己本回合已布阵完毕
    public bool m_bIsRecEmbattlePac;        // 已请求布阵结束，等待服务器
    public bool m_bIsCanChangeHandCard;
    public bool m_bIsReqChangeHandCard;
    public bool m_bIsChangeHandCardOver;
    public bool m_bIsHaveHeroGiantMonInBat;
    public bool m_bIsHaveEnemyGiantMonInBat;

    public List<CardDataVo> m_listChangeNewCards = new List<CardDataVo>();     // 换牌换来的牌
    public List<CardDataVo> m_listKickCards = new List<CardDataVo>();          // 换牌换走的牌
    public Stack<CaradEmbbattleRecord> m_stackCardEmbattleRecord = new Stack<CaradEmbbattleRecord>();
    public List<ReconnectCardEmbbattleRecord> m_listReCoCardEmbattleRecord = new List<ReconnectCardEmbbattleRecord>();
    public Queue<CliBatMonCardData> m_queBattleIniHeroMonData = new Queue<CliBatMonCardData>();
    public Queue<CliBatMonCardData> m_queBattleIniEnemyMonData = new Queue<CliBatMonCardData>();
    public Queue<CliBatMonCardData> m_queueSyncBatMon = new Queue<CliBatMonCardData>();    // 布阵开始时要同步的怪
    public Queue<LayoutCard> m_queBattleEnemyEmbattleRecord = new Queue<LayoutCard>();
    public List<CliBatMonCardData> m_listBattleEnemyMon = new List<CliBatMonCardData>();
    public Queue<BattleCard> m_queEmbattleReturnCardAttChange = new Queue<BattleCard>();
    public Queue<CliBattleEventData> m_queBattleEventShow = new Queue<CliBattleEventData>();
    /// <summary>
    /// A placement start that came while events were still playing; it is applied when they end.
    /// </summary>
    public S2C_StartLayout startLayoutInfo;

    public void ReInit()
    {
        m_battleInfo = null;
        m_battleEnterInfo = null;
        m_battleStatus = GameDefine.BATTLE_STATUS.BAT_STA_NONE;
        m_heroData = new CliBatPlayerData();
        m_enemyData = new CliBatPlayerData();
        m_nBigRound = 0;
        m_nStartLayoutTime = 0;
        m_nBattleStageTime = 0;
        m_nBatResult = 0;
        m_bInitLoad = false;
        m_bIsReConnect = false;
        m_bIsLayoutEnd = false;
        m_bIsRecEmbattlePac = false;
        m_bIsCanChangeHandCard = false;
        m_bIsReqChangeHandCard = false;
        m_bIsChangeHandCardOver = false;
        m_bIsHaveHeroGiantMonInBat = false;
        m_bIsHaveEnemyGiantMonInBat = false;
        m_listChangeNewCards = new List<CardDataVo>();
        m_listKickCards = new List<CardDataVo>();
        m_stackCardEmbattleRecord.Clear();
        m_listReCoCardEmbattleRecord.Clear();
        m_queBattleIniHeroMonData.Clear();
        m_queBattleIniEnemyMonData.Clear();
        m_queueSyncBatMon.Clear();
        m_queBattleEnemyEmbattleRecord.Clear();
        m_listBattleEnemyMon = new List<CliBatMonCardData>();
        m_queEmbattleReturnCardAttChange.Clear();
        m_queBattleEventShow.Clear();
        startLayoutInfo = null;
    }

    /// <summary>
    /// A placement round starts for this client: the round and its start time, both sides' state,
    /// the drawn cards queued for the hand, and the board cards to sync. BattleRecord's
    /// BATTLE_START_EMBATTLE handler then shows it.
    /// </summary>
    public void StartPlayLayoutInfo(S2C_StartLayout info)
    {
        StartLayout(info, m_heroData, m_enemyData);
        EventManager.SendEvent(GameEvent.EventType.BATTLE_START_EMBATTLE);
    }

    /// <summary>
    /// The same for the enemy's side of a record: the drawn cards go to the enemy's hand.
    /// </summary>
    public void StartPlayLayoutEnemyInfo(S2C_StartLayout info)
    {
        StartLayout(info, m_enemyData, m_heroData);
        EventManager.SendEvent(GameEvent.EventType.BATTLE_START_ENEMY_EMBATTLE);
    }

    private void StartLayout(S2C_StartLayout info, CliBatPlayerData self, CliBatPlayerData opp)
    {
        if (info == null)
        {
            LogMgr.Log("BattleData StartLayout : info is null", LogType.Error);
            return;
        }
        m_nBigRound = info.bigRound;
        m_nStartLayoutTime = info.startTime;
        m_bIsLayoutEnd = false;
        m_bIsRecEmbattlePac = false;
        m_stackCardEmbattleRecord.Clear();

        self.UpdateLayoutData(info.fighter, CreateCards(info.handCards), CreateCards(info.surplusCards));
        opp.UpdateLayoutData(info.oppFighter, new List<CardDataVo>(), new List<CardDataVo>());

        List<BattleCard> battleCards = info.battleCards;
        for (int i = 0; i < battleCards.Count; i++)
        {
            CliBatMonCardData monCard = new CliBatMonCardData();
            monCard.SetData(battleCards[i]);
            m_queueSyncBatMon.Enqueue(monCard);
        }

        m_battleStatus = GameDefine.BATTLE_STATUS.BAT_STA_EMBATTLE;
    }

    private List<CardDataVo> CreateCards(List<HandCard> handCards)
    {
        List<CardDataVo> listCards = new List<CardDataVo>();
        for (int i = 0; i < handCards.Count; i++)
        {
            if (handCards[i] == null)
                continue;
            listCards.Add(Singleton<NetManager>.Instance.CreateCardDVByServerData(handCards[i]));
        }
        return listCards;
    }
}

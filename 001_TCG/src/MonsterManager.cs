using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The monsters on the board, both sides. It finds them by fighter ID, by fight position and owner,
/// by grid or by card, creates and removes them, and plays the server's battle steps on them. The
/// step coroutines are run inline by BattleRecord, so each ends when its step is shown.
/// </summary>
public class MonsterManager
{
    public List<MonsterObjData> m_listObjMon = new List<MonsterObjData>();
    public List<EffectPosData> m_listLastAttackerInfo = new List<EffectPosData>();  // 本次攻击的攻击者
    public bool m_bIsAttackShowHit = false;     // 攻击打中，可结算
    public bool m_bIsAttackOver = false;        // 攻击动作结束
    public int m_nOpenNum = 0;                  // 正在翻开的牌数

    private const int GRID_ROW_NUM = 3;         // 每排 3 格: GRID_1-3 前排，GRID_4-6 后排
    private const int SIDE_LEFT = 1;
    private const int SIDE_RIGHT = 2;

    private EffectPosData m_attackPos = null;
    private EffectPosData m_curPos = null;
    private CliBatSmallEventData m_curSmallEvent = null;

    public void Init()
    {
        OnDestroy();
        m_listLastAttackerInfo.Clear();
        m_bIsAttackShowHit = false;
        m_bIsAttackOver = false;
        m_nOpenNum = 0;
    }

    public void OnDestroy()
    {
        for (int i = 0; i < m_listObjMon.Count; i++)
        {
            m_listObjMon[i].OnDead();
        }
        m_listObjMon.Clear();
    }

    #region find

    /// <summary>
    /// By fighter ID when it is known (not 0), else by fight position and owner.
    /// </summary>
    public MonsterObjData GetMonsterObjData(BATTLE_FIGHT_POS bfPos, int nUserID, int nFighterId)
    {
        MonsterObjData monObj = nFighterId != 0 ? GetMonsterObjData(nFighterId) : null;
        if (monObj != null)
            return monObj;
        return m_listObjMon.Find(delegate(MonsterObjData x) { return x.m_bfPos == bfPos && x.m_nUserID == nUserID; });
    }

    public MonsterObjData GetMonsterObjData(int nFighterId)
    {
        return m_listObjMon.Find(delegate(MonsterObjData x) { return x.m_cardMonDataVo != null && x.m_cardMonDataVo.m_nMonsterId == nFighterId; });
    }

    // 按卡牌ID找
    public MonsterObjData GetMonsterObjData(bool bIsHeroSelf, int nCardID)
    {
        return m_listObjMon.Find(delegate(MonsterObjData x) { return x.m_bIsBelongToHero == bIsHeroSelf && x.m_cardMonDataVo != null && x.m_cardMonDataVo.m_nCardId == nCardID; });
    }

    public MonsterObjData GetMonData(GRID_INDEX gridIndex, bool bIsHeroSelf = true)
    {
        return m_listObjMon.Find(delegate(MonsterObjData x) { return x.m_nGridIndex == (int)gridIndex && x.m_bIsBelongToHero == bIsHeroSelf; });
    }

    /// <summary>
    /// The attacker is sent as "userId_position".
    /// </summary>
    public void GetAttackerInfo(string strAttacker, ref BATTLE_FIGHT_POS bfPos, ref int nUserID)
    {
        if (string.IsNullOrEmpty(strAttacker))
            return;
        string[] arr = strAttacker.Split('_');
        int nPos;
        if (arr.Length < 2 || !int.TryParse(arr[0], out nUserID) || !int.TryParse(arr[1], out nPos))
        {
            LogMgr.Log("MonsterManager : bad attacker " + strAttacker, LogType.Error);
            return;
        }
        bfPos = (BATTLE_FIGHT_POS)nPos;
    }

    public EffectPosData GetAttackPos()
    {
        return m_attackPos;
    }

    public EffectPosData GetCurPos()
    {
        return m_curPos;
    }

    #endregion

    #region grid

    /// <summary>
    /// The grid a monster pushed to one side (1 left, 2 right) goes to, in its row; GRID_NONE at the
    /// row's end.
    /// </summary>
    private GRID_INDEX GetSideGrid(GRID_INDEX gridIndex, int nSide)
    {
        int nGrid = (int)gridIndex;
        if (nGrid < (int)GRID_INDEX.GRID_1 || nGrid > (int)GRID_INDEX.GRID_6)
            return GRID_INDEX.GRID_NONE;
        int nCol = nGrid % GRID_ROW_NUM;
        if (nSide == SIDE_LEFT && nCol > 0)
            return (GRID_INDEX)(nGrid - 1);
        if (nSide == SIDE_RIGHT && nCol < GRID_ROW_NUM - 1)
            return (GRID_INDEX)(nGrid + 1);
        return GRID_INDEX.GRID_NONE;
    }

    private bool IsGridOpen(BattleInfo battleInfo, GRID_INDEX gridIndex)
    {
        if (battleInfo != null && battleInfo.eGridType == BattleInfo.GRID_TYPE.GRID_OPEN_3)
            return gridIndex >= GRID_INDEX.GRID_1 && gridIndex <= GRID_INDEX.GRID_3;
        return gridIndex >= GRID_INDEX.GRID_1 && gridIndex <= GRID_INDEX.GRID_6;
    }

    public BATTLE_FIGHT_POS GetPosByGridSide(GRID_INDEX gridIndex, int nSide)
    {
        GRID_INDEX sideGrid = GetSideGrid(gridIndex, nSide);
        return sideGrid == GRID_INDEX.GRID_NONE ? BATTLE_FIGHT_POS.FIGHT_POS_NONE : (BATTLE_FIGHT_POS)((int)sideGrid + 1);
    }

    /// <summary>
    /// Whether the hero's monster on gridIndex can be pushed to that side: the grid there must be
    /// open and empty. turnIndex gets that grid, nTempSide the side sent to the server.
    /// </summary>
    public bool CheckSide(BattleInfo battleInfo, GRID_INDEX gridIndex, int nSide, ref GRID_INDEX turnIndex, ref int nTempSide)
    {
        GRID_INDEX sideGrid = GetSideGrid(gridIndex, nSide);
        if (sideGrid == GRID_INDEX.GRID_NONE || !IsGridOpen(battleInfo, sideGrid) || GetMonData(sideGrid, true) != null)
            return false;
        turnIndex = sideGrid;
        nTempSide = nSide;
        return true;
    }

    /// <summary>
    /// The grids (one-based) a hero monster may move to: the open empty grids beside it and the one
    /// behind or before it.
    /// </summary>
    public ArrayList GRID_INDEXTYPE(GRID_INDEX gridIndex)
    {
        ArrayList gridArray = new ArrayList();
        int nGrid = (int)gridIndex;
        if (nGrid < (int)GRID_INDEX.GRID_1 || nGrid > (int)GRID_INDEX.GRID_6)
            return gridArray;
        GRID_INDEX[] arrNear = new GRID_INDEX[]
        {
            GetSideGrid(gridIndex, SIDE_LEFT),
            GetSideGrid(gridIndex, SIDE_RIGHT),
            (GRID_INDEX)((nGrid + GRID_ROW_NUM) % (GRID_ROW_NUM * 2)),
        };
        for (int i = 0; i < arrNear.Length; i++)
        {
            if (arrNear[i] == GRID_INDEX.GRID_NONE || !IsGridOpen(BattleData.Instance.m_battleInfo, arrNear[i]))
                continue;
            if (GetMonData(arrNear[i], true) != null)
                continue;
            gridArray.Add((int)arrNear[i] + 1);
        }
        return gridArray;
    }

    #endregion

    #region create and remove

    /// <summary>
    /// A hand card played to a grid. Face down (OPEN_STATE_CLOSE) it shows its card back only.
    /// </summary>
    public MonsterObjData CreateMon(int nGridIndex, CardDataVo cardDataVo, bool bIsHero, MONSTER_SHOW_STATE showState)
    {
        CardMonsterDataVo monVo = new CardMonsterDataVo(cardDataVo.m_nCardId);
        monVo.m_nCardIndex = cardDataVo.m_nCardIndex;
        monVo.m_nCurAtk = cardDataVo.m_nCurAtk;
        monVo.m_nCurDef = cardDataVo.m_nCurDef;
        monVo.m_nMaxHp = cardDataVo.m_nCurDef;
        monVo.m_bIsHeroCard = cardDataVo.m_bIsHeroCard;
        monVo.m_listEquip = cardDataVo.m_listEquip;

        CliBatPlayerData owner = bIsHero ? BattleData.Instance.m_heroData : BattleData.Instance.m_enemyData;
        MonsterObjData monObj = new MonsterObjData(nGridIndex, owner.m_nNetId, bIsHero, monVo);
        CreateMonObj(monObj, showState);
        return monObj;
    }

    /// <summary>
    /// A monster the server reports (opening board, summon, transform).
    /// </summary>
    public MonsterObjData CreateMon(CliBatMonCardData batMonData, MONSTER_SHOW_STATE showState)
    {
        CardMonsterDataVo monVo = new CardMonsterDataVo(batMonData.m_nCardId);
        monVo.m_nMonsterId = batMonData.m_nFighterId;
        monVo.m_nCurAtk = batMonData.m_nAtk;
        monVo.m_nCurDef = batMonData.m_nHp;
        monVo.m_nMaxHp = batMonData.m_nMaxHp;
        monVo.m_bIsHeroCard = batMonData.m_bIsHeroCard;
        monVo.m_listEquip = batMonData.m_listEquip;

        bool bIsHero = batMonData.m_nUserID == BattleData.Instance.m_heroData.m_nNetId;
        MonsterObjData monObj = new MonsterObjData(batMonData.m_nPosition - 1, batMonData.m_nUserID, bIsHero, monVo);
        monObj.UpdateBuffList(batMonData.m_listBuff);
        CreateMonObj(monObj, showState);
        return monObj;
    }

    private void CreateMonObj(MonsterObjData monObj, MONSTER_SHOW_STATE showState)
    {
        string strPath = monObj.m_bIsGiantMon ? ResDefine.CARD_GIANT_MONSTER_PREFAB_PATH : ResDefine.CARD_MONSTER_PREFAB_PATH;
        GameObject prefab = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(strPath);
        GameObject monGameObj = GameObject.Instantiate(prefab, monObj.m_vecOriginPos, Quaternion.identity) as GameObject;
        monObj.m_objCardMon = monGameObj.GetComponent<CardMonster>();
        monObj.m_objCardMon.SetCardData(monObj, m_listObjMon.Count);

        if (showState == MONSTER_SHOW_STATE.OPEN_STATE_CLOSE)
        {
            prefab = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(ResDefine.CARD_BACK_PREFAB_PATH);
            GameObject backGameObj = GameObject.Instantiate(prefab, monObj.m_vecCardBackDropPos, monObj.m_QuatCardBackRot) as GameObject;
            monObj.m_objCardMonBack = backGameObj.GetComponent<CardBack>();
            monObj.m_objCardMonBack.SetCardData(monObj);
            monObj.m_objCardMonBack.SetRQOffset(m_listObjMon.Count);
            monObj.m_objCardMonBack.OnDropDown();
            monGameObj.SetActive(false);
        }

        if (monObj.m_bIsGiantMon)
        {
            if (monObj.m_bIsBelongToHero)
                BattleData.Instance.m_bIsHaveHeroGiantMonInBat = true;
            else
                BattleData.Instance.m_bIsHaveEnemyGiantMonInBat = true;
        }
        m_listObjMon.Add(monObj);
    }

    /// <summary>
    /// Takes the monster off the board; with bIsPlayDead its objects go too. eventType is sent
    /// when it is gone.
    /// </summary>
    public void KillMonObjData(MonsterObjData monObj, GameEvent.EventType eventType = GameEvent.EventType.None, bool bIsPlayDead = true)
    {
        if (monObj == null)
            return;
        m_listObjMon.Remove(monObj);
        if (monObj.m_bIsGiantMon)
        {
            if (monObj.m_bIsBelongToHero)
                BattleData.Instance.m_bIsHaveHeroGiantMonInBat = false;
            else
                BattleData.Instance.m_bIsHaveEnemyGiantMonInBat = false;
        }
        monObj.OnDead();
        if (eventType != GameEvent.EventType.None)
        {
            EventManager.SendEvent(eventType);
        }
    }

    // 怪物收回手牌
    public IEnumerator CallBackMonObjData(MonsterObjData monObj)
    {
        if (monObj != null && monObj.m_objCardMonBack != null && monObj.m_objCardMonBack.gameObject.activeSelf)
        {
            OnCallBackToHand(monObj);
            yield break;
        }
        KillMonObjData(monObj);
        yield return null;
    }

    // 盖着的牌收回手牌
    public void OnCallBackToHand(MonsterObjData monObj)
    {
        if (monObj == null)
            return;
        m_listObjMon.Remove(monObj);
        if (monObj.m_objCardMonBack == null)
        {
            monObj.OnDead();
            return;
        }
        monObj.m_objCardMonBack.OnCallBackToHand(delegate(object[] args)
        {
            monObj.OnDead();
        });
    }

    #endregion

    #region battle steps

    public void OnHit(CliBatMonCardData batMonData)
    {
        MonsterObjData monObj = GetMonsterObjData((BATTLE_FIGHT_POS)batMonData.m_nPosition, batMonData.m_nUserID, batMonData.m_nFighterId);
        if (monObj == null)
            return;
        if (monObj.m_objCardMon != null)
        {
            monObj.m_objCardMon.OnUpdateAttr(batMonData);
        }
        monObj.UpdateBuffList(batMonData.m_listBuff);
        m_curPos = MakePosData(monObj.m_vecOriginPos, monObj.m_bIsBelongToHero, monObj.m_bfPos);
    }

    // 布阵返回的属性变化
    public void ChangeCardAtt(tcgNetwork.BattleCard battleCard)
    {
        CliBatMonCardData batMonData = new CliBatMonCardData();
        batMonData.SetData(battleCard);
        OnHit(batMonData);
    }

    /// <summary>
    /// Opens the face-down monsters the step names: the card back goes and the monster shows with
    /// the server's card and numbers.
    /// </summary>
    public IEnumerator OnEventOpen(CliBatSmallEventData smallEvent)
    {
        for (int i = 0; i < smallEvent.m_listBatMonCards.Count; i++)
        {
            CliBatMonCardData batMonData = smallEvent.m_listBatMonCards[i];
            if (batMonData.m_nPosition == (int)BATTLE_FIGHT_POS.FIGHT_POS_PLAYER)
                continue;
            MonsterObjData monObj = GetMonsterObjData((BATTLE_FIGHT_POS)batMonData.m_nPosition, batMonData.m_nUserID, batMonData.m_nFighterId);
            if (monObj == null)
            {
                CreateMon(batMonData, MONSTER_SHOW_STATE.OPEN_STATE_OPEN);
                continue;
            }
            m_nOpenNum++;
            if (monObj.m_cardMonDataVo == null || monObj.m_cardMonDataVo.m_nCardId != batMonData.m_nCardId)
            {
                monObj.m_cardMonDataVo = new CardMonsterDataVo(batMonData.m_nCardId);
            }
            monObj.m_cardMonDataVo.m_nMonsterId = batMonData.m_nFighterId;
            monObj.m_cardMonDataVo.m_bIsHeroCard = batMonData.m_bIsHeroCard;
            if (monObj.m_objCardMonBack != null)
            {
                monObj.m_objCardMonBack.OnDead();
                monObj.m_objCardMonBack = null;
            }
            if (monObj.m_objCardMon != null)
            {
                monObj.m_objCardMon.gameObject.SetActive(true);
                monObj.m_objCardMon.OnUpdateAttr(batMonData);
            }
            monObj.UpdateBuffList(batMonData.m_listBuff);
            m_nOpenNum--;
        }
        yield return null;
    }

    /// <summary>
    /// Sets the attacker and target places the effects fly between. The hit frame and the end of the
    /// attack are shown at once.
    /// </summary>
    public void OnEventAtack(CliBatSmallEventData smallEvent, bool bIsDouble)
    {
        SetAttackPos(smallEvent);
        if (m_attackPos != null)
        {
            m_listLastAttackerInfo.Add(m_attackPos);
        }
        m_bIsAttackShowHit = true;
        m_bIsAttackOver = true;
    }

    public IEnumerator OnCheckSneak2(CliBatSmallEventData smallEvent)
    {
        SetAttackPos(smallEvent);
        yield return null;
    }

    public IEnumerator OnCheckSneak3(CliBatSmallEventData smallEvent)
    {
        SetAttackPos(smallEvent);
        yield return null;
    }

    // 吸血: the attacker's life as the server left it
    public IEnumerator OnSuckBlood(CliBatSmallEventData smallEvent, bool bIsEffect)
    {
        if (smallEvent != null && (smallEvent.m_nSuckBlood != 0 || smallEvent.m_nSuckBlood2 != 0))
        {
            for (int i = 0; i < smallEvent.m_listBatMonCards.Count; i++)
            {
                OnHit(smallEvent.m_listBatMonCards[i]);
            }
        }
        yield return null;
    }

    public IEnumerator PlaySpecialEffect(CliBattleEventData battleEvent)
    {
        yield return null;
    }

    public IEnumerator ProcessPreAttackEffect(CliBattleEventData battleEvent, CliBatSmallEventData smallEvent)
    {
        SetAttackPos(smallEvent);
        yield return null;
    }

    /// <summary>
    /// Keeps the step for the effects that read it later (OnEffectCall) and sets its places.
    /// </summary>
    public IEnumerator ProcessEffect(CliBattleEventData battleEvent, CliBatSmallEventData smallEvent, bool bIsShow)
    {
        m_curSmallEvent = smallEvent;
        SetAttackPos(smallEvent);
        yield return null;
    }

    public IEnumerator OnGiantMonProcess(CliBatSmallEventData smallEvent, int nBuffID)
    {
        m_curSmallEvent = smallEvent;
        SetAttackPos(smallEvent);
        yield return null;
    }

    // 召唤: the step's monsters not yet on the board come on
    public void OnEffectCall()
    {
        if (m_curSmallEvent == null)
            return;
        for (int i = 0; i < m_curSmallEvent.m_listBatMonCards.Count; i++)
        {
            CliBatMonCardData batMonData = m_curSmallEvent.m_listBatMonCards[i];
            if (batMonData.m_nPosition == (int)BATTLE_FIGHT_POS.FIGHT_POS_PLAYER)
                continue;
            if (GetMonsterObjData((BATTLE_FIGHT_POS)batMonData.m_nPosition, batMonData.m_nUserID, batMonData.m_nFighterId) == null)
            {
                CreateMon(batMonData, MONSTER_SHOW_STATE.OPEN_STATE_SHOW);
            }
        }
    }

    // 复活
    public IEnumerator OnEffectRelive(CliBatSmallEventData smallEvent)
    {
        m_curSmallEvent = smallEvent;
        OnEffectCall();
        yield return null;
    }

    /// <summary>
    /// The event's dead fighters leave the board.
    /// </summary>
    public IEnumerator ProcessDead(CliBattleEventData battleEvent)
    {
        for (int i = 0; i < battleEvent.m_listDead.Count; i++)
        {
            KillMonObjData(GetMonsterObjData(battleEvent.m_listDead[i]));
        }
        yield return null;
    }

    /// <summary>
    /// A pre-attack plays when the step's attacker is a monster on the board.
    /// </summary>
    public bool IsCanPreAttack(CliBattleEventData battleEvent, CliBatSmallEventData smallEvent, ref BATTLE_FIGHT_POS bfPos, ref int nUserID)
    {
        if (smallEvent == null)
            return false;
        GetAttackerInfo(smallEvent.m_strAttacker, ref bfPos, ref nUserID);
        return bfPos >= BATTLE_FIGHT_POS.FIGHT_POS_1 && GetMonsterObjData(bfPos, nUserID, 0) != null;
    }

    /// <summary>
    /// Puts the monsters back on their places; FIGHT_POS_NONE does all of them.
    /// </summary>
    public void OnRestore(BATTLE_FIGHT_POS bfPos)
    {
        for (int i = 0; i < m_listObjMon.Count; i++)
        {
            if (bfPos == BATTLE_FIGHT_POS.FIGHT_POS_NONE || m_listObjMon[i].m_bfPos == bfPos)
            {
                m_listObjMon[i].OnRestore();
            }
        }
    }

    /// <summary>
    /// Shows or hides the hero-card monsters of one side (1 the hero's, 2 the enemy's).
    /// </summary>
    public void ShowOrHide(int nType, bool bIsShow)
    {
        bool bIsHeroSide = nType == 1;
        for (int i = 0; i < m_listObjMon.Count; i++)
        {
            MonsterObjData monObj = m_listObjMon[i];
            if (monObj.m_bIsBelongToHero != bIsHeroSide || monObj.m_cardMonDataVo == null || !monObj.m_cardMonDataVo.m_bIsHeroCard)
                continue;
            if (monObj.m_objCardMon != null)
            {
                monObj.m_objCardMon.gameObject.SetActive(bIsShow);
            }
        }
    }

    /// <summary>
    /// Marks the hero's monsters that may move this round (a move-card buff) with the move effect.
    /// </summary>
    public void ShowMoveCardEffect()
    {
        for (int i = 0; i < m_listObjMon.Count; i++)
        {
            MonsterObjData monObj = m_listObjMon[i];
            if (!monObj.m_bIsBelongToHero || monObj.m_objCardMon == null || !HasBuffEffect(monObj, GameDefine.BATTLE_EFFECT_TYPE.EFFECT_MOVE_CARD))
                continue;
            EffectManager.Inatance.AddBuffEffect(100003, monObj.m_objCardMon.m_cardMonfab, monObj.m_objCardMon.m_objEffectNode, monObj.m_objCardMon.m_RQEffectFront);
        }
    }

    /// <summary>
    /// A new placement round: last round's moves are settled, so no monster is still marked moving.
    /// </summary>
    public void UpdateMonSleepState()
    {
        for (int i = 0; i < m_listObjMon.Count; i++)
        {
            MonsterObjData monObj = m_listObjMon[i];
            if (monObj.m_objCardMon != null && monObj.m_objCardMon.m_IsMoveCard)
            {
                monObj.m_objCardMon.m_IsMoveCard = false;
            }
        }
    }

    /// <summary>
    /// Plays the next placement of the layout record for the enemy; false when none is left.
    /// </summary>
    public bool PlayEnemyEmbattleRecord()
    {
        return PlayEmbattleRecord(false);
    }

    public bool PlayHerobattleRecord()
    {
        return PlayEmbattleRecord(true);
    }

    /// <summary>
    /// One placement: the card (found in that side's hand by its index, or unknown while face down)
    /// goes face down to its grid, pushing the monster there to the placement's side.
    /// </summary>
    private bool PlayEmbattleRecord(bool bIsHero)
    {
        Queue<tcgNetwork.LayoutCard> queRecord = BattleData.Instance.m_queBattleEnemyEmbattleRecord;
        if (queRecord.Count == 0)
            return false;

        tcgNetwork.LayoutCard layoutCard = queRecord.Dequeue();
        CliBatPlayerData owner = bIsHero ? BattleData.Instance.m_heroData : BattleData.Instance.m_enemyData;
        CardDataVo cardDataVo = owner.m_listHandCards.Find(delegate(CardDataVo x) { return x.m_nCardIndex == layoutCard.cardIndex; });
        if (cardDataVo != null)
        {
            owner.m_listHandCards.Remove(cardDataVo);
        }
        else
        {
            cardDataVo = new CardDataVo(0);
            cardDataVo.m_nCardIndex = layoutCard.cardIndex;
        }

        GRID_INDEX gridIndex = (GRID_INDEX)(layoutCard.position - 1);
        MonsterObjData pushMon = m_listObjMon.Find(delegate(MonsterObjData x) { return x.m_nGridIndex == (int)gridIndex && x.m_bIsBelongToHero == bIsHero; });
        if (pushMon != null && layoutCard.side > 0)
        {
            GRID_INDEX sideGrid = GetSideGrid(gridIndex, layoutCard.side);
            if (sideGrid != GRID_INDEX.GRID_NONE)
            {
                pushMon.ReSetTransform((int)sideGrid);
            }
        }

        CreateMon((int)gridIndex, cardDataVo, bIsHero, MONSTER_SHOW_STATE.OPEN_STATE_CLOSE);
        if (!bIsHero)
        {
            owner.m_nCardNum = owner.m_nCardNum - 1 < 0 ? 0 : owner.m_nCardNum - 1;
        }
        return true;
    }

    #endregion

    private bool HasBuffEffect(MonsterObjData monObj, GameDefine.BATTLE_EFFECT_TYPE effectType)
    {
        for (int i = 0; i < monObj.m_listBuffID.Count; i++)
        {
            if (BattleRecord.GetBuffEffectType(monObj.m_listBuffID[i]) == effectType)
                return true;
        }
        return false;
    }

    private void SetAttackPos(CliBatSmallEventData smallEvent)
    {
        if (smallEvent == null)
            return;
        BATTLE_FIGHT_POS bfPos = BATTLE_FIGHT_POS.FIGHT_POS_NONE;
        int nUserID = 0;
        GetAttackerInfo(smallEvent.m_strAttacker, ref bfPos, ref nUserID);
        m_attackPos = GetPosData(bfPos, nUserID);
        if (smallEvent.m_listBatMonCards.Count > 0)
        {
            CliBatMonCardData target = smallEvent.m_listBatMonCards[0];
            m_curPos = GetPosData((BATTLE_FIGHT_POS)target.m_nPosition, target.m_nUserID);
        }
    }

    private EffectPosData GetPosData(BATTLE_FIGHT_POS bfPos, int nUserID)
    {
        bool bIsHero = nUserID == BattleData.Instance.m_heroData.m_nNetId;
        if (bfPos == BATTLE_FIGHT_POS.FIGHT_POS_PLAYER)
        {
            return MakePosData(bIsHero ? EffectManager.DOWN_PLAYER_EFFECT_POS : EffectManager.UP_PLAYER_EFFECT_POS, bIsHero, bfPos);
        }
        MonsterObjData monObj = GetMonsterObjData(bfPos, nUserID, 0);
        return monObj == null ? null : MakePosData(monObj.m_vecOriginPos, monObj.m_bIsBelongToHero, bfPos);
    }

    private EffectPosData MakePosData(Vector3 vecPos, bool bIsBelongToHero, BATTLE_FIGHT_POS bfPos)
    {
        EffectPosData posData = new EffectPosData();
        posData.m_vecPos = vecPos;
        posData.m_bIsBelongToHero = bIsBelongToHero;
        posData.m_targetPos = bfPos;
        return posData;
    }
}

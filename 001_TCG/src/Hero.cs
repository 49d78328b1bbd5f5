/*
 * Manages the local player's hand as BaseCard objects created from CardDataVo entries and held in
 * m_curlistHandCard, in layout order; most add and remove methods also update
 * BattleData.Instance.m_heroData.m_listHandCards. The opening hand uses four selection slots:
 * InitCard fills them, InitCardMoveOut frees the slots of kicked cards and InitCardMoveIn hands
 * the freed slots to replacements, so those calls run in that order. TakeCardToHand recomputes the
 * fan layout for the whole hand and also runs on an event. The two event handlers registered in
 * the constructor are removed in OnDestroy.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class Hero : IPlayer
{
    /// <summary>
    /// List order is the left-to-right layout order and the render-queue offset used by
    /// TakeCardToHand.
    /// </summary>
    public List<BaseCard> m_curlistHandCard; //手中卡牌信息
    /// <summary>
    /// FIFO of pending returned cards: GainReturnHandCard appends and GainReturnHandCardEffOver
    /// takes the head.
    /// </summary>
    private List<ReturnCardData> m_listReturnCardData; //返回的卡数组

    /// <summary>
    /// Four slots for the opening-hand selection. An m_nCardIndexId of 0 marks a free slot;
    /// InitCardMoveOut frees slots and InitCardMoveIn fills the first free one.
    /// </summary>
    private SelCardPosData[] SEL_CARD_POS = new SelCardPosData[]
    {
        new SelCardPosData(new Vector3(-2f, 2.5f, 13f)),
        new SelCardPosData(new Vector3(2f, 2.5f, 13f)),
        new SelCardPosData(new Vector3(-2f, -3f, 13f)),
        new SelCardPosData(new Vector3(2f, -3f, 13f))
    };

    /// <summary>
    /// Cleared by the card-based AddNewHandCard, GainHandCard and LostHandCard, and set again only
    /// by the BATTLE_EVENT_CARD_TRACK_PLAY_OVER handler.
    /// </summary>
    public bool m_bIsCardTrackPlayOver; //牌回手动画播放完毕

    /// <summary>
    /// Registers two EventManager handlers; OnDestroy removes exactly these two.
    /// </summary>
    public Hero()
    {
        m_playerType = GameDefine.PLAYER_TYPE.HERO;
        m_curlistHandCard = new List<BaseCard>();
        m_listReturnCardData = new List<ReturnCardData>();

        //事件注册
        EventManager.RegisterEvent(GameEvent.EventType.BATTLE_CARD_ON_POS_REFRESH, OnCardRefresh);
        EventManager.RegisterEvent(GameEvent.EventType.BATTLE_EVENT_CARD_TRACK_PLAY_OVER, OnCardTrackPlayOver);
    }

    public void OnDestroy()
    {
        //移除事件
        EventManager.UnRegisterEvent(GameEvent.EventType.BATTLE_CARD_ON_POS_REFRESH, OnCardRefresh);
        EventManager.UnRegisterEvent(GameEvent.EventType.BATTLE_EVENT_CARD_TRACK_PLAY_OVER, OnCardTrackPlayOver);
    }

    //根据数据取卡牌
    public BaseCard GetCard(CliBatHandCardData cliBHCD)
    {
        // Returns the first hand card whose card id and card index both match. Null entries and
        // cards without data are skipped, and null is returned when nothing matches.
        if (null == m_curlistHandCard || m_curlistHandCard.Count == 0)
        {
            return null;
        }

        for (int i = 0; i < m_curlistHandCard.Count; ++i)
        {
            BaseCard curCard = m_curlistHandCard[i];

            if (curCard == null || curCard.m_cardDataVo == null)
            {
                continue;
            }
            if (cliBHCD.m_nCardId != curCard.m_cardDataVo.m_nCardId)
            {
                continue;
            }
            if (cliBHCD.m_nCardIndex != curCard.m_cardDataVo.m_nCardIndex)
            {
                continue;
            }

            return curCard;
        }

        return null;
    }

    /// <summary>
    /// Returns the first hand card with the given id, where id 0 matches any card. With
    /// bIsMustCanUse set, cards whose m_bIsCanMove is false are skipped, so GetCard(0, true)
    /// returns the leftmost movable card.
    /// </summary>
    public BaseCard GetCard(int nCardID, bool bIsMustCanUse = false)
    {
        if (null == m_curlistHandCard || m_curlistHandCard.Count == 0)
        {
            return null;
        }

        for (int i = 0; i < m_curlistHandCard.Count; ++i)
        {
            BaseCard curCard = m_curlistHandCard[i];

            if (curCard == null || curCard.m_cardDataVo == null)
            {
                continue;
            }
            if (nCardID != 0 && nCardID != curCard.m_cardDataVo.m_nCardId)
            {
                continue;
            }
            if (bIsMustCanUse && !curCard.m_bIsCanMove)
            {
                continue;
            }

            return curCard;
        }

        return null;   
    }

    /// <summary>初始化卡牌</summary>
    public bool InitCard()
    {
        // Builds one card object per non-null entry of the hero's hand data, using the list
        // position as the render offset. Returns false when that list is null or empty.
        List<CardDataVo> curlistCard = BattleData.Instance.m_heroData.m_listHandCards;

        if (null == curlistCard || 0 == curlistCard.Count)
        {
            return false;
        }

        for (int i = 0; i < curlistCard.Count; ++i)
        {
            CardDataVo cardData = curlistCard[i];
            if (cardData != null)
            {
                BaseCard curBaseCard = CreateBaseCard(cardData, i);
                m_curlistHandCard.Add(curBaseCard);

                // Only the first four cards get a selection slot and the selection display; later
                // cards join the hand without either.
                if (SEL_CARD_POS != null && i < SEL_CARD_POS.Length)
                {
                    SEL_CARD_POS[i].m_nCardIndexId = cardData.m_nCardIndex;
                    curBaseCard.OnSelectShow(i);
                }
            }
        }

        // The start-battle effect is hidden here; RefreshStartEffect later decides whether to show
        // it.
        EventManager.SendEvent(GameEvent.EventType.SHOW_START_BATTLE_EFFECT, new object[] { false });

        return true;
    }

    /// <summary>替换手牌开始离场</summary>
    public void InitCardMoveOut()
    {
        // For each kicked card, the matching hand card releases its slot, starts its move-out
        // animation with that slot and the kicked count, and leaves the hand. Breaking right after
        // Remove keeps the inner loop from using a shifted index.
        for (int j = 0; j < BattleData.Instance.m_listKickCards.Count; ++j)
        {
            for (int i = 0; i < m_curlistHandCard.Count; ++i)
            {
                BaseCard curCard = m_curlistHandCard[i];

                if (curCard == null)
                {
                    continue;
                }
                if (BattleData.Instance.m_listKickCards[j].m_nCardIndex != curCard.m_cardDataVo.m_nCardIndex)
                {
                    continue;
                }

                // nSelIndex keeps the slot that held the card; resetting the slot to 0 lets
                // InitCardMoveIn refill it.
                int nSelIndex = 0;
                for (nSelIndex = 0; nSelIndex < SEL_CARD_POS.Length; ++nSelIndex)
                {
                    if (SEL_CARD_POS[nSelIndex].m_nCardIndexId != curCard.m_cardDataVo.m_nCardIndex)
                    {
                        continue;
                    }

                    SEL_CARD_POS[nSelIndex].m_nCardIndexId = 0;
                    break;
                }

                curCard.OnReplaceMoveOut(nSelIndex, BattleData.Instance.m_listKickCards.Count);
                m_curlistHandCard.Remove(curCard);

                break;
            }
        }
    }

    /// <summary>Record替换手牌开始离场</summary>
    public void InitCardMoveOutForRecord()
    {
        // Same steps as InitCardMoveOut, but matched against m_listChangeNewCards instead of the
        // kicked list, and it finishes by scheduling RECORD_PLAYOVER.
        for (int j = 0; j < BattleData.Instance.m_listChangeNewCards.Count; ++j)
        {
            for (int i = 0; i < m_curlistHandCard.Count; ++i)
            {
                BaseCard curCard = m_curlistHandCard[i];

                if (curCard == null)
                {
                    continue;
                }
                if (BattleData.Instance.m_listChangeNewCards[j].m_nCardIndex != curCard.m_cardDataVo.m_nCardIndex)
                {
                    continue;
                }

                int nSelIndex = 0;
                for (nSelIndex = 0; nSelIndex < SEL_CARD_POS.Length; ++nSelIndex)
                {
                    if (SEL_CARD_POS[nSelIndex].m_nCardIndexId != curCard.m_cardDataVo.m_nCardIndex)
                    {
                        continue;
                    }

                    SEL_CARD_POS[nSelIndex].m_nCardIndexId = 0;
                    break;
                }

                curCard.OnReplaceMoveOut(nSelIndex, BattleData.Instance.m_listChangeNewCards.Count);
                m_curlistHandCard.Remove(curCard);

                break;
            }
        }

        // RECORD_PLAYOVER is raised after 2 s plus 1 s per replaced card, for example 5 s for
        // three cards.
        TCGTimer.Timer.AddTimeListener(() =>
            {
                EventManager.SendEvent(GameEvent.EventType.RECORD_PLAYOVER);
            }
                , 2f + 1.0f * BattleData.Instance.m_listChangeNewCards.Count, TCGTimer.TimerListerType.NULL);
    }

    /// <summary>替换手牌开始入场</summary>
    public void InitCardMoveIn()
    {
        // Each replacement joins the hand, takes the first slot whose id is 0, and animates into
        // it with the total replacement count. If no slot is free, the card still joins the hand
        // but gets no move-in call.
        List<CardDataVo> curlistCard = BattleData.Instance.m_listChangeNewCards;

        for (int i = 0; i < curlistCard.Count; ++i)
        {
            CardDataVo cardData = curlistCard[i];
            if (cardData == null)
            {
                continue;
            }

            BaseCard curBaseCard = CreateBaseCard(cardData, i);
            m_curlistHandCard.Add(curBaseCard);

            for (int j = 0; j < SEL_CARD_POS.Length; ++j)
            {
                if (0 != SEL_CARD_POS[j].m_nCardIndexId)
                {
                    continue;
                }

                SEL_CARD_POS[j].m_nCardIndexId = cardData.m_nCardIndex;
                curBaseCard.OnReplaceMoveIn(j, curlistCard.Count);

                break;
            }
        }
    }

    /// <summary>
    /// Handler for BATTLE_CARD_ON_POS_REFRESH. It relays to the layout with no follow-up event.
    /// </summary>
    private void OnCardRefresh(object[] args)
    {
        TakeCardToHand();
    }

    /// <summary>更新卡牌位置</summary>
    public void TakeCardToHand(GameEvent.EventType eventType = GameEvent.EventType.None)
    {
        // Computes every hand card's rest position and rotation as a centred fan, then sends each
        // card back to it. The horizontal span comes from where the bottom corners of the viewport
        // project.
        float fCardWidth = 1.6f;//卡牌的宽度
        float fWidth = 7.2f;//手牌实际显示的卡牌的宽度
        float fLeftPosX = -8.75f;//左边起始坐标
        bool bIsFinish = true;
        // These values are used if a ray misses the box: -3.6 to 10 gives a width of 13.6, and the
        // start then shifts to -1.95.
        float nMinWidth = -3.6f;
        float nMaxWidth = 10f;

        float fRight = 6;

        // 手牌起始位置,和宽度的计算
        Bounds screenBounds = new Bounds();

        //10等于初始位置和坐标起点的距离，后面减去fLeftPosX因为这个就是屏幕宽度的一半，默认位置的=-fLeftPosX
        screenBounds.center = new Vector3(0f, fLeftPosX, 17f);
        // This flat 20 by 5 box centred at y -8.75, z 17 models the hand area that the viewport
        // rays are tested against.
        screenBounds.size = new Vector3(20f, 5f, 0f);
        float distanceCam = 19.17f;

        if (m_curlistHandCard.Count > 0)
        {
            float dist = 0;
            // Viewport (0, 0.1) is the left edge just above the bottom; the point 19.17 units out
            // from the camera supplies the left x.
            Ray lRay = Camera.main.ViewportPointToRay(new Vector3(0, 0.1f)); //计算屏幕与手牌交互区域0坐标点
            Transform trans = Camera.main.transform;

            if (screenBounds.IntersectRay(lRay, out dist))
            {
                Vector3 point = trans.position + (lRay.direction - lRay.origin).normalized * distanceCam;
                nMinWidth = point.x;
            }

            // The right edge works the same way, with its x capped at 4.5.
            lRay = Camera.main.ViewportPointToRay(new Vector3(1, 0.1f)); //计算屏幕与手牌交互区域1坐标点
            if (screenBounds.IntersectRay(lRay, out dist))
            {
                Vector3 point = trans.position + (lRay.direction - lRay.origin).normalized * distanceCam;
                nMaxWidth = (point.x > 4.5f) ? 4.5f : point.x;
            }

            // Width is measured before the left edge is pushed in by 1.65 and clamped to at least
            // -3.6.
            fWidth = nMaxWidth - nMinWidth;
            nMinWidth = nMinWidth + 1.65f;
            if (nMinWidth < -3.6f)
            {
                nMinWidth = -3.6f;
            }
        }

        int nCurCount = m_curlistHandCard.Count;
        // Offsets are centred on the middle of the hand. nCount is the count rounded down to even,
        // and even hands add a half step so the two middle cards sit symmetrically.
        bool bSingularity = !(nCurCount % 2 == 0);//卡牌奇偶判断
        float nCount = bSingularity ? nCurCount - 1 : nCurCount;//奇偶求中坐标
        bool bIsAudio = false;
        // This is each card's share of the width. Below the card width of 1.6 the cards overlap at
        // that spacing; otherwise they sit edge to edge, centred.
        float fHandfWidth = fWidth / nCurCount;
        const float fRotate = 0.4f;

        for (int i = 0; i < nCurCount; ++i)
        {
            BaseCard bc = m_curlistHandCard[i];
            if (null != bc)
            {
                // The drop below the -8.75 baseline grows 0.4 per step from the centre. With 4
                // cards the steps are -0.6, -0.2, 0.2, 0.6, so the outer pair sits 0.6 lower; with
                // 3 cards they are -0.4, 0, 0.4.
                float yLen = Mathf.Abs((((-nCount / 2) * fRotate) + (fRotate * i) + (bSingularity ? 0 : fRotate / 2)));
                // For example, with width 8 and 4 cards the share of 2 is not below 1.6, so the
                // 6.4-wide row is centred with 0.8 spare. That gives x at start + 0.8, 2.4, 4.0
                // and 5.6.
                float fNewLeftPosX = fHandfWidth < fCardWidth ? (nMinWidth + fHandfWidth * i) : (nMinWidth + (fWidth - m_curlistHandCard.Count * fCardWidth) / 2 + fCardWidth * i);
                bc.m_vecRestorePos = new Vector3(fNewLeftPosX, fLeftPosX - yLen, 17f);

                // Z rotation uses the same centring at 6 degrees per step, for example -9, -3, 3,
                // 9 for four cards.
                float rot = (((-nCount / 2) * fRight) + (fRight * i) + (bSingularity ? 0 : fRight / 2));
                bc.m_vecRestoreRot = new Vector3(0, -180, rot);

                //设置卡牌深度
                bc.SetRQOffset(i);

                bc.ChangeSelState(BaseCard.CARD_SEL_STATE.NONE);

                // The return sound plays at most once per layout, and only if some card is not
                // already at its rest height.
                if (!bIsAudio)
                {
                    if (bc.transform.position.y != bc.m_vecRestorePos.y)
                    {
                        Singleton<SoundManager>.Instance.PlaySFX("Custom_BackToHand");
                        bIsAudio = true;
                    }
                }

                // The event type is passed on to BackToHand; clearing bIsFinish notes that at
                // least one card was sent back.
                bc.BackToHand(i, m_curlistHandCard.Count - 1, eventType);

                //这组动作播放完毕可以播放其它事件指令
                bIsFinish = false;
            }

        }

        //手牌展示完成，否则无结束事件，这样可以直接走下一步
        if (bIsFinish && eventType != GameEvent.EventType.None)
        {
            // With no card sent back, the event is raised here so the flow can continue.
            EventManager.SendEvent(eventType);
        }

        //检测能手牌可拉取效果
        if (GameDefine.BATTLE_STATUS.BAT_STA_EMBATTLE == BattleData.Instance.m_battleStatus)
        {
            // During the embattle phase, playability highlights are refreshed after every
            // relayout.
            EventManager.SendEvent(GameEvent.EventType.BATTLE_UPDATE_HANDSCARD_STATE);
        }

        EventManager.SendEvent(GameEvent.EventType.BATTLE_SHOW_HEROCARDDISPLAY, null);
    }

    //刷新自动发牌效果
    private void RefreshStartEffect()
    {
        // Shows the start effect only when no hand card can move, which includes an empty hand.
        bool bIsShow = true;
        for (int nIndex = 0; nIndex < m_curlistHandCard.Count; ++nIndex)
        {
            if (m_curlistHandCard[nIndex].m_bIsCanMove)
            {
                bIsShow = false;
                break;
            }
        }

        EventManager.SendEvent(GameEvent.EventType.SHOW_START_BATTLE_EFFECT, new object[] { bIsShow });
    }

    //回合开始之前教程提示框都要关闭
    private void TempUI_BATTLEMAINUI_SHOWSTRATEGY()
    {
        EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_SHOWSTRATEGY);
    }

    /// <summary>规则，从二费位置插入新牌，
    /// 参数为空时，自动将匹配卡牌数据，并赋予相同的CardIndex，清除匹配对象。
    /// 特殊需求，新卡预载入先不添加到手牌栈中逻辑数据中，因为还没必要，但是要解决处理特殊情况，就用参数来传入。如果为空就正常处理数据，如果不为空就特殊预载入
    /// queue的数据必须要先压栈
    /// eventType->事件类型
    /// </summary>
    public void AddNewHandCard(GameEvent.EventType eventType = GameEvent.EventType.None)
    {
        //最后才播放对方法则消息
        TCGTimer.Timer.AddTimeListener(TempUI_BATTLEMAINUI_SHOWSTRATEGY, 2f, TCGTimer.TimerListerType.NULL);
        // Schedules the strategy prompt 2 s later and hides the monster display before any new
        // card is shown.
        EventManager.SendEvent(GameEvent.EventType.BATTLE_SHOW_CARDMOSTERDISPLAY, new object[] { false, null });

        // The incoming event type is overwritten with None, so OnBorn and the final SendEvent both
        // receive None.
        eventType = GameEvent.EventType.None;
        bool bIsSuc = true;
        bool bIsSend = false;//是否随便传递事件
        int nIndex = 0;
        // Drains the new-card queue completely. A card whose index is already in hand is dropped,
        // so the same card never appears twice.
        while (null != BattleData.Instance.m_heroData.m_queueNewHandCards && BattleData.Instance.m_heroData.m_queueNewHandCards.Count > 0)
        {
            //牌拉取成功，但是没显示
            CardDataVo cardDV = BattleData.Instance.m_heroData.m_queueNewHandCards.Dequeue();
            if (cardDV == null)
            {
                continue;
            }

            //相同Index的卡牌不会重复入队(比如锤子直接拔死的卡牌)
            bIsSuc = true;
            for (int i = 0; i < m_curlistHandCard.Count; ++i)
            {
                BaseCard curBaseC = m_curlistHandCard[i];

                if (curBaseC == null)
                {
                    continue;
                }

                if (curBaseC.m_cardDataVo == null)
                {
                    continue;
                }

                if (curBaseC.m_cardDataVo.m_nCardIndex == cardDV.m_nCardIndex)
                {
                    bIsSuc = false;

                    break;
                }
            }

            if (bIsSuc)
            {
                // Accepted cards go to the end of both the object list and BattleData's hand list.
                // nIndex counts only accepted cards and is the draw order passed to OnBorn.
                BaseCard curBaseCard = CreateBaseCard(cardDV, m_curlistHandCard.Count);
                m_curlistHandCard.Add(curBaseCard);
                BattleData.Instance.m_heroData.m_listHandCards.Add(cardDV);

                curBaseCard.OnBorn(nIndex, false, eventType);

                bIsSend = true;

                nIndex++;
            }
        }

        // Surplus cards are shown through OnBorn with true but never added to either list, and all
        // of them use render offset 11.
        nIndex = 0;
        //手牌满牌更新
        while (null != BattleData.Instance.m_heroData.m_queueSurplusHandCards && BattleData.Instance.m_heroData.m_queueSurplusHandCards.Count > 0)
        {
            //牌拉取成功，但是没显示
            CardDataVo cardDV = BattleData.Instance.m_heroData.m_queueSurplusHandCards.Dequeue();
            if (cardDV == null)
            {
                continue;
            }

            BaseCard curBaseCard = CreateBaseCard(cardDV, 11);

            curBaseCard.OnBorn(nIndex, true, eventType);

            bIsSend = true;

            nIndex++;
        }

        //无卡牌，直接抛出事件结束流程
        if (!bIsSend)
        {
            // Raised only when neither queue produced a card.
            EventManager.SendEvent(eventType);
        }
    }

    /// <summary>卡担的名称跟替换</summary>
    /// <param name="cardDV">The cardDV.卡牌数据</param>
    /// <param name="nCount">The numerical value.卡牌位置，从0开始</param>
    /// <param name="bIsSuc">The bIsSuc.卡牌是否被其它卡牌替换,入队操作还是假入场</param>
    /// <param name="eventType">Event type.是否做其它处理</param>
    public void AddNewHandCard(CardDataVo cardDV, int nCount, GameEvent.EventType eventType = GameEvent.EventType.None, bool bIsSuc = true)
    {
        m_bIsCardTrackPlayOver = false;

        BaseCard curBaseCard = CreateBaseCard(cardDV, m_curlistHandCard.Count);
        // With bIsSuc false the card is only shown, through OnBorn with true, and is added to
        // neither list.
        if (bIsSuc)
        {
            m_curlistHandCard.Add(curBaseCard);
            BattleData.Instance.m_heroData.m_listHandCards.Add(cardDV);

            curBaseCard.OnBorn(nCount, false, eventType);
        }
        else
        {
            curBaseCard.OnBorn(nCount, true, eventType);
        }
    }

    /// <summary>卡担发现，添加手牌</summary>
    public void GainHandCard(CardDataVo cardDV, int nCount, GameEvent.EventType eventType = GameEvent.EventType.None, bool bIsSuc = true)
    {
        // Same flow as the card-based AddNewHandCard, but the card animates with OnGain.
        m_bIsCardTrackPlayOver = false;

        BaseCard curBaseCard = CreateBaseCard(cardDV, m_curlistHandCard.Count);
        if (bIsSuc)
        {
            m_curlistHandCard.Add(curBaseCard);
            BattleData.Instance.m_heroData.m_listHandCards.Add(cardDV);

            curBaseCard.OnGain(nCount, false, eventType);
        }
        else
        {
            curBaseCard.OnGain(nCount, true, eventType);
        }
    }

    /// <summary>卡牌返回添加手牌</summary>
    /// <param name="transform">输入的Transform位置作为卡牌起始坐标</param>
    public void GainReturnHandCard(CardDataVo cardDV, Transform transform, GameEvent.EventType eventType = GameEvent.EventType.None, bool bIsSuc = true, bool bIsToHand = true)
    {
        // Queues the request and then processes the oldest pending one, so requests are handled in
        // arrival order, one per call.
        ReturnCardData sReturnCardData;

        sReturnCardData.m_GainReturnCardDV = cardDV;
        sReturnCardData.m_GainReturnTran = transform;
        sReturnCardData.m_GainReturnEventType = eventType;
        sReturnCardData.m_bGainReturnIsSuc = bIsSuc;
        sReturnCardData.m_bGainReturnToHand = bIsToHand;

        m_listReturnCardData.Add(sReturnCardData);

        GainReturnHandCardEffOver();
    }

    /// <summary>卡牌返回添加手牌</summary>
    private void GainReturnHandCardEffOver()
    {
        if (null == m_listReturnCardData || m_listReturnCardData.Count == 0)
        {
            return;
        }

        // The stored transform's position and rotation are read now, when the entry is processed,
        // not when it was queued.
        ReturnCardData sReturnCardData = m_listReturnCardData[0];
        m_listReturnCardData.RemoveAt(0);

        BaseCard curBaseCard = CreateBaseCard(sReturnCardData.m_GainReturnCardDV, m_curlistHandCard.Count, sReturnCardData.m_GainReturnTran.position, sReturnCardData.m_GainReturnTran.rotation);
        if (sReturnCardData.m_bGainReturnIsSuc)
        {
            // With m_bGainReturnToHand false the card animates but stays out of both lists. A
            // failed gain always passes true for the last two arguments.
            if (sReturnCardData.m_bGainReturnToHand)
            {
                BattleData.Instance.m_heroData.m_listHandCards.Add(sReturnCardData.m_GainReturnCardDV);

                m_curlistHandCard.Add(curBaseCard);
            }

            curBaseCard.OnGainReturnHand(false, sReturnCardData.m_GainReturnEventType, true, sReturnCardData.m_bGainReturnToHand);
        }
        else
        {
            curBaseCard.OnGainReturnHand(true, sReturnCardData.m_GainReturnEventType, true, true);
        }
    }

    /// <summary>卡牌立即添加手牌栈顶</summary>
    public void AddNewCardAtOnce(CardDataVo _cardData, bool bIsAdd = true, bool bIsCalcCost = false)
    {
        // With bIsAdd false, BattleData's list is left unchanged. Cost buffs are checked only when
        // bIsCalcCost is true, and here it defaults to false.
        if (bIsAdd)
        {
            BattleData.Instance.m_heroData.m_listHandCards.Add(_cardData);
        }

        BaseCard curBaseCard = CreateBaseCard(_cardData, m_curlistHandCard.Count, bIsCalcCost);
        m_curlistHandCard.Add(curBaseCard);
    }

    /// <summary>删除手牌</summary>
    public void DelHandCard(CardDataVo _cardData)
    {
        // Removes the first entry with the same card index from BattleData's hand, then destroys
        // and removes the matching card object. Either step does nothing if no index matches.
        List<CardDataVo> curlistCard = BattleData.Instance.m_heroData.m_listHandCards;
        for (int i = 0; i < curlistCard.Count; ++i)
        {
            CardDataVo cardData = curlistCard[i];
            if (cardData == null)
            {
                continue;
            }

            if (_cardData.m_nCardIndex != cardData.m_nCardIndex)
            {
                continue;
            }

            curlistCard.RemoveAt(i);

            break;
        }

        for (int i = 0; i < m_curlistHandCard.Count; ++i)
        {
            BaseCard curBaseC = m_curlistHandCard[i];

            if (curBaseC == null)
            {
                continue;
            }

            if (curBaseC.m_cardDataVo.m_nCardIndex != _cardData.m_nCardIndex)
            {
                continue;
            }

            //手牌删除
            curBaseC.CardDestroy();

            m_curlistHandCard.RemoveAt(i);

            break;
        }
    }

    /// <summary>从手牌栈移除并且做销毁处理</summary>
    public int LostHandCard(int nCardIndex, int nCount, GameEvent.EventType eventType = GameEvent.EventType.None)
    {
        // Like DelHandCard, but the matching card plays OnLost with nCount and the event type.
        // Returns that card's id, or 0 if no hand card had the index.
        int nCardId = 0;
        m_bIsCardTrackPlayOver = false;
        List<CardDataVo> curlistCard = BattleData.Instance.m_heroData.m_listHandCards;
        for (int i = 0; i < curlistCard.Count; ++i)
        {
            CardDataVo cardData = curlistCard[i];
            if (cardData == null)
            {
                continue;
            }

            if (cardData.m_nCardIndex != nCardIndex)
            {
                continue;
            }

            curlistCard.RemoveAt(i);

            break;
        }

        for (int i = 0; i < m_curlistHandCard.Count; ++i)
        {
            BaseCard curBaseC = m_curlistHandCard[i];

            if (curBaseC == null)
            {
                continue;
            }

            if (curBaseC.m_cardDataVo.m_nCardIndex != nCardIndex)
            {
                continue;
            }

            nCardId = curBaseC.m_cardDataVo.m_nCardId;
            curBaseC.OnLost(nCount, eventType);
            m_curlistHandCard.RemoveAt(i);

            break;
        }
        return nCardId;
    }

    private void OnCardTrackPlayOver(object[] args)
    {
        m_bIsCardTrackPlayOver = true;
    }

    /// <summary>刷新手牌上卡牌状态</summary>
    /// <returns>牌数随着拉牌能否操作返回true</returns>
    public bool UpdateHandsCardState(bool bIsBatGridFull)
    {
        // A card becomes movable only if the grid is not full, current mana covers m_nLastCost and
        // BattleMain finds a valid target. The target check runs only when the first two
        // conditions hold; for example, 3 mana with a cost-4 card leaves it at NONE.
        bool bIsCanInteractive = false;//牌数随着拉牌能否操作
        for (int i = 0; i < m_curlistHandCard.Count; ++i)
        {
            BaseCard curBaseC = m_curlistHandCard[i];

            if (curBaseC == null)
            {
                continue;
            }

            if (!bIsBatGridFull && BattleData.Instance.m_heroData.m_nCurMana >= curBaseC.m_nLastCost
                && BattleMain.Instance.IsHaveEffectiveTarget(curBaseC.m_cardDataVo.m_cardInfo))
            {
                //判断是不是有有效目标
                curBaseC.ChangeSelState(BaseCard.CARD_SEL_STATE.CAN_MOVE);

                bIsCanInteractive = true;
            }
            else
            {
                curBaseC.ChangeSelState(BaseCard.CARD_SEL_STATE.NONE);
            }
        }

        //自动划牌
        RefreshStartEffect();

        return bIsCanInteractive;
    }

    private BaseCard CreateBaseCard(CardDataVo cardData, int renderQueueOffset, bool bIsCalcCost = true)
    {
        // Spawns at BaseCard.BORN_POS facing CARD_FACE_ROTATE, and checks cost buffs unless told
        // not to.
        return CreateBaseCard(cardData, renderQueueOffset, BaseCard.BORN_POS, Quaternion.Euler(BaseCard.CARD_FACE_ROTATE), bIsCalcCost);
    }

    private BaseCard CreateBaseCard(CardDataVo cardData, int renderQueueOffset, Vector3 initPos, Quaternion initRot, bool bIsCalcCost = true)
    {
        GameObject card_origin = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/Card/BaseCard");//安全
        // The card is instantiated with identity rotation and rotated afterwards. Render queue
        // 4001 is set before SetRQOffset, and the card data is assigned before the texture bake.
        GameObject newCard = MonoBehaviour.Instantiate(card_origin, initPos, Quaternion.identity) as GameObject;

        newCard.renderer.material.renderQueue = 4001;//初始化卡牌材质渲染层
        newCard.transform.rotation = initRot;//创建调用时已经可见，因此可以直接用Quaternion.Euler的rationale，如果改用SetIsVisiable方法隐藏，应该注意更正

        BaseCard curBaseCard = newCard.GetComponent<BaseCard>();
        curBaseCard.SetCardData(cardData);
        curBaseCard.SetRQOffset(renderQueueOffset);
        curBaseCard.ChangeSelState(BaseCard.CARD_SEL_STATE.NONE);
        curBaseCard.BakeCardTex();

        if (bIsCalcCost)
        {
            curBaseCard.CheckCostBuff();
        }

        return curBaseCard;
    }
}

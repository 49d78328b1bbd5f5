using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The other side's hand (PLAYER), as a record shows it: the shown card objects kept in step with
/// the enemy's hand card list in BattleData, fanned along the top of the screen.
/// </summary>
public class Player : IPlayer
{
    public List<BaseCard> m_curlistHandCard = new List<BaseCard>();
    public bool m_bIsCardTrackPlayOver;

    public Player()
    {
        m_playerType = GameDefine.PLAYER_TYPE.PLAYER;
        EventManager.RegisterEvent(GameEvent.EventType.BATTLE_EVENT_PLAYER_CARD_TRACK_PLAY_OVER, OnCardTrackPlayOver);
    }

    public void OnDestroy()
    {
        EventManager.UnRegisterEvent(GameEvent.EventType.BATTLE_EVENT_PLAYER_CARD_TRACK_PLAY_OVER, OnCardTrackPlayOver);
    }

    private List<CardDataVo> HandData
    {
        get { return BattleData.Instance.m_enemyData.m_listHandCards; }
    }

    private void OnCardTrackPlayOver(object[] args)
    {
        m_bIsCardTrackPlayOver = true;
    }

    /// <summary>The opening hand; false when it has no card.</summary>
    public bool InitCard()
    {
        if (HandData == null || HandData.Count == 0)
            return false;
        for (int i = 0; i < HandData.Count; ++i)
        {
            BaseCard card = CreateBaseCard(HandData[i], i, BaseCard.BORN_POS, Quaternion.Euler(BaseCard.CARD_FACE_ROTATE));
            m_curlistHandCard.Add(card);
            card.OnSelectShow(i);
        }
        return true;
    }

    /// <summary>The swapped cards (matched by card index) leave the hand; the record goes on 2 s plus 1 s a card later.</summary>
    public void InitCardMoveOutForRecord()
    {
        List<CardDataVo> listNew = BattleData.Instance.m_listChangeNewCards;
        for (int j = 0; j < listNew.Count; ++j)
        {
            BaseCard card = m_curlistHandCard.Find(c => c != null && c.m_cardDataVo.m_nCardIndex == listNew[j].m_nCardIndex);
            if (card == null)
                continue;
            card.OnReplaceMoveOut(m_curlistHandCard.IndexOf(card), listNew.Count);
            m_curlistHandCard.Remove(card);
        }
        TCGTimer.Timer.AddTimeListener(() => { EventManager.SendEvent(GameEvent.EventType.RECORD_PLAYOVER); },
            2f + 1.0f * listNew.Count, TCGTimer.TimerListerType.NULL);
    }

    /// <summary>The cards the swap brought come in.</summary>
    public void InitCardMoveIn()
    {
        List<CardDataVo> listNew = BattleData.Instance.m_listChangeNewCards;
        for (int i = 0; i < listNew.Count; ++i)
        {
            if (listNew[i] == null)
                continue;
            BaseCard card = CreateBaseCard(listNew[i], m_curlistHandCard.Count, BaseCard.BORN_POS, Quaternion.Euler(BaseCard.CARD_FACE_ROTATE));
            m_curlistHandCard.Add(card);
            card.OnReplaceMoveIn(i, listNew.Count);
        }
    }

    /// <summary>Lays the hand out along the top, the mirror of the hero's fan; eventType is sent at once when the hand is empty.</summary>
    public void TakeCardToHand(GameEvent.EventType eventType = GameEvent.EventType.None)
    {
        const float fCardWidth = 1.2f, fTopY = 8.75f, fRotate = 0.4f, fRight = 6f;
        int nCurCount = m_curlistHandCard.Count;
        float nCount = nCurCount % 2 == 0 ? nCurCount : nCurCount - 1;
        float fMiddle = nCurCount % 2 == 0 ? fRotate / 2 : 0;
        for (int i = 0; i < nCurCount; ++i)
        {
            BaseCard bc = m_curlistHandCard[i];
            if (bc == null)
                continue;
            float yLen = Mathf.Abs((-nCount / 2) * fRotate + fRotate * i + fMiddle);
            bc.m_vecRestorePos = new Vector3(fCardWidth * (i - (nCurCount - 1) / 2f), fTopY + yLen, 17f);
            bc.m_vecRestoreRot = new Vector3(0, -180, 180 - ((-nCount / 2) * fRight + fRight * i + fMiddle * fRight / fRotate));
            bc.SetRQOffset(i);
            bc.ChangeSelState(BaseCard.CARD_SEL_STATE.NONE);
            bc.BackToHand(i, nCurCount - 1, eventType);
        }
        if (nCurCount == 0 && eventType != GameEvent.EventType.None)
            EventManager.SendEvent(eventType);
    }

    /// <summary>The cards the round drew (and those burnt for a full hand) come in.</summary>
    public void AddNewHandCard(GameEvent.EventType eventType = GameEvent.EventType.None)
    {
        CliBatPlayerData data = BattleData.Instance.m_enemyData;
        int nIndex = 0;
        while (data.m_queueNewHandCards.Count > 0)
        {
            CardDataVo cardDV = data.m_queueNewHandCards.Dequeue();
            if (cardDV == null || m_curlistHandCard.Exists(c => c.m_cardDataVo.m_nCardIndex == cardDV.m_nCardIndex))
                continue;
            BaseCard card = CreateBaseCard(cardDV, m_curlistHandCard.Count, BaseCard.BORN_POS, Quaternion.Euler(BaseCard.CARD_FACE_ROTATE));
            m_curlistHandCard.Add(card);
            HandData.Add(cardDV);
            card.OnBorn(nIndex++, false, GameEvent.EventType.None);
        }
        while (data.m_queueSurplusHandCards.Count > 0)
        {
            CardDataVo cardDV = data.m_queueSurplusHandCards.Dequeue();
            if (cardDV != null)
                CreateBaseCard(cardDV, 11, BaseCard.BORN_POS, Quaternion.Euler(BaseCard.CARD_FACE_ROTATE)).OnBorn(nIndex++, true, GameEvent.EventType.None);
        }
        if (nIndex == 0)
            EventManager.SendEvent(eventType);
        else
            TCGTimer.Timer.AddTimeListener(() => { EventManager.SendEvent(eventType); }, 2f, TCGTimer.TimerListerType.NULL);
    }

    /// <summary>A card back from the board, starting at transform; with bIsToHand it joins the hand.</summary>
    public void GainReturnHandCard(CardDataVo cardDV, Transform transform, GameEvent.EventType eventType = GameEvent.EventType.None, bool bIsSuc = true, bool bIsToHand = true)
    {
        BaseCard card = CreateBaseCard(cardDV, m_curlistHandCard.Count, transform.position, transform.rotation);
        if (bIsSuc && bIsToHand)
        {
            HandData.Add(cardDV);
            m_curlistHandCard.Add(card);
        }
        card.OnGainReturnHand(!bIsSuc, eventType, true, !bIsSuc || bIsToHand);
    }

    /// <summary>Takes the card of that index out of the hand and destroys it.</summary>
    public void DelHandCard(CardDataVo _cardData)
    {
        HandData.RemoveAll(c => c != null && c.m_nCardIndex == _cardData.m_nCardIndex);
        BaseCard card = m_curlistHandCard.Find(c => c != null && c.m_cardDataVo.m_nCardIndex == _cardData.m_nCardIndex);
        if (card == null)
            return;
        card.CardDestroy();
        m_curlistHandCard.Remove(card);
    }

    /// <summary>Takes the card of that index out of the hand with its lost animation; returns its card id (0 if none).</summary>
    public int LostHandCard(int nCardIndex, int nCount, GameEvent.EventType eventType = GameEvent.EventType.None)
    {
        m_bIsCardTrackPlayOver = false;
        HandData.RemoveAll(c => c != null && c.m_nCardIndex == nCardIndex);
        BaseCard card = m_curlistHandCard.Find(c => c != null && c.m_cardDataVo.m_nCardIndex == nCardIndex);
        if (card == null)
            return 0;
        card.OnLost(nCount, eventType);
        m_curlistHandCard.Remove(card);
        return card.m_cardDataVo.m_nCardId;
    }

    private BaseCard CreateBaseCard(CardDataVo cardData, int renderQueueOffset, Vector3 initPos, Quaternion initRot)
    {
        GameObject newCard = MonoBehaviour.Instantiate(Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/Card/BaseCard"), initPos, Quaternion.identity) as GameObject;
        newCard.renderer.material.renderQueue = 4001;
        newCard.transform.rotation = initRot;
        BaseCard card = newCard.GetComponent<BaseCard>();
        card.SetCardData(cardData);
        card.SetRQOffset(renderQueueOffset);
        card.ChangeSelState(BaseCard.CARD_SEL_STATE.NONE);
        card.BakeCardTex();
        return card;
    }
}

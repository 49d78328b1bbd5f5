using UnityEngine;
using System.Collections;

/// <summary>
/// A card shown in hand (or a skill card shown while it is used). Each move takes MOVE_TIME and
/// then sends the event its caller waits on; the card data stays in m_cardDataVo.
/// </summary>
public class BaseCard : MonoBehaviour
{
    public enum CARD_SEL_STATE
    {
        NONE = 0,       // 不可拖动
        CAN_MOVE = 1,   // 可拖出布阵
    }

    public static readonly Vector3 BORN_POS = new Vector3(8f, -5f, 17f);           // 牌库位置
    public static readonly Vector3 CARD_FACE_ROTATE = new Vector3(0f, -180f, 0f);   // 正面朝向

    private const float MOVE_TIME = 0.3f;
    private const int RQ_OFFSET = 10;

    /// <summary>
    /// Replace moves finished so far; the last card of a swap sends the over event.
    /// </summary>
    private static int ms_nReplaceOutOver = 0;
    private static int ms_nReplaceInOver = 0;

    [HideInInspector]
    public CardDataVo m_cardDataVo;
    [HideInInspector]
    public bool m_bIsCanMove = false;
    [HideInInspector]
    public int m_nLastCost = 0;             // 计算buff后的费用
    [HideInInspector]
    public Vector3 m_vecRestorePos;         // 手牌中位置
    [HideInInspector]
    public Vector3 m_vecRestoreRot;

    private int m_nRenderqueueOffset = 0;
    private int m_nSelIndex = -1;           // 开局展示的位置(换牌标记)

    /// <summary>
    /// The hand card picked for placing: clicked, then a position of the board (BattleGrid) takes it.
    /// </summary>
    public static BaseCard ms_selected = null;

    /// <summary>The card object is named after the card ("Card3 Squire": its index in the battle and name).</summary>
    public void SetCardData(CardDataVo cardData)
    {
        m_cardDataVo = cardData;
        m_nLastCost = cardData == null ? 0 : cardData.m_nRealCurCost;
        if (cardData != null && cardData.m_cardInfo != null)
            gameObject.name = "Card" + cardData.m_nCardIndex + " " + cardData.m_cardInfo.strName;
    }

    // While the opening hand is shown a click marks the card for the swap, or unmarks it; later a
    // click picks the card when it can be placed now (as dragging it out of the hand does).
    private void OnClick()
    {
        if (BattleData.Instance.m_battleStatus == GameDefine.BATTLE_STATUS.BAT_STA_INTO && BattleData.Instance.m_bIsCanChangeHandCard && m_nSelIndex >= 0)
        {
            bool bIsKick = !BattleData.Instance.m_listKickCards.Remove(m_cardDataVo);
            if (bIsKick)
                BattleData.Instance.m_listKickCards.Add(m_cardDataVo);
            EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_CHANGE_SLECET_CARD_STATE, bIsKick, m_nSelIndex);
            return;
        }
        ms_selected = m_bIsCanMove ? this : null;
    }

    public void SetRQOffset(int nOffIndex)
    {
        m_nRenderqueueOffset = RQ_OFFSET * nOffIndex;
        if (gameObject.renderer != null)
        {
            gameObject.renderer.material.renderQueue = 4001 + m_nRenderqueueOffset;
        }
    }

    public void ChangeSelState(CARD_SEL_STATE state)
    {
        m_bIsCanMove = state == CARD_SEL_STATE.CAN_MOVE;
    }

    // 卡面贴图合成; the headless client draws no card face.
    public void BakeCardTex()
    {
    }

    /// <summary>
    /// Applies the hand-cost buffs: the cost shown and checked is the card's real current cost.
    /// </summary>
    public void CheckCostBuff()
    {
        if (m_cardDataVo != null)
        {
            m_nLastCost = m_cardDataVo.m_nRealCurCost;
        }
    }

    public void UpdateCost(int nCost, bool bIsShowEffect)
    {
        if (m_cardDataVo == null)
            return;
        m_cardDataVo.m_nCurCost = nCost;
        m_nLastCost = m_cardDataVo.m_nRealCurCost;
    }

    /// <summary>nType 0 is the attack, 1 the defence.</summary>
    public void UpdateAtkDef(int nType, int nValue)
    {
        if (m_cardDataVo == null)
            return;
        if (nType == 0)
            m_cardDataVo.m_nCurAtk = nValue;
        else
            m_cardDataVo.m_nCurDef = nValue;
    }

    // 开局展示
    public void OnSelectShow(int nIndex)
    {
        m_nSelIndex = nIndex;
        transform.rotation = Quaternion.Euler(CARD_FACE_ROTATE);
        // The last card of the opening hand shown brings the start panel (a replay plays on).
        if (nIndex == Mathf.Min(3, BattleData.Instance.m_heroData.m_listHandCards.Count - 1))
            EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_SHOWSTARTARRCARD);
    }

    public void OnReplaceMoveOut(int nSelIndex, int nCount)
    {
        StartCoroutine(MoveThen(BORN_POS, transform.rotation, delegate()
        {
            ms_nReplaceOutOver++;
            if (ms_nReplaceOutOver >= nCount)
            {
                ms_nReplaceOutOver = 0;
                EventManager.SendEvent(GameEvent.EventType.BATTLE_REPLACE_CARD_MOVEOUTOVER);
            }
            CardDestroy();
        }));
    }

    public void OnReplaceMoveIn(int nSelIndex, int nCount)
    {
        StartCoroutine(MoveThen(transform.position, Quaternion.Euler(CARD_FACE_ROTATE), delegate()
        {
            ms_nReplaceInOver++;
            if (ms_nReplaceInOver >= nCount)
            {
                ms_nReplaceInOver = 0;
                EventManager.SendEvent(GameEvent.EventType.BATTLE_REPLACE_CARD_MOVEINOVER);
            }
        }));
    }

    /// <summary>
    /// Moves to the hand place TakeCardToHand set; the last card of the hand sends eventType.
    /// </summary>
    public void BackToHand(int nIndex, int nLastIndex, GameEvent.EventType eventType)
    {
        StartCoroutine(MoveThen(m_vecRestorePos, Quaternion.Euler(m_vecRestoreRot), delegate()
        {
            if (nIndex == nLastIndex && eventType != GameEvent.EventType.None)
            {
                EventManager.SendEvent(eventType);
            }
        }));
    }

    /// <summary>
    /// A drawn card: it joins the hand, or with bIsSurplus (hand full) it burns.
    /// </summary>
    public void OnBorn(int nIndex, bool bIsSurplus, GameEvent.EventType eventType)
    {
        ShowThenToHand(bIsSurplus, eventType);
    }

    // 发现牌
    public void OnGain(int nIndex, bool bIsSurplus, GameEvent.EventType eventType)
    {
        ShowThenToHand(bIsSurplus, eventType);
    }

    /// <summary>
    /// A monster returned to hand as this card. With bIsBurn, or bIsToHand false, it does not stay.
    /// </summary>
    public void OnGainReturnHand(bool bIsBurn, GameEvent.EventType eventType, bool bIsShow, bool bIsToHand)
    {
        ShowThenToHand(bIsBurn || !bIsToHand, eventType);
    }

    public void OnLost(int nCount, GameEvent.EventType eventType)
    {
        StartCoroutine(MoveThen(transform.position, transform.rotation, delegate()
        {
            EventManager.SendEvent(GameEvent.EventType.BATTLE_EVENT_CARD_TRACK_PLAY_OVER);
            if (eventType != GameEvent.EventType.None)
            {
                EventManager.SendEvent(eventType);
            }
            CardDestroy();
        }));
    }

    /// <summary>
    /// A skill card shown while it is used. The player's own card goes at once; an opponent's
    /// stays until OnEnemyUseEffectFinish.
    /// </summary>
    public void OnUse(GameEvent.EventType eventType, bool bIsMySelf)
    {
        StartCoroutine(MoveThen(transform.position, Quaternion.Euler(CARD_FACE_ROTATE), delegate()
        {
            if (eventType != GameEvent.EventType.None)
            {
                EventManager.SendEvent(eventType);
            }
            if (bIsMySelf)
            {
                CardDestroy();
            }
        }));
    }

    public void OnEnemyUseEffectFinish()
    {
        CardDestroy();
    }

    public void CardDestroy()
    {
        Destroy(gameObject);
    }

    private void ShowThenToHand(bool bIsBurn, GameEvent.EventType eventType)
    {
        StartCoroutine(MoveThen(transform.position, Quaternion.Euler(CARD_FACE_ROTATE), delegate()
        {
            if (bIsBurn)
            {
                CardDestroy();
            }
            else
            {
                EventManager.SendEvent(GameEvent.EventType.BATTLE_CARD_ON_POS_REFRESH);
            }
            if (eventType != GameEvent.EventType.None)
            {
                EventManager.SendEvent(eventType);
            }
        }));
    }

    private IEnumerator MoveThen(Vector3 vecPos, Quaternion quatRot, System.Action onOver)
    {
        yield return new WaitForSeconds(MOVE_TIME);
        transform.position = vecPos;
        transform.rotation = quatRot;
        if (onOver != null)
        {
            onOver();
        }
    }
}

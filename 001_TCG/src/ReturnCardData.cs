using UnityEngine;

/// <summary>
/// A card on its way back to the hand, queued until the one before it has arrived.
/// </summary>
public struct ReturnCardData
{
    public CardDataVo m_GainReturnCardDV;
    public Transform m_GainReturnTran;
    public GameEvent.EventType m_GainReturnEventType;
    public bool m_bGainReturnIsSuc;
    public bool m_bGainReturnToHand;
}

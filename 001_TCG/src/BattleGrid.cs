using UnityEngine;

/// <summary>
/// One of the six positions on the player's side of the board, as the battle scene holds them: a
/// click places the hand card picked before (BaseCard.ms_selected) there, as dropping it there does.
/// </summary>
public class BattleGrid : MonoBehaviour
{
    public GRID_INDEX m_gridIndex;

    private void OnClick()
    {
        BaseCard card = BaseCard.ms_selected;
        BaseCard.ms_selected = null;
        if (card != null)
            EventManager.SendEvent(GameEvent.EventType.BATTLE_READY_EMBATTLE_CARD, (int)m_gridIndex, card.m_cardDataVo, 0);
    }
}

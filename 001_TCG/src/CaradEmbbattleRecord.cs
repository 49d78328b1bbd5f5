/// <summary>
/// One placement of this round, kept on BattleData's stack so it can be rolled back: a hand card
/// played to a grid (maybe pushing the monster there aside), or a monster moved (m_bIsMoveCard).
/// </summary>
public struct CaradEmbbattleRecord
{
    public GRID_INDEX m_gridIndex;
    public CardDataVo m_cardDataVo;
    public MonsterObjData m_monObj;         // 放下或移动的怪
    public MonsterObjData m_monPushObj;     // 被挤开的怪
    public int m_nSide;
    public BATTLE_FIGHT_POS m_oldFbPos;
    public BATTLE_FIGHT_POS m_newFbPos;
    public bool m_bIsShowHeroCollider;
    public bool m_bIsMoveCard;
}

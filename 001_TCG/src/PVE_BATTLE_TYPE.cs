/// <summary>
/// PvE battle kind, read from the same Type column as CHAPTER_TYPE: the battle teaching's stage has
/// a type of its own, apart from the normal (1) and elite (2) lines.
/// </summary>
public enum PVE_BATTLE_TYPE
{
    TEACH_BATTLE = 3,   // 教学战斗
}

/// <summary>
/// PvE battle kind, read from the same Type column as CHAPTER_TYPE: type 1 stages carry the battle
/// teaching.
/// </summary>
public enum PVE_BATTLE_TYPE
{
    TEACH_BATTLE = 1,   // 教学战斗
}

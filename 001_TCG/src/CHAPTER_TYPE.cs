/// <summary>
/// Chapter kind of a PvE stage, the Type column of the battle entry table (2 is the elite line).
/// </summary>
public enum CHAPTER_TYPE
{
    Normal = 1,         // 普通
    Difficult = 2,      // 精英
}

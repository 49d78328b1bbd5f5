/// <summary>
/// One boss line for the battle UI: who says it, the text, the bubble frame and, for a monster's
/// line, the fight position of the monster (0 for a player line).
/// </summary>
public struct BatTalkData
{
    public bool m_bIsSelf;
    public string m_strTalk;
    public string m_strFrameName;
    public int m_nGrid;
}

/// <summary>
/// Stars won on one stage, shown by the stage enter windows.
/// </summary>
public class StageStarData
{
    public int m_nStarNum;      // 已得星数(0-3)
}

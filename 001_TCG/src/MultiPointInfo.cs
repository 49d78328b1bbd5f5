/*
 * Parse copies one points config row and also stores its win and lose points in two static
 * dictionaries keyed by the row ID, shared by all instances, where a later row with the same ID
 * overwrites the earlier one.
 */
using System.Collections.Generic;
using tcgData;

public class MultiPointInfo
{
    public static Dictionary<int, int> m_winPoint = new Dictionary<int, int>();
    public static Dictionary<int, int> m_losePoint = new Dictionary<int, int>();
    public int m_nHeadCount = 0;
    public int m_nWinPoint = 0;
    public int m_nLosePoint = 0;

    public void Parse( tcgData.MuiltiPointConfig sData )
    {
        m_nHeadCount = sData.ID;
        m_nWinPoint = sData.WinPoint;
        m_nLosePoint = sData.LosePoint;

        m_winPoint[m_nHeadCount] = m_nWinPoint;
        m_losePoint[m_nHeadCount] = m_nLosePoint;
    }
}

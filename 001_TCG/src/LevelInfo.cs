/*
 * Records the exp figure for a level and up to three unlock names. Parse appends only the
 * non-empty Unlock1–3 values, in order. The list is never cleared, so each object is meant to be
 * parsed once.
 */
using System;
using System.Collections.Generic;

public class LevelInfo
{
    public int m_nLevel;
    public int m_nExp;
    public List<string> m_listUnLock = new List<string>();
    public LevelInfo()
    {

    }

    public void Parse(tcgData.LevelConfig sData)
    {
        m_nLevel = sData.Level;
        m_nExp = sData.Exp;

        if (!String.IsNullOrEmpty(sData.Unlock1))
        {
            m_listUnLock.Add(sData.Unlock1);
        }
        if (!String.IsNullOrEmpty(sData.Unlock2))
        {
            m_listUnLock.Add(sData.Unlock2);
        }
        if (!String.IsNullOrEmpty(sData.Unlock3))
        {
            m_listUnLock.Add(sData.Unlock3);
        }
    }

}

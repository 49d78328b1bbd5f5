/*
 * Holds one server notice: its ID, fallback text, start and end times, a loop duration, and
 * key/value arguments copied into its own KeyVal list. The constructor always creates that list,
 * leaving it empty when keyVals is null, so readers need no null check.
 */
using System.Collections.Generic;
using UnityEngine;

public class ServerNoticeData
{
    public class KeyVal
    {
        public string m_strKey;
        public string m_strValue;

        public KeyVal( string key, string value )
        {
            m_strKey = key;
            m_strValue = value;
        }
    }

    public int m_nID = 0;
    public string m_strDefContent = string.Empty;
    public List<KeyVal> m_listKeyVal = null;
    public int m_nStartTime = 0;
    public int m_nEndTime = 0;
    public int m_nLoopTime = 0; // 一次播出持续时间
    public ServerNoticeData( int nID, string strDefContent, List<tcgNetwork.KeyVal> keyVals, int nStartTime, int nEndTime, int nLoopTime )
    {
        m_nID = nID;
        m_strDefContent = strDefContent;
        m_nStartTime = nStartTime;
        m_nEndTime = nEndTime;
        m_nLoopTime = nLoopTime;

        m_listKeyVal = new List<KeyVal>();
        if (keyVals != null) {
            for (int i = 0; i < keyVals.Count; ++i) {
                KeyVal keyVal = new KeyVal( keyVals[i].key, keyVals[i].value );
                m_listKeyVal.Add( keyVal );
            }
        }
    }
}

/*
 * NoticeInfo keeps three static tables: notice text by ID, colour code by colour key, and key type
 * by keyword. AddNotice, AddColor and AddKey fill them, and ClearData empties them. GetNotice
 * turns a ServerNoticeData into coloured text: negative IDs use the notice's own text, while other
 * IDs use the localized table text. AnalyzeNotice then fills placeholders through GetKeyValue and
 * colours each segment. NotifyInfo uses GetContainsKeyType to order notices, and MailInfo takes a
 * copy of the colour table. NoticeLoop orders notices by end time.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class NoticeInfo {
    /// <summary>
    /// Values match the backend table's integer types; AddKey casts without checking, and an
    /// unhandled type yields an empty string in GetKeyValue.
    /// </summary>
    public enum KEY_TYPE {
        TYPE_ERROR = 0,
        TYPE_USER_NAME = 1,
        TYPE_CARD_NAME = 2,
        TYPE_CARDGROUP_NAME = 3,
        TYPE_VIPLV = 4,
        TYPE_PLAYER_NAME = 5,
    }

    // ID-TEXT
    static Dictionary<int, string> m_dicStaNoticeInfo = new Dictionary<int, string>();
    // Display text-Color string
    static Dictionary<string, string> m_dicStaNoticeColorType = new Dictionary<string, string>();
    // KEY_TEXT-TYPE
    static Dictionary<string, KEY_TYPE> m_dicStaNoticeKey = new Dictionary<string, KEY_TYPE>();

    /// <summary>
    /// 清空数据
    /// </summary>
    public static void ClearData()
    {
        m_dicStaNoticeInfo.Clear();
        m_dicStaNoticeColorType.Clear();
        m_dicStaNoticeKey.Clear();
    }
    /// <summary>
    /// 添加随机公告信息
    /// </summary>
    /// <param name="nId">公告ID</param>
    /// <param name="strNotice">公告内容</param>
    public static void AddNotice(int nId, string strNotice)
    {
        if (m_dicStaNoticeInfo == null) {
            return;
        }
        m_dicStaNoticeInfo[nId] = strNotice;
    }
    /// <summary>
    /// 添加颜色
    /// </summary>
    /// <param name="strColType"> 颜色字符串</param>
    /// <param name="strColor"> 颜色字符串</param>
    public static void AddColor(string strColType, string strColor)
    {
        if (m_dicStaNoticeColorType == null) {
            return;
        }
        m_dicStaNoticeColorType[strColType] = strColor;
    }
    /// <summary>
    /// 获取颜色表副本
    /// </summary>
    /// <returns>颜色类型到颜色字符串的字典</returns>
    public static Dictionary<string, string> GetColorMap()
    {
        // A copy, so changes made by callers do not reach the shared table.
        return new Dictionary<string, string>(m_dicStaNoticeColorType);
    }
    /// <summary>
    /// 添加关键字
    /// </summary>
    /// <param name="strKey"> 关键字</param>
    /// <param name="nType"> 类型：后台表类型</param>
    public static void AddKey(string strKey, int nType)
    {
        if (m_dicStaNoticeKey == null) {
            return;
        }
        KEY_TYPE nKey = (KEY_TYPE)nType;
        m_dicStaNoticeKey[strKey] = nKey;
    }
    /// <summary>
    /// 是否包含此类型
    /// </summary>
    /// <param name="strKey"> 关键字</param>
    /// <returns>返回是否含此类型</returns>
    public static KEY_TYPE GetContainsKeyType(string strKey)
    {
        // An unknown keyword gives TYPE_ERROR instead of throwing.
        if (m_dicStaNoticeKey == null || !m_dicStaNoticeKey.ContainsKey(strKey)) {
            return KEY_TYPE.TYPE_ERROR;
        }
        return m_dicStaNoticeKey[strKey];
    }
    /// <summary>
    /// 获取公告
    /// </summary>
    /// <param name="serNoticeData">服务器发来的数据</param>
    /// <returns>返回此数据转换出的公告字符串</returns>
    public static string GetNotice(ServerNoticeData serNoticeData)
    {
        string strNotice = string.Empty;
        if (serNoticeData == null) {
            return strNotice;
        }

        // A negative ID passes no arguments, so its placeholders are removed with nothing
        // inserted. A positive ID missing from the table gives an empty string.
        if (serNoticeData.m_nID < 0) {
            strNotice = AnalyzeNotice(serNoticeData.m_strDefContent);
        } else if (m_dicStaNoticeInfo != null && m_dicStaNoticeInfo.ContainsKey(serNoticeData.m_nID)) {
            string str = MultiLanguageMgr.Instance.GetStr( m_dicStaNoticeInfo[serNoticeData.m_nID] );
            strNotice = AnalyzeNotice(str, serNoticeData.m_listKeyVal);
        }

        return strNotice;
    }
    /// <summary>
    /// 解析
    /// </summary>
    /// <param name="strSource">源字符串</param>
    /// <param name="listKeyVal">关键字同颜色字符串列表</param>
    /// <returns>解析后字符串返回</returns>
    private static string AnalyzeNotice(string strSource, List<ServerNoticeData.KeyVal> listKeyVal = null)
    {
        string strInfo = string.Empty;
        int nCount = 0;
        // Segments split on '|' and may hold $key$ placeholders and a trailing ^colourKey; empty
        // segments are skipped. Example: "Hi $name$^red" with argument "Bob" becomes red's code
        // plus "Hi Bob".
        string[] arrayStr = strSource.Split(new char[] { '|' });
        for (int i = 0; i < arrayStr.Length; ++i) {
            string strTemp = arrayStr[i];
            if (strTemp == null || strTemp == string.Empty) {
                continue;
            }

            int nKeyStartIndex = -1;
            int nKeyEndIndex = -1;
            // The first $ records the start and is removed. The next $ removes everything from the
            // start through itself and inserts the next argument. nCount spans all segments, so
            // arguments are used by position, not by key name. Once they run out, placeholders
            // vanish, and a lone $ is simply removed.
            while (strTemp.Contains("$")) {
                if (nKeyStartIndex == -1) {
                    nKeyStartIndex = strTemp.IndexOf('$');
                    strTemp = strTemp.Remove(nKeyStartIndex, 1);
                } else if (nKeyEndIndex == -1) {
                    nKeyEndIndex = strTemp.IndexOf('$');
                    strTemp = strTemp.Remove(nKeyStartIndex, (nKeyEndIndex - nKeyStartIndex + 1));

                    if (listKeyVal != null && listKeyVal.Count > 0 && nCount < listKeyVal.Count) {
                        string strKeyValue = GetKeyValue(listKeyVal[nCount]);
                        strTemp = strTemp.Insert(nKeyStartIndex, strKeyValue);
                        ++nCount;
                    }

                    nKeyStartIndex = -1;
                    nKeyEndIndex = -1;
                }
            }

            string sColor = "[FFFFFF]";
            // Everything after the first '^' is the colour key and is cut off. With no '^' or an
            // unknown key, the default white code is used.
            int nColIndex = strTemp.IndexOf('^');
            if (nColIndex >= 0) {
                string strCol = strTemp.Substring(nColIndex + 1);
                strTemp = strTemp.Remove(nColIndex);

                if (m_dicStaNoticeColorType != null && m_dicStaNoticeColorType.ContainsKey(strCol)) {
                    sColor = m_dicStaNoticeColorType[strCol];
                }
            }
            // Each segment carries its own colour code, so colours do not leak between segments.
            strTemp = strTemp.Insert(0, sColor);
            strInfo += strTemp;
        }

        return strInfo;
    }
    /// <summary>
    /// 获取关键字的字符串
    /// </summary>
    /// <param name="keyVal">关键字同字符串结构体</param>
    /// <returns>返回关键字的值</returns>
    private static string GetKeyValue(ServerNoticeData.KeyVal keyVal)
    {
        string strValue = string.Empty;
        if (m_dicStaNoticeKey == null || !m_dicStaNoticeKey.ContainsKey(keyVal.m_strKey)) {
            return strValue;
        }

        KEY_TYPE nKeyType = m_dicStaNoticeKey[keyVal.m_strKey];
        switch (nKeyType) {
        // Player name and VIP level pass the value through; user name ignores the value and uses
        // the local user's name.
        case KEY_TYPE.TYPE_PLAYER_NAME:
            strValue = keyVal.m_strValue;
            break;
        case KEY_TYPE.TYPE_USER_NAME: 
            strValue = Globals.Instance.m_userData.strUserName;
            break;
        case KEY_TYPE.TYPE_CARDGROUP_NAME:
            // int.Parse throws on a non-numeric value; a group ID not in the shop table gives an
            // empty string.
            int nGroupID = int.Parse(keyVal.m_strValue);
            if (StaticData.ms_cardShopDic.ContainsKey(nGroupID)) {
                CardShopInfo shopInfo = StaticData.ms_cardShopDic[nGroupID];
                if (shopInfo != null) {
                    strValue = shopInfo.StrCardGroupName;
                }
            }
            break;
        case KEY_TYPE.TYPE_VIPLV:
            strValue = keyVal.m_strValue;
            break;
        case KEY_TYPE.TYPE_CARD_NAME:
            int nID = int.Parse(keyVal.m_strValue);
            if (StaticData.ms_cardConfigDic.ContainsKey(nID)) {
                CardInfo info = StaticData.ms_cardConfigDic[nID];
                if (info != null) {
                    // The card name is wrapped in its rarity colour and then reset to white.
                    strValue = GameDefine.GetColorStr((GameDefine.COLOR_TYPE)info.nRare) + info.strName + "[FFFFFF]";
                }
            }
            break;
        }

        return strValue;
    }
}
/// <summary>
/// 循环公告
/// </summary>
public class NoticeLoop : IComparer<ServerNoticeData>
{
    /// <summary>
    /// Sorts by end time ascending, so 0, which GetLoopNotice treats as no end, comes before any
    /// positive end time.
    /// </summary>
    public int Compare( ServerNoticeData x, ServerNoticeData y )
    {
        return x.m_nEndTime.CompareTo( y.m_nEndTime );
    }
}

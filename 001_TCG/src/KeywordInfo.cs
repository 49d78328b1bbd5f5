/*
 * Keeps a static list of keyword definitions and scans description text for them. Rows are parsed
 * one by one, then registered with AddData after CleanData resets the list. IsHaveKeyword stops at
 * the first keyword found in a description. GetKeywordTips collects every keyword found, mapped to
 * its tip text. Both compare against the localized keyword, so matching follows the language
 * active at call time.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class KeywordInfo
{
    private int m_nID;
    private string m_strKeywords { get { return MultiLanguageMgr.Instance.GetStr(_strKeywordsKey); } }
    private string _strKeywordsKey;
    private string m_strTips { get { return MultiLanguageMgr.Instance.GetStr(_strTipsKey); } }
    private string _strTipsKey;

    public KeywordInfo()
    {

    }

    private static List<KeywordInfo> ms_keywordInfo = new List<KeywordInfo>();


    public void Parse(tcgData.KeywordConfig sData)
    {
        m_nID = sData.ID;
        _strKeywordsKey = sData.KeyWords;
        _strTipsKey = sData.Tips;
    }


    /// <summary>
    /// Replaces the list rather than clearing it, so a list reference taken earlier is not emptied.
    /// </summary>
    public static void CleanData()
    {
        ms_keywordInfo = new List<KeywordInfo>();
    }

    public static void AddData(KeywordInfo info)
    {
        if (info != null)
        {
            ms_keywordInfo.Add(info);
        }
    }

    /// <summary>
    /// A keyword that localizes to an empty string is contained in any description, so it makes
    /// this return true for any non-empty text.
    /// </summary>
    public static bool IsHaveKeyword(string strDesc)
    {
        bool isHaveKeyword = false;

        if (strDesc == null || strDesc == string.Empty)
        {
            return isHaveKeyword;
        }

        if (ms_keywordInfo == null)
        {
            return isHaveKeyword;
        }

        if (ms_keywordInfo.Count == 0)
        {
            return isHaveKeyword;
        }

        for (int i = 0; i < ms_keywordInfo.Count; ++i)
        {
            KeywordInfo info = ms_keywordInfo[i];

            if (info == null)
            {
                continue;
            }

            if (!strDesc.Contains(info.m_strKeywords))
            {
                continue;
            }

            isHaveKeyword = true;
            break;
        }

        return isHaveKeyword;
    }

	/// <summary>
	/// Returns null for empty input or an empty keyword list. Returns an empty dictionary when
	/// there are keywords but none match.
	/// </summary>
	public static Dictionary<string,string> GetKeywordTips(string strDesc)
	{
		Dictionary<string,string> tipsInfo = null;

		if (strDesc == null || strDesc == string.Empty)
		{
			return tipsInfo;
		}
		
		if (ms_keywordInfo == null)
		{
			return tipsInfo;
		}
		
		if (ms_keywordInfo.Count == 0)
		{
			return tipsInfo;
		}

		tipsInfo = new Dictionary<string,string>();
		
		for (int i = 0; i < ms_keywordInfo.Count; ++i)
		{
			KeywordInfo info = ms_keywordInfo[i];
			
			if (info == null)
			{
				continue;
			}
			
			if (!strDesc.Contains(info.m_strKeywords))
			{
				continue;
			}

			// When two rows localize to the same keyword, the later row's tip replaces the earlier
			// one.
			tipsInfo[info.m_strKeywords] = info.m_strTips;
		}

		return tipsInfo;
	}
}

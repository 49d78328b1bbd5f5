/*
 * Returns a localized prompt message by numeric ID, picking the text column that matches
 * Globals.Instance.Language from StaticData.ms_dicMessageInfo. It then fills each "{param}"
 * placeholder in order with the caller's arguments. If the table is not loaded or the ID is
 * absent, it returns an empty string.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 所有提示语
/// </summary>
///
public class MessageManager
{
	/// <summary>
	/// Created lazily on first access to Instance and kept for the rest of the run.
	/// </summary>
	private static MessageManager sInstance;
	public static MessageManager Instance
	{
		get
		{
			if(sInstance == null)
			{
				sInstance = new MessageManager();
			}

			return sInstance;
		}
	}

	/// <summary>
	/// Placeholder token; each occurrence is replaced by the next argument, left to right.
	/// </summary>
	private const string STR_PARAM = "{param}";
	public string GetMessageInfo(int nID, params string[] args)
	{
		string strMessageInfo = string.Empty;
		// An unloaded message table gives an empty string rather than an exception.
		if(StaticData.ms_dicMessageInfo == null)
		{
			return strMessageInfo;
		}

		MessageInfo info = null;
        StaticData.ms_dicMessageInfo.TryGetValue(nID, out info);
		if(info == null)
		{
			return strMessageInfo;
		}

		// 英文
        if(String.IsNullOrEmpty(Globals.Instance.Language))
        {
            strMessageInfo = info.m_strEn;
        }
        else
        {
            // An unrecognized language code falls back to English, as does an empty one above.
            switch(Globals.Instance.Language)
            {
                case "EN":
                    strMessageInfo = info.m_strEn;
                    break;
                case "ZH_CN":
                    strMessageInfo = info.m_strZH;
                    break;
                case "FR":
                    strMessageInfo = info.m_strFR;
                    break;
                case "DE":
                    strMessageInfo = info.m_strDE;
                    break;
                default:
                    strMessageInfo = info.m_strEn;
                    break;
            }
        }

		// With no arguments the raw text is returned, so any "{param}" tokens stay in the result.
		if(args == null || args.Length == 0)
		{
			return strMessageInfo;
		}

		int nIndex = -1;
		int nArgsIndex = 0;
		// Each pass replaces the first remaining token. For "Win {param} of {param}" with args
		// ("3","5") the result is "Win 3 of 5". Surplus arguments are ignored, and surplus tokens
		// are left unchanged.
		while(true)
		{
			nIndex = strMessageInfo.IndexOf(STR_PARAM);
			if(nIndex == -1 || nArgsIndex >= args.Length)
			{
				break;
			}
			strMessageInfo = strMessageInfo.Remove(nIndex, STR_PARAM.Length);
			strMessageInfo = strMessageInfo.Insert(nIndex, args[nArgsIndex]);
			nArgsIndex++;
		}

		return strMessageInfo;
	}
}

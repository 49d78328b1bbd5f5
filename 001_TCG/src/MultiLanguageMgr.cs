/*
 * Holds the multi-language string table keyed by string ID and resolves a key to the text for the
 * current Globals.Instance.Language. Entries are loaded one at a time through AddData and dropped
 * with ClearAll. A lookup that misses returns the key itself, so unknown keys show up as their ID
 * in the UI.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using tcgData;

/// <summary>
/// 多语言管理
/// </summary>
///
public class MultiLanguageMgr
{
    private static MultiLanguageMgr sInstance;
    public static MultiLanguageMgr Instance
    {
        get
        {
            if (sInstance == null)
            {
                sInstance = new MultiLanguageMgr();
            }

            return sInstance;
        }
    }

    // key为多语言ID
    private Dictionary<string, tcgData.MultiLanguageConfig> m_dicMultiLanguageConfig = new Dictionary<string, tcgData.MultiLanguageConfig>();

    /// <summary>
    /// The constructor is private, so the only instance is the one Instance creates lazily.
    /// </summary>
    private MultiLanguageMgr()
    {

    }

    public void AddData(tcgData.MultiLanguageConfig config)
    {
        // A config with an ID already present replaces the earlier entry rather than adding a
        // duplicate.
        m_dicMultiLanguageConfig[config.ID] = config;
    }

    public void ClearAll()
    {
        m_dicMultiLanguageConfig.Clear();
    }


    public string GetStr(string strKey)
    {
        tcgData.MultiLanguageConfig config = null;
        m_dicMultiLanguageConfig.TryGetValue(strKey, out config);
        if (config == null)
        {
            // The key itself is returned when no entry exists, so callers always get a non-null
            // string for a non-null key.
            return strKey;
        }

        if (String.IsNullOrEmpty(Globals.Instance.Language))
        {
            return config.EN;
        }

        // Unrecognized codes fall back to the EN column.
        switch (Globals.Instance.Language)
        {
            case "EN":
                return config.EN;
            case "ZH_CN":
                return config.ZH_CN;
            case "FR":
                return config.FR;
            case "DE":
                return config.DE;
            default:
                return config.EN;
        }
    }
}

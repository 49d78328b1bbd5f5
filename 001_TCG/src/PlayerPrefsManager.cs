/*
 * Reads and writes Unity PlayerPrefs through typed helpers. Fixed PrefsType entries are stored
 * under per-user keys that ReInit builds from the current user ID. A named key list (REP) is kept
 * as one comma-separated string so the list methods can track, read back and bulk-delete free-form
 * keys. Fixed-name keys are also kept for volume, server address and login token. ReInit must run
 * before any list method, since the list dictionary is only created there.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

// PlayerPrefsType
public enum PrefsType
{
    /// <summary>
    /// Custom_Max is 0, and the entries after it get the per-user keys built in ReInit.
    /// </summary>
    Custom_Max = 0,              // -------  固定ID之后的都为自定义定量 -------
    Custom_CardGroupID,          // 卡牌分组ID
    Custom_NewCard,              // 卡牌新标记
    Custom_TeamBatNoticTime,     // 编队出战人数不足通知的时间戳
    Custom_BattlePveProgress,    // PVE战斗进度
    Custom_PVPLastPlayerName,    // PVP上次挑战对象姓名
}

public enum PrefsListType
{
    /// <summary>
    /// The enum name "REP" is also the PlayerPrefs key under which the comma-separated key list is
    /// saved.
    /// </summary>
    REP,            // PREFS Keys
}

public enum PrefsDataType
{
    INT,
    FLOAT,
    STRING,
}

public class PlayerPrefsManager : Singleton<PlayerPrefsManager>
{
    /// <summary>
    /// Null until ReInit runs. Until then GetKey falls back to the bare enum name.
    /// </summary>
    private Dictionary<PrefsType, string> m_dicCustomKey = null; // key为自定义枚举
    /// <summary>
    /// In-memory copy of each tracked key list, loaded lazily from PlayerPrefs by InitListKey.
    /// </summary>
    private Dictionary<PrefsListType, List<string>> m_dicCustomListKey = null;

    #region 保存的数据key
    const string KEY_SERVER_HOST           = "ServerHost";
    const string KEY_SERVER_PORT           = "ServerPort";
    const string KEY_SERVER_TOKEN          = "ServerToken";
    const string KEY_SERVER_ACCOUNTID      = "ServerAccountId";
    const string KEY_SERVER_ACCOUNTNAME    = "ServerAccountName";
    const string KEY_BGM_VOLUME            = "BGMVolume";
    const string KEY_SFX_VOLUME            = "SFXVolume";
    #endregion

    /// <summary>
    /// Prefixes each custom key with the current user ID so different accounts on one device don't
    /// share values. For user 1001, Custom_NewCard maps to "1001NewCard". Calling it again after a
    /// user change overwrites the mapping but keeps the loaded key lists.
    /// </summary>
    public void ReInit()
    {
        if(m_dicCustomKey == null)
        {
            m_dicCustomKey = new Dictionary<PrefsType, string>();
        }
        // Requires Globals.Instance.m_userData to be set.
        m_dicCustomKey[PrefsType.Custom_CardGroupID] = Globals.Instance.m_userData.m_nUserID.ToString() + "CardGroupID";
        m_dicCustomKey[PrefsType.Custom_NewCard] = Globals.Instance.m_userData.m_nUserID.ToString() + "NewCard";
        m_dicCustomKey[PrefsType.Custom_TeamBatNoticTime] = Globals.Instance.m_userData.m_nUserID.ToString() + "TeamBatNoticTime";
        m_dicCustomKey[PrefsType.Custom_BattlePveProgress] = Globals.Instance.m_userData.m_nUserID.ToString() + "BattlePveProgress";
        m_dicCustomKey[PrefsType.Custom_PVPLastPlayerName] = Globals.Instance.m_userData.m_nUserID.ToString() + "PVPLastPlayerName";

        if(m_dicCustomListKey == null)
        {
            m_dicCustomListKey = new Dictionary<PrefsListType, List<string>>();
        }
    }

    // 存prefs接口
    public void SetData(PrefsType type, PrefsDataType dataType, object objValue)
    {
        string strKey = GetKey(type);
        switch(dataType)
        {
            case PrefsDataType.FLOAT:
                {
                    float value = (float)objValue;
                    PlayerPrefs.SetFloat(strKey, value);
                }
                break;
            case PrefsDataType.INT:
                {
                    int value = (int)objValue;
                    PlayerPrefs.SetInt(strKey, value);
                }
                break;
            case PrefsDataType.STRING:
                {
                    string value = (string)objValue;
                    PlayerPrefs.SetString(strKey, value);
                }
                break;
            default:
                break;
        }
    }

    // 获取prefs数据
    public T GetData<T>(PrefsType type, PrefsDataType dataType)
    {   
        string strKey = string.Empty;
        if(!ContainsKey(type, out strKey))
        {
            return default(T);
        }

        object objectReturnValue = null;
        switch(dataType)
        {
            case PrefsDataType.FLOAT:
                {
                    objectReturnValue = PlayerPrefs.GetFloat(strKey);
                }
                break;
            case PrefsDataType.INT:
                {
                    objectReturnValue = PlayerPrefs.GetInt(strKey);
                }
                break;
            case PrefsDataType.STRING:
                {
                    objectReturnValue = PlayerPrefs.GetString(strKey);
                }
                break;
            default:
                objectReturnValue = default(T);
                break;
        }

        return (T)objectReturnValue;
    }

    private bool ContainsKey(PrefsType type, out string strKey)
    {
        strKey = GetKey(type);

        return PlayerPrefs.HasKey(strKey);
    }

    public bool ContainsKey(PrefsType type)
    {
        string strKey = GetKey(type);

        return PlayerPrefs.HasKey(strKey);
    }

    /// <summary>
    /// Uses the per-user key from ReInit when one exists, otherwise the enum name as written, such
    /// as "Custom_NewCard".
    /// </summary>
    private string GetKey(PrefsType type)
    {
        string strKey = string.Empty;
        bool bIsCustom = false;
        if (m_dicCustomKey != null)
        {
            bIsCustom = m_dicCustomKey.TryGetValue(type, out strKey);
        }

        if (!bIsCustom)
        {
            strKey = type.ToString();
        }

        return strKey;
    }

    #region List
    /// <summary>
    /// The key is written to PlayerPrefs as given, with no user prefix. It is added to the tracked
    /// list only once, and the saved list is rewritten only when the key is new.
    /// </summary>
    public void SetListData(PrefsListType type, PrefsDataType dataType, string key, object value)
    {
        InitListKey(type);

        // 避免重复写入已存在key值
        if(!m_dicCustomListKey[type].Contains(key))
        {
            m_dicCustomListKey[type].Add(key);
            RegenerateKeysPrefs(type);
        }

        switch(dataType)
        {
            case PrefsDataType.INT:
                {
                    PlayerPrefs.SetInt(key, (int)value);
                }
                break;
            case PrefsDataType.FLOAT:
                {
                    PlayerPrefs.SetFloat(key, (float)value);
                }
                break;
            case PrefsDataType.STRING:
                {
                    PlayerPrefs.SetString(key, (string)value);
                }
                break;
        }
    }

    /// <summary>
    /// For a tracked key, a stored value equal to nullValue (or no stored value) is replaced by
    /// initValue before reading. With nullValue -1 and initValue 0, an unset int key is written as
    /// 0 and 0 is returned. An untracked key returns nullValue and touches nothing. initValue and
    /// nullValue must be boxed in the type matching dataType.
    /// </summary>
    public T GetListData<T>(PrefsListType type, PrefsDataType dataType, string key, object initValue, object nullValue)
    {
        InitListKey(type);

        object objectReturnValue = null;
        if(m_dicCustomListKey[type].Contains(key))
        {
            switch(dataType)
            {
                case PrefsDataType.INT:
                    {
                        if(PlayerPrefs.GetInt(key, (int)nullValue) == (int)nullValue)
                        {
                            PlayerPrefs.SetInt(key, (int)initValue);
                        }
                        objectReturnValue = PlayerPrefs.GetInt(key);
                        return (T)objectReturnValue;
                    }
                case PrefsDataType.FLOAT:
                    {
                        if(PlayerPrefs.GetFloat(key, (float)nullValue) == (float)nullValue)
                        {
                            PlayerPrefs.SetFloat(key, (float)initValue);
                        }
                        objectReturnValue = PlayerPrefs.GetFloat(key);
                        return (T)objectReturnValue;
                    }
                case PrefsDataType.STRING:
                    {
                        if(PlayerPrefs.GetString(key, (string)nullValue) == (string)nullValue)
                        {
                            PlayerPrefs.SetString(key, (string)initValue);
                        }
                        objectReturnValue = PlayerPrefs.GetString(key);
                        return (T)objectReturnValue;
                    }
            }
        }
        return (T)nullValue;
    }

    /// <summary>
    /// The stored value is deleted even when the key is not tracked. The saved list is rewritten
    /// only when it actually contained the key.
    /// </summary>
    public void DeleteListKey(PrefsListType type, string key)
    {
        InitListKey(type);
        if(PlayerPrefs.HasKey(key))
        {
            PlayerPrefs.DeleteKey(key);
        }
        
        if(m_dicCustomListKey[type].Contains(key))
        {
            m_dicCustomListKey[type].Remove(key);
            RegenerateKeysPrefs(type);
        }
    }

    /// <summary>
    /// Deletes every tracked key not in reservedKeys and keeps the rest. For a list [a,b,c] with
    /// reserved [b], the values of a and c are deleted, and the list and saved string both become
    /// just "b". Reserved keys that were never tracked are not added.
    /// </summary>
    public void DeleteKeysExcept(PrefsListType type, List<string> reservedKeys)
    {
        InitListKey(type);
        IEnumerable<string> combined = m_dicCustomListKey[type].Except(reservedKeys);
        IEnumerator<string> enumerator = combined.GetEnumerator();
        while(enumerator.MoveNext())
        {
            if(PlayerPrefs.HasKey(enumerator.Current))
            {
                PlayerPrefs.DeleteKey(enumerator.Current);
            }
        }

        // Intersect also drops duplicate entries, so the rebuilt list holds each kept key once.
        m_dicCustomListKey[type] = new List<string>(m_dicCustomListKey[type].Intersect(reservedKeys));

        RegenerateKeysPrefs(type);
    }

    /// <summary>
    /// Loads a list only the first time it is used in this run. After that the in-memory list is
    /// the source of truth and is written back by RegenerateKeysPrefs.
    /// </summary>
    private void InitListKey(PrefsListType type)
    {
        if(!m_dicCustomListKey.ContainsKey(type))
        {
            m_dicCustomListKey[type] = new List<string>();
            // "-999" serves only as a default that shows the key is absent, so a missing REP key
            // is created as an empty string.
            if(PlayerPrefs.GetString(PrefsListType.REP.ToString(), "-999") == "-999") 
            {     
                PlayerPrefs.SetString(PrefsListType.REP.ToString(), string.Empty);
            }

            string strKeysPrefs = PlayerPrefs.GetString(PrefsListType.REP.ToString());
            // Empty pieces are skipped, so an empty saved string yields an empty list.
            string[] arrayKeys = strKeysPrefs.Split(',');
            for(int i = 0; i < arrayKeys.Length; i ++)
            {
                if(!String.IsNullOrEmpty(arrayKeys[i]))
                {
                    m_dicCustomListKey[type].Add(arrayKeys[i]);
                }
            }
        }
    }

    /// <summary>
    /// Joins the list with commas and drops the trailing comma: [a,b] is saved as "a,b", and an
    /// empty list is saved as an empty string.
    /// </summary>
    private void RegenerateKeysPrefs(PrefsListType type)
    {
        string strKeysPrefs = string.Empty;
        for(int i = 0; i < m_dicCustomListKey[type].Count; i ++)
        {
            strKeysPrefs += (m_dicCustomListKey[type][i] + ",");
        }

        if(strKeysPrefs.Length > 0)
        {
            PlayerPrefs.SetString(PrefsListType.REP.ToString(), strKeysPrefs.Substring(0, strKeysPrefs.Length - 1));
        }
        else
        {
            PlayerPrefs.SetString(PrefsListType.REP.ToString(), string.Empty);
        }
    }
    #endregion 

        

    #region 产品应用中需要本地保存的信息
    // 音量
    public void SaveBGMVolume(float volume)
    {
        // Values are clamped to 0–1, so 1.3 is saved as 1.0.
        PlayerPrefs.SetFloat (KEY_BGM_VOLUME, Mathf.Clamp(volume, 0.0f, 1.0f));
    }
    public void SaveSFXVolume(float volume)
    {
        PlayerPrefs.SetFloat (KEY_SFX_VOLUME, Mathf.Clamp(volume, 0.0f, 1.0f));
    }
    //
    public float GetBGMVolume()
    {
        float defaultbg = GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.DEFAULT_BG_VOLUME);
        // The config default is a percentage, so a configured 80 gives 0.8 until a volume has been
        // saved.
        return PlayerPrefs.GetFloat (KEY_BGM_VOLUME, defaultbg / 100f);
    }
    public float GetSFXVolume()
    {
        float defaultSfx = GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.DEFAULT_SFX_VOLUME);
        return PlayerPrefs.GetFloat (KEY_SFX_VOLUME, defaultSfx / 100f);
    }

    // 服务器地址信息
    public void SaveServerAddr(string host, int port)
    {
        PlayerPrefs.SetString(KEY_SERVER_HOST, host);
        PlayerPrefs.SetInt(KEY_SERVER_PORT, port);
    }
    public bool TryAndGetServerAddr(out string host, out int port)
    {
        host = PlayerPrefs.GetString(KEY_SERVER_HOST);
        port = PlayerPrefs.GetInt(KEY_SERVER_PORT);
        // Missing keys read as "" and 0, so this returns false until SaveServerAddr has stored a
        // non-empty host and a non-zero port.
        return !string.IsNullOrEmpty(host) && port != 0;
    }

    // 登录验证信息
    public void SaveServerToken(string token, int accountId, string accountName)
    {
        PlayerPrefs.SetString(KEY_SERVER_TOKEN, token);
        PlayerPrefs.SetInt(KEY_SERVER_ACCOUNTID, accountId);
        PlayerPrefs.SetString(KEY_SERVER_ACCOUNTNAME, accountName);

        // The account name is also copied into the "_tmpServerToken" key read by MockServerToken.
        MockServerToken = accountName;
    }
    public bool TryAndGetServerToken(out string token, out int accountId)
    {
        token = PlayerPrefs.GetString(KEY_SERVER_TOKEN);
        accountId = PlayerPrefs.GetInt(KEY_SERVER_ACCOUNTID);
        // False when either value is missing, since absent keys read as "" and 0.
        return !string.IsNullOrEmpty(token) && accountId != 0;
    }
    public string GetServerAccountName()
    {
        string token = string.Empty;
        int accountId = 0;
        if (!TryAndGetServerToken(out token, out accountId))
        {
            // Returns null whenever the token check fails, even if an account name is still
            // stored.
            return null;
        }
        return PlayerPrefs.GetString(KEY_SERVER_ACCOUNTNAME);
    }
    /// <summary>
    /// Only the token and account ID are removed. The account name and MockServerToken stay stored,
    /// but GetServerAccountName returns null afterwards.
    /// </summary>
    public void ClearServerToken()
    {
        if(PlayerPrefs.HasKey(KEY_SERVER_TOKEN))
        {
            PlayerPrefs.DeleteKey(KEY_SERVER_TOKEN);
        }

        if(PlayerPrefs.HasKey(KEY_SERVER_ACCOUNTID))
        {
            PlayerPrefs.DeleteKey(KEY_SERVER_ACCOUNTID);
        }
    }
    public string MockServerToken
    {
        get
        {
            return PlayerPrefs.GetString("_tmpServerToken");
        }
        set
        {
            PlayerPrefs.SetString("_tmpServerToken", value);
        }
    }
    #endregion

    /// <summary>
    /// Neither property is persisted. Both hold values only for the current run and are read by
    /// PlatformManager.LoginServer.
    /// </summary>
    public string TokenKey { get; set; }
    public uint TokenUid { get; set; }
}

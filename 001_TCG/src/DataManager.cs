/*
 * Holds the client-side state of the logged-in player and some of their collections: status text
 * per user condition, arena progress, owned cards and deck lists, equipment and item counts, and
 * the UserData profile. UserData keeps gold and RMB in reactive properties that feed a combined
 * Currency stream. Its string key/value pairs are stored locally and, after login has finished,
 * also sent to the server. Several UserData members read and write the instance at
 * Globals.Instance.m_userData rather than their own fields. ItemsBag rebuilds its cached equipment
 * list lazily, only after an equipment count has changed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Pathfinding.Serialization.JsonFx;
using UniRx;


/// <summary>
/// Per-condition settings built from UserConditionConfig: whether AP can be added, whether
/// challenges are allowed, and a mail/chat value kept as a raw integer.
/// </summary>
public class UserStatusInfo
{
    public GameDefine.UserStatus status;
    private  string _strContentKey;
    public bool bIsCanAddAP;
    public bool bIsCanChallenge;
    public int nMailOrChat;

    public UserStatusInfo(tcgData.UserConditionConfig sData)
    {
        status = (GameDefine.UserStatus)sData.ID;
        _strContentKey = sData.Display;
        // Only a config value of exactly 1 sets a flag. Any other number, 2 included, gives false.
        bIsCanAddAP = (sData.AP == 1 ? true : false);
        bIsCanChallenge = (sData.Challenge == 1 ? true : false);
        nMailOrChat = sData.MailOrChat;
    }

    /// <summary>
    /// Resolves the stored key through MultiLanguageMgr on every read.
    /// </summary>
    public string strContent
    {
        get
        {
            return MultiLanguageMgr.Instance.GetStr(_strContentKey);
        }
    }
}

/// <summary>
/// Arena run state. Clear sets every field back to the same values the field initializers give.
/// </summary>
public class ArenaData
{
    public int m_nStatus = 0;
    public int m_nHeroId = 0;
    public List<RewardObjectData> m_listReward = new List<RewardObjectData>();
    public List<CardInGroupData> m_listBaseCard = new List<CardInGroupData>();
    public List<int> m_listHeroID = new List<int>();
    /// <summary>
    /// Two card group ID arrays, both empty until they are filled.
    /// </summary>
    public int[][] m_cardGroupID = new int[][] { new int[0], new int[0] };
    public int m_nWin = 0;
    public int m_nFail = 0;
    public int m_nBestWinNum = 0;

    public void Clear()
    {
        m_listReward.Clear();
        m_listBaseCard.Clear();
        m_listHeroID.Clear();

        m_cardGroupID = new int[][] { new int[0], new int[0] };

        m_nStatus = 0;
        m_nHeroId = 0;
        m_nWin = 0;
        m_nFail = 0;
        m_nBestWinNum = 0;
    }
}

public class UserCardGroupData
{
    public GroupListData teamgrouplistinfo;
    public Dictionary<int, int> owncardinfo = new Dictionary<int, int>();
    public List<GroupListData> grouplistinfo = new List<GroupListData>();

    /// <summary>
    /// Total number of owned card copies, summed over the per-card counts. For example, {101: 2,
    /// 205: 3} gives 5.
    /// </summary>
    public int CardCound
    { 
        get
        {
            int nCount = 0;
            foreach(KeyValuePair<int, int> card in owncardinfo)
            {
                nCount += card.Value;
            }
            return nCount;
        }
    }

    /// <summary>
    /// Returns 0 for a card ID that is not owned.
    /// </summary>
    public int GetCardNum(int cardId)
    {
        if (owncardinfo.ContainsKey(cardId))
            return owncardinfo[cardId];

        return 0;
    }

    public void Clear()
    {
        owncardinfo.Clear();
        grouplistinfo.Clear();     
    }
}

public class UserEquipData
{
    public Dictionary<int, ArrayList> m_dicEquipTypeForKey = new Dictionary<int, ArrayList>();
    public List<ItemsBag> m_listOwnEquipInfo = new List<ItemsBag>();
    public List<int> m_listStartEquip = new List<int>();
    public List<int> m_listEquip = new List<int>();
    public Dictionary<int, ArrayList> m_dicEquipLine = new Dictionary<int, ArrayList>();
    public Dictionary<int, ArrayList> m_dicBaseEquipTypeForKey = new Dictionary<int, ArrayList>();

    public void Clear()
    {
        m_dicEquipTypeForKey.Clear();
        m_listOwnEquipInfo.Clear();

        m_listStartEquip.Clear();
        m_listEquip.Clear();
        m_dicEquipLine.Clear();
        m_dicBaseEquipTypeForKey.Clear();
    }
}

public class ItemsBag
{
    private Dictionary<int, int> m_Items = new Dictionary<int, int>();
    private List<int> m_equipList = new List<int>();

    /// <summary>
    /// When true, the next read of AllEquip rebuilds m_equipList from m_Items. It starts true so
    /// the first read always builds the list.
    /// </summary>
    private bool dirty = true;

    public int getItemNum(int itemId)
    {
        if (m_Items.ContainsKey(itemId))
            return m_Items[itemId];

        return 0;
    }

    /// <summary>
    /// IDs missing from StaticData.ms_itemInfoDic are logged and ignored, and no event is sent for
    /// them. A count of zero or less removes the item entirely, so getItemNum later returns 0.
    /// Every accepted change raises UI_REFRESH_ITEM.
    /// </summary>
    public void setItemNum(int itemId, int itemNum)
    {
        ItemInfo item = null;
        StaticData.ms_itemInfoDic.TryGetValue(itemId, out item);
        if (item == null)
        {
            LogMgr.Log("item id error : id = " + itemId);
            return;
        }
        // Only equipment changes invalidate the cached list, because AllEquip holds nothing but
        // equipment IDs.
        if (item.itemType == ItemInfo.ITEM_TYPE.EQUIP)
        {
            dirty = true;
        }

        if (itemNum <= 0)
            m_Items.Remove(itemId);
        else
            m_Items[itemId] = itemNum;

        EventManager.SendEvent(GameEvent.EventType.UI_REFRESH_ITEM);
    }

    public void Clear()
    {
        m_Items.Clear();
    }

    /// <summary>
    /// Returns the same List instance every time, holding owned equipment IDs in ascending order.
    /// The list is rebuilt only when dirty is set, so callers should not keep it or change it.
    /// </summary>
    public List<int> AllEquip 
    { 
        get
        {
            if ( dirty )
            {
                m_equipList.Clear();
                foreach (KeyValuePair<int, int> kv in m_Items)
                {
                    if (StaticData.ms_itemInfoDic.ContainsKey(kv.Key))
                    {
                        ItemInfo item = StaticData.ms_itemInfoDic[kv.Key];
                        if (item.itemType == ItemInfo.ITEM_TYPE.EQUIP)
                        {
                            m_equipList.Add(kv.Key);
                        }
                    }
                }
                m_equipList.Sort();
                dirty = false;
            }
            return m_equipList;
        } 
    }


}

/// <summary>
/// Profile and session state of the current player, reset by Clear on logout or relogin.
/// </summary>
public class UserData
{
    public bool m_bIsLoginEnd = false;
    public bool m_bIsBatReConnect = false;

    public int m_nUserID = 0;
    private string m_strUserName = string.Empty;

    private int m_nCurLv = 0;
    private int _registerTime = 0;
    public int m_nExp = 0;
    public int m_nLastLv = 0;
    public int m_nLastExp = 0;
    /// <summary>
    /// Gold and RMB are ReactiveProperty values so subscribers see every change. m_nGold and m_nRmb
    /// read and write these properties.
    /// </summary>
    private readonly ReactiveProperty<int> _reactGold = new ReactiveProperty<int>();
    private readonly ReactiveProperty<int> _reactRmb = new ReactiveProperty<int>();
    private IReadOnlyReactiveProperty<Currency> _ReactCurrency = null;

    public int m_nTicket = 0;

    public int m_iconId = 0;

    public int m_oldStairScore = -1;

    public bool m_starInited = false;
    public int m_star = 0;
    public int m_stair = 0;
    public int m_stairScore = 0;
    public int m_seasonBestScore = 0;
    public int m_seasonBestStair = 0;
    public bool hasPvPReview = false;
    public bool hasPickableReward = false;
    public int oldStair = 0;
    
    public string m_strBatSerIp = string.Empty;
    public string m_strBatSerPort = string.Empty;
    public string m_strRoomType = "0";
    public string m_strRoomKey = string.Empty;

    /// <summary>
    /// Server-synced string settings keyed by COMMON_PAIR_KEY. It is null until Clear or
    /// SetCommonPair creates it.
    /// </summary>
    public Dictionary<COMMON_PAIR_KEY, COMMON_PAIR_DATA> m_dicCommonPairData = null;

    public class COMMON_PAIR_DATA
    {
        public string m_strKey;
        public string m_strValue;

        public COMMON_PAIR_DATA()
        {
            m_strKey = String.Empty;
            m_strValue = String.Empty;
        }
    }

    public enum COMMON_PAIR_KEY
    {
        NONE = -1,

        //序号定义顺序决定发包顺序
        PAIR_TEACH_COMPLETE = 0,
        LAST_GUILD_TRADE_STARTTIME = 1,
        FAVOR_STORY_PROGRESS = 2,
        HOME_HERO_CONFIG = 3,
        CONTINUOUS_LOSE_COUNT = 4,
        PLAYER_NEW_HAND_STATE = 5,
        CLOSE_CARD_REPLACE = 6,
        NEW_CARD_REPLACE_ID = 7,
        FAVOR_ICON_NEW = 8,
        STAGE_ARRIVED = 9,
        LAST_SHARE_PVP_VALUE,
        NEW_ACTIVITY_ALERT,
        CHEST_LIMIT_TIP,
        CHEST_LIMIT_ID,
        GUILD_ICON,
        CREATE_PLAYER_TIME,
        CAMPAIGN_ARRIVED,//boss战
        SPECIAL_TICKET_TRIED,
        SPECIAL_STAGE_TRIED,
        LANGUAGE_MODE,
    }

    /// <summary>
    /// Any status other than OFFLINE counts as logged in, and SetUserStatus is the only method
    /// shown that changes it.
    /// </summary>
    public bool IsLogin
    {
        get { return m_userStatus != GameDefine.UserStatus.OFFLINE; }
    }

    /// <summary>
    /// A player is a guest when PlayerPrefsManager has no stored server token.
    /// </summary>
    public bool IsGuest
    {
        get
        {
            string token;
            int type;
            return !Singleton<PlayerPrefsManager>.Instance.TryAndGetServerToken(out token, out type);
        }
    }
        
    private GameDefine.UserStatus m_userStatus = GameDefine.UserStatus.OFFLINE;
    /// <summary>
    /// An empty name is replaced by message 351 from MessageManager. realName returns the raw,
    /// possibly empty, value.
    /// </summary>
    public string strUserName
    {
        get
        {
            if(string.IsNullOrEmpty(m_strUserName))
            {
                return MessageManager.Instance.GetMessageInfo(351);
            }
            return m_strUserName;
        }
        set { m_strUserName = value; }
    }

    public string realName
    {
        get { return m_strUserName; }
    }

    /// <summary>
    /// Setting the level can also set the CLOSE_CARD_REPLACE pair, so the setter has a side effect.
    /// </summary>
    public int m_nLv
    { 
        get
        {
            return m_nCurLv;
        }
        set 
        {
            m_nCurLv = value;

            string strValue = GetCommonPair(COMMON_PAIR_KEY.CLOSE_CARD_REPLACE);
            // Runs only while the pair is unset or "0". When the level reaches the
            // NEW_CARD_REPLACE_ACTIVE_MAX_LEVEL global, the pair becomes "1" and
            // IsOpenNewCardReplace turns false. For example, with a threshold of 10, setting level
            // 12 closes it, while setting level 9 leaves it open.
            if(string.IsNullOrEmpty(strValue) || strValue.CompareTo("0") == 0)
            {
                if(m_nCurLv >= GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.NEW_CARD_REPLACE_ACTIVE_MAX_LEVEL))
                {
                    SetCommonPair(COMMON_PAIR_KEY.CLOSE_CARD_REPLACE, "1");
                }
            } 
        } 
    }

    public int RegisterTime
    {
        get
        {
            return _registerTime;
        }
        set
        {
            _registerTime = value;
        }
    }

    /// <summary>
    /// FAVOR_ICON_NEW stores JSON that maps hero ID strings to integer flags. For each home hero
    /// whose stage entry exists and whose unlock level the player has reached, a flag other than 2
    /// is set to 1. The change is stored locally and not sent to the server.
    /// </summary>
    public void UpdateNewIconData()
    {
        var strFavorIconNew = Globals.Instance.m_userData.GetCommonPair(COMMON_PAIR_KEY.FAVOR_ICON_NEW);
        if(string.IsNullOrEmpty(strFavorIconNew))
            return;

        try
        {
            // A hero ID missing from this dictionary throws KeyNotFoundException. The catch below
            // logs it, and the remaining heroes are skipped.
            var isNewIcon = JsonReader.Deserialize<Dictionary<string, int>>(strFavorIconNew);

            var homeHeros = Globals.Instance.m_favorInfo.AllHomeHeros;
            homeHeros.ForEach(data =>
            {
                BattleEnterInfo enterInfo = null;

                StaticData.ms_dicEnterInfo.TryGetValue(data.curFavorHero.HeroCard.nStageId, out enterInfo);

                if(enterInfo != null)
                {
                    var unlocked = Globals.Instance.m_userData.m_nLv >= enterInfo.nUnlockLv;

                    if(unlocked)
                    {
                        if(isNewIcon[data.curFavorHero.ID.ToString()] != 2)
                        {
                            // The stored JSON is read again on every iteration, so each hero's
                            // update builds on the updates already written for earlier heroes.
                            var flagDic = JsonReader.Deserialize<Dictionary<string, int>>(Globals.Instance.m_userData.GetCommonPair(COMMON_PAIR_KEY.FAVOR_ICON_NEW));
                            flagDic[data.curFavorHero.ID.ToString()] = 1;
                            Globals.Instance.m_userData.SetCommonPair(COMMON_PAIR_KEY.FAVOR_ICON_NEW, JsonWriter.Serialize(flagDic), false);
                        }
                    }
                }
            });
        }
        catch(Exception e)
        {
            Debug.Log(e.Message);
        }
    }

    public int m_nVipLv
    { 
        get
        {
            return Globals.Instance.m_vipMgr.Level;
        }
    }

    /// <summary>
    /// Combines the latest RMB and gold into one Currency value, and emits again whenever either of
    /// them changes.
    /// </summary>
    public IReadOnlyReactiveProperty<Currency> ReactCurrency { get {
            return _ReactCurrency ?? Observable.CombineLatest(_reactRmb, _reactGold, (rmb, gold) => new Currency { RMB = rmb, GOLD = gold })
                .ToReadOnlyReactiveProperty();
    }}
    public int m_nGold
    { 
        get
        {
            return _reactGold.Value;
        }
        set 
        {
            _reactGold.Value = value;
        }
    }

    public int m_nRmb
    { 
        get
        {
            return _reactRmb.Value;
        }
        set 
        {
            _reactRmb.Value = value;
        }
    }

    /// <summary>
    /// Open when the pair is missing or exactly "0". Any other value, such as "1", closes it.
    /// </summary>
    public bool IsOpenNewCardReplace
    {
        get
        {
            bool bOpen = true;

            var strOpen = GetCommonPair(COMMON_PAIR_KEY.CLOSE_CARD_REPLACE);
            if(!string.IsNullOrEmpty(strOpen))
            {
                bOpen = strOpen.CompareTo("0") == 0 ? true : false;
            }

            return bOpen;
        }
    }

    /// <summary>
    /// Reads and writes the shared TimeMgr.ServerSyncTime, so setting it affects every user of
    /// TimeMgr.
    /// </summary>
    public int m_nServerTime 
    { 
        get
        {
            return TimeMgr.ServerSyncTime;
        }
        set 
        {
            TimeMgr.ServerSyncTime = value;
        }
    }

    public GameDefine.UserStatus status
    {
        get { return m_userStatus; }
    }

    /// <summary>
    /// m_nLv is assigned through its setter, which can write CLOSE_CARD_REPLACE into the pair
    /// dictionary before that dictionary is replaced a few lines below. Note that m_strRoomType is
    /// cleared to an empty string, while its initializer sets it to "0".
    /// </summary>
    public void Clear()
    {
        m_nUserID = 0;
        m_strUserName = string.Empty;
        m_nLv = 0;
        m_nExp = 0;
        m_nLastLv = 0;
        m_nLastExp = 0;
        m_nGold = 0;
        m_nRmb = 0;
        m_nTicket = 0;
        DateTime null_datetime = DateTime.MinValue;
        // DateTime.MinValue.Second is 0, so this sets the register time to 0.
        RegisterTime = null_datetime.Second;
        m_starInited = false;
        m_star = 0;
        m_stair = 0;

        m_nServerTime = 0;
        m_strBatSerIp = string.Empty;
        m_strBatSerPort = string.Empty;
        m_strRoomType = string.Empty;
        m_strRoomKey = string.Empty;

        m_bIsLoginEnd = false;
        m_bIsBatReConnect = false;
        m_userStatus = GameDefine.UserStatus.OFFLINE;
        m_dicCommonPairData = new Dictionary<COMMON_PAIR_KEY, COMMON_PAIR_DATA>();
    }

    /// <summary>
    /// With bIsSendServer set, the server is told about the status before the local value changes.
    /// </summary>
    public void SetUserStatus(GameDefine.UserStatus status, bool bIsSendServer = true)
    {
        if(bIsSendServer)
        {
            Singleton<NetSender>.Instance.C2S_FRIEND_INFO_ChangeStatus((int)status);
        }

        m_userStatus = status;
    }

    /// <summary>
    /// Creates the entry on first use, and its key string is the enum name, for example
    /// "FAVOR_ICON_NEW". The value is always stored locally. It is sent to the server only when
    /// updateNow is true and login has finished, so values set earlier exist only on the client.
    /// </summary>
    public void SetCommonPair(COMMON_PAIR_KEY key, string strValue, bool updateNow=true)
    {
        if(Globals.Instance.m_userData.m_dicCommonPairData == null)
        {
            Globals.Instance.m_userData.m_dicCommonPairData = new Dictionary<COMMON_PAIR_KEY, COMMON_PAIR_DATA>();
        }

        COMMON_PAIR_DATA data = null;
        Globals.Instance.m_userData.m_dicCommonPairData.TryGetValue(key, out data);
        if(data == null)
        {
            data = new COMMON_PAIR_DATA();
            data.m_strKey = key.ToString();

            Globals.Instance.m_userData.m_dicCommonPairData[key] = data;
        }
        data.m_strValue = strValue;

        if(updateNow && (Globals.Instance.m_userData.m_bIsLoginEnd == true))
        {
            Singleton<NetSender>.Instance.C2S_SET_COMMON_PAIR(data.m_strKey, data.m_strValue);
        }
    }

    /// <summary>
    /// Returns null both when the dictionary does not exist yet and when the key was never set, so
    /// callers check with string.IsNullOrEmpty.
    /// </summary>
    public string GetCommonPair(COMMON_PAIR_KEY key)
    {
        if(Globals.Instance.m_userData.m_dicCommonPairData == null)
            return null;

        COMMON_PAIR_DATA data = null;
        Globals.Instance.m_userData.m_dicCommonPairData.TryGetValue(key, out data);
        if(data == null)
            return null;

        return data.m_strValue;
    }

    public struct Currency
    {
        public int RMB;
        public int GOLD;
    }
}

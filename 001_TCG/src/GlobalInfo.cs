/*
 * Holds global tuning values that config rows supply, keyed by GLOBAL_TYPE. Parse copies a row's
 * ID, integer value and comma-split parameter strings into an instance. AddGlobalValue then files
 * the value and parameters into two static dictionaries. The static getters read those
 * dictionaries anywhere in the game, falling back to 0 or null for types that were never added.
 */
using System;
using System.Collections.Generic;
using tcgData;

public class GlobalInfo
{
    /// <summary>
    /// Each number is a config row ID. Gaps such as 5–7, 16 or 31 have no named member here.
    /// </summary>
    public enum GLOBAL_TYPE
    {
        GLOBAL_TYPE_ERROR = 0,
        GLOBAL_TYPE_CARDNUM_MAX = 1,
        GLOBAL_TYPE_ARENA_ENTER_TICKET_PRICE = 2,
        GLOBAL_TYPE_ARENA_ENTER_RMB_PRICE = 3,
        GLOBAL_TYPE_NOTICE_DELAY_TIME = 4,
        GLOBAL_TYPE_NET_WAIT_TIME = 8,
        GLOBAL_SOUND_FADEIN = 9,
        GLOBAL_SOUND_FADEOUT = 10,
        GLOBAL_FRIEND_MAX_EXP = 11,
        GLOBAL_TEAM_START_TIME = 12,
        GLOBAL_TEAM_END_TIME = 13,
        GLOBAL_TEAM_CARDNUM_MAX = 14,
        GLOBAL_FAVOR_ACTIONCARD_COOLDOWN = 15,
        GUILD_MEMBER_MAX = 17,

        GUILD_TRADE_COOLDOWN = 18,
        GUILD_TRADE_SOUL_AMOUNT_MAX = 19,
        GUILD_TRADE_SOUL_AMOUNT_ONCE = 20,
        GUILD_CREATE_CONSUME = 21,

        NORMAL_SINGLE_CARDNUM_MAX = 22,
        Refresh_RankShop_Need_RMB = 23,
        RANK_REFRESH_HOUR_CLOCK = 24,
        GUILD_TRADE_CD = 25,
        FREE_TEN_DRAW_CD = 26,
        REVERT_ONE_POINT_AP_TIME = 27,
        GIVE_FRIEND_AP_VALUE_ONCE = 28,
        GIVE_FRIEND_AP_MAX_COUNT = 29,
        BUY_AP_VALUE_ONCE = 30,
        
        DRAW_CARD_ONCE_CD = 32,
        DRAW_CARD_SOUL_CARDCOUNT_REQUIRE = 33,

        DECK_SHARE_NEED_STAIR = 34,
        DECK_SHARE_COLLECTION_COEFFICIENT = 35,
        DEFAULT_BG_VOLUME = 36,
        DEFAULT_SFX_VOLUME = 37,
        FREE_TREASURECHEST_CD = 38,
        PVP_TREASURECHEST_WIN_COUNT = 39,
        NEW_CARD_REPLACE_ACTIVE_MAX_LEVEL = 42,
        CARD_GROUP_MAX_NUM = 43,
        ARENA_START_TIME = 45,
        ARENA_END_TIME = 46,
        CHAPTER_MAX_ID = 47,
        DEFAULT_FOCUSED_HERO = 48,
        DEFAULT_DATE_MAX_COUNT = 49,
        PVP_LOSE_TO_PVE_TIPS_OPEN_STAGE = 50,
        PVP_LOSE_TO_PVE_TIPS_STAGELINE = 51,
        PVP_LOSE_TO_PVE_TIPS_LOSENUM1 = 52,
        PVP_LOSE_TO_PVE_TIPS_LOSENUM2 = 53,
        STAIR_MINI_LEVEL = 60,
        SHARE_GAME_STATE = 65,
        SHARE_GAME_CONTENT_STATE = 66,
        ARENA_WEEK_OPEN_TIME = 67,
		ARENA_SAT_END_TIME = 68,
		IS_ENABLE_GIFT = 69,
		IS_ENABLE_PAY = 70,
		REPLAY_STAIR_FILTER_PARAM = 74,

        BATTLE_RECONNECT_TIME = 100,
        CARDGROUP_GRADE_FILTER_3 = 106,
        CARDGROUP_GRADE_FILTER_2 = 107,
        CARDGROUP_GRADE_FILTER_1 = 108,


        GLOBAL_TYPE_MAX = 109,
    };

    public int m_nID;
    public int m_nValue;
    /// <summary>
    /// Every parameter is kept as a string; callers convert them. An empty Parameter splits to one
    /// empty string, and "1,2" gives {"1","2"}.
    /// </summary>
    public string[] m_nParameter;
    public GlobalInfo()
    {

    }

    private static Dictionary<GlobalInfo.GLOBAL_TYPE, int> m_dicGlobalInfo = new Dictionary<GLOBAL_TYPE, int>();
    private static Dictionary<GlobalInfo.GLOBAL_TYPE, string[]> m_dicGlobalPara = new Dictionary<GLOBAL_TYPE, string[]>();

    /// <summary>
    /// Clears only the value dictionary; parameter arrays stay until AddGlobalValue overwrites
    /// them.
    /// </summary>
    public static void ClearDic()
    {
        m_dicGlobalInfo.Clear();
    }

    public void Parse(tcgData.GlobalConfig sData)
    {
        m_nID = sData.ID;
        m_nValue = sData.Value;
        m_nParameter = sData.Parameter.Split(',');
    }

    public static void AddGlobalValue(GlobalInfo info)
    {
        if (info == null)
        {
            return;
        }

        GLOBAL_TYPE type = GLOBAL_TYPE.GLOBAL_TYPE_ERROR;

        // The cast accepts any int, so the range test below is what filters rows.
        type = (GLOBAL_TYPE)info.m_nID;

        // Accepts IDs 1 through 108, including numbers with no named member; 0, 109 and above, and
        // negatives are dropped silently. A repeated ID overwrites the earlier row.
        if ((int)type > (int)GLOBAL_TYPE.GLOBAL_TYPE_ERROR && (int)type < (int)GLOBAL_TYPE.GLOBAL_TYPE_MAX)
        {
            m_dicGlobalInfo[type] = info.m_nValue;
            m_dicGlobalPara[type] = info.m_nParameter;
        }
    }

    /// <summary>
    /// Returns 0 both for a missing type and for a type whose configured value is 0, so callers
    /// cannot tell the two apart.
    /// </summary>
    public static int GetValueByGlobalType(GLOBAL_TYPE type)
    {
        if (m_dicGlobalInfo == null)
        {
            return 0;
        }
        if (!m_dicGlobalInfo.ContainsKey(type))
        {
            return 0;
        }
        return m_dicGlobalInfo[type];
    }

    /// <summary>
    /// Returns the stored array itself, so changes a caller makes to it are seen by later calls.
    /// </summary>
    public static string[] GetParaByGlobalType(GLOBAL_TYPE type)
    {
        if (m_dicGlobalPara == null)
        {
            return null;
        }

        if (!m_dicGlobalPara.ContainsKey(type))
        {
            return null;
        }

        return m_dicGlobalPara[type];
    }
}

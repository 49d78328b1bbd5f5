/*
 * Holds game-wide constants, enums and small lookup helpers as static members, so none of them
 * needs an instance. The helpers read private static tables kept here (the color tags, the lazily
 * filled icon cache and the friend-relation texts) or tables on StaticData, which must already be
 * loaded when they are called. Several enums are paired with tables by value: COLOR_TYPE indexes
 * STRING_COLOR, GameRate indexes RateMap, and SpecialItems IDs 1 to 3 reuse the SpecialIconType
 * values with the same sprites. Adding to one side of such a pair without the other shifts or
 * breaks the lookup.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameDefine
{

    /// <summary>
    /// Static and writable rather than const, so the value is read at run time and any code can
    /// change it.
    /// </summary>
    public static int VERSION = 6;
    public const int SIGN_COUNT_MONTH = 1;
    #region 获取基本信息
    /// <summary>
    /// Returned unchanged by GetServer, so pointing the client at another host means editing this
    /// constant.
    /// </summary>
    private const string LOCAL_SERVER_NAME = "192.168.3.194";
    
    /// <summary>
    /// 获取服务器IP地址和端口信息
    /// </summary>
    public static string GetServer()
    {
		return LOCAL_SERVER_NAME;
    }

    /// <summary>
    /// Returns a fixed port number that goes with the host from GetServer.
    /// </summary>
    public static int GetPort()
    {
        return 9111;
    }
    #endregion

    #region 战斗区域位置.
    /// <summary>
    /// Group的游戏对象和牌的游戏对象都是在世界坐标为0的位置上创建.
    /// 但是显示出来的地方是战斗区域。
    /// 创建出来之后对没有牌对象在这里停留的需要销毁的。
    /// </summary>
    private static Vector3 m_vecBatAreaPos = new Vector3(0.0f, 0.0f, 21.0f);
    /// <summary>
    /// Vector3 is a struct, so each caller gets a copy and cannot change the stored position
    /// through this property.
    /// </summary>
    public static Vector3 VEC_BAT_AREA_POS
    {
        get { return m_vecBatAreaPos; }
    }
    #endregion

    #region 颜色相关.
    /// <summary>
    /// 获取带有颜色标签的文本
    /// </summary>
    private static string[] STRING_COLOR = 
    {
        "[8F8F8F]",
        "[FFFFFF]",
        "[00BAFF]",
        "[E65AFF]",
        "[FFE036]",
        "[FF4545]",
        "[82FF35]",

        "[00FF00]", // 绿色--用于暴击
        "[FF0000]", // 橙色--用于HP （敌)
    };

    /// <summary>
    /// 从类型枚举中获取颜色.
    /// </summary>
    public static Color GetColor(COLOR_TYPE type)
    {
        // Fallback that every rejected input below receives.
        Color color = new Color(255, 255, 255);

        if (STRING_COLOR == null)
        {
            return color;
        }

        // COLOR_TYPE values 0 to 8 line up with the nine STRING_COLOR entries. Any type outside
        // that range gets the fallback, including a new enum member that has no matching entry.
        if (type < 0 || type >= (COLOR_TYPE)STRING_COLOR.Length)
        {
            return color;
        }
        
        // 把前面为[]的截取出来
        string strColor = STRING_COLOR[(int)type].Substring(1, STRING_COLOR.Length - 3);

        // The count passed to Substring above comes from the number of STRING_COLOR entries: nine
        // entries give 9 - 3 = 6, so "[8F8F8F]" yields "8F8F8F". This check then rejects an empty
        // result or one longer than six hex digits.
        if (strColor == null || strColor.Length <= 0 || strColor.Length > 6)
        {
            return color;
        }
        
        // NGUI reads the six hex digits from offset 0 as red, green and blue bytes.
        color = NGUIText.ParseColor24(strColor, 0);
        return color;
    }

    /// <summary>
    /// Returns the bracketed tag itself, ready to put in front of NGUI label text. Out-of-range
    /// types get the "[FFFFFF]" tag.
    /// </summary>
    public static string GetColorStr(COLOR_TYPE type)
    {
        string color = "[FFFFFF]";
        if (STRING_COLOR == null)
        {
            return color;

        }

        if (type < 0 || type >= (COLOR_TYPE)STRING_COLOR.Length)
        {
            return color;
        }

        color = STRING_COLOR[(int)type];
        return color;
    }
    #endregion

    #region 特殊图片规则相关

    /// <summary>
    /// SpritePosition中的索引。
    /// </summary>
    public enum SpecialIconType
    {
        /// <summary>
        /// RMB, GOLD and TICKET use 1, 2 and 3, the same numbers as the IDs of the first three
        /// SpecialItems entries, and they map to the same sprites.
        /// </summary>
        RMB = 1,
        GOLD = 2,
        TICKET = 3,
        Vitality = 8,

        Other_Item = 1000,
        /// <summary>
        /// GetSpecialIconData gives COUNT no special handling, so it falls into the switch's
        /// default branch like any other unlisted value.
        /// </summary>
        COUNT = 1001,               // 非特殊图标
    }

    /// <summary>
    /// Read-only view of an atlas and sprite name pair; SpecialIconData implements it.
    /// </summary>
    public interface IAtlasSpriteName
    {
        string AtlasName { get; }
        string SpriteName { get; }
    }

    /// <summary>
    /// The fields are public and GetSpecialIconData sets them directly; the properties only expose
    /// them through IAtlasSpriteName.
    /// </summary>
    public struct SpecialIconData : IAtlasSpriteName
    {
        public string m_strAtlasName;
        public string m_strIconName;

        public string AtlasName
        {
            get { return m_strAtlasName; }
        }
        public string SpriteName
        {
            get { return m_strIconName; }
        }
    }

    /// <summary>
    /// Holds the two inputs that GetSpecialIconData takes (a type and an item ID), together with a
    /// price.
    /// </summary>
    public struct SpecialCostInfo
    {
        public SpecialIconType costType;
        public int nItemID;
        public int nPrice;
    }
   
    /// <summary>
    /// Per-type icon cache. It is created on the first GetSpecialIconData call and filled one type
    /// at a time; Other_Item results never go into it.
    /// </summary>
    private static Dictionary<SpecialIconType, SpecialIconData> m_staDicSpecialData = null;
    /// <summary>
    /// 获取bg对应的Altas名称和bgframe名称.
    /// </summary>
    /// <param name="type">Sprite type.</param>
    /// <param name="nItemID">Item's ID(This parameter use for ItemInfoDefine)</param>
    public static SpecialIconData GetSpecialIconData(SpecialIconType type, int nItemID = 0)
    {
        // Starts with empty atlas and icon names, which is what callers get back when an item
        // lookup fails.
        SpecialIconData specialData;
        specialData.m_strAtlasName = string.Empty;
        specialData.m_strIconName = string.Empty;

        if (m_staDicSpecialData == null)
        {
            m_staDicSpecialData = new Dictionary<SpecialIconType, SpecialIconData>();
        }

        // Item icons come from the item table on every call, while the other types come from the
        // fixed switch below and are cached.
        if (type == SpecialIconType.Other_Item) // 物品.
        {
            // An item ID of 0, the parameter's default, means no item, so empty names are returned
            // without touching StaticData.
            if (nItemID == 0)
            {
                return specialData;
            }

            ItemInfo itemInfo;
            // Nothing is cached here, so the result always reflects what StaticData.ms_itemInfoDic
            // holds at the moment of the call. A missing ID leaves itemInfo null.
            StaticData.ms_itemInfoDic.TryGetValue(nItemID, out itemInfo);
            if (itemInfo == null)
            {
                return specialData;
            }

            specialData.m_strAtlasName = itemInfo.strAtlas;
            specialData.m_strIconName = itemInfo.strIcon;
        }
        else
        {
            // The first request for a type builds its entry through the switch and stores it;
            // later requests go straight to the cached copy.
            if (!m_staDicSpecialData.ContainsKey(type))
            {
                switch (type)
                {
                
                    // 货币条上的图标.
                    case SpecialIconType.RMB:
                        specialData.m_strAtlasName = "CardBuild";
                        specialData.m_strIconName = "title_1";
                        break;
                    case SpecialIconType.GOLD:
                        specialData.m_strAtlasName = "CardBuild";
                        specialData.m_strIconName = "title_2";
                        break;
                    case SpecialIconType.TICKET:
                        specialData.m_strAtlasName = "CardBuild";
                        specialData.m_strIconName = "title_0";
                        break;
                    // Vitality reuses the same sprite as TICKET.
                    case SpecialIconType.Vitality:
						specialData.m_strAtlasName = "CardBuild";
						specialData.m_strIconName = "title_0";
                        break;

                    // Any other non-item type, such as COUNT, gets the same sprite as RMB.
                    default:
                        specialData.m_strAtlasName = "CardBuild";
                        specialData.m_strIconName = "title_1";
                        break;
                }

                m_staDicSpecialData[type] = specialData;
            }

            // Read back from the cache in every non-item case. SpecialIconData is a struct, so the
            // caller gets a copy and cannot alter the cached entry.
            specialData = m_staDicSpecialData[type];
        }

        return specialData;
    }
    #endregion

    #region 特殊客户端定义的物品
    /// <summary>
    /// Favor shares the value 3 with SpecialItems ID 3 and with SpecialIconType.TICKET.
    /// </summary>
    public enum ESpecialItem
    {
        Favor = 3,
    }

    /// <summary>
    /// Builds a new array of new ItemInfo objects on every read. Each caller can change its copy
    /// without affecting others, but every read allocates.
    /// </summary>
    public static ItemInfo[] SpecialItems
    {
        get
        {
            ItemInfo[] itemInfos = {
                                       new ItemInfo(1, "SpeItem_Name_1", "CardBuild", "title_1", "SpeItem_Name_1", ItemInfo.ITEM_TYPE.Currency), //元宝ID
                                       new ItemInfo(2, "SpeItem_Name_2", "CardBuild", "title_2", "SpcItem_Comment_2", ItemInfo.ITEM_TYPE.Currency),
                                       new ItemInfo(3, "SpeItem_Name_3", "CardBuild", "title_0", "", ItemInfo.ITEM_TYPE.Currency),
                                       new ItemInfo(100, "SpeItem_Name_100", "CardBuild", "Exp", "SpcItem_Comment_100", ItemInfo.ITEM_TYPE.Currency), 
                                       new ItemInfo(101, "SpeItem_Name_101", "CardBuild", "AP", "", ItemInfo.ITEM_TYPE.Currency),
                                   };
            return itemInfos;
        }
    }
    #endregion


    #region 用户状态

    /// <summary>
    /// These values are the keys looked up in StaticData.ms_dicUserStatusInfo below. Numbers 8 and
    /// 9 are skipped, and OFFLINE is negative.
    /// </summary>
    public enum UserStatus
    {
        OFFLINE = -1,           // 用户下线
        ONLINE = 1,             // 用户在线
        PRE_FRIEND_PK = 2,      // 好友切磋中(发起挑战)
        PRE_PVP = 3,             // 挑战中(发送要我的卡组)高手切磋
        IN_PVE_BATTLE = 4,      // 副本战斗中
        VIEW_ARENA_CARDLIST = 5, // 查看竞技场卡组
        VIEW_CARDLIST = 6,       // 查看卡组
        PRE_GUILD_PVP = 7,        // 公会战准备中
        IN_BATTLE = 10,         // 好友切磋战斗中,PVP战斗中,公会战战斗中
    }

    /// <summary>
    /// Returns the configured status text, or an empty string when the loaded table has no entry
    /// for the status.
    /// </summary>
    public static string GetUserStatusStr(UserStatus status)
    {
        string strStatus = string.Empty;
        UserStatusInfo statusInfo;
        StaticData.ms_dicUserStatusInfo.TryGetValue(status, out statusInfo);
        if (statusInfo != null)
        {
            strStatus = statusInfo.strContent;
        }
        return strStatus;
    }

    /// <summary>
    /// A status with no table entry counts as one that cannot be challenged.
    /// </summary>
    public static bool GetUserStatusChallenge(UserStatus status)
    {
        bool bCanChallenge = false;
        UserStatusInfo statusInfo;
        StaticData.ms_dicUserStatusInfo.TryGetValue(status, out statusInfo);
        if (statusInfo != null)
        {
            bCanChallenge = statusInfo.bIsCanChallenge;
        }
        return bCanChallenge;
    }
    #endregion


    #region 战斗相关
    /// <summary>
    /// Uses the same numbers as the same-named members of BATTLE_EVENT_TYPE (1, 2 and 4 to 8), so a
    /// cast between the two keeps the meaning for those values. The BATTLE_EVENT_TYPE values 0, 3,
    /// 9, 10, 14 and 15 have no counterpart here.
    /// </summary>
    public enum BATTLE_EVENT
    {
        BATTLE_EVENT_ATTACK = 1,			// 攻击
        BATTLE_EVENT_END = 2,			   // 死亡
        BATTLE_EVENT_OPEN = 4,              // 翻牌
        BATTLE_EVENT_OPEN_EFFECT = 5,		// 翻牌效果
        BATTLE_EVENT_ATTACK_EFFECT = 6,      // 攻击效果.
        BATTLE_EVENT_ROUND_END = 7,			// 回合结束
        BATTLE_EVENT_DEAD=8,				// 死亡
    }

    public enum BATTLE_EVENT_TYPE
    {
        /// <summary>
        /// Value 0 has no matching member in BATTLE_EVENT.
        /// </summary>
        BATTLE_EVENT_NONE = 0,          // 不产生事件(测试用,主玩家翻牌开始战斗使用)

        BATTLE_EVENT_ATTACK = 1,			// 攻击
        BATTLE_EVENT_END = 2,			    // 死亡(废弃)
        BATTLE_EVENT_NORMAL = 3,            // 博弈战斗

        BATTLE_EVENT_OPEN = 4,              // 翻牌
        BATTLE_EVENT_OPEN_EFFECT = 5,		// 翻牌效果
        BATTLE_EVENT_ATTACK_EFFECT = 6,     // 攻击效果.
        BATTLE_EVENT_ROUND_END = 7,			// 回合结束

        BATTLE_EVENT_DEAD = 8,              // 死亡
        BATTLE_EVENT_INJURED = 9,		    // 失去生命，减血
        BATTLE_EVENT_TREAT = 10,			// 添加生命，加血
        BATTLE_EVENT_BOSS = 14,			    // BOSS魔法
		BATTLE_EVENT_BEFORE_ATK = 15,		// 攻击之前
    }

    /// <summary>
    /// The values fall into three numeric blocks (2100xx, 2200xx and 2990xx) with gaps inside them,
    /// so they cannot be walked by incrementing or used directly as array positions.
    /// </summary>
    public enum BATTLE_EFFECT_TYPE
    {
        EFFECT_NONE = 0,
        EFFECT_LOST_HP = 210001,
        EFFECT_DRAW_CARD = 210002,
        EFFECT_GAIN_CARD = 210003,
        EFFECT_GAIN_ATTR = 210004,
        EFFECT_GAIN_RETURN = 210005,
        EFFECT_GAIN_DIE = 210006,
        EFFECT_ADD_HP = 210007,
        EFFECT_LOST_CARD = 210008,
        EFFECT_KILL_NOT_OPEN = 210009,
        EFFECT_CHANGE_TO_ATTR = 210010,
        EFFECT_RELIVE = 210011,
        EFFECT_DEAD_REMOVE = 210012,
        EFFECT_CALL = 210013,
        EFFECT_DAMAGE_X = 210014,
        EFFECT_DRAW_CARD_X = 210015,
        EFFECT_DISTORTION = 210017,
        EFFECT_GAIN_BUFF = 210018,
        EFFECT_CARD_BACK = 210020,
        EFFECT_TEMPORARY = 210021,
        EFFECT_FOREVER = 210022,
        EFFECT_CONTROL = 210024,
        EFFECT_UPDATE_CARD_COST = 210026,
        EFFECT_SET_CARD_COST = 210027,
        EFFECT_CONTROL_OVER = 210028,
        EFFECT_OTHER_ATK = 210029,
        EFFECT_HAND_CARD_COST = 210030,
        EFFECT_PLAYER_HP_CHANGE = 210031,
        EFFECT_EFFECT_IMM = 210032,
        EFFECT_CARD_TO_BATTLE = 210034,
        EFFECT_CARD_EXILE = 210036,
        EFFECT_FLY = 220001,
        EFFECT_QUICK = 220002,
        EFFECT_BLOOD = 220003,
        EFFECT_BIG = 220004,
        EFFECT_MAGIC_IMM = 220005,
        EFFECT_CRIT = 220006,
        EFFECT_INVINCIBLE = 220007,
        EFFECT_SUCK_BLOOD = 220008,
        EFFECT_PENETRATE = 220009,
        EFFECT_RAINBOW = 220010,
        EFFECT_DEVOUR = 220012,
        EFFECT_FIRE_ATK = 220013,
        EFFECT_FROZEN_ATK = 220014,
        EFFECT_SLEEP_ATK = 220015,
        EFFECT_SILENCE_ATK = 220016,
        EFFECT_POISON_ATK = 220017,
        EFFECT_SNEAK = 220018,
        EFFECT_CANNOT_STEALTH = 220019,
        EFFECT_CANNOT_LOST_SELF = 220020,
        EFFECT_CANNOT_LOST_OTHER = 220021,
        EFFECT_CHANGE_CARD_MAGIC = 220022,
        EFFECT_ADD_BUFF_TO_PLAYER = 220023,
        EFFECT_PLAYER_BUFF_ADD_ATK_DEF = 220024,
        EFFECT_ADD_HAND_CARD_ATK_DEF = 220025,
        EFFECT_MOVE_CARD = 220026,
        EFFECT_MAK_HP_NOT_ATK = 220027,
        EFFECT_SPELL_POWER = 220028,
        EFFECT_SPELL_MULTIPLE_POWER = 220029,
        EFFECT_FIRE = 299001,
        EFFECT_FROZEN = 299002,
        EFFECT_SLEEP = 299003,
        EFFECT_SILENCE = 299004,
        EFFECT_POISON = 299005,
    }

    // 这里是充值的时间.
    public enum TYPE_DELAY
    {
        SWEEP = 0,
        BATTLE = 1,
        /// <summary>
        /// NUM equals the number of members before it, so it can size an array indexed by SWEEP and
        /// BATTLE.
        /// </summary>
        NUM = 2,
    }

    //回合类型
    public enum BATTLE_STATUS
    {
        BAT_STA_NONE = 0,           //啥也不干的状态
        BAT_STA_INTO = 1,           // 进入战斗
        BAT_STA_DEAL = 2,           // 发牌
        BAT_STA_DEAL_END = 3,       // 发牌结束
        BAT_STA_EMBATTLE = 4,       // 出牌中
        BAT_STA_EMBATTLE_SEL_TARGET = 5,    // 出牌选择目标
        BAT_STA_EMBATTLE_LOCK = 6,          // 出牌自动锁定目标
        BAT_STA_EMBATTLE_END = 7,           // 出牌结束
        BAT_STA_PLAY_RECORD = 8,            // 战报
        BAT_STA_END = 9,            // 战斗结束
    }
    #endregion


    #region 卡牌效果
    public enum RARE
    {
        RARE_NONE = 0,      // 白
        RARE_WHITE = 1,     // 白
        RARE_BLUE = 2,      // 蓝
        RARE_PURPLE = 3,    // 紫
        RARE_ORANGE = 4,    // 橙
        RARE_FLICKER_ORANGE = 5,    // 橙闪
        /// <summary>
        /// RARE_MAX is an alias of RARE_FLICKER_ORANGE (5), so a loop up to and including RARE_MAX
        /// covers every rarity. A higher rarity added later has to move this alias as well.
        /// </summary>
        RARE_MAX = RARE_FLICKER_ORANGE,       // 卡牌最大品质
    }

    public enum ALIGNMENT
    {
        /// <summary>
        /// Values 0 to 5 are single alignments and 6 to 15 are two-part combinations. The
        /// combinations are plain values, not sums of the singles: SAGE 1 + WATER 2 = 3, yet
        /// SAGE_AND_WATER is 6.
        /// </summary>
        ALIGNMENT_NORMAL = 0,   // 普通
        ALIGNMENT_SAGE = 1,     // 圣
        ALIGNMENT_WATER = 2,    // 水
        ALIGNMENT_FIRE = 3,     // 火
        ALIGNMENT_TREES = 4,    // 木
        ALIGNMENT_DARK = 5,     // 暗
        ALIGNMENT_SAGE_AND_WATER=6,//圣水
        ALIGNMENT_WATER_AND_DARK=7,//水暗
        ALIGNMENT_FIRE_AND_TREES=8,   //火木
        ALIGNMENT_FIRE_AND_DRAK=9, //火暗
        ALIGNMENT_SAGE_AND_TREES=10,//圣木
        ALIGNMENT_SAGE_AND_FIRE=11,//圣火
        ALIGNMENT_SAGE_AND_DARK=12,//圣暗
        ALIGNMENT_DARK_AND_TREES=13,//暗木
        ALIGNMENT_WATER_AND_TREES=14,//水木
        ALIGNMENT_WATER_AND_FIRE=15,//水火

    }

    public enum CARD_MODE
    {
        NORMAL = 0,	    // 普通怪物
        BIGMONSTER = 1,	// 巨型怪物
        HERO = 2,       // 英雄怪物
    }

    /// <summary>
    /// Sex of a card (nSex of the card table).
    /// </summary>
    public enum CARD_SEX_TYPE
    {
        /// <summary>
        /// Uses the same numbers as SEX.SEX_MALE and SEX.SEX_FEMALE; SEX also has 0 for none.
        /// </summary>
        CARD_SEX_TYPE_MALE = 1,     // 男性
        CARD_SEX_TYPE_FEMALE = 2,   // 女性
    }

    public enum CARD_TYPE
    {
        MONSTER = 0,//怪物
        SKILL = 1,//魔法
    }
    #endregion

    /// <summary>
    /// 新添加的.
    /// </summary>
    public enum TALKUI_DEFLECTION : int
    {
        /// <summary>
        /// BOTH is 3, the bitwise OR of HORIZONTALLY (1) and VERTICALLY (2), so each flip can be
        /// tested as a single bit.
        /// </summary>
        NORMALLY = 0,               // 正常显示
        HORIZONTALLY = 1,           // 水平翻转
        VERTICALLY = 2,             // 垂直翻转
        BOTH = 3,                   // 水平和垂直都翻转
    }

    /// <summary>
    /// 卡牌的三种燃料形态.
    /// </summary>
    public enum CARD_MAIN_TYPE : int
    {
        /// <summary>
        /// Each even value is a plain form and the next odd value is its flicker variant: value = 2
        /// × form + flicker. For example, BIG_PIC_FLICKER = 2 × 2 + 1 = 5.
        /// </summary>
        BASE = 0,
        BASE_FLICKER = 1,
        SPECIAL_PIC = 2,
        SPECIAL_PIC_FLICKER = 3,
        BIG_PIC = 4,
        BIG_PIC_FLICKER = 5,
    }

    #region 渲染队列.
    /// <summary>
    /// 枚举.渲染队列.
    /// </summary>
    public enum RENDERQUEUE
    {
        /// <summary>
        /// Unity draws lower render-queue values first, so members with larger values appear over
        /// those with smaller ones.
        /// </summary>
        RENDERQUEUE_BATTLE_GROUND = 2000,

        RENDERQUEUE_DARK=2100,//暗面
        
        RENDERQUEUE_TEACH_GRID_NUM = 2999,
        // 怪物牌
        RENDERQUEUE_CARD_MONSTER = 3000,

        /// <summary>
        /// Members without a value continue from the one before. This run counts from 3001 up to
        /// RENDERQUEUE_CARD_MONSTER_DAMEGE_CURE at 3009, so inserting a member shifts every later
        /// value in the run.
        /// </summary>
        RENDERQUEUE_CARD_MONSTER_EFFECT_BACK,   // 背后.
        RENDERQUEUE_CARD_MONSTER_BG,            // 背景.
        RENDERQUEUE_CARD_MONSTER_FRAME,         // 外框 
        RENDERQUEUE_CARD_MONSTER_ICON,          // 图标
        RENDERQUEUE_CARD_MONSTER_GIANT_SPINE,   // Spine动画.
        RENDERQUEUE_CARD_MONSTER_EFFECT_FRONT,  // 正面特效.
        RENDERQUEUE_CARD_MONSTER_ATK_DEF_ATTLR, // 攻击防御种族.
        RENDERQUEUE_CARD_MONSTER_ATTSING_TXT,   // 巨型怪攻击和中毒戏文字.
        RENDERQUEUE_CARD_MONSTER_DAMEGE_CURE,   // 怪物血量伤害动画之类

        // 魔法牌.
        RENDERQUEUE_CARD_SHADOW = 4000,

        /// <summary>
        /// Continues from 4000: RENDERQUEUE_CARD is 4001 and the run ends with
        /// RENDERQUEUE_CARD_EFFECT_FRONT at 4015, well below the explicit 4500.
        /// </summary>
        RENDERQUEUE_CARD,                       // 卡牌.
        RENDERQUEUE_CARD_EFFECT_BACK,         // 背后.
        RENDERQUEUE_CARD_BG,                    // 背景.
        RENDERQUEUE_CARD_FRAME_OUTSIDE_BG,      // 外框底图.
        RENDERQUEUE_CARD_CARDBAKED,             // 卡牌描边图
        RENDERQUEUE_CARD_MAGIC_TYPE_ICON,       // 魔法类型图.
        RENDERQUEUE_CARD_FRAME_DESCBG,          // 描述底图.
        RENDERQUEUE_CARD_BOTTOM,                // 牌的下半面.
        RENDERQUEUE_CARD_MONSTER_TYPE_ICON,     // 怪物类型图.
        RENDERQUEUE_CARD_NAMEBG_COST,           // 名称背景,费用底图.
        RENDERQUEUE_CARD_ATK_DEF,               // 攻击,防御.
        RENDERQUEUE_CARD_FLOWER,                // 花.
        RENDERQUEUE_CARD_RARE,                  // 稀有度.
        RENDERQUEUE_CARD_TXT,                   // 卡片上的18大种族文字
        RENDERQUEUE_CARD_EFFECT_FRONT,          // 正面特效.

        /// <summary>
        /// Explicit values start again here, which leaves room for the implicit run above to grow
        /// as far as 4499.
        /// </summary>
        RENDERQUEUE_CARD_MONSTER_FIGHT = 4500,  // 摆在场上的怪物.
        OVER_HERO_HEAD_ICON = 4550,                  //被挡住了的HERO头像

        RENDERQUEUE_ARROW = 4600,               // 箭头.

        RENDERQUEUE_EFFECT_BACK = 5000,         // 特效对象(场景上是在背面的)
        RENDERQUEUE_EFFECT_FRONT = 5001,        // 特效对象(场景上是在正面的)
    }

    public enum COMMON_SKILLEFFECT_ID
    {
        /// <summary>
        /// The values are explicit and not in ascending order, and 300053 and 300061 lie outside
        /// the 1000xx block, so a lookup has to go by value rather than by position.
        /// </summary>
        COMMON_SE_TRIG_EFFECT = 100001,			// 其他效果发动时产生的公共效果. 
        COMMON_SE_MON_DIE = 100005,				// 怪物死亡.
        COMMON_SE_HERO_DIE = 100006,				// 英雄死亡 
		COMMON_SE_NEAR_ATTACK = 100007,			// 近战攻击
		COMMON_SE_FAR_ATTACK = 100008,				// 远程攻击.
		COMMON_SE_HERO_HURT = 300053,             // 英雄受伤效果
		COMMON_SE_INCREASE_ATT = 100011,			// 提升攻击力
		COMMON_SE_SLEEP = 100012,					// 效果:沉睡
		COMMON_SE_CURE = 100013,					// 恢复HP
		COMMON_SE_BLOODLUST = 100014,				// 做成狂暴的效果
		COMMON_SE_SUBTRACT_ATT = 100024,			// 减少攻击力

		COMMON_SE_SNEAK = 100028,					// 出牌潜伏的效果
        COMMON_SE_RELIVE = 100034,                 // 复活效果
		COMMON_SE_BURN_CARD = 100037,				// 魔法燃尽卡牌
		COMMON_SE_DIRECT = 100044,					// 检测到玩家能直接攻击.(玩家头像点发着黄光)

        COMMON_SE_USE_SKILL = 100063,               // 使用魔法的聚光(只用于英雄和敌人直接使用的)
        COMMON_SE_EXCLAMATORY_MARK = 100064,        // 感叹号
        COMMON_SE_QUESTION_MARK = 100065,           // 问号
        COMMON_SE_CALL_MON = 100066,                // 召唤怪物的时候有个效果
        COMMON_SE_AIM= 100075,                      // 效果:对准目标(目前仅用于学院派小弗微召唤师技能)
        COMMON_SE_PERFORATION= 100076,              // 效果:击穿敌方
        COMMON_SE_CALLBACK_STEP1= 100078,           // 收回魔法[第一步:抓取]的效果
        COMMON_SE_CALL_GIANT_MON = 100080,          // 召唤巨型怪物的时候的效果
        COMMON_SE_CALL_GIANT_POISON = 100093,       // 巨型毒液怪物攻击时的效果

        COMMON_SE_MOVE_CARD = 100003,               // 移动卡牌的时候会有一个跟随效果.

        CARD_BACK_DISAPPEAR = 300061, // 卡背消失效果
        CARD_BACK_SHOW = 100070,//卡背效果
    }

    /// <summary>
    /// 英雄出场时的特效.
    /// </summary>
    public enum EFFECT_ID_HERO_COME
    {
        HEAD = 300054,
        TABLE = 300055,
    }

    #endregion

    ///////////////
    //
    //以下为移动端的宏定义
    //
    ///////////////

    //背景类型.
    public enum SCREENSHOT_TYPE
    {
        SHARE_CARD = 0,
        SHARE_PVP_WIN = 1,
        SHARE_PVP_LEGEND_WIN = 2,
        SHARE_ARENA_WIN = 3,
    };

    //区分平台系列,设备配置
    public enum SERIES
    {
        SERIES_OCCUPATION = 0,      // 默认标准
        SERIES_CAMELOT = 1,         // 卡米洛特
    }

    /// <summary>
    /// 服务器配置
    /// </summary>
    public enum SERVER_STATE
    {
        /// <summary>
        /// MIN and RECOMMEND share 1, and MAX is an alias of MAINTENANCE, so valid states run from
        /// 1 to 4 inclusive. Because values are shared, turning 1 into a name may give either MIN
        /// or RECOMMEND.
        /// </summary>
        MIN = 1,
        RECOMMEND = 1,
        NEW = 2,
        FULL = 3,
        MAINTENANCE = 4,
        MAX = MAINTENANCE,
    }

    /// <summary>
    /// 视频播放枚举
    /// </summary>
    public enum PLAYER_TYPE
    {
        HERO = 0,
        PLAYER = 1,
        NPC = 2,
    }

    /// <summary>
    /// 游戏状态
    /// </summary>
    public enum GAME_STATUS
    {
        GAME_STA_NONE = 0,          // 啥也不干
        GAME_STA_LOGIN = 1,         // 各种登录
        GAME_STA_GAME = 2,			// 游戏界面状态
        GAME_STA_BATTLE = 3,		// 战斗界面状态
    }
    
    /// <summary>
    /// 群卡类型
    /// </summary>
    public enum CARD_TARGET_TYPE
    {
        CARD_TARGET_TYPE_ALL = 0,               // 对全部对象
        CARD_TARGET_TYPE_ALL_MONSTER = 1,       // 对全部怪物
        CARD_TARGET_TYPE_ALL_USER = 2,          // 对全部玩家
        CARD_TARGET_TYPE_ALL_ENEMY = 3,         // 对全部敌人
        CARD_TARGET_TYPE_ALL_FRIEND = 4,        // 对全部我方
        CARD_TARGET_TYPE_ALL_ENEMY_MON = 5,     // 对全部怪物敌方
        CARD_TARGET_TYPE_ALL_FRIEND_MON = 6,    // 对全部怪物我方
        CARD_TARGET_TYPE_ALL_ORANGE_MON = 7,   // 对全部怪物橙色
        CARD_TARGET_TYPE_ALL_UNORANGE_MON = 8, // 对全部怪物非橙色
        CARD_TARGET_TYPE_ALL_FEMALE_MON = 9,   // 对全部女性怪物
        CARD_TARGET_TYPE_ALL_MALE_MON = 10,     // 对全部男性怪物
        CARD_TARGET_TYPE_ALL_HURT_MON = 11,     // 对全部带伤的怪物
        CARD_TARGET_TYPE_USER = 12,             // 对单个玩家
        CARD_TARGET_TYPE_ENEMY_USER = 13,       // 对敌方玩家
        CARD_TARGET_TYPE_FRIEND_USER = 14,      // 对我方玩家
        /// <summary>
        /// RACE_BEGIN and ALL_RACE_MON share 100. Under the 100 + race rule, race 5 gives target
        /// 105, which has no named member.
        /// </summary>
        CARD_TARGET_TYPE_RACE_BEGIN = 100,      // 种族目标起点(100 + 种族)
        CARD_TARGET_TYPE_ALL_RACE_MON = 100,    //对全部18大类种族进行不同效果
    };


    public enum TRIGGER_TYPE
    {
        TRIGGER_TYPE_SELF_ATTACK = 11,   // 自己攻击.
    };

    public enum ARENA_STATE_RECEIVER                // 大厅中的状态(rt.msg_ArenaState.byState)
    {
        /// <summary>
        /// The same names have different numbers on the receiving and sending sides (CHOOSE is 1
        /// here and 2 in ARENA_STATE_SEND), so a cast between the two enums changes the meaning.
        /// </summary>
        BUY = -1,
        CHOOSE = 1,
        MATCHING = 2,
        GET_REWARD = 3,
    }

    public enum ARENA_STATE_SEND
    {
        BUY = 1,            // 购买时回复
        CHOOSE = 2,         // 自主报名回复
        GET_REWARD = 3,     // 领取奖励回复
        GIVE_UP = 4,        // 放弃战斗回复
        MATCHING = 5,       // 匹配回复
    }

    public enum COLOR_TYPE
    {
        /// <summary>
        /// Each value is an index into STRING_COLOR, used by GetColor and GetColorStr. A new member
        /// needs a matching entry at the same position.
        /// </summary>
        COLOR_GRAY      = 0,
        COLOR_WHITE     = 1,
        COLOR_BLUE      = 2,
        COLOR_PURPLE    = 3,
        COLOR_ORANGE    = 4,
        COLOR_RED       = 5,
        COLOR_GREEN      = 6,
        COLOR_DEEPGREEN = 7,
        COLOR_DEEPRED   = 8,
    }

    public enum SEX
    {
        SEX_NONE = 0,       // 木有
        SEX_MALE = 1,       // 男
        SEX_FEMALE = 2,     // 女
    };

    /// <summary>
    /// Filled by a static field initializer, so MessageManager.Instance must already answer when
    /// GameDefine's static fields are initialized. Each text is fetched only once.
    /// </summary>
    public static System.Collections.Generic.Dictionary<int, string> FriendRelation =
        new System.Collections.Generic.Dictionary<int, string>()
        {
            {0, MessageManager.Instance.GetMessageInfo(1155)},
            {1, MessageManager.Instance.GetMessageInfo(1156)},
            {2, MessageManager.Instance.GetMessageInfo(1157)},
            {3, MessageManager.Instance.GetMessageInfo(1158)},
            {4, MessageManager.Instance.GetMessageInfo(1159)}
        };

    /// <summary>
    /// Unknown relation values fall back to the text for key 0; for example, 7 returns
    /// FriendRelation[0]. Without key 0 that fallback would throw.
    /// </summary>
    public static string GetFriendRelation(int relation) 
    {
        if (FriendRelation.ContainsKey(relation))
            return FriendRelation[relation];
        else return FriendRelation[0];
    }

    /// <summary>
    /// Each shader property calls Shader.Find on every read, and Shader.Find returns null when the
    /// named shader is not available in the build.
    /// </summary>
    public static Shader NGUI_SHADER_COLOR_ALPHA_SPLIT
    {
        get { return Shader.Find("Unlit/Transparent Colored SplitAlpha"); }
    }

    public static Shader NGUI_SHADER_COLOR
    {
        get { return Shader.Find("Unlit/Transparent Colored"); }
    }

    public static Shader SHADER_DEFAULT_BLENDCOLOR
    {
        get { return Shader.Find("UI/Default-BlendColor"); }
    }

    public static Shader SHADER_DEFAULT_BLENDCOLOR_ALPHA_SPLIT
    {
        get { return Shader.Find("UI/Default-BlendColor AlphaSplit"); }
    }

    public static Shader SHADER_SPRITES_DEFAULT
    {
        get { return Shader.Find("Sprites/Default"); }
    }

    public static Shader SHADER_SPRITES_DEFAULT_ALPHA_SPLIT
    {
        get { return Shader.Find("Sprites/Default AlphaSplit"); }
    }


    /// <summary>
    /// A mutable static list, so any code that adds or removes IDs changes it for every reader.
    /// </summary>
    public static List<int> CARD_SOURCE_ITEM = new List<int>
                                         {
                                             710002,710011,710012,710013,710014,710015,710016
                                         };
    
    /// <summary>
    /// 群卡的数量::
    /// 最大10张.
    /// </summary>
    public static readonly int MAX_GROUPCARD_COUNT = 10;                                   


    /// <summary>
    /// Indexed by GameRate: RateMap[(int)GameRate.Rate2_5] is RateMap[4] = 2.5f, and Stop maps to
    /// 0f. Only the array reference is readonly; its elements can still be overwritten.
    /// </summary>
    public static readonly float[] RateMap = {
        0f,
        1f,//Default 为1, PvP倍率
        1.1f,//PVP与PVE倍率的过渡
        2f,//PVE倍率
        2.5f,//PVE倍率大 中
        3.5f,//PVE倍率大 大
        5f,//PVE最后boss
    };

    /// <summary>
    /// Seven members match the seven RateMap entries. Each member's name gives its multiplier, and
    /// its value gives its array index.
    /// </summary>
    public enum GameRate : int
    {
        Stop = 0,
        Default = 1,
        Rate1_1 = 2,//暂时没用
        Rate2 = 3,
        Rate2_5 = 4,
        Rate3_5 = 5,
        Rate5 = 6,
    }
}

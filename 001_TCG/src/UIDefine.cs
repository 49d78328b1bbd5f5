/// <summary>
/// Holds UI-wide constants: scene paths, prefab paths, and enums for dialog kinds, draw depths,
/// popups, navigation states, toggle groups and layouts. Every member is a const or a nested enum,
/// so all of it is fixed at compile time.
/// </summary>
public class UIDefine
{
    /// <summary>
    /// A leading slash makes GameObject.Find look only for a root object with this exact name; the
    /// camera path names a child under that root.
    /// </summary>
    public const string UI_ROOT_NAME = "/UI Root";
    public const string UI_BLUR_CAMERA = "/UI Root/Camera0";

    /// <summary>
    /// Ends with a slash so a layout name such as UI_NAME_MONSTERDISPLAY can be appended directly.
    /// </summary>
    public const string LAYOUT_PATH = "Prefab/UI/MainUI/";

    public const string UI_NAME_MONSTERDISPLAY = "LayoutMonsterDisPlay";

    #region Confirm类型
    public enum CONFIRM_TYPE
    {
        ERROR = 0,
        NORMAL = 1,
        ONLYOK = 2,
        EXIT = 3,
        SELECT = 4,
    }
    public enum CONFIRM_OPTION
    {
        NONE = 0,                //空
        TOP_DEPTH = 1,           //混合通讯框强制对话框置顶。
    }
    #endregion

    /// <summary>
    /// 新添加的.
    /// </summary>
    public enum UI_DEPTH
    {
        /// <summary>
        /// The values are spaced apart so a new depth can be placed between existing ones without
        /// renumbering.
        /// </summary>
        NONE = -1,

        LAYOUT = 1,

        QUICK_BAR = 100,

        TITLE = 120,
        BACK_BTN = 150,             //后退按钮
        FRIEND_UI = 160,            //好友UI

        TEMPLATE = 200,

        STORY_UI = 290,             //圣地答题UI

        REWARDSTARTPANEL = 300,     //活动开始活动结束 奖励置顶（优先权最高）

        TIPS = 310,          // TIPS比 CONFIRM置顶.
        TEACH = 320,         // 教学.

        OPTION = 330, 
        WAITING = 340,       // 等待对话框.

        CONFIRM = 700,       // 对话框置顶.

    }

    /// <summary>
    /// -->//小tips提示界面
    /// </summary>
    public const string UI_NORMAL_TIPS = "Prefab/UI/TemplateUI/TipsUI/TemplateNormalTips";
    public const string UI_CARD_SKILL_TIPS = "Prefab/UI/TemplateUI/TipsUI/TemplateKeyWordTips";
    public const string UI_ITEM_TIPS = "Prefab/UI/TemplateUI/TipsUI/TemplateItemTips";
    public const string UI_ITEM_TIPS2 = "Prefab/UI/TemplateUI/TipsUI/TemplateItemTips2";
    public const string UI_WAITING_PATH = "Prefab/UI/TemplateUI/TemplateWaiting";
    public const string UI_TITLE_PATH = "Prefab/UI/TemplateUI/TemplateTitle";

    /// <summary>
    /// 弹出窗口种类
    /// </summary>
    public enum POPUPWINDOW_TYPE
    {
        /// <summary>
        /// Numbered in sequence from 0 to 14.
        /// </summary>
        UPLEVEL = 0,
        CREATE_NAME = 1,
        GUILD_TRADE_END = 2,
        QUEST_FINISH = 3,
        PIECE_BILD = 4,
        HERO_GET = 5,
        Seven_Bag = 6,
        PVP_TO_PVE_TIPS=7,
        CARD_BAG_OPEN=8,
        PVP_SEASON = 9,
        REWARD_UI = 10,
        ACTIVITY_AD=11,
        RANK_UI=12,
        SEVEN_RECHARGE=13,
        MONTH_SIGN=14

    };

    #region UIEvent
    /// <summary>
    /// 游戏选择界面UI状态（用于退出游戏选择界面时回到该状态）
    /// </summary>
    public enum UIEventType
    {
        None = 0,

        /// <summary>
        /// Members without a value count up from NormalQuest (1) to Guild (13), so inserting one
        /// renumbers every member after it. MainTeach and BattleTeach keep their fixed values.
        /// </summary>
        NormalQuest,
        MainQuest,
        ChallgeQuest,
        NormalStage,
        DiffcultStage,
        TeamBattle,
        Arena,
        Shop,
        Palace,
        ArrayCard,
        City,
        PvPMenu,
        Guild,

        MainTeach = 100,

        BattleTeach = 10000000,
    }
    #endregion

    public enum UILightPointType
    {
        None,
        QuestReward,
    }

    public enum UI_BATTLE_ENTER_TYPE
    {
        /// <summary>
        /// NONE is -1, which leaves 0 for PVE.
        /// </summary>
        NONE = -1,
        PVE = 0,
        PVP = 1,
        ARENA = 2,
        FRIEND = 3,
        TEAM = 4,
    }

    #region 单选组GROUP

    public enum TOGGLE_GROUP 
    {
        /// <summary>
        /// Group IDs go up in steps of ten.
        /// </summary>
        MAIN_MENU = 10,
        QUEST = 20,
        MAIL = 30,
        GROUP_CHOOSE = 40,
        GUILD = 50,
        PVE_BATTLE = 60, 
        DECK_RECOMMEND = 70,
        DECK_STORE = 80,
    }

    public enum LAYOUT_TYPE
    {
        /// <summary>
        /// The values are explicit and run in sequence from 0 to 27.
        /// </summary>
        LayoutNone = 0, 
        LayoutMainMenu = 1,
        LayoutBattleMainUI = 2,
        LayoutArrayCard =3, 
        LayoutBattlePVE =4, 
        LayoutBattleReady=5,
        LayoutFriend = 6, 
        LayoutArenaUI = 7, 
        LayoutGalUI = 8,
        LayoutQuestUI = 9,
        LayoutShopUI = 10,
        LayoutStoryTalkUI = 11,
        LayoutMailUI = 12,
        LayoutTeamBattleUI = 13,
        LayoutCity = 14,
        LayoutPvPMenu = 15,
        LayoutGuild = 16,
        LayoutRankUI = 17,
        LayoutAdvanceReward =18, 
        LayoutLoginMenu =19,
        LayoutLoginAndRegister = 20,
        LayoutPurchase=21,
        LayoutDeckStore = 22,
        LayoutVIP=23,
        LayoutActivity = 24,
        LayoutRecordBattleUI = 25,
		LayoutBattleReview=26,
        LayoutCraftsman = 27,
    }
    #endregion
    
}

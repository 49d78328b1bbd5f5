/*
 * Turns tutorial config rows into guide step objects and files them in two static registries:
 * ordinary steps grouped by group ID, battle steps listed per battle ID. Loading code builds a
 * MainTeachInfo or BattleTeachInfo from a tcgData config row, then passes it to
 * TeachGroupInfo.SetMainTeachInfo or BattleTeachInfo.AddData. Both registries are static and are
 * shared by every reader of the public dictionaries.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

/// <summary>
/// Groups guide steps that share one group ID. Steps are keyed by their index ID, so each group
/// holds at most one step per index.
/// </summary>
public class TeachGroupInfo
{
    public int m_nGroupID;
    public MainTeachInfo.PLAYER_TYPE m_playerType;
    public Dictionary<int, MainTeachInfo> m_dicMainTeach;
    
    public TeachGroupInfo() { }
    public TeachGroupInfo(int nGroupID, MainTeachInfo.PLAYER_TYPE playerType)
    {
        m_nGroupID = nGroupID;
        m_playerType = playerType;

        m_dicMainTeach = new Dictionary<int, MainTeachInfo>();
    }
    /// <summary>
    /// Static registry of every group, keyed by group ID, filled only through SetMainTeachInfo.
    /// </summary>
    private static readonly Dictionary<int, TeachGroupInfo> m_dicMainTeachGroup = new Dictionary<int, TeachGroupInfo>();
    public static Dictionary<int, TeachGroupInfo> DicMainTeachGroup
    {
        get
        {
            return m_dicMainTeachGroup;
        }
    }
    /// <summary>
    /// Null input is ignored. The first step seen for a group ID creates the group and gives it
    /// that step's player type, and later steps do not change it. A step whose group ID and index
    /// match an earlier one replaces it.
    /// </summary>
    public static void SetMainTeachInfo(MainTeachInfo info)
    {
        if(info == null)
            return;

        TeachGroupInfo groupInfo = null;
        m_dicMainTeachGroup.TryGetValue(info.m_nGroupID, out groupInfo);
        if(groupInfo == null)
        {
            groupInfo = new TeachGroupInfo(info.m_nGroupID, info.m_PlayerType);
            m_dicMainTeachGroup[groupInfo.m_nGroupID] = groupInfo;
        }
        groupInfo.m_dicMainTeach[info.m_nIndexID] = info;
    }
}

/// <summary>
/// Describes one guide step: up to two trigger conditions with their parameters, the guide action
/// to run, its target, the text to show, and a cancel condition.
/// </summary>
public class MainTeachInfo
{
    public enum PLAYER_TYPE
    {
        ALL,
        NEW_PLAYER,
        OLD_PLAYER,
    }

    public enum TRIGGER_TYPE
    {
        NONE = 0,
        //001-100ui战斗引导
        ON_OTHER_TEACH_OVER = 1,
        ON_ROUND_START = 2,
        ON_BTN_CLICK = 3,
        ON_HERO_PUT_DOWN_CARD = 4,
        ON_HERO_HAND_CARD_CLICK = 5,
        ON_MONSTER_CALL = 6,

        ON_HERO_HIT = 7,
        ON_MONSTER_HIT = 8,

        ON_MONSTER_DEAD = 9,
        ON_BATTLE_END = 10,

        ON_FIGHT_ROUND = 11,

        ON_EMBATTLE_FIXED_POS = 12,
        ON_EMBATTLE_FIXED_POS_REVERSE = 13,

        ON_EMBATTLE_SELECT_TARGET_SUC = 14,

        //101-200ui自动引导
        ON_AUTO_HIDE = 101,
        ON_TOUCH = 102,

        //201-开文字说明
        ON_UPLEVEL = 201,
        ON_OPEN_LAYOUT = 202,
        ON_PASS_PVE_BAT = 203,
        ON_GET_CARD = 204,

        ON_CLICK_UICARD = 205,
        ON_CLICK_UICARD_REVERSE = 206,

        ON_DRAG_UICARD = 207,
        ON_DRAG_UICARD_REVERSE = 208,

        ON_COMPLETE_TEACH_GROUP = 209,

        ON_ADD_FAVOR_TO_HERO = 211,

        ON_ACTIVE_HERO_STORY = 212,

        ON_TEACH_UNACTIVE = 213,

        ON_UI_CLICK_SUC = 214,

        ON_GET_NEW_CHEST = 215,

        ON_CHEST_CD_OVER = 216,
        ON_GET_CHEST_REWARD_OVER = 217,
        /// <summary>
        /// These members carry no explicit value, so they count on from 217: ON_HAVE_CARD is 218,
        /// ON_HAVE_NOT_CARD 219, ON_HAVE_HERO 220 and ON_HAVE_NOT_HERO 221.
        /// </summary>
        ON_HAVE_CARD,
        ON_HAVE_NOT_CARD,
        ON_HAVE_HERO,
        ON_HAVE_NOT_HERO,
    }

    public enum GUIDE_TYPE
    {
        NONE = 0,
        ARROW_TIPS = 1, //默认箭头文字
        ARROW = 2,  //箭头
        SIMPLE_TALK = 3, //简易文字弹出
        COMPLEX_TALK = 4, //人物文字弹出
        CONTENT_WINDOWS = 5, //富文本窗口显示
        TERRAIN_INTRODUCE = 6,  //地形介绍
        TO_LAYOUT = 7, //打开布阵界面
        LIGHT = 8,  //高亮
        TO_CARD_PAGE = 9, //打开卡组页面
        SHOW_OR_HIDE_UI_COMPONENT = 10,//隐藏或显示UI组件
        SHOW_OR_HIDE_BAT_GRID = 11,   //隐藏或显示布阵牌
        CHANGE_UI_COLLIDER_STATUS = 12,     //改变ui碰撞检测状态
        CHANGE_PVP_STATE = 13,              //改变战斗状态
        CHANGE_UI_LABEL_CONTENT = 14,        //改变Label内容
        UI_ANIMATION = 15,              //播放动画
        DESTROY_UI = 16,                //销毁UI
        HIGHTLIGHT = 17,               //光效
    }

    public enum TARGET_TYPE
    {
        NONE = 0,
        HANDS_CARD = 1, //手牌区域
        CAN_MOVE_CARD = 2, //可移动卡[]
        UI_WIDGET = 3,   //UIWidget单一组件
        MONSTER = 4,    //我方魔物或英雄
        MONSTER_ATK_DEF = 5,    //我方魔物+司令站位左右下方格子
        ENEMY_MONSTER = 6,  //敌方魔物，非英雄
        UI_CARD = 7,        //UICard可带星级信息
        BATTLE_GRID = 8,    //单一战斗格文字   
    }

    public int m_nGroupID;
    public int m_nIndexID;
    public PLAYER_TYPE m_PlayerType;

    public bool m_bIsMask;        //是否只显示一次
    public bool m_bIsLoopCheck;  //两次执行条件语句是否相同
    public bool m_bIsActiveTag; //是否是引导组的起始标志
    public bool m_bIsOverTag;   //是否是引导组的结束标志
    public bool m_bIsCompleteRecordTag; //本引导组完成，向服务器发送信号进行记录

    public TRIGGER_TYPE m_triggerType1;
    public int m_nTriggerParam1;

    public TRIGGER_TYPE m_triggerType2;
    public int m_nTriggerParam2;

    public GUIDE_TYPE m_guideType;    //引导类型
    public int m_nGuideParam;         //引导参数ID
    public int m_nGuideAniParam;      //引导执行动画需要的参数

    public TARGET_TYPE m_targetType; //引导目标
    public string m_strTargetParam;  //引导目标特殊参数（如果有）

    protected String _strContent; //引导内容
    /// <summary>
    /// Holds a language key, not display text. Each read resolves it through MultiLanguageMgr, so
    /// the result follows the current language.
    /// </summary>
    public string m_strContent
    {
        get
        {
            return MultiLanguageMgr.Instance.GetStr(_strContent);
        }
    }
    public TRIGGER_TYPE m_cancelType;
    public int m_cancelParam;

    public MainTeachInfo(){}

    /// <summary>
    /// Enum fields are plain casts from the config integers. A C# cast does not check the value, so
    /// an undefined number such as 150 is stored unchanged as a TRIGGER_TYPE.
    /// </summary>
    public MainTeachInfo(tcgData.TeachConfig sData)
    {
        m_nGroupID = sData.groupID;
        m_nIndexID = sData.IndexID;
        m_PlayerType = (PLAYER_TYPE)sData.PlayerType;

        m_triggerType1 = (TRIGGER_TYPE)sData.Trigger1Type;
        m_nTriggerParam1 = sData.Trigger1Param;
        m_triggerType2 = (TRIGGER_TYPE)sData.Trigger2Type;
        m_nTriggerParam2 = sData.Trigger2Param;

        m_guideType = (GUIDE_TYPE)sData.GuideType;
        m_nGuideParam = sData.GuideParam;
        m_nGuideAniParam = sData.GuideAniParam;
        m_targetType = (TARGET_TYPE)sData.GuideTarget;
        m_strTargetParam = sData.GuideTargetParam;

        _strContent = sData.Content;

        // Any nonzero config value counts as true, so both 1 and 2 set the flag.
        m_bIsMask = sData.IsMask == 0 ? false : true;
        m_bIsLoopCheck = sData.IsLoopCheck == 0 ? false : true;
        m_bIsActiveTag = sData.GroupStartTag == 0 ? false : true;
        m_bIsOverTag = sData.GroupOverTag == 0 ? false : true;
        m_bIsCompleteRecordTag = sData.GroupOverRecord == 0 ? false : true;

        m_cancelType = (TRIGGER_TYPE)sData.CancelType;
        m_cancelParam = sData.CancelParam;
    }
}

/// <summary>
/// Guide step that belongs to one battle. It adds the owning battle ID and whether the fight pauses
/// while the step runs.
/// </summary>
public class BattleTeachInfo : MainTeachInfo
{
    public int m_nBattleID;                 //所属战斗ID
    public bool m_bIsPauseFight;             //该引导是否暂停战斗进行

    /// <summary>
    /// Unlike the base constructor, this one does not set m_nGroupID, m_PlayerType or the group
    /// start, end and record tags, so they keep their defaults: 0, ALL and false.
    /// </summary>
    public BattleTeachInfo(tcgData.BattleTeachConfig sData)
    {
        m_nIndexID = sData.IndexID;

        m_nBattleID = sData.BattleID;
        m_triggerType1 = (TRIGGER_TYPE)sData.Trigger1Type;
        m_nTriggerParam1 = sData.Trigger1Param;
        m_triggerType2 = (TRIGGER_TYPE)sData.Trigger2Type;
        m_nTriggerParam2 = sData.Trigger2Param;

        m_guideType = (GUIDE_TYPE)sData.GuideType;
        m_nGuideParam = sData.GuideParam;
        m_nGuideAniParam = sData.GuideAniParam;
        m_targetType = (TARGET_TYPE)sData.GuideTarget;
        m_strTargetParam = sData.GuideTargetParam;

        _strContent = sData.Content;

        m_bIsLoopCheck = sData.IsLoopCheck == 0 ? false : true;
        m_bIsMask = sData.IsMask == 0 ? false : true;

        m_bIsPauseFight = sData.IsPauseFight == 0 ? false : true;

        m_cancelType = (TRIGGER_TYPE)sData.CancelType;
        m_cancelParam = sData.CancelParam;
    }


    /// <summary>
    /// Static registry of battle steps keyed by battle ID. Each list keeps steps in the order
    /// AddData received them, and duplicates are kept.
    /// </summary>
    private static readonly Dictionary<int, List<BattleTeachInfo>> m_dicBattleTeach = new Dictionary<int, List<BattleTeachInfo>>();
    public static Dictionary<int, List<BattleTeachInfo>> DicBattleTeach
    {
        get
        {
            return m_dicBattleTeach;
        }
    }
    public static void AddData(BattleTeachInfo info)
    {
        if(info == null)
            return;

        // If the list stored for an existing battle ID is null, the new step is not added
        // anywhere.
        if (m_dicBattleTeach.ContainsKey(info.m_nBattleID))
        {
            List<BattleTeachInfo> list = m_dicBattleTeach[info.m_nBattleID];
            if (list != null)
            {
                list.Add(info);
            }
        }
        else
        {
            List<BattleTeachInfo> list = new List<BattleTeachInfo>();
            list.Add(info);

            m_dicBattleTeach[info.m_nBattleID] = list;
        }
    }
}

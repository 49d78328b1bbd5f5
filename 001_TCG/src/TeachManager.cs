using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

/// <summary>
/// 新手引导管理：主界面引导组（TeachGroupInfo）和战斗引导（BattleTeachInfo）的进度。
/// Screens report what the player did through TEACH_UPDATE_MAIN_STATE_DATA and
/// TEACH_UPDATE_BATTLE_STATE_DATA (first argument the state type, then its values). The current
/// step is done when its triggers are met by the reported states; the next step of the group
/// then becomes current. Finished main groups and finished teaching battles are kept in the
/// PAIR_TEACH_COMPLETE common pair as "group,group#battle,battle".
/// </summary>
public class TeachManager : Singleton<TeachManager>
{
    public enum TEACH_TYPE
    {
        MAIN_TEACH,
        BATTLE_TEACH,
    }

    public enum MAIN_STATE_TYPE
    {
        OPEN_LAYOUT_UI,                 // 打开界面 (LAYOUT_TYPE)
        ON_CLICK_CARD_BY_ARRAYCARD,     // 卡组界面点击卡牌 (卡牌ID)
        ON_ADD_CARD_BY_BUILDCARD,       // 合成获得卡牌
        ON_GET_CARD_BY_SHOP,            // 商店获得卡牌
        ON_PASS_PVE_BAT,                // 通过PVE战斗 (战斗ID)
        ON_FAVOR_ADD,                   // 增加好感
        ON_TARGET_UI_CLICK,             // 点击引导目标
    }

    public enum BATTLE_STATE_TYPE
    {
        PLAY_START,                     // 开始战斗表现
        ROUND_START,                    // 回合开始 (回合数)
        BTN_BATTLE_START_CLICK,         // 点击开战按钮
        REQUEST_PUSH_DOWN,              // 请求推卡 (格子号)
        PUSH_DOWN,                      // 推卡成功 (卡牌ID, 卡牌对象)
        SELECT_TARGET_SUC,              // 选择目标成功
        HERO_HIT,                       // 英雄受击 (序号)
        BATTLE_END,                     // 战斗结束 (结果)
    }

    /// <summary>
    /// Main groups the shop checks by name: the two shop tutorials (the card-bag screen checks the
    /// same pair, 10 and 28).
    /// </summary>
    public enum MainTeachId
    {
        ENTER_UI_SHOP = 10,
        ENTER_UI_SHOP2 = 28,
    }

    public bool m_bInit = false;        // SetMainTeachData has read the progress
    public bool m_bIsStart = false;     // main steps are checked only once the main scene is up

    private readonly HashSet<int> m_setMainComplete = new HashSet<int>();
    private readonly HashSet<int> m_setBattleComplete = new HashSet<int>();
    private readonly HashSet<int> m_setMainCancel = new HashSet<int>();
    private readonly Dictionary<MAIN_STATE_TYPE, object[]> m_dicMainState = new Dictionary<MAIN_STATE_TYPE, object[]>();
    private readonly Dictionary<BATTLE_STATE_TYPE, object[]> m_dicBattleState = new Dictionary<BATTLE_STATE_TYPE, object[]>();

    private const string TALK_UI_PATH = "Prefab/UI/TemplateUI/TalkUI/TemplateTalkUI";

    private MainTeachInfo m_curMainTeach = null;
    private MainTeachInfo m_guideStep = null;
    private GameObject m_objGuide = null;
    private int m_nBattleID = -1;
    private int m_nStageNum = -1;
    private List<BattleTeachInfo> m_listBattleTeach = null;
    private int m_nBattleIndex = 0;

    public TeachManager()
    {
        EventManager.RegisterEvent(GameEvent.EventType.TEACH_UPDATE_MAIN_STATE_DATA, OnUpdateMainState);
        EventManager.RegisterEvent(GameEvent.EventType.TEACH_UPDATE_BATTLE_STATE_DATA, OnUpdateBattleState);
    }

    #region 进度
    /// <summary>
    /// Reads the finished groups and battles from the common pairs and picks the first main group
    /// still open for this player.
    /// </summary>
    public void SetMainTeachData()
    {
        m_setMainComplete.Clear();
        m_setBattleComplete.Clear();
        string strValue = Globals.Instance.m_userData.GetCommonPair(UserData.COMMON_PAIR_KEY.PAIR_TEACH_COMPLETE);
        if (!string.IsNullOrEmpty(strValue))
        {
            string[] arrPart = strValue.Split('#');
            ReadIds(arrPart[0], m_setMainComplete);
            if (arrPart.Length > 1)
                ReadIds(arrPart[1], m_setBattleComplete);
        }
        m_bInit = true;
        NextMainGroup();
        if (string.IsNullOrEmpty(Globals.Instance.m_userData.GetCommonPair(UserData.COMMON_PAIR_KEY.PLAYER_NEW_HAND_STATE)))
            Singleton<UIManager>.Instance.Attach(GameObject.Find("/UI Root"), Singleton<UIManager>.Instance.Popup(TemplateNewOldHandChoose.RES_PATH));
    }

    /// <summary>
    /// 新手 (true, "1") or 老手 (false, "0"): decides which player-type groups apply.
    /// </summary>
    public void SetNewOldPlayer(bool bIsNew)
    {
        Globals.Instance.m_userData.SetCommonPair(UserData.COMMON_PAIR_KEY.PLAYER_NEW_HAND_STATE, bIsNew ? "1" : "0", true);
        if (m_bInit)
            NextMainGroup();
    }

    /// <summary>
    /// Teaching of a main group: with nID -1, whether any main step is current; with
    /// bIsCurrent, whether group nID is the current one; otherwise whether group nID is still
    /// unfinished (a group the tutorial tables don't hold, or one for the other player type, has
    /// nothing to teach). Teaching of a
    /// battle: the same, with battle IDs.
    /// </summary>
    public bool IsHaveTeach(TEACH_TYPE type, int nID = -1, bool bIsCurrent = true)
    {
        if (type == TEACH_TYPE.MAIN_TEACH)
        {
            if (nID == -1)
                return m_curMainTeach != null;
            if (bIsCurrent)
                return m_curMainTeach != null && m_curMainTeach.m_nGroupID == nID;
            TeachGroupInfo groupInfo = null;
            return TeachGroupInfo.DicMainTeachGroup.TryGetValue(nID, out groupInfo) && IsForPlayer(groupInfo) && !m_setMainComplete.Contains(nID);
        }

        if (nID == -1)
            return CurBattleTeach != null;
        if (bIsCurrent)
            return CurBattleTeach != null && m_nBattleID == nID;
        return !m_setBattleComplete.Contains(nID);
    }

    /// <summary>
    /// The teaching battles are those of the battle teach table. The last one (highest ID) is the
    /// test battle: isTest false asks about the others only, true about all of them.
    /// </summary>
    public bool IsAllBattleTeachComplete(bool isTest)
    {
        List<int> listID = new List<int>(BattleTeachInfo.DicBattleTeach.Keys);
        listID.Sort();
        int nCount = isTest ? listID.Count : listID.Count - 1;
        for (int i = 0; i < nCount; i++)
        {
            if (!m_setBattleComplete.Contains(listID[i]))
                return false;
        }
        return true;
    }
    #endregion

    #region 主界面引导
    private void OnUpdateMainState(object[] args)
    {
        if (args.Length == 0 || !(args[0] is MAIN_STATE_TYPE))
            return;
        m_dicMainState[(MAIN_STATE_TYPE)args[0]] = args;
    }

    /// <summary>
    /// Whether the current main step waits for exactly these two triggers and they are met now.
    /// </summary>
    public bool CheckConditionByMainTeach(MainTeachInfo.TRIGGER_TYPE type1, MainTeachInfo.TRIGGER_TYPE type2)
    {
        return CheckCondition(m_curMainTeach, type1, type2);
    }

    /// <summary>
    /// Called every frame by Globals: advances the current main step when its triggers are met,
    /// or drops its group for this session when its cancel trigger is.
    /// </summary>
    public void Update()
    {
        ShowGuide();
        if (!m_bInit || !m_bIsStart || m_curMainTeach == null)
            return;

        if (m_curMainTeach.m_cancelType != MainTeachInfo.TRIGGER_TYPE.NONE
            && IsTriggerMet(m_curMainTeach.m_cancelType, m_curMainTeach.m_cancelParam))
        {
            LogMgr.Log("Teach group cancelled: " + m_curMainTeach.m_nGroupID, LogType.Log);
            m_setMainCancel.Add(m_curMainTeach.m_nGroupID);
            NextMainGroup();
            return;
        }

        if (!IsStepMet(m_curMainTeach))
            return;

        MainTeachInfo doneStep = m_curMainTeach;
        m_dicMainState.Clear();
        MainTeachInfo nextStep = doneStep.m_bIsOverTag ? null : NextStep(doneStep);
        if (nextStep != null)
        {
            m_curMainTeach = nextStep;
            return;
        }

        m_setMainComplete.Add(doneStep.m_nGroupID);
        SaveProgress(doneStep.m_bIsCompleteRecordTag);
        NextMainGroup();
    }

    /// <summary>
    /// Shows the current step as its guide type says. A talk (SIMPLE_TALK, COMPLEX_TALK,
    /// CONTENT_WINDOWS) pops its text up in a talk bubble (TemplateTalkUI), whose tap reports
    /// ON_TARGET_UI_CLICK. A guide on a target (ARROW_TIPS, ARROW, LIGHT, HIGHTLIGHT) waits for the
    /// UI object at the path GuideTargetParam to show; with IsMask the screen darkens (UIGuideMask)
    /// but for it, and a click there reports ON_TARGET_UI_CLICK and goes on to the target; its text
    /// shows but for ARROW. Other types show nothing. The guide goes when the step does.
    /// </summary>
    private void ShowGuide()
    {
        MainTeachInfo step = m_bIsStart ? m_curMainTeach : null;
        if (m_objGuide != null && m_guideStep == step)
            return;
        if (m_objGuide != null)
            GameObject.Destroy(m_objGuide);
        m_guideStep = step;
        MainTeachInfo.GUIDE_TYPE type = step == null ? MainTeachInfo.GUIDE_TYPE.NONE : step.m_guideType;
        bool bTalk = type == MainTeachInfo.GUIDE_TYPE.SIMPLE_TALK || type == MainTeachInfo.GUIDE_TYPE.COMPLEX_TALK || type == MainTeachInfo.GUIDE_TYPE.CONTENT_WINDOWS;
        bool bOnTarget = type == MainTeachInfo.GUIDE_TYPE.ARROW_TIPS || type == MainTeachInfo.GUIDE_TYPE.ARROW
            || type == MainTeachInfo.GUIDE_TYPE.LIGHT || type == MainTeachInfo.GUIDE_TYPE.HIGHTLIGHT;
        GameObject objTarget = bOnTarget ? GameObject.Find(step.m_strTargetParam) : null;
        if (!bTalk && (objTarget == null || !objTarget.activeInHierarchy))
            return;
        m_objGuide = NGUITools.AddChild(GameObject.Find("UI Root"));
        m_objGuide.name = "TeachGuide";
        m_objGuide.AddComponent<UIPanel>().depth = (int)UIDefine.UI_DEPTH.TEACH;
        if (bTalk)
        {
            GameObject objTalk = NGUITools.AddChild(m_objGuide, Singleton<GameDataManager>.Instance.LoadObject<GameObject>(TALK_UI_PATH));
            objTalk.GetComponent<TemplateTalkUI>().SetTalkText(step.m_strContent, 0, -1);
            UIEventListener.Get(objTalk).onClick = go => EventManager.SendEvent(GameEvent.EventType.TEACH_UPDATE_MAIN_STATE_DATA, MAIN_STATE_TYPE.ON_TARGET_UI_CLICK);
            return;
        }
        if (type != MainTeachInfo.GUIDE_TYPE.ARROW)
            NGUITools.AddWidget<UILabel>(m_objGuide, 2).text = step.m_strContent;
        if (!step.m_bIsMask)
            return;
        UIGuideMask mask = NGUITools.AddWidget<UIGuideMask>(m_objGuide, 0);
        mask.width = Screen.width;
        mask.height = Screen.height;
        mask.FocusUIRect(objTarget.GetComponent<UIWidget>());
        mask.Guide(() =>
        {
            EventManager.SendEvent(GameEvent.EventType.TEACH_UPDATE_MAIN_STATE_DATA, MAIN_STATE_TYPE.ON_TARGET_UI_CLICK);
            UICamera.Notify(objTarget, "OnClick", null);
        });
    }

    private MainTeachInfo NextStep(MainTeachInfo step)
    {
        TeachGroupInfo groupInfo = null;
        if (!TeachGroupInfo.DicMainTeachGroup.TryGetValue(step.m_nGroupID, out groupInfo))
            return null;

        MainTeachInfo next = null;
        foreach (MainTeachInfo info in groupInfo.m_dicMainTeach.Values)
        {
            if (info.m_nIndexID > step.m_nIndexID && (next == null || info.m_nIndexID < next.m_nIndexID))
                next = info;
        }
        return next;
    }

    /// <summary>
    /// The lowest open group for this player's type becomes current, at its lowest step.
    /// </summary>
    private void NextMainGroup()
    {
        m_curMainTeach = null;
        m_dicMainState.Clear();

        List<int> listGroup = new List<int>(TeachGroupInfo.DicMainTeachGroup.Keys);
        listGroup.Sort();
        for (int i = 0; i < listGroup.Count; i++)
        {
            TeachGroupInfo groupInfo = TeachGroupInfo.DicMainTeachGroup[listGroup[i]];
            if (m_setMainComplete.Contains(groupInfo.m_nGroupID) || m_setMainCancel.Contains(groupInfo.m_nGroupID))
                continue;
            if (!IsForPlayer(groupInfo))
                continue;

            foreach (MainTeachInfo info in groupInfo.m_dicMainTeach.Values)
            {
                if (m_curMainTeach == null || info.m_nIndexID < m_curMainTeach.m_nIndexID)
                    m_curMainTeach = info;
            }
            if (m_curMainTeach != null)
                return;
        }
    }

    /// <summary>
    /// A group for new players (its row's PlayerType) applies once the player chose 新手 ("1"),
    /// one for old players once he chose 老手 ("0"), any other to all.
    /// </summary>
    private bool IsForPlayer(TeachGroupInfo groupInfo)
    {
        string strHand = Globals.Instance.m_userData.GetCommonPair(UserData.COMMON_PAIR_KEY.PLAYER_NEW_HAND_STATE);
        return !(groupInfo.m_playerType == MainTeachInfo.PLAYER_TYPE.NEW_PLAYER && strHand != "1")
            && !(groupInfo.m_playerType == MainTeachInfo.PLAYER_TYPE.OLD_PLAYER && strHand != "0");
    }
    #endregion

    #region 战斗引导
    private BattleTeachInfo CurBattleTeach
    {
        get
        {
            if (m_listBattleTeach == null || m_nBattleIndex >= m_listBattleTeach.Count)
                return null;
            return m_listBattleTeach[m_nBattleIndex];
        }
    }

    /// <summary>
    /// Picks the steps of the battle against nBattleID; returns whether this battle has teaching
    /// (it has steps and was not finished before). (-1, -1) ends the battle teaching.
    /// </summary>
    public bool SetBattleTeachData(int nBattleID, int nStageNum)
    {
        m_nBattleID = nBattleID;
        m_nStageNum = nStageNum;
        m_nBattleIndex = 0;
        m_listBattleTeach = null;
        m_dicBattleState.Clear();

        List<BattleTeachInfo> list = null;
        if (nBattleID == -1 || m_setBattleComplete.Contains(nBattleID)
            || !BattleTeachInfo.DicBattleTeach.TryGetValue(nBattleID, out list) || list == null || list.Count == 0)
            return false;

        m_listBattleTeach = list;
        LogMgr.Log(string.Format("Battle teach {0} stage {1}: {2} steps", nBattleID, nStageNum, list.Count), LogType.Log);
        return true;
    }

    private void OnUpdateBattleState(object[] args)
    {
        if (args.Length == 0 || !(args[0] is BATTLE_STATE_TYPE))
            return;
        m_dicBattleState[(BATTLE_STATE_TYPE)args[0]] = args;
    }

    public bool CheckConditionByBattleTeach(MainTeachInfo.TRIGGER_TYPE type1, MainTeachInfo.TRIGGER_TYPE type2)
    {
        return CheckCondition(CurBattleTeach, type1, type2);
    }

    /// <summary>
    /// Advances through every battle step whose triggers are met now.
    /// </summary>
    public void CheckTriggerBattleTeach()
    {
        while (TryAdvanceBattleStep())
        {
        }
    }

    /// <summary>
    /// The same as CheckTriggerBattleTeach, one step per frame, for the battle's coroutines.
    /// </summary>
    public IEnumerator ICheckTriggerBattleTeach()
    {
        while (TryAdvanceBattleStep())
        {
            yield return null;
        }
    }

    private bool TryAdvanceBattleStep()
    {
        BattleTeachInfo step = CurBattleTeach;
        if (step == null || !IsStepMet(step))
            return false;

        m_dicBattleState.Clear();
        m_nBattleIndex++;
        if (CurBattleTeach == null)
        {
            m_setBattleComplete.Add(m_nBattleID);
            SaveProgress(true);
        }
        return true;
    }
    #endregion

    #region 条件
    private bool CheckCondition(MainTeachInfo step, MainTeachInfo.TRIGGER_TYPE type1, MainTeachInfo.TRIGGER_TYPE type2)
    {
        if (step == null || step.m_triggerType1 != type1 || step.m_triggerType2 != type2)
            return false;
        return IsStepMet(step);
    }

    private bool IsStepMet(MainTeachInfo step)
    {
        return IsTriggerMet(step.m_triggerType1, step.m_nTriggerParam1) && IsTriggerMet(step.m_triggerType2, step.m_nTriggerParam2);
    }

    /// <summary>
    /// A parameter of 0 accepts any value of the reported state.
    /// </summary>
    private bool IsTriggerMet(MainTeachInfo.TRIGGER_TYPE type, int nParam)
    {
        switch (type)
        {
            case MainTeachInfo.TRIGGER_TYPE.NONE:
            case MainTeachInfo.TRIGGER_TYPE.ON_OTHER_TEACH_OVER:
            case MainTeachInfo.TRIGGER_TYPE.ON_TEACH_UNACTIVE:
                return true;
            case MainTeachInfo.TRIGGER_TYPE.ON_ROUND_START:
                return BattleValueIs(BATTLE_STATE_TYPE.ROUND_START, nParam);
            case MainTeachInfo.TRIGGER_TYPE.ON_FIGHT_ROUND:
                return m_dicBattleState.ContainsKey(BATTLE_STATE_TYPE.PLAY_START);
            case MainTeachInfo.TRIGGER_TYPE.ON_BTN_CLICK:
                return m_dicBattleState.ContainsKey(BATTLE_STATE_TYPE.BTN_BATTLE_START_CLICK);
            case MainTeachInfo.TRIGGER_TYPE.ON_HERO_PUT_DOWN_CARD:
                return BattleValueIs(BATTLE_STATE_TYPE.PUSH_DOWN, nParam);
            case MainTeachInfo.TRIGGER_TYPE.ON_EMBATTLE_FIXED_POS:
                return BattleValueIs(BATTLE_STATE_TYPE.REQUEST_PUSH_DOWN, nParam);
            case MainTeachInfo.TRIGGER_TYPE.ON_EMBATTLE_FIXED_POS_REVERSE:
                return m_dicBattleState.ContainsKey(BATTLE_STATE_TYPE.REQUEST_PUSH_DOWN)
                    && !BattleValueIs(BATTLE_STATE_TYPE.REQUEST_PUSH_DOWN, nParam);
            case MainTeachInfo.TRIGGER_TYPE.ON_EMBATTLE_SELECT_TARGET_SUC:
                return m_dicBattleState.ContainsKey(BATTLE_STATE_TYPE.SELECT_TARGET_SUC);
            case MainTeachInfo.TRIGGER_TYPE.ON_HERO_HIT:
                return BattleValueIs(BATTLE_STATE_TYPE.HERO_HIT, nParam);
            case MainTeachInfo.TRIGGER_TYPE.ON_BATTLE_END:
                return m_dicBattleState.ContainsKey(BATTLE_STATE_TYPE.BATTLE_END);
            case MainTeachInfo.TRIGGER_TYPE.ON_OPEN_LAYOUT:
                return MainValueIs(MAIN_STATE_TYPE.OPEN_LAYOUT_UI, nParam);
            case MainTeachInfo.TRIGGER_TYPE.ON_PASS_PVE_BAT:
                return MainValueIs(MAIN_STATE_TYPE.ON_PASS_PVE_BAT, nParam);
            case MainTeachInfo.TRIGGER_TYPE.ON_GET_CARD:
                return m_dicMainState.ContainsKey(MAIN_STATE_TYPE.ON_GET_CARD_BY_SHOP) || m_dicMainState.ContainsKey(MAIN_STATE_TYPE.ON_ADD_CARD_BY_BUILDCARD);
            case MainTeachInfo.TRIGGER_TYPE.ON_CLICK_UICARD:
                return MainValueIs(MAIN_STATE_TYPE.ON_CLICK_CARD_BY_ARRAYCARD, nParam);
            case MainTeachInfo.TRIGGER_TYPE.ON_CLICK_UICARD_REVERSE:
                return m_dicMainState.ContainsKey(MAIN_STATE_TYPE.ON_CLICK_CARD_BY_ARRAYCARD)
                    && !MainValueIs(MAIN_STATE_TYPE.ON_CLICK_CARD_BY_ARRAYCARD, nParam);
            case MainTeachInfo.TRIGGER_TYPE.ON_ADD_FAVOR_TO_HERO:
                return m_dicMainState.ContainsKey(MAIN_STATE_TYPE.ON_FAVOR_ADD);
            case MainTeachInfo.TRIGGER_TYPE.ON_UI_CLICK_SUC:
                return m_dicMainState.ContainsKey(MAIN_STATE_TYPE.ON_TARGET_UI_CLICK);
            default:
                return false;
        }
    }

    private bool MainValueIs(MAIN_STATE_TYPE type, int nParam)
    {
        object[] args = null;
        return m_dicMainState.TryGetValue(type, out args) && ValueIs(args, nParam);
    }

    private bool BattleValueIs(BATTLE_STATE_TYPE type, int nParam)
    {
        object[] args = null;
        return m_dicBattleState.TryGetValue(type, out args) && ValueIs(args, nParam);
    }

    private static bool ValueIs(object[] args, int nParam)
    {
        if (nParam == 0)
            return true;
        return args.Length > 1 && args[1] is int && (int)args[1] == nParam;
    }
    #endregion

    private void SaveProgress(bool bUpdateNow)
    {
        string strValue = string.Join(",", ToSortedStrings(m_setMainComplete)) + "#" + string.Join(",", ToSortedStrings(m_setBattleComplete));
        Globals.Instance.m_userData.SetCommonPair(UserData.COMMON_PAIR_KEY.PAIR_TEACH_COMPLETE, strValue, bUpdateNow);
    }

    private static string[] ToSortedStrings(HashSet<int> setId)
    {
        List<int> list = new List<int>(setId);
        list.Sort();
        return list.ConvertAll(id => id.ToString()).ToArray();
    }

    private static void ReadIds(string strIds, HashSet<int> setId)
    {
        foreach (string str in strIds.Split(','))
        {
            int nId = 0;
            if (int.TryParse(str, out nId))
                setId.Add(nId);
        }
    }

    /// <summary>
    /// After the battle server drops: the battle's teaching starts again from its first step.
    /// </summary>
    public void ReInit()
    {
        m_nBattleIndex = 0;
        m_dicBattleState.Clear();
    }

    /// <summary>
    /// On logout: everything is read again by the next SetMainTeachData.
    /// </summary>
    public void Clear()
    {
        m_bInit = false;
        m_bIsStart = false;
        m_setMainComplete.Clear();
        m_setBattleComplete.Clear();
        m_setMainCancel.Clear();
        m_dicMainState.Clear();
        m_curMainTeach = null;
        SetBattleTeachData(-1, -1);
    }
}

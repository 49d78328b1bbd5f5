/*
 * Drives a main-menu screen for PvP and related features: it fills button labels and wires their
 * click handlers, rebuilds the quest strip, shows the ladder rank and toggles the arena, deposit,
 * monthly and seven-day entry buttons. OnSafeAwake registers eight event handlers that
 * OnSafeDestroy unregisters, so each later event re-runs the matching refresh method. OnSafeStart
 * does the first refresh of every section and runs any one-shot callbacks left in Globals. Update
 * re-checks the arena opening window about once a minute. The nested TreasureChest class runs a
 * countdown coroutine for a chest widget and shows whether the chest can be opened.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using TCG;
using System.Linq;
using UniRx;
using Debug = UnityEngine.Debug;

public class LayoutPvPMenu : UIBase
{
    /// <summary>
    /// Number of daily-quest slots always shown; when fewer daily quests exist, InitQuest pads the
    /// strip with completed placeholders up to this count.
    /// </summary>
    private const int DAILY_QUEST_COUNT = 3;
    private UIWidget m_GirlTalkTrigger;
    private UITexture m_Girl;
    private UITexture m_Face;
    private UIPanel m_TalkPanel;
    private UISprite m_Talk;
    private UILabel m_TalkLab;
    private UILabel m_ActivityLabel;
    /// <summary>
    /// Chest helpers are only null-checked in SetLoaclNotify; while they stay null, no chest state
    /// or notification is touched.
    /// </summary>
    private TreasureChest m_freeTreasureBox;
    private TreasureChest m_pvpTreasureBox;
    private TreasureChestData m_TreasureChestData;
    /// <summary>
    /// Integer parsed from the second argument of TEACH_CHANGE_PVP_STATUS and later handed to
    /// LayoutBattlePVE.StageInterface by OnClickPractice; it stays 0 until such an event arrives or
    /// when parsing fails.
    /// </summary>
    private int m_nTeachParam;
    /// <summary>
    /// Holds the handle of the scene load started by LoadScene.
    /// </summary>
    private AsyncOperation async;

    /// <summary>
    /// Registers the layout type and the LAYOUT depth layer with the base UI class.
    /// </summary>
    public LayoutPvPMenu() : base(UIDefine.LAYOUT_TYPE.LayoutPvPMenu, UIDefine.UI_DEPTH.LAYOUT)
    {

    }

    protected override void OnSafeAwake()
    {
        // Labels are filled from message ids; the PVP and Arena labels set here are overwritten by
        // InitLabels during OnSafeStart, so the later ids are the ones the player sees.
        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/SmallBtnWidget/ChildMail/ActiveBtn/Label").text = MessageManager.Instance.GetMessageInfo(6100);
        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/SmallBtnWidget/ChildRanking/ActiveBtn/Label").text = MessageManager.Instance.GetMessageInfo(6101);
        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/SmallBtnWidget/SevenBtn/Label").text = MessageManager.Instance.GetMessageInfo(6102);
        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/SmallBtnWidget/Videotape/ActiveBtn/Label").text = MessageManager.Instance.GetMessageInfo(6103);
        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/SmallBtnWidget/ActiveBtn/Label").text = MessageManager.Instance.GetMessageInfo(6104);
        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/SmallBtnWidget/FirstPrize/Label").text = MessageManager.Instance.GetMessageInfo(6105);

        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/ButtonDownUpPanel/ChildPVP/ActiveBtn/Label").text = MessageManager.Instance.GetMessageInfo(6106);
        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/ButtonDownUpPanel/ChildArena/ActiveBtn/Label").text = MessageManager.Instance.GetMessageInfo(6107);

        // The chest data module is fetched once here and kept for the lifetime of the layout.
        m_TreasureChestData = DataRepository.GlobalRepo.FetchDataModule<TreasureChestData>();

        // Each registration here has a matching UnRegisterEvent in OnSafeDestroy; adding a handler
        // in one place without the other leaves a callback on a destroyed layout.
        EventManager.RegisterEvent(GameEvent.EventType.TEACH_CHANGE_PVP_STATUS, OnChangePvpStatus);
        EventManager.RegisterEvent(GameEvent.EventType.GAME_LOCALNOTIFICATION, SetLoaclNotify);
        EventManager.RegisterEvent(GameEvent.EventType.UI_CHAR_INFO_CHANGED, OnCharInfoChange);
        EventManager.RegisterEvent(GameEvent.EventType.UI_SHOW_CARDREPLACETIPS, OnShowCardreplacetips);
        EventManager.RegisterEvent(GameEvent.EventType.UI_UPDATE_MONTH_CARD_STATE, CheckFirstDepositStatus);

        EventManager.RegisterEvent(GameEvent.EventType.MAINUI_PVE_STAGE_REDPOINT_UPDATE, UpdatePVEStageRedpoint);
        EventManager.RegisterEvent(GameEvent.EventType.UI_QUEST_REFRESHED_DAILY, OnDailyQuestRefreshed);
        EventManager.RegisterEvent(GameEvent.EventType.UI_SEVEN_BAG_CHANGED, OnSevenBagRefresh);
    }

    protected override void OnSafeStart()
    {
        // Highlight shaders on the PVP and PVE buttons start hidden.
        MGUtility.GetObj(gameObject, "MainWidget/BtnWidget/ChildPVP/LightShader").SetActive(false);
        MGUtility.GetObj(gameObject, "MainWidget/BtnWidget/ChildPVE/LightShader").SetActive(false);
        // Shows the player's current count of one item id on the shop button; this is read once at
        // start and not refreshed by any event handled here.
        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/BtnWidget/ChildPVPShop/ActiveBtn/CoinNum").text = Globals.Instance.m_Items.getItemNum(711002).ToString();

        RespondButtonClick(MGUtility.GetObj(gameObject, "MainWidget/ButtonDownUpPanel/ChildPVP/ActiveBtn"), OnClickPVP);
        RespondButtonClick(MGUtility.GetObj(gameObject, "MainWidget/ButtonDownUpPanel/ChildArena/ActiveBtn"), OnClickArena);
        RespondButtonClick(MGUtility.GetObj(gameObject, "MainWidget/SmallBtnWidget/Videotape/ActiveBtn"), OnClickDeckStore);
        RespondButtonClick(MGUtility.GetObj(gameObject, "MainWidget/SmallBtnWidget/ChildMail/ActiveBtn"), OnClickMail);
        RespondButtonClick(MGUtility.GetObj(gameObject, "MainWidget/SmallBtnWidget/ChildRanking/ActiveBtn"), OnClickRankList);
        RespondButtonClick(MGUtility.GetObj(gameObject, "MainWidget/SmallBtnWidget/ActiveBtn"), OnClickActvitity);
        RespondButtonClick(MGUtility.GetObj(gameObject, "MainWidget/SmallBtnWidget/FaceBookLink"), OnClickFaceBookLink);

        // Handlers are called with null once so the screen starts in the same state an event would
        // produce; none of these handlers read their args.
        OnShowCardreplacetips(null);

        // RefreshFirstDepositBtn binds clicks and handles the pay-flag-zero case, then calls
        // CheckFirstDepositStatus for the remaining visibility rules.
        RefreshFirstDepositBtn();
        OnCharInfoChange(null);

        // Globals may carry a pending callback and its argument; it runs once and both are cleared
        // so reopening this layout does not run it again.
        if (Globals.Instance.delegateMethod != null && Globals.Instance.stairInfo != null)
        {
            Globals.Instance.delegateMethod(Globals.Instance.stairInfo);
            Globals.Instance.delegateMethod = null;
            Globals.Instance.stairInfo = null;
        }

        // 判断是否有弹出的对话
        if (Globals.Instance.questInfo != null && Globals.Instance.questDelegate != null)
        {
            Globals.Instance.questDelegate(Globals.Instance.questInfo);
            Globals.Instance.questDelegate = null;
            Globals.Instance.questInfo = null;
        }
        // Recomputes favour red points each time this layout starts.
        Globals.Instance.m_favorInfo.CheckFavorRedPoint();

        //把主线每章的红点逻辑重置，剔除已打章节
        UpdatePVEStageRedpoint(null);

        // Quest strip, labels, seven-day label and rank panel are built last, after the one-shot
        // callbacks have run.
        InitQuest();
        InitLabels();
        OnSevenBagRefresh(null);
        ShowStairInfo();
    }

    /// <summary>
    /// Rebuilds the whole quest strip whenever daily quests are refreshed.
    /// </summary>
    private void OnDailyQuestRefreshed(object[] args)
    {
        InitQuest();
    }

    /// <summary>
    /// Only swaps the seven-day button label; which popup the button opens is chosen once in
    /// RefreshFirstDepositBtn and is not rebound here.
    /// </summary>
    private void OnSevenBagRefresh(object[] args)
    {
        if (Globals.Instance.m_SevenBagMgr.isSevenBagOver.Value)
        {
            MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/SmallBtnWidget/SevenBtn/Label").text = MessageManager.Instance.GetMessageInfo(2301);
        }
        else
        {
            MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/SmallBtnWidget/SevenBtn/Label").text = MessageManager.Instance.GetMessageInfo(161);
        }
    }

    /// <summary>
    /// Rebuilds the quest strip from CurrentChallengeChangeQuest: non-type-2 quests each get a
    /// daily card, empty daily slots get placeholders, and at most one type-2 quest card is added
    /// at the end. Example: two daily quests and three type-2 quests give two daily cards, one
    /// completed placeholder and one NormalTask card for the type-2 quest with the smallest Time.
    /// </summary>
    private void InitQuest()
    {
        // Old cards are removed with Destroy before new ones are added under the same grid.
        UIGrid questGrid = MGUtility.GetCompt<UIGrid>(gameObject, "MainWidget/TopWidget/Grid");
        for (int i = 0; i < questGrid.GetChildList().Count; i++)
        {
            Destroy(questGrid.GetChildList()[i].gameObject);
        }
        // 已接受的主线任务
        int a2Count = 0; // 主线任务数量
        QuestInfo.QuestInstance<QuestInfo.ChallengeQuestInfo> a2quest = null; // 当前主线任务

        int dailyNum = 0; // 日常任务数量
        // Null entries or entries without QuestInfo are logged and skipped, so they count neither
        // as daily nor as type-2 quests.
        for (int i = 0; i < Globals.Instance.m_questInfo.CurrentChallengeChangeQuest.Count; i++)
        {
            QuestInfo.QuestInstance<QuestInfo.ChallengeQuestInfo> quest = null;
            if (i < Globals.Instance.m_questInfo.CurrentChallengeChangeQuest.Count)
                quest = Globals.Instance.m_questInfo.CurrentChallengeChangeQuest[i];
            // 生成一个挑战任务
            if (quest == null || quest.QuestInfo == null)
            {
                Debug.LogError("quest.QuestInfo is null");
                continue;
            }
            // Type-2 quests are not shown one by one: the one with the smallest Time value is kept
            // and the rest are only counted.
            if (quest.QuestInfo.Type == 2) // 主线任务
            {
                if (a2quest == null || a2quest.QuestInfo.Time > quest.QuestInfo.Time)
                    a2quest = quest;
                a2Count++;
                continue;
            }

            // Card names start with daily so the alphabetical sort below keeps them before the
            // card named zquest.
            var go = TemplateQuest.Create(eQuestType.DailyTask);
            go.name = "daily" + i;
            go.SetDisplayTitle(quest.QuestInfo.Name);
            go.SetDisplayIcon(quest.QuestInfo.AtlasName, quest.QuestInfo.SpriteName);
            go.SetDisplaySlider(quest.currentProgress, quest.QuestInfo.ProgressNeedNum);
            go.SetClickCallback(ClickQuest, quest);
            questGrid.AddChild(go.transform);
            go.transform.localScale = Vector3.one;
            dailyNum++;
        }
        // Runs only while dailyNum is below the slot count; with three or more daily quests no
        // placeholder is added.
        for (int i = dailyNum; i < DAILY_QUEST_COUNT; i++)
        {
            var go = TemplateQuest.Create(eQuestType.DailyCompleted);
            go.name = "daily" + i;
            questGrid.AddChild(go.transform);
            go.transform.localScale = Vector3.one;
        }
        // 主线任务永远放在最后显示，如果当前没有主线任务了，显示全部完成
        if (a2quest != null)
        {
            // The card type tells whether more type-2 quests remain behind the shown one:
            // NormalTask when more than one exists, NormalOnlyTask when it is the only one.
            var go = TemplateQuest.Create(a2Count > 1 ? eQuestType.NormalTask : eQuestType.NormalOnlyTask);
            go.SetDisplayTitle(a2quest.QuestInfo.Name);
            go.SetDisplayIcon(a2quest.QuestInfo.AtlasName, a2quest.QuestInfo.SpriteName);
            go.SetDisplaySlider(a2quest.currentProgress, a2quest.QuestInfo.ProgressNeedNum);
            go.SetClickCallback(ClickQuest, a2quest);
            questGrid.AddChild(go.transform);
            go.transform.localScale = Vector3.one;
            go.name = "zquest";
        }
        else
        {
            var go = TemplateQuest.Create(eQuestType.NormalCompleted);
            questGrid.AddChild(go.transform);
            go.transform.localScale = Vector3.one;
            go.name = "zquest";
        }
        //按名称排序，主线任务显示在最后
        questGrid.sorting = UIGrid.Sorting.Alphabetic;
        // Sorting is applied and the grid repositioned immediately so the new cards are laid out
        // in name order this frame.
        questGrid.repositionNow = true;
        questGrid.Reposition();
    }

    /// <summary>
    /// A finished type-2 quest is claimed directly from the card; every other click opens a preview
    /// window for the quest.
    /// </summary>
    private void ClickQuest(GameObject go, QuestInfo.QuestInstance<QuestInfo.ChallengeQuestInfo> info)
    {
        if (info.QuestInfo.Type == 2)
        {
            // Claim only when progress has reached the required amount; a type-2 quest still in
            // progress falls through to the preview.
            if (info.currentProgress >= info.QuestInfo.ProgressNeedNum)
            {
                // The strip is rebuilt only when the server reports error code 0; on any other
                // code the card stays as it is.
                Singleton<NetSender>.Instance.CS_DAILY_QUESTION_REWARD(info.QuestInfo.ID, (int err) => 
                {
                    if (err == 0)
                    {
                        InitQuest();
                    }
                });
                return;
            }
        }
        // The preview needs the card kind, so it is read from the TemplateQuest component on the
        // clicked object or one of its parents.
        eQuestType type = go.GetComponentInParent<TemplateQuest>().questType;
        var u = QuestPreviewUI.Create(info.QuestInfo.ID, type);
        u.transform.SetParent(Singleton<UIManager>.Instance.Root);
        u.transform.localScale = Vector3.one;
        u.SetDisplayBaseInfo(info.QuestInfo.Name, info.QuestInfo.Comment, info.QuestInfo.AtlasName, info.QuestInfo.SpriteName, info.currentProgress, info.QuestInfo.ProgressNeedNum);
        u.ShowReward(info.QuestInfo);
    }

    /// <summary>
    /// Sets the final texts of the PVP, Arena and link buttons, replacing the ones written in
    /// OnSafeAwake.
    /// </summary>
    private void InitLabels()
    {
        UILabel title = MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/ButtonDownUpPanel/ChildPVP/ActiveBtn/Label");
        title.text = MessageManager.Instance.GetMessageInfo(2400);

        title = MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/ButtonDownUpPanel/ChildArena/ActiveBtn/Label");
        title.text = MessageManager.Instance.GetMessageInfo(2418);

        title = MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/SmallBtnWidget/FaceBookLink/Label");
        title.text = MessageManager.Instance.GetMessageInfo(2421);
    }

    /// <summary>
    /// Shows the bonus label only while an active activity of server type 14 exists; Multiple is
    /// scaled by 0.1, so a Multiple of 15 is shown as 1.5.
    /// </summary>
    void ShowActivityBonusMultiple()
    {
        var ac = Globals.Instance.m_ActivityMgr.mActivityClasses.GetActiveActivityByServerType(14);
        if (ac != null)
        {
            m_ActivityLabel.gameObject.SetActive(true);
            m_ActivityLabel.text = string.Format(MessageManager.Instance.GetMessageInfo(722), ac.Activity.Multiple * 0.1);
        }
        else
        {
            m_ActivityLabel.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 更新PVE章节红点
    /// </summary>
    void UpdatePVEStageRedpoint(object[] args)
    {
        int NewStage = 0;
        //红点变更
        if (NewStage == 0)
        {
            // A single stage data object is re-initialised for every stage instead of creating one
            // per stage.
            ScenarioStageDataModule currentStageData = new ScenarioStageDataModule();
            // Walks chapters in the dictionary's key order and stops at the first stage flagged
            // IsNewSpecialStage, so the result is 1 if any stage is flagged and 0 otherwise.
            for (int i = 0; i < ScenarioDataModule.chapterStageList.Keys.Count; i++)
            {
                int chapterId = ScenarioDataModule.chapterStageList.Keys.ElementAt(i);

                for (int j = 0; j < ScenarioDataModule.chapterStageList[chapterId].Count; j++)
                {
                    currentStageData.Init(ScenarioDataModule.chapterStageList[chapterId][j]);
                    if (currentStageData.IsNewSpecialStage)// 章节红点
                    {
                        NewStage = 1;
                        break;//有红点就结束循环
                    }
                }

                if (NewStage == 1)//有红点就结束循环
                {
                    break;
                }
            }
        }


        // Publishes the result as the QuickBar_Pve red point, clearing it when no flagged stage
        // was found.
        RedPointModule redPointModule = DataRepository.GlobalRepo.FetchDataModule<RedPointModule>();
        RedPointData Data = new RedPointData(RedPointData.Type.QuickBar_Pve, 0, NewStage);
        redPointModule.UpdateRedPointData(Data);
    }

    protected override void OnSafeDestroy()
    {
        // Tells listeners to hide the limited chest tip before this layout goes away.
        EventManager.SendEvent(GameEvent.EventType.SHOW_LIMIT_CHEST_TIP, false);

        // Must mirror the registrations in OnSafeAwake handler for handler.
        EventManager.UnRegisterEvent(GameEvent.EventType.TEACH_CHANGE_PVP_STATUS, OnChangePvpStatus);
        EventManager.UnRegisterEvent(GameEvent.EventType.GAME_LOCALNOTIFICATION, SetLoaclNotify);
        EventManager.UnRegisterEvent(GameEvent.EventType.UI_CHAR_INFO_CHANGED, OnCharInfoChange);
        EventManager.UnRegisterEvent(GameEvent.EventType.UI_SHOW_CARDREPLACETIPS, OnShowCardreplacetips);
        EventManager.UnRegisterEvent(GameEvent.EventType.UI_UPDATE_MONTH_CARD_STATE, CheckFirstDepositStatus);

        EventManager.UnRegisterEvent(GameEvent.EventType.MAINUI_PVE_STAGE_REDPOINT_UPDATE, UpdatePVEStageRedpoint);
        EventManager.UnRegisterEvent(GameEvent.EventType.UI_QUEST_REFRESHED_DAILY, OnDailyQuestRefreshed);
        EventManager.UnRegisterEvent(GameEvent.EventType.UI_SEVEN_BAG_CHANGED, OnSevenBagRefresh);
    }

    public override void ReInit()
    {
    }

    /// <summary>
    /// Starts at 1 rather than 0, so the first arena check from Update comes about 59 seconds after
    /// the layout appears; OnSafeStart already did an immediate check through OnCharInfoChange.
    /// </summary>
    private float during = 1f;
    /// <summary>
    /// Accumulates frame time and runs CheckArenaState once the counter reaches 60 seconds, then
    /// resets it to zero.
    /// </summary>
    private void Update()
    {
        if (during < 60)
        {
            during += Time.deltaTime;
            return;
        }
        CheckArenaState();
        during = 0f;
    }

    // 根据是否允许时间判断按钮状态
    private void CheckArenaState(bool bIsCheckNotification = false)
    {
        // The day is split into 48 half-hour slots and the arena window is compared in those
        // units. Example: 14:45 gives 14 * 2 + 1 = 29.
        int timeSection = 0;
        int nHour = Convert.ToInt32(TimeMgr.CurrentDateTime.ToString("HH"));
        int nMinute = Convert.ToInt32(TimeMgr.CurrentDateTime.ToString("mm"));
        timeSection = nMinute >= 30 ? nHour * 2 + 1 : nHour * 2;

        // 判断时间
        bool bOpenArena = false;
        // Start and end are read as half-hour slot numbers; the window includes the start slot and
        // excludes the end slot.
        int nStartArenaTime = GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.ARENA_START_TIME);
        int nEndArenaTime = GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.ARENA_END_TIME);

        if (timeSection >= nStartArenaTime && timeSection < nEndArenaTime)
        {
            bOpenArena = true;
        }

        // 判断本地推送
        if (bIsCheckNotification)
        {
            // 到达时间推送
            int sec = 0;

            // Before today's start the delay runs to today's start; while open or after the window
            // it runs to the same start time tomorrow. Example: start slot 20 (10:00) at 08:15
            // gives 6300 seconds; at 11:00 it gives 82800 seconds.
            if (!bOpenArena && timeSection < nStartArenaTime)
            {
                DateTime startArenaTime = new DateTime(TimeMgr.CurrentDateTime.Year, TimeMgr.CurrentDateTime.Month, TimeMgr.CurrentDateTime.Day, nStartArenaTime / 2, (nStartArenaTime % 2) * 30, 00);

                // This value counts seconds from now to the start time, and it is passed as the
                // delay of the notification.
                sec = (int)(startArenaTime - TimeMgr.CurrentDateTime).TotalSeconds;
            }
            else
            {
                var currentTime = new DateTime(TimeMgr.CurrentDateTime.Year, TimeMgr.CurrentDateTime.Month, TimeMgr.CurrentDateTime.Day, nStartArenaTime / 2, (nStartArenaTime % 2) * 30, 0);
                DateTime nextDay = currentTime.AddDays(1);

                sec = (int)(nextDay - TimeMgr.CurrentDateTime).TotalSeconds;
            }
            // A notification is scheduled only for a positive delay.
            if (sec > 0)
                LocalNotification.SendNotification(LocalNotification.NOTIF_ID.OPEN_ARENA, new TimeSpan(0, 0, sec), MessageManager.Instance.GetMessageInfo(610), MessageManager.Instance.GetMessageInfo(613));
        }

        // The window text is built from StringTime of both slot numbers, so slots 20 and 44 read
        // as 10:00 and 22:00.
        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/BtnWidget/ChildArena/ActiveBtn/TimeLabel").text = string.Format(MessageManager.Instance.GetMessageInfo(417), StringTime(nStartArenaTime), StringTime(nEndArenaTime));

        // 判断按钮状态及开启逻辑
        bool bLock = UnlockManager.CheckLock(UnlockManager.UnlockType.Arena);
        // The arena button is greyed and loses its collider while outside the window or while the
        // feature is locked; the time label is shown only while outside the window.
        MGUtility.GetCompt<UISprite>(gameObject, "MainWidget/BtnWidget/ChildArena/ActiveBtn").Gray = !bOpenArena || bLock;
        MGUtility.GetCompt<BoxCollider>(gameObject, "MainWidget/BtnWidget/ChildArena/ActiveBtn").enabled = bOpenArena && !bLock;
        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/BtnWidget/ChildArena/ActiveBtn/TimeLabel").gameObject.SetActive(!bOpenArena);
    }

    /// <summary>
    /// Turns a half-hour slot number back into an hour:minute string without zero-padding the hour.
    /// Example: 29 gives hour 14 and ":30", so "14:30"; 5 gives "2:30".
    /// </summary>
    private string StringTime(int nTime)
    {
        int nHour = nTime / 2;
        string strStartMin = (nTime % 2) * 30 == 0 ? ":00" : ":30";
        string strTime = nHour + strStartMin;
        return strTime;
    }

    /// <summary>
    /// Binds the small-button handlers once at start; each button is only wired if its object
    /// exists in the prefab.
    /// </summary>
    void RefreshFirstDepositBtn()
    {
        //谷歌渠道
        if (MGUtility.GetObj(gameObject, "MainWidget/SmallBtnWidget/SevenDepositBtn") != null)
        {
            RespondButtonClick("MainWidget/SmallBtnWidget/SevenDepositBtn", (GameObject go) =>
            {
                TemplateSevenDepositView.Create();
            });
        }
        //首冲
        FirstTopUpModule data = Globals.Instance.m_AdvanceRewardMgr.FirstTopUpModule;
        if (MGUtility.GetObj(gameObject, "MainWidget/SmallBtnWidget/FirstPrize") != null)
        {
            // This branch sets first-prize visibility only when the pay flag is 0;
            // CheckFirstDepositStatus handles every non-zero value, so the two together cover both
            // cases.
            int IsEnablePay = GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.IS_ENABLE_PAY);
            //不是谷歌的时候 检测是否充值过6元
            if (IsEnablePay == 0)
            {
                // The first-prize button hides only when both deposit flags are true.
                if (data.hasDeposit.Value && data.hasFirstDeposit.Value)
                {
                    MGUtility.GetObj(gameObject, "MainWidget/SmallBtnWidget/FirstPrize").SetActive(false);
                }
                else
                {
                    MGUtility.GetObj(gameObject, "MainWidget/SmallBtnWidget/FirstPrize").SetActive(true);
                }
            }

            // The click handler is bound regardless of the pay flag value.
            RespondButtonClick("MainWidget/SmallBtnWidget/FirstPrize", (GameObject go) =>
            {
                Globals.Instance.m_AdvertiseMgr.CreateAdvertiseFirstTopUpUI();
            });
        }
        //月签到
        if (MGUtility.GetObj(gameObject, "MainWidget/SmallBtnWidget/MonthRewardBtn") != null)
        {
            // The monthly reward button sends C2S_MONTH on click and shows confirm 1512 only when
            // the server replies with error code 0.
            RespondButtonClick("MainWidget/SmallBtnWidget/MonthRewardBtn", (GameObject go) =>
            {
                Singleton<NetSender>.Instance.C2S_MONTH((int error) =>
                {
                    if (error == 0)
                    {
                        //签到成功提示
                        Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.NORMAL, 1512, null);
                    }
                });
            });
        }
        // Applies the visibility rules that also run whenever the month card state event arrives.
        CheckFirstDepositStatus(null);


        if (MGUtility.GetObj(gameObject, "MainWidget/SmallBtnWidget/SevenBtn") != null)
        {
            // The popup bound here is fixed when the layout starts: the seven-day bag while it is
            // not over, otherwise the monthly sign-in window.
            if (!Globals.Instance.m_SevenBagMgr.isSevenBagOver.Value) //如果入口开启
            {
                RespondButtonClick("MainWidget/SmallBtnWidget/SevenBtn", (GameObject go) =>
                {
                    Singleton<UIManager>.Instance.AddPopupWindowData2(UIDefine.POPUPWINDOW_TYPE.Seven_Bag, true, false);
                });
            }
            else
            {
                //月签到
                RespondButtonClick("MainWidget/SmallBtnWidget/SevenBtn", (GameObject go) =>
                {
                    Singleton<UIManager>.Instance.AddPopupWindowData2(UIDefine.POPUPWINDOW_TYPE.MONTH_SIGN, true, false);
                });
            }
        }
    }

    /// <summary>
    /// Recomputes visibility of the first-prize, monthly reward and seven-day deposit buttons from
    /// FirstTopUpModule; it runs at start and on each UI_UPDATE_MONTH_CARD_STATE event.
    /// </summary>
    void CheckFirstDepositStatus(object[] args)
    {
        FirstTopUpModule data = Globals.Instance.m_AdvanceRewardMgr.FirstTopUpModule;
        //是否领取了首冲奖励
        if (MGUtility.GetObj(gameObject, "MainWidget/SmallBtnWidget/FirstPrize") != null)
        {
            int IsEnablePay = GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.IS_ENABLE_PAY);//1：代表是谷歌渠道
            // Only non-zero pay flags are handled here; the zero case is set once in
            // RefreshFirstDepositBtn.
            if (IsEnablePay != 0)
            {
                if (data.hasDeposit.Value && data.hasFirstDeposit.Value)
                {
                    MGUtility.GetObj(gameObject, "MainWidget/SmallBtnWidget/FirstPrize").SetActive(false);
                }
                else
                {
                    MGUtility.GetObj(gameObject, "MainWidget/SmallBtnWidget/FirstPrize").SetActive(true);
                }
            }
        }

        if (MGUtility.GetObj(gameObject, "MainWidget/SmallBtnWidget/MonthRewardBtn") != null)
        {
            // The monthly reward button shows only while the server time is before endTime and a
            // reward is claimable.
            if ((TCGTimer.Timer.ServerTime < data.endTime.Value) && data.canGetMonthReward.Value)
            {
                MGUtility.GetObj(gameObject, "MainWidget/SmallBtnWidget/MonthRewardBtn").SetActive(true);
            }
            else
            {
                MGUtility.GetObj(gameObject, "MainWidget/SmallBtnWidget/MonthRewardBtn").SetActive(false);
            }
        }

        //谷歌渠道
        if (MGUtility.GetObj(gameObject, "MainWidget/SmallBtnWidget/SevenDepositBtn") != null)
        {
            //google渠道 第一次打开七日登陆
            int IsEnablePay = GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.IS_ENABLE_PAY);

            if (IsEnablePay != 0)
            {
                // With a non-zero pay flag the button needs both deposit flags plus
                // IsContainSpecificInfoByID; with a zero flag it is always hidden.
                if (data.hasDeposit.Value && data.hasFirstDeposit.Value && Globals.Instance.m_AdvanceRewardMgr.IsContainSpecificInfoByID())
                {
                    MGUtility.GetObj(gameObject, "MainWidget/SmallBtnWidget/SevenDepositBtn").SetActive(true);
                }
                else
                {
                    MGUtility.GetObj(gameObject, "MainWidget/SmallBtnWidget/SevenDepositBtn").SetActive(false);
                }
            }
            else
            {
                MGUtility.GetObj(gameObject, "MainWidget/SmallBtnWidget/SevenDepositBtn").SetActive(false);
            }
        }
    }

    private void OnChangePvpStatus(object[] args)
    {
        // Expects args[0] as a boxed int and args[1] as a string; other types throw on the casts.
        // A string that fails to parse leaves m_nTeachParam at 0.
        int status = (int)args[0];
        int.TryParse((string)args[1], out m_nTeachParam);
    }

    /// <summary>
    /// Re-evaluates arena availability and the GAL lock whenever character info changes, since
    /// unlocks depend on it.
    /// </summary>
    private void OnCharInfoChange(object[] args)
    {
        // 判断按钮状态
        CheckArenaState();

        // The palace button is greyed and has its collider disabled while GAL is locked.
        bool bLock = UnlockManager.CheckLock(UnlockManager.UnlockType.GAL);
        MGUtility.GetCompt<UISprite>(gameObject, "MainWidget/SmallBtnWidget/ChildPalace/ActiveBtn").Gray = bLock;
        MGUtility.GetCompt<BoxCollider>(gameObject, "MainWidget/SmallBtnWidget/ChildPalace/ActiveBtn").enabled = !bLock;
    }
    /// <summary>
    /// Schedules local notifications: the arena opening time if the arena is unlocked, and chest
    /// readiness for each existing chest if chests are unlocked.
    /// </summary>
    private void SetLoaclNotify(object[] args)
    {
        if (!UnlockManager.CheckLock(UnlockManager.UnlockType.Arena))
        {
            CheckArenaState(true);
        }

        if (!UnlockManager.CheckLock(UnlockManager.UnlockType.TreasureChest))
        {
            if (m_freeTreasureBox != null)
                m_freeTreasureBox.CheckOpenState(true);
            if (m_pvpTreasureBox != null)
                m_pvpTreasureBox.CheckOpenState(true);
        }
    }
    private void OnShowCardreplacetips(object[] args)
    {
        NewCardReplaceData cardReplaceData = DataRepository.GlobalRepo.FetchDataModule<NewCardReplaceData>();
        // The feature flag is checked first; with it off no popup is shown even when replacement
        // data exists.
        if (!Globals.Instance.m_userData.IsOpenNewCardReplace)
        {
            return;
        }

        // Returns when the module is missing or its replacement list is empty.
        if (cardReplaceData == null || cardReplaceData.replaceCardList.Value.Count == 0)
        {
            return;
        }

        // The popup is attached to this layout and placed two depth steps above it.
        GameObject window = Singleton<UIManager>.Instance.Popup("Prefab/UI/TemplateUI/NewCardAutoReplace/TemplateNewCardReplaceTips");

        if (window != null)
        {
            Singleton<UIManager>.Instance.Attach(gameObject, window);
            window.GetComponent<TemplateNewCardReplaceTips>().SetParentDepth(m_nDepth + 2);
        }
    }

    // 进入天梯
    private void OnClickArena(GameObject obj)
    {
        // Reports time spent in the previous tracked screen unless it was already Arena or None;
        // this report happens even when the method returns early below.
        if (Globals.Instance.m_eventType != UIDefine.UIEventType.Arena && Globals.Instance.m_eventType != UIDefine.UIEventType.None)
        {
            Singleton<UIStayManager>.Instance.SendUIStayTime(Globals.Instance.m_eventType, Globals.Instance.nUIStayStartTime);
        }

        // Does nothing more when the last opened layout is LayoutArrayCard.
        UIDefine.LAYOUT_TYPE lastOpenUI = Singleton<UIManager>.Instance.GetLastOpenLayout();
        if (lastOpenUI == UIDefine.LAYOUT_TYPE.LayoutArrayCard)
        {
            return;
        }

        UIDefine.LAYOUT_TYPE[] AlwaysOpen = {
                                              UIDefine.LAYOUT_TYPE.LayoutMainMenu
                                          };
        // Every layout except the main menu is closed before the arena opens.
        Singleton<UIManager>.Instance.DestroyUIExcept(AlwaysOpen);

        // Records Arena as the current tracked screen and the start time so the next screen switch
        // can report the stay.
        Globals.Instance.m_eventType = UIDefine.UIEventType.Arena;
        Globals.Instance.nUIStayStartTime = TimeMgr.CurrentTime;

        Singleton<UIManager>.Instance.OpenLayout(UIDefine.LAYOUT_TYPE.LayoutArenaUI);
    }

    // 进入竞技场
    private void OnClickPVP(GameObject obj)
    {
        // Opens the group selection window in PVP_READY mode instead of switching layouts.
        TemplateGroupChooseWindow.Create(TemplateGroupChooseWindow.SHOW_TYPE.PVP_READY);
    }

    /// <summary>
    /// Coroutine that loads SceneBattleRecord asynchronously, lets it activate as soon as it is
    /// ready, and keeps the operation in the async field.
    /// </summary>
    private System.Collections.IEnumerator LoadScene()
    {
        async = UnityEngine.Application.LoadLevelAsync("SceneBattleRecord");
        async.allowSceneActivation = true;
        yield return async;
    }

    private void OnClickPractice(GameObject obj)
    {
        // Both story ids are reset to 0 before entering the stage.
        ModuleGIMainMenu.Instance.m_pveData.m_nPreStroyId = 0;
        ModuleGIMainMenu.Instance.m_pveData.m_nEndStroyId = 0;

        
        
        // Passes the parameter stored by OnChangePvpStatus.
        LayoutBattlePVE.StageInterface(m_nTeachParam);
    }

    private void OnClickPVE(GameObject obj)
    {
        // Returns if the PVE layout was the last one opened, so repeated clicks do not rebuild it.
        UIDefine.LAYOUT_TYPE lastOpenUI = Singleton<UIManager>.Instance.GetLastOpenLayout();
        if (lastOpenUI == UIDefine.LAYOUT_TYPE.LayoutBattlePVE)
        {
            return;
        }
        UIDefine.LAYOUT_TYPE[] AlwaysOpen = {
                                              UIDefine.LAYOUT_TYPE.LayoutMainMenu
                                          };
        Singleton<UIManager>.Instance.DestroyUIExcept(AlwaysOpen);
        // The scenario module is initialised with 0 before the PVE layout opens.
        ScenarioDataModule scenarioDataModule = DataRepository.GlobalRepo.FetchDataModule<ScenarioDataModule>();
        scenarioDataModule.Init(0);
        Singleton<UIManager>.Instance.OpenLayout(UIDefine.LAYOUT_TYPE.LayoutBattlePVE);
    }

    private void OnClickDeckStore(GameObject obj)
    {
        // Reports the stay of the current tracked screen and resets tracking to None before
        // anything else, even if the method then returns early.
        if (Globals.Instance.m_eventType != UIDefine.UIEventType.None)
        {
            Singleton<UIStayManager>.Instance.SendUIStayTime(Globals.Instance.m_eventType, Globals.Instance.nUIStayStartTime);
        }
        Globals.Instance.m_eventType = UIDefine.UIEventType.None;

        UIDefine.LAYOUT_TYPE lastOpenUI = Singleton<UIManager>.Instance.GetLastOpenLayout();
        if (lastOpenUI == UIDefine.LAYOUT_TYPE.LayoutDeckStore)
        {
            return;
        }

        UIDefine.LAYOUT_TYPE[] AlwaysOpen = {
                                              UIDefine.LAYOUT_TYPE.LayoutMainMenu
                                          };
        Singleton<UIManager>.Instance.DestroyUIExcept(AlwaysOpen);

        // The opened layout object is passed to DataInjector after creation.
        var go = Singleton<UIManager>.Instance.OpenLayout(UIDefine.LAYOUT_TYPE.LayoutDeckStore, true);


        Singleton<DataInjector>.Instance.Inject(go);
    }

    private void OnClickRankShop(GameObject obj)
    {
        // The shop popup is attached to this layout one depth step above it.
        GameObject g = Singleton<UIManager>.Instance.Popup("Prefab/UI/TemplateUI/ShopUI/" + "TemplateRankShop");
        Singleton<UIManager>.Instance.Attach(gameObject, g);
        g.GetComponent<UIPanel>().depth = m_nDepth + 1;
    }

    /// <summary>
    /// Closes every layout except the main menu and opens the advance reward layout; the rank,
    /// mail, quest and activity handlers below follow the same pattern.
    /// </summary>
    private void OnClickReward(GameObject obj)
    {
        UIDefine.LAYOUT_TYPE[] AlwaysOpen = {
                                              UIDefine.LAYOUT_TYPE.LayoutMainMenu
                                          };
        Singleton<UIManager>.Instance.DestroyUIExcept(AlwaysOpen);
        Singleton<UIManager>.Instance.OpenLayout(UIDefine.LAYOUT_TYPE.LayoutAdvanceReward);
    }

    private void OnClickRankList(GameObject obj)
    {
        UIDefine.LAYOUT_TYPE[] AlwaysOpen = {
                                              UIDefine.LAYOUT_TYPE.LayoutMainMenu
                                          };
        Singleton<UIManager>.Instance.DestroyUIExcept(AlwaysOpen);
        Singleton<UIManager>.Instance.OpenLayout(UIDefine.LAYOUT_TYPE.LayoutRankUI);
    }

    private void OnClickMail(GameObject obj)
    {
        UIDefine.LAYOUT_TYPE[] AlwaysOpen = {
                                              UIDefine.LAYOUT_TYPE.LayoutMainMenu
                                          };
        Singleton<UIManager>.Instance.DestroyUIExcept(AlwaysOpen);
        Singleton<UIManager>.Instance.OpenLayout(UIDefine.LAYOUT_TYPE.LayoutMailUI);
    }

    /// <summary>
    /// Opens the friend layout on top without closing other layouts.
    /// </summary>
    private void OnClickFriend(GameObject obj)
    {
        Singleton<UIManager>.Instance.OpenLayout(UIDefine.LAYOUT_TYPE.LayoutFriend);
    }

    private void OnClickQuestBtn(GameObject obj)
    {
        UIDefine.LAYOUT_TYPE[] AlwaysOpen = {
                                              UIDefine.LAYOUT_TYPE.LayoutMainMenu
                                          };
        Singleton<UIManager>.Instance.DestroyUIExcept(AlwaysOpen);
        Singleton<UIManager>.Instance.OpenLayout(UIDefine.LAYOUT_TYPE.LayoutQuestUI);
    }

    private void OnClickActvitity(GameObject obj)
    {
        UIDefine.LAYOUT_TYPE[] AlwaysOpen = {
                                              UIDefine.LAYOUT_TYPE.LayoutMainMenu
                                          };
        Singleton<UIManager>.Instance.DestroyUIExcept(AlwaysOpen);
        Singleton<UIManager>.Instance.OpenLayout(UIDefine.LAYOUT_TYPE.LayoutActivity);
    }

    private void OnClickFaceBookLink(GameObject obj)
    {
        // Uses the URL from message 2422 when it is non-empty and a built-in page otherwise; in
        // both cases C2S_JUMP_FACEBOOK is sent before the browser opens.
        string strURL = MessageManager.Instance.GetMessageInfo(2422);
        if (string.IsNullOrEmpty(strURL))
        {
            Singleton<NetSender>.Instance.C2S_JUMP_FACEBOOK();

            string url = @"https://www.facebook.com/ExampleCardGame/";
            UnityEngine.Application.OpenURL(url);
        }
        else
        {
            Singleton<NetSender>.Instance.C2S_JUMP_FACEBOOK();
            UnityEngine.Application.OpenURL(strURL);
        }
    }

    #region ShowGirl
    private void ShowGirl()
    {
        // Subscribes to the reactive current home hero; the subscription is tied to Disposable
        // through AddTo so it ends with the layout.
        var heroDataRx = Globals.Instance.m_favorInfo.ReactCurrentHomeHero;

        IDisposable subTalk = null;

        heroDataRx
            .SubscribePublish(data => 
            {
                if (subTalk != null)
                    subTalk.Dispose();
                if (data.hasFaceIcon)
                {
                    // ShowFace is called by name after one second when the hero has a face icon,
                    // so renaming ShowFace requires changing this string.
                    Invoke("ShowFace", 1);
                }
            }).AddTo(Disposable);
    }

    private void ShowFace()
    {
        m_Face.gameObject.SetActive(true);
    }

    /// <summary>
    /// Casts up to 100 units along UICamera.currentRay and collects the hits whose collider name
    /// starts with HeroBodyMask.
    /// </summary>
    private Color GetCastedColor()
    {
        Color ret = Color.black;
        RaycastHit[] raycastHits = Physics.RaycastAll(UICamera.currentRay, 100f);

        RaycastHit[] list = Array.FindAll(raycastHits,
            (RaycastHit hit) => { return hit.collider.name.StartsWith("HeroBodyMask"); });
        return ret;
    }

    #endregion

    #region Temp
    /// <summary>
    /// Shows an OK-only confirm with message 2551.
    /// </summary>
    private void OnClickTemp(GameObject obj)
    {
        Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ONLYOK, 2551);
    }
#endregion

    private void ShowStairEffect(object[] args)
    {
        // Expects args[0] as a boxed int; the ladder effect is shown only when it equals 1.
        int show = (int)args[0];
        GameObject effect = MGUtility.GetObj(gameObject, "MainWidget/RankWidget/UI_tianti");
        effect.SetActive(show == 1);
    }

    /// <summary>
    /// Fills the rank panel from the player's stair and stair score through RankStair.
    /// </summary>
    private void ShowStairInfo()
    {
        int stair = Globals.Instance.m_userData.m_stair;
        int stairScore = Globals.Instance.m_userData.m_stairScore;
        // RankStair is built from stair and score with false as its third argument.
        RankStair rankStair = new RankStair(stair, stairScore, false);

        RankStarSort starSort = MGUtility.GetCompt<RankStarSort>(gameObject, "MainWidget/RankWidget/Grid");
        if (starSort != null)
        {
            starSort.SortStar(rankStair);
        }

        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/RankWidget/RankLevelLab").text = rankStair.BattleName;
        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/RankWidget/ScoreBG/RankStairScore").text = string.Concat(rankStair.StairScore);
        // Legend ranks show the score box; other ranks show the rank number icon instead.
        MGUtility.GetObj(gameObject, "MainWidget/RankWidget/ScoreBG").SetActive(rankStair.IsLegend);
        MGUtility.GetObj(gameObject, "MainWidget/RankWidget/RankNumIcon").SetActive(!rankStair.IsLegend);

        UITexture rankIcon = MGUtility.GetCompt<UITexture>(gameObject, "MainWidget/RankWidget/RankIcon");
        // The rank icon texture is loaded by StairRank and resized to its pixel size.
        rankIcon.mainTexture = Singleton<GameDataManager>.Instance.LoadObject<Texture2D>(string.Format("Opening/RankLevel/{0}", rankStair.StairRank));
        rankIcon.MakePixelPerfect();
        MGUtility.GetCompt<UISprite>(gameObject, "MainWidget/RankWidget/RankNumIcon").spriteName = rankStair.RankNum.ToString();

        // 段位特效
        int stage = Mathf.CeilToInt(stair / 7f);
        // The effect and Pic_i objects whose index equals ceil(stair / 7) are switched on and the
        // rest off. Example: stair 8 gives 8 / 7 = 1.14, rounded up to 2, selecting index 2; stair
        // 0 gives 0.
        string[] effectPaths = {
                                   "MainWidget/RankWidget/UI_tianti/bojin",
                                   "MainWidget/RankWidget/UI_tianti/bojin",
                                   "MainWidget/RankWidget/UI_tianti/huangjin",
                                   "MainWidget/RankWidget/UI_tianti/baiyin",
                                   "MainWidget/RankWidget/UI_tianti/qingtong"
                               };
        for (int i = 0; i < effectPaths.Length; i++)
        {
            GameObject effect = MGUtility.GetObj(gameObject, effectPaths[i]);
            effect.SetActive(stage == i);
            GameObject pic = MGUtility.GetObj(gameObject, string.Format("MainWidget/RankWidget/Pic_{0}", i));
            pic.SetActive(stage == i);
        }
        // Turns on the children UI_01 through UI_07 under the selected rank effect.
        for (int j = 1; j < 8; j++)
        {
            string path = string.Format("{0}/dengjie/UI_0{1}", effectPaths[stage], j);
            GameObject level = MGUtility.GetObj(gameObject, path);
            level.SetActive(j <= 7);
        }
    }

    #region 宝箱
    /// <summary>
    /// Tracks one chest widget: the time it becomes available, the PVP win count, and a per-frame
    /// countdown that updates the CD label and the open state.
    /// </summary>
    private class TreasureChest
    {
        public enum TYPE
        {
            FREE,
            PVP
        }

        /// <summary>
        /// Loaded from global config in Init; the free chest cooldown in the same units as
        /// TimeMgr.CurrentTime and the PVP win count required to open.
        /// </summary>
        public int FREE_TREASURECHEST_CD = 0;
        public int PVP_TREASURECHEST_WIN_COUNT = 0;

        GameObject objParent;
        UILabel lableCD;

        /// <summary>
        /// Chest kind decides the countdown target and the open rule.
        /// </summary>
        TYPE type;
        int nStartTime;
        int nWinCount;
        bool bIsCDOver = false;
        /// <summary>
        /// Seconds left as last computed by the countdown; used as the delay of the chest
        /// notification.
        /// </summary>
        int m_nRemainTime;

        /// <summary>
        /// Looks up CDLabel under the given parent and resets all counters from config.
        /// </summary>
        public TreasureChest(TYPE _type, GameObject _objParent)
        {
            type = _type;
            objParent = _objParent;
            lableCD = MGUtility.GetCompt<UILabel>(objParent, "CDLabel");
            Init();
        }

        /// <summary>
        /// Resets timing state and reads both config values; called once from the constructor.
        /// </summary>
        void Init()
        {
            m_nRemainTime = 0;
            nStartTime = 0;
            nWinCount = 0;
            bIsCDOver = false;
            FREE_TREASURECHEST_CD = GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.FREE_TREASURECHEST_CD);
            PVP_TREASURECHEST_WIN_COUNT = GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.PVP_TREASURECHEST_WIN_COUNT);
        }

        /// <summary>
        /// Removes the countdown coroutine from the shared coroutine runner.
        /// </summary>
        public void OnDestroy()
        {
            Globals.Instance.Coroutine.RemoveCoroutine(UpdateTreasureChestCD());
        }

        /// <summary>
        /// Decides whether the cooldown is already over, clears the CD label, replaces the
        /// countdown coroutine, refreshes the open state, and starts a new countdown only while
        /// time remains.
        /// </summary>
        public void SetStartTime(int _nStartTime)
        {
            nStartTime = _nStartTime;
            // A free chest is ready once the cooldown has passed since _nStartTime; a PVP chest is
            // ready once _nStartTime itself is reached. Example: start 1000, cooldown 3600, now
            // 2000 gives 2000 - 1000 - 3600 < 0, so not over.
            bIsCDOver = type == TYPE.FREE ? TimeMgr.CurrentTime - nStartTime - FREE_TREASURECHEST_CD >= 0 : TimeMgr.CurrentTime - nStartTime >= 0;
            lableCD.text = string.Empty;
            Globals.Instance.Coroutine.RemoveCoroutine(UpdateTreasureChestCD());
            CheckOpenState();
            if (!bIsCDOver)
            {
                Globals.Instance.Coroutine.AddCoroutine(UpdateTreasureChestCD());
            }
        }

        public void SetPvpWinCount(int _nWinCount)
        {
            // A free chest keeps a win count of -1; only a PVP chest stores the value, updates its
            // progress label and rechecks the open state.
            nWinCount = -1;
            if (type == TYPE.PVP)
            {
                nWinCount = _nWinCount;
                MGUtility.GetCompt<UILabel>(objParent, "CDDescLabel").text = string.Format(MessageManager.Instance.GetMessageInfo(720), nWinCount, PVP_TREASURECHEST_WIN_COUNT);
                CheckOpenState();
            }
        }

        /// <summary>
        /// Counts down to the ready time each frame and, when it is reached, marks the cooldown
        /// over, clears the label and refreshes the open state before ending.
        /// </summary>
        IEnumerator UpdateTreasureChestCD()
        {
            // Target time: start plus cooldown for a free chest, the start itself for a PVP chest.
            // With start 1000 and cooldown 3600 the target is 4600.
            int _cd = type == TYPE.FREE ? nStartTime + FREE_TREASURECHEST_CD : nStartTime;
            while (true)
            {
                m_nRemainTime = _cd - TimeMgr.CurrentTime > _cd ? _cd : _cd - TimeMgr.CurrentTime;
                if (m_nRemainTime > 0)
                {
                    TimeSpan cd = new TimeSpan(0, 0, m_nRemainTime);
                    // Hours come from TotalHours so they do not wrap at a day; 93784 seconds show
                    // as 26:03:04.
                    int hours = Mathf.FloorToInt(Convert.ToSingle(cd.TotalHours));
                    lableCD.text = string.Format("{0:00}:{1:00}:{2:00}", hours, cd.Minutes, cd.Seconds);
                }
                else
                {
                    bIsCDOver = true;
                    lableCD.text = string.Empty;
                    CheckOpenState();
                    yield break;
                }
                // Yields one frame, so the label is recomputed every frame until the target is
                // reached.
                yield return null;
            }
        }

        /// <summary>
        /// Applies the open rule to the widget and, when asked, schedules a readiness notification
        /// while the cooldown is still running.
        /// </summary>
        public void CheckOpenState(bool bIsCheckNotification = false)
        {
            // A free chest opens when its cooldown is over; a PVP chest additionally needs at
            // least the configured number of wins.
            bool bOpen = type == TYPE.FREE ? bIsCDOver : bIsCDOver && !(nWinCount < PVP_TREASURECHEST_WIN_COUNT);

            LocalNotification.NOTIF_ID notifID = type == TYPE.FREE ? LocalNotification.NOTIF_ID.OPEN_TIMING_BOX : LocalNotification.NOTIF_ID.OPEN_VALID_BOX;

            if (bIsCheckNotification && !bIsCDOver)
            {
                // A PVP chest notifies only if its win requirement is already met, since time
                // alone would not open it.
                if (type == TYPE.FREE || (type == TYPE.PVP && nWinCount >= PVP_TREASURECHEST_WIN_COUNT))
                {
                    // Notifications are sent only after the teaching manager is initialised and
                    // all battle teaching is complete.
                    if (Singleton<TeachManager>.Instance.m_bInit == true && Singleton<TeachManager>.Instance.IsAllBattleTeachComplete(true))
                    {
                        int id = type == TYPE.FREE ? 611 : 612;
                        LocalNotification.SendNotification(notifID, new TimeSpan(0, 0, m_nRemainTime), MessageManager.Instance.GetMessageInfo(610), MessageManager.Instance.GetMessageInfo(id));
                    }
                }
            }

            // Notification logic above still runs without a widget parent; only the visual update
            // is skipped.
            if (objParent == null)
                return;

            MGUtility.GetCompt<UISprite>(objParent, "Icon/RewardIcon").Gray = !bOpen;
            MGUtility.GetCompt<BoxCollider>(objParent, "Icon/RewardIcon").enabled = bOpen;
            MGUtility.GetObj(objParent, "Icon/BagTop").SetActive(bOpen);
            MGUtility.GetObj(objParent, "Icon/BagSpine").SetActive(bOpen);
            MGUtility.GetCompt<UILabel>(objParent, "OpenLabel").gameObject.SetActive(bOpen);
            // For a free chest the description shows while the chest is closed; for a PVP chest it
            // shows once the cooldown is over.
            MGUtility.GetCompt<UILabel>(objParent, "CDDescLabel").gameObject.SetActive(type == TYPE.FREE ? !bOpen : bIsCDOver);
            if (type == TYPE.PVP)
            {
                // Shown for a PVP chest whose cooldown is over but which still lacks wins.
                MGUtility.GetCompt<UILabel>(objParent, "WaitLabel").gameObject.SetActive(!bOpen && bIsCDOver);
            }
        }
    }
    #endregion
}

/*
 * Runs the PVE screen with three tabs: Scenario, Battle and UnLockHeroes. Each tab toggle is
 * mapped to a frame parent and a prefab, and every toggle change closes all frames before opening
 * the prefab for the toggle that turned on. ShowTab picks the active toggle and also records it as
 * the fallback for OnToggleChanged. Events can open a special chapter page inside the Battle
 * frame, and back navigation returns from it to the Battle tab. StageInterface checks whether a
 * stage may be entered and then starts it.
 */
using UnityEngine;
using System.Collections.Generic;
using static GameDefine;
using TCG;
using System.Linq;

public class LayoutBattlePVE : UIBase
{
	private const string OTHER_WINDOW_PATH = "Prefab/UI/TemplateUI/PVEPrefab/TemplatePVEOtherWindow";
	/// <summary>
	/// One entry per tab toggle; after OnToggleChanged at most one entry holds a live frameObj.
	/// </summary>
	private Dictionary<UIToggle, ToggleFrameMetadata> toggleFrameMap = new Dictionary<UIToggle, ToggleFrameMetadata>(3);
	private UIToggle defaultToggle;
	/// <summary>
	/// Index order is shared by InitToggle and ShowTab, so tab 1 is always Battle.
	/// </summary>
	private string[] _tabs = new string[3] {"MainWidget/Tabs/Scenario", "MainWidget/Tabs/Battle", "MainWidget/Tabs/UnLockHeroes"};
	/// <summary>
	/// Makes OnUIBack close the special page instead of leaving the layout.
	/// </summary>
	private bool _isInSpecialChapter;
	private GameObject _specialObj;
	private GameObject _frameBattle;
	private class ToggleFrameMetadata
	{
		public string framePath;
		public string resPath;
		public GameObject frameObj;
	}

	public LayoutBattlePVE() : base(UIDefine.LAYOUT_TYPE.LayoutBattlePVE, UIDefine.UI_DEPTH.LAYOUT)
	{
	}

	protected override void OnSafeStart()
	{
		_frameBattle = MGUtility.GetObj(gameObject, "MainWidget/Frames/Battle");

		EventManager.RegisterEvent(GameEvent.EventType.UI_SHOW_CARDREPLACETIPS, OnShowCardreplacetips);
		EventManager.RegisterEvent(GameEvent.EventType.SHOW_SPACIAL_CHAPTER_INFO, ShowChapterInfo);
		EventManager.RegisterEvent(GameEvent.EventType.LAYOUT_BATTLE_PVE_REDPOINT_UPDATE, RefreshCampaignRedpoint);
		// Without unlocked shop stages, the start-up choice below can't pick the Battle tab.
		bool isShowCampaignBg = StaticData.ms_shopStageUnlock != null && StaticData.ms_shopStageUnlock.Count > 0;

		for (int i = 0; i < _tabs.Length; i++)
		{
			var tog = MGUtility.GetCompt<UIToggle>(gameObject, _tabs[i]);
			switch (tog.gameObject.name)
			{
				case "Scenario":
					MGUtility.GetCompt<UILabel>(tog.gameObject, "Label1").text = MessageManager.Instance.GetMessageInfo(4602);
					MGUtility.GetCompt<UILabel>(tog.gameObject, "Label2").text = MessageManager.Instance.GetMessageInfo(4602);
					break;
				case "Battle":
					MGUtility.GetCompt<UILabel>(tog.gameObject, "Label1").text = MessageManager.Instance.GetMessageInfo(2418);
					MGUtility.GetCompt<UILabel>(tog.gameObject, "Label2").text = MessageManager.Instance.GetMessageInfo(2418);
					break;
				case "UnLockHeroes":
					MGUtility.GetCompt<UILabel>(tog.gameObject, "Label1").text = MessageManager.Instance.GetMessageInfo(4600);
					MGUtility.GetCompt<UILabel>(tog.gameObject, "Label2").text = MessageManager.Instance.GetMessageInfo(4600);
					break;
			}

			// Putting all three toggles in the same NGUI group lets only one of them be on at a
			// time.
			tog.group = 60;
			UIEventListener.Get(tog.gameObject).onClick = go =>
			{
				//主界面的tabs，不需要判断tab是否可以点
				tog.value = true;
				EventManager.SendEvent(GameEvent.EventType.BATTLE_PVE_TAB, go.name);
			};
		}
		// This must run before ShowTab and OnToggleChanged, because OnToggleChanged looks toggles
		// up in toggleFrameMap. Frame paths swap "/Tabs" for "/Frames", e.g.
		// "MainWidget/Tabs/Battle" becomes "MainWidget/Frames/Battle".
		InitToggle(0, "Prefab/UI/TemplateUI/PVEPrefab/TemplateScenario");
		InitToggle(1, OTHER_WINDOW_PATH);
		InitToggle(2, "Prefab/UI/TemplateUI/PVEPrefab/TemplateGal");

		bool IsNewHand = false;
		string newState = Globals.Instance.m_userData.GetCommonPair(UserData.COMMON_PAIR_KEY.PLAYER_NEW_HAND_STATE);
		if (string.IsNullOrEmpty(newState) == false)
		{
			// && binds tighter than ||, so this means state "1" with main teach 11 unfinished, or
			// state "0" with main teach 30 unfinished.
			if (newState.CompareTo("1") == 0 && Singleton<TeachManager>.Instance.IsHaveTeach(TeachManager.TEACH_TYPE.MAIN_TEACH, 11, false) == false
					|| newState.CompareTo("0") == 0 && Singleton<TeachManager>.Instance.IsHaveTeach(TeachManager.TEACH_TYPE.MAIN_TEACH, 30, false) == false)
			{
				IsNewHand = true;
			}
		}

		if (IsNewHand == false)
		{
			var isGoToScenario = BattleData.Instance.m_battleEnterInfo == null || !(BattleData.Instance.m_battleEnterInfo.nCampaignID > 0);
			ShowTab(isGoToScenario || !isShowCampaignBg ? 0 : 1);
		}

		// ShowTab runs here in every case, so the start tab ends up as 2 when returning from GAL
		// and 0 otherwise.
		if (BattleData.Instance.m_battleEnterInfo != null && BattleData.Instance.m_battleEnterInfo.uiBackType == BattleEnterInfo.UIBackType.GAL)
		{
			ShowTab(2);
		}
		else
		{
			ShowTab(0);
		}
		// Called directly, outside a toggle callback, so it relies on the defaultToggle set by
		// ShowTab.
		OnToggleChanged();
		OnShowCardreplacetips(null);
	}

	public override void ReInit()
	{
		ArenaRedPoint();
	}

	private void RefreshCampaignRedpoint(object[] objs)
	{
		TCG.ScenarioDataModule.GetCampaignRedpointDic();
		bool isCampaignRedPoint = false;
		// Chapters without a stored entry are seeded with 0 if their stage package is owned and -1
		// otherwise. The loop stops at the first 0. For example, if chapter 101 is unseeded and
		// owned, it gets 0, the red point turns on, and later chapters stay unseeded.
		for (int i = 0; i < ScenarioDataModule.chapterStageList.Keys.Count; i++)
		{
			var key = ScenarioDataModule.chapterStageList.Keys.ElementAt(i);
			if (!ScenarioDataModule.GetCampaignRedpointDic().ContainsKey(key.ToString()))
			{
				ScenarioDataModule.SetCampaignRedointInfo(key, Globals.Instance.m_ShopMgr.OwnedStagePackage.Contains(key) ? 0 : -1);
			}
			if (!isCampaignRedPoint)
				isCampaignRedPoint = ScenarioDataModule.GetCampaignRedpointDic()[key.ToString()] == 0 ? true : false;
			if (isCampaignRedPoint)
				break;
		}

		MGUtility.GetObj(gameObject, "MainWidget/Tabs/Battle/redpoint").SetActive(isCampaignRedPoint);
	}
	public override void OnUIBack()
	{
		// Inside a special chapter, back closes only that page and reopens the Battle tab.
		if (_isInSpecialChapter)
		{
			RemoveSpecialChapters();
			ShowTab(1);
			OnToggleChanged();
		}
		else
		{
			base.OnUIBack();
		}
	}

	protected override void OnSafeDestroy()
	{
		// Sends an empty tab name so listeners know no PVE tab is selected.
		EventManager.SendEvent(GameEvent.EventType.BATTLE_PVE_TAB, string.Empty);
        EventManager.UnRegisterEvent(GameEvent.EventType.UI_SHOW_CARDREPLACETIPS, OnShowCardreplacetips);
		EventManager.UnRegisterEvent(GameEvent.EventType.SHOW_SPACIAL_CHAPTER_INFO, ShowChapterInfo);
		EventManager.UnRegisterEvent(GameEvent.EventType.LAYOUT_BATTLE_PVE_REDPOINT_UPDATE, RefreshCampaignRedpoint);
	}

	private void InitToggle(int idx, string resPath)
	{
		var tabPath = _tabs[idx];
		var tog = MGUtility.GetCompt<UIToggle>(gameObject, tabPath);
		EventDelegate.Add(tog.onChange, OnToggleChanged);
		// Dictionary.Add throws on a repeated toggle, so each index may be initialised only once.
		toggleFrameMap.Add(tog, new ToggleFrameMetadata()
		{
			framePath = tabPath.Replace("/Tabs", "/Frames"),
			resPath = resPath,
		});
	}

	private void RemoveSpecialChapters()
	{
		if (_specialObj != null)
		{
			Singleton<UIManager>.Instance.Popdown(_specialObj);
			_specialObj = null;
		}
		_isInSpecialChapter = false;
	}

	private void OnToggleChanged()
	{
		RemoveSpecialChapters();
		foreach (var toggleFrameMetadata in toggleFrameMap)
		{
			Singleton<UIManager>.Instance.Popdown(toggleFrameMetadata.Value.frameObj);
			toggleFrameMetadata.Value.frameObj = null;
		}
		var toggle = UIToggle.current ?? defaultToggle;
		ToggleFrameMetadata frameData;
		// onChange also fires for the toggle turning off; the value check lets only the one
		// turning on build a frame.
		if (toggle.value && toggleFrameMap.TryGetValue(toggle, out frameData))
		{
			var parent = MGUtility.GetObj(gameObject, frameData.framePath);
			frameData.frameObj = Singleton<UIManager>.Instance.Popup(frameData.resPath, parent);
			if (frameData.resPath == OTHER_WINDOW_PATH)
			{
				var frameMono = toggleFrameMap[toggle].frameObj.GetComponent<TemplateOtherWindow>();

				// When the arena status is -1 or above, the Battle frame is removed at once and
				// the arena layout opens. Otherwise the frame shows the ARENA_PAY view.
				if (Globals.Instance.m_arenaData.m_nStatus > -1)
				{ 
					Singleton<UIManager>.Instance.Popdown(frameMono.gameObject);
					EnterArena();
					
				}
				else
					frameMono.SetData(TemplateOtherWindow.TYPE.ARENA_PAY);
			}
		}
	}

	private void ShowTab(int tab)
	{
		defaultToggle = MGUtility.GetCompt<UIToggle>(gameObject, _tabs[tab]);
		for (int i = 0; i < _tabs.Length; i++)
		{
			// Sets exactly one toggle on, matching the tab index.
			MGUtility.GetCompt<UIToggle>(gameObject, _tabs[i]).value = (i == tab);
		}
		EventManager.SendEvent(GameEvent.EventType.BATTLE_PVE_TAB, defaultToggle.name);
	}


	private void ShowChapterInfo(object[] args)
	{
		// The event must carry a boxed int first, or the cast throws.
		int levelId = (int)args[0];

		// The special page is parented under the Battle frame and tracked so RemoveSpecialChapters
		// can pop it down.
		_specialObj = Singleton<UIManager>.Instance.Popup("Prefab/UI/TemplateUI/PVEPrefab/TemplateSpecial", _frameBattle);
		EventManager.SendEvent(GameEvent.EventType.SWITCH_SPECIAL_TAB_PAGE, levelId);

		_isInSpecialChapter = true;
	}

    private void OnShowCardreplacetips(object[] args)
    {
		NewCardReplaceData nData = DataRepository.GlobalRepo.FetchDataModule<NewCardReplaceData>();
        if(Globals.Instance.m_userData.IsOpenNewCardReplace == false)
            return;
        if (nData == null || nData.replaceCardList.Value.Count == 0)
        {
            return;
        }
        GameObject tips = Singleton<UIManager>.Instance.Popup("Prefab/UI/TemplateUI/NewCardAutoReplace/TemplateNewCardReplaceTips");
        if (tips != null)
        {
            Singleton<UIManager>.Instance.Attach(gameObject, tips);
            // The tips are drawn two depth steps above this layout so they appear on top of it.
            tips.GetComponent<TemplateNewCardReplaceTips>().SetParentDepth(m_nDepth + 2);
        }
    }

	/// <summary>
	/// Static entry point. An unknown stage ID only logs a warning and returns.
	/// </summary>
	public static void StageInterface(int nStageID)
	{
		BattleEnterData data;

		if (!StaticData.ms_dicEnterInfo.ContainsKey(nStageID))
		{
			LogMgr.Log("关卡id为" + nStageID + "找不到！！！", UnityEngine.LogType.Warning);
			return;
		}

		data = new BattleEnterData(nStageID);
		ModuleGIMainMenu.Instance.m_pveData.m_curPVEChapter = data.m_enterInfo.nChapter;

		bool _bIsTheStoreyOpen = true;
		if (data.m_enterInfo.nType == 2)
		{
			// An elite stage (type 2) opens when the stage before it has been cleared. For
			// example, stage number 5 needs m_nEliteStage of at least 4.
			_bIsTheStoreyOpen = ((data.m_enterInfo.nStageNum - 1) <= ModuleGIMainMenu.Instance.m_pveData.m_nEliteStage);
		}

		if ((_bIsTheStoreyOpen == true) && (data.m_nUnlockLv <= Globals.Instance.m_userData.m_nLv))
		{
			// A preset deck of 0 opens the stage's ready panel, whose play opens the deck choice.
			// Otherwise the battle is requested at once, after the pre-story cut scene if there is one.
			if (data.m_modeData.m_battleInfo.nPresetDeck == 0)
			{
				//  进入剧情
				TemplatePVEReady.Create(data);
			}
			else
			{
				if (data.m_enterInfo.nPreStroyID != 0)
				{
					Globals.Instance.m_cutSceneMgr.PlayCutScene(data.m_enterInfo.nPreStroyID, () =>
					{
						Singleton<NetSender>.Instance.CS_ReqPVE(-1, data.m_nID);
					});
				}
				else
				{
					Singleton<NetSender>.Instance.CS_ReqPVE(-1, data.m_nID);
				}
			}
		}
		else
		{
			// A locked stage, or a player level below the unlock level, shows error confirm 1013
			// and nothing starts.
			Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, 1013);
			return;
		}
	}

	private void EnterArena()
	{
		// Before switching to the arena, it reports stay time for the current UI event, unless
		// that event is already Arena or 0.
		if (Globals.Instance.m_eventType != UIDefine.UIEventType.Arena && Globals.Instance.m_eventType != 0)
		{
			Singleton<UIStayManager>.Instance.SendUIStayTime(Globals.Instance.m_eventType, Globals.Instance.nUIStayStartTime);
		}

		UIDefine.LAYOUT_TYPE preLayout = Singleton<UIManager>.Instance.GetLastOpenLayout();
		// If the last opened layout is LayoutArrayCard, it returns without changing any UI.
		if (preLayout == UIDefine.LAYOUT_TYPE.LayoutArrayCard)
		{
			return;
		}

		UIDefine.LAYOUT_TYPE[] excludeLayouts = { UIDefine.LAYOUT_TYPE.LayoutMainMenu };
		// Every layout except the main menu is destroyed before the arena layout opens. The arena
		// is then recorded as the current event with its start time.
		Singleton<UIManager>.Instance.DestroyUIExcept(excludeLayouts);

		Globals.Instance.m_eventType = UIDefine.UIEventType.Arena;
		Globals.Instance.nUIStayStartTime = TimeMgr.CurrentTime;
		Singleton<UIManager>.Instance.OpenLayout(UIDefine.LAYOUT_TYPE.LayoutArenaUI);
	}
	private void ArenaRedPoint()
	{
		// This writes the same Battle red point as RefreshCampaignRedpoint, so whichever ran last
		// decides what is shown.
		TimeUtility.RefreshArenaCD();
		MGUtility.GetObj(gameObject, "MainWidget/Tabs/Battle/redpoint").SetActive(TimeUtility.isArenaOpenning);
	}
}

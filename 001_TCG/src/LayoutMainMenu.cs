/*
 * Drives the main menu's bottom button bar and its related state. On awake it localizes the five
 * button labels, maps toggle types to their button objects, binds click handlers, subscribes to
 * three game events, starts the background music and builds the team-battle time text. On start it
 * plays the intro animation at most once per session, then runs a one-second loop that keeps the
 * shop and city red points current. Each button handler records how long the previous page was
 * open, returns if its page is already the last opened layout, and otherwise closes every layout
 * except this one before opening its own.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using TCG;

/// <summary>
/// Every click handler passes only this layout to DestroyUIExcept, so it stays alive while the
/// other pages are swapped in and out.
/// </summary>
public class LayoutMainMenu : UIBase
{
    //_______________________ constants _________________________
    private const string TITLE_PATH = "Prefab/UI/TemplateUI/TemplateTitle";
    private const string TEAM_START_NOTICE_PATH = "Prefab/UI/TemplateUI/TeamBattle/TemplateTeamStartNotice";

    //________________________ widgets __________________________
    CityButtonWrapper[] m_BuildingWrappers = null;

    //_______________ private member attributes _____________
    private GameObject m_obj;
    private GameObject m_objBtnList;
    /// <summary>
    /// Filled in OnSafeAwake and read by OnToggleChange, which ignores any toggle type without an
    /// entry here.
    /// </summary>
    private Dictionary<MainMenuToggleType, GameObject> m_dicUIToggleObj = new Dictionary<MainMenuToggleType, GameObject>();

    /// <summary>
    /// Half-hour slot of the current day, from 0 to 47; for example, 14:45 gives 14 * 2 + 1 = 29.
    /// It is static, so each menu instance's TeamBattleTime overwrites the value for all readers.
    /// </summary>
    public static int m_nTimeNum;
    private string m_strCurTime;

    //动画播放到的路径节点
    private GameObject MainCityPath = null;
    private Animator m_AniMain;

    //默认挑战
    private LayoutPvPMenu m_pvpmenu;

    private TemplateTitle m_title;

    /// <summary>
    /// Static text exposed through strTeamTip; it stays null until a menu has run TeamBattleTime.
    /// </summary>
    private static string m_strTeamBattleActive = null;

    /// <summary>
    /// Its depth is switched between 10 and 120 by CurrentBattlePveTab and reset to 120 by ReInit.
    /// </summary>
    private UIPanel _btnDownPanel;

    private UILabel _labShop;
    private UILabel _labGuild;
    private UILabel _labDeck;
    private UILabel _labFuben;
    private UILabel _labBattle;

    //const
    public LayoutMainMenu() : base(UIDefine.LAYOUT_TYPE.LayoutMainMenu, UIDefine.UI_DEPTH.LAYOUT)
    {
    }

    protected override void OnSafeStart()
    {
        Init();
    }

    protected override void OnSafeAwake()
    {
        MGUtility.GetCompt<UILabel>(base.gameObject, "MainWidget/ButtonWidget/ButtonDownPanel/ChildShop/ActiveBtn/Label").text =
            MessageManager.Instance.GetMessageInfo(6000);
        MGUtility.GetCompt<UILabel>(base.gameObject, "MainWidget/ButtonWidget/ButtonDownPanel/ChildGuild/ActiveBtn/Label").text =
            MessageManager.Instance.GetMessageInfo(6001);
        MGUtility.GetCompt<UILabel>(base.gameObject, "MainWidget/ButtonWidget/ButtonDownPanel/ChildDeck/ActiveBtn/Label").text =
            MessageManager.Instance.GetMessageInfo(6002);
        MGUtility.GetCompt<UILabel>(base.gameObject, "MainWidget/ButtonWidget/ButtonDownPanel/ChildFuBen/ActiveBtn/Label").text =
            MessageManager.Instance.GetMessageInfo(6003);
        MGUtility.GetCompt<UILabel>(base.gameObject, "MainWidget/ButtonWidget/ButtonDownPanel/ChildBattle/ActiveBtn/Label").text =
            MessageManager.Instance.GetMessageInfo(6004);


		m_obj = this.gameObject;
		m_AniMain = m_obj.GetComponent<Animator>();
		m_objBtnList = MGUtility.GetObj(m_obj, "MainWidget/ButtonWidget");

		// ToggleOther is the key for the ChildFuBen button, the same button that opens the PVE
		// layout.
		m_dicUIToggleObj[MainMenuToggleType.ToggleOther] = MGUtility.GetObj(m_obj, "MainWidget/ButtonWidget/ButtonDownPanel/ChildFuBen/ActiveBtn");
		m_dicUIToggleObj[MainMenuToggleType.ToggleBattle] = MGUtility.GetObj(m_obj, "MainWidget/ButtonWidget/ButtonDownPanel/ChildBattle/ActiveBtn");
		m_dicUIToggleObj[MainMenuToggleType.ToggleDeckStore] = MGUtility.GetObj(m_obj, "MainWidget/ButtonWidget/ButtonDownPanel/ChildDeck/ActiveBtn");
		m_dicUIToggleObj[MainMenuToggleType.ToggleShop] = MGUtility.GetObj(m_obj, "MainWidget/ButtonWidget/ButtonDownPanel/ChildShop/ActiveBtn");
        m_dicUIToggleObj[MainMenuToggleType.ToggleGuild] = MGUtility.GetObj(m_obj, "MainWidget/ButtonWidget/ButtonDownPanel/ChildGuild/ActiveBtn");

        _labShop = MGUtility.GetCompt<UILabel>(base.gameObject, "MainWidget/ButtonWidget/ButtonDownPanel/ChildShop/ActiveBtn/Label");
        _labGuild = MGUtility.GetCompt<UILabel>(base.gameObject, "MainWidget/ButtonWidget/ButtonDownPanel/ChildGuild/ActiveBtn/Label");
        _labDeck = MGUtility.GetCompt<UILabel>(base.gameObject, "MainWidget/ButtonWidget/ButtonDownPanel/ChildDeck/ActiveBtn/Label");
        _labFuben = MGUtility.GetCompt<UILabel>(base.gameObject, "MainWidget/ButtonWidget/ButtonDownPanel/ChildFuBen/ActiveBtn/Label");
        _labBattle = MGUtility.GetCompt<UILabel>(base.gameObject, "MainWidget/ButtonWidget/ButtonDownPanel/ChildBattle/ActiveBtn/Label");

		// 绑定点击事件 
		RespondButtonClick("MainWidget/ButtonWidget/ButtonDownPanel/ChildFuBen/ActiveBtn", OnClickPVE);
		RespondButtonClick("MainWidget/ButtonWidget/ButtonDownPanel/ChildBattle/ActiveBtn", OnClickBattle);
		RespondButtonClick("MainWidget/ButtonWidget/ButtonDownPanel/ChildDeck/ActiveBtn", OnClickArrayCard);
		RespondButtonClick("MainWidget/ButtonWidget/ButtonDownPanel/ChildShop/ActiveBtn", OnClickShop);
        RespondButtonClick("MainWidget/ButtonWidget/ButtonDownPanel/ChildGuild/ActiveBtn", OnClickGuild);

		_btnDownPanel = MGUtility.GetCompt<UIPanel>(base.gameObject, "MainWidget/ButtonWidget/ButtonDownPanel");

		// These three handlers are removed again in OnSafeDestroy; a handler added here and not
		// removed there would keep firing on a destroyed menu.
		EventManager.RegisterEvent(GameEvent.EventType.UI_MAINMENU_TOGGLE_STATE_CHANGE, OnToggleChange, false);
        EventManager.RegisterEvent(GameEvent.EventType.SHOW_LIMIT_CHEST_TIP, ShowLimitChestTip, false);
        EventManager.RegisterEvent(GameEvent.EventType.BATTLE_PVE_TAB, CurrentBattlePveTab, false);
		// 播放背景音乐
		Singleton<SoundManager>.Instance.PlayBGM("normal");

		// Builds m_strTeamBattleActive, so strTeamTip has a value once the menu has awoken.
		TeamBattleTime();

        OnRefreshUnlock(null);
    }

    /// <summary>
    /// args[0] must be a string. "UnLockHeroes" lowers the bottom panel to depth 10, so panels with
    /// a higher depth draw above it; any other name restores 120, the same value ReInit uses.
    /// </summary>
    void CurrentBattlePveTab(object[] args)
    {
        string name = (string)args[0];
        if (name == "UnLockHeroes")
        {
            _btnDownPanel.depth = 10;
        }
        else
        {
            _btnDownPanel.depth = 120;
        }
    }

    /// <summary>
    /// args[0] must be a boxed bool, otherwise the cast throws.
    /// </summary>
    void ShowLimitChestTip(object[] args)
    {
        bool show = (bool)args[0];
        ShowLimitChest(show);
    }
    bool _isShowing = false;
    /// <summary>
    /// The saved CHEST_LIMIT_TIP value decides the show path. When it is empty, or any number other
    /// than 0, the tip is shown if a limit chest exists. When it is "0", nothing happens. Showing
    /// writes "0" through ShowChestTip, so the tip appears once until that saved value changes.
    /// </summary>
    void ShowLimitChest(bool show)
    {
        GameObject obj = MGUtility.GetObj(this.gameObject, "MainWidget/ButtonWidget/ButtonDownPanel/ChildShop/TipPoint");
        if (show)
        {
            string value = Globals.Instance.m_userData.GetCommonPair(UserData.COMMON_PAIR_KEY.CHEST_LIMIT_TIP);
            if (string.IsNullOrEmpty(value))
            {
                if (Globals.Instance.m_hadLimitChest)
                {
                    ShowChestTip(obj);
                    obj.transform.FindChild("TemplateNormalTips").gameObject.SetActive(true);
                }
            }
            else if (int.Parse(value) == 0)
            {

            }
            else
            {
                if (Globals.Instance.m_hadLimitChest)
                {
                    ShowChestTip(obj);
                    obj.transform.FindChild("TemplateNormalTips").gameObject.SetActive(true);
                }
            }
        }
        else
        {
            // TipsManager.Hide is called only when this menu started the tip, so hiding here does
            // not close a tip opened elsewhere.
            if (_isShowing)
            {
                TipsManager.Instance.Hide();
                _isShowing = false;
            }
            obj.transform.FindChild("TemplateNormalTips").gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Marks the tip as showing and saves "0" under CHEST_LIMIT_TIP, which makes later show
    /// requests in ShowLimitChest do nothing.
    /// </summary>
    void ShowChestTip(GameObject obj)
    {
        if (Globals.Instance.m_hadLimitChest)
        {
            _isShowing = true;
            Globals.Instance.m_userData.SetCommonPair(UserData.COMMON_PAIR_KEY.CHEST_LIMIT_TIP, "0", true);
        }
    }

	private void TeamBattleTime()
	{
		// Hours and minutes come from formatting TimeMgr.CurrentDateTime, so they follow that
		// clock rather than the device clock.
		int nHours = System.Convert.ToInt32(TimeMgr.CurrentDateTime.ToString("HH"));
		int nMinutes = System.Convert.ToInt32(TimeMgr.CurrentDateTime.ToString("mm"));
		if (nMinutes >= 30)
		{
			m_nTimeNum = nHours * 2 + 1;
		}
		else
		{
			m_nTimeNum = nHours * 2;
		}
        // Message 1101 is formatted with the start and end times that StringTime converts from
        // half-hour counts.
        m_strTeamBattleActive = string.Format(MessageManager.Instance.GetMessageInfo(1101), StringTime(GlobalInfo.GLOBAL_TYPE.GLOBAL_TEAM_START_TIME), StringTime(GlobalInfo.GLOBAL_TYPE.GLOBAL_TEAM_END_TIME));
    }

	/// <summary>
	/// Global values count half-hours from midnight: 39 gives 39 / 2 = 19 and 39 % 2 = 1, so
	/// "19:30"; 40 gives "20:00". Hours are not zero-padded, so 9 gives "4:30".
	/// </summary>
	private string StringTime(GlobalInfo.GLOBAL_TYPE type)
	{
		int nTemp = GlobalInfo.GetValueByGlobalType(type) / 2;
		string strMin = GlobalInfo.GetValueByGlobalType(type) % 2 * 30 == 0 ? ":00" : ":30";
		string strTemp = nTemp + strMin;
		return strTemp;
	}

    public static string strTeamTip
    {
        get { return m_strTeamBattleActive; }
    }

	/// <summary>
	/// The intro plays only when the user is logged in, all battle tutorials are complete and the
	/// intro has not played yet in this session. Otherwise the flag is set, so later
	/// PlayStarAnimation calls return at once.
	/// </summary>
	private void Init()
	{
		if (Globals.Instance.m_userData.IsLogin && Singleton<TeachManager>.Instance.IsAllBattleTeachComplete(false) && !Globals.Instance.m_bIsPlayMainUIAniEnd)
		{
			m_AniMain.enabled = true;
			PlayStarAnimation();
		}
		else
		{
			Globals.Instance.m_bIsPlayMainUIAniEnd = true;
		}

        StartCoroutine(ShopRedpointEnumerator());
	}

    /// <summary>
    /// Runs every second for the life of the menu. The shop point turns off when there is no limit
    /// chest (ID 0), or when the chest has an end time and has timed out; in every other case it
    /// turns on.
    /// </summary>
    IEnumerator ShopRedpointEnumerator()
    {
        while(true)
        {
            if (Globals.Instance.m_limitChestID == 0 || ( Globals.Instance.m_chestEndTime!=0 && Globals.Instance.m_limitChestTimeOut ) )
            {
                ChangeRedPointData(false);
            }
            else
            {
                ChangeRedPointData(true);
            }
            RrefeshBattleRedPointData();
            
            yield return new WaitForSeconds(1);
        }
    }

	// 修改小红点数据
	private void ChangeRedPointData(bool bIsShow)
	{
		RedPointModule redPoint = DataRepository.GlobalRepo.FetchDataModule<RedPointModule>();
        // An update is sent only when the wanted state differs from entry 6's current showStatus.
        // For example, if bIsShow is true and the status is 0, an update to 1 is sent; if bIsShow
        // is false and the status is nonzero, an update to 0 is sent. A matching state sends
        // nothing, so the one-second loop does not push repeated updates.
        if (redPoint.redPointList != null && bIsShow == ( redPoint.redPointList.Value[6].showStatus.Value == 0 ))
		{
            RedPointData data = new RedPointData(RedPointData.Type.QuickBar_Shop, 0, bIsShow ? 1 : 0);
			redPoint.UpdateRedPointData(data);
		}
	}

    void RrefeshBattleRedPointData()
    {
        // The arena cooldown is refreshed first, so isArenaOpenning reflects the current tick.
        // Unlike the shop point, this update is sent on every tick while the red point list
        // exists.
        TimeUtility.RefreshArenaCD();
        bool isOn = TimeUtility.isArenaOpenning;

        RedPointModule redPoint = DataRepository.GlobalRepo.FetchDataModule<RedPointModule>();
        if (redPoint.redPointList != null)
        {
            RedPointData data = new RedPointData(RedPointData.Type.QuickBar_City, 0, isOn ? 1 : 0);
            redPoint.UpdateRedPointData(data);
        }
    }

	public void PlayStarAnimation()
	{
		if (Globals.Instance.m_bIsPlayMainUIAniEnd)
        {
            return;
        }

		// The flag is set before anything plays, so a second call during the animation returns
		// early.
		Globals.Instance.m_bIsPlayMainUIAniEnd = true;

		LayoutPvPMenu pvpmenuUI = Singleton<UIManager>.Instance.FindUI<LayoutPvPMenu>();
		// The PvP menu animates with the main menu only if it is already open; otherwise only this
		// layout's "Start" animation plays.
		if (pvpmenuUI != null)
		{
			pvpmenuUI.gameObject.SetActive(true);
			pvpmenuUI.gameObject.GetComponent<Animator>().enabled = true;
		}

        Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_AniMain, "Start", true);
    }

    public override void ReInit()
    {
        UIPanel panelDown = MGUtility.GetCompt<UIPanel>(m_obj, "MainWidget/ButtonWidget/ButtonDownPanel");
        if (panelDown != null)
        {
            panelDown.depth = 120;
        }

        UIPanel panelFram = MGUtility.GetCompt<UIPanel>(m_obj, "MainWidget/FramWidget");
        if (panelFram != null)
        {
            // Keeps the frame panel two steps below this layout's m_nDepth, which comes from
            // UIBase.
            panelFram.depth = m_nDepth - 2;
        }
    }

    protected override void OnSafeDestroy()
    {
        EventManager.UnRegisterEvent(GameEvent.EventType.SHOW_LIMIT_CHEST_TIP, ShowLimitChestTip);
        EventManager.UnRegisterEvent(GameEvent.EventType.UI_MAINMENU_TOGGLE_STATE_CHANGE, OnToggleChange);
        EventManager.UnRegisterEvent(GameEvent.EventType.BATTLE_PVE_TAB, CurrentBattlePveTab);
        StopCoroutine(ShopRedpointEnumerator());
    }

	private void OnRefreshUnlock(object[] args)
	{
	}

	private void OnToggleChange(System.Object[] args)
	{
		if (args == null)
		{
			return;
		}

		// args[0] is cast through int, so it must be a boxed int; args[1], when present, must be a
		// bool, and showing is the default when it is absent.
		MainMenuToggleType type = (MainMenuToggleType)(int)args[0];
		bool isShow = true;

		if (args.Length >= 2)
		{
			isShow = (bool)args[1];
		}

		if (m_dicUIToggleObj != null && m_dicUIToggleObj.ContainsKey(type))
		{
			GameObject toggleObj = m_dicUIToggleObj[type];
			if (toggleObj != null)
			{
				UIToggle toggle = toggleObj.GetComponent<UIToggle>();
				if (toggle != null)
				{
					// This handler only ever turns the matching toggle on; it never turns one off.
					toggle.value = true;
				}
			}
		}

		if (isShow)
		{
			// Only alpha changes, so the button list stays active while it is hidden at alpha 0.
			m_objBtnList.GetComponent<UIWidget>().alpha = 1;
		}
		else
		{
			m_objBtnList.GetComponent<UIWidget>().alpha = 0;
		}
	}

	/** 
	 *@breif		点击其他界面
	 * 
	 */
	private void OnClickOther(GameObject obj)
	{
	}

	/** 
	 *@breif		副本界面
	 * 
	 */
	private void OnClickFB(GameObject obj)
	{
		// Opens the group selection window in PVP_READY mode and passes no extra data.
		TemplateGroupChooseWindow window = TemplateGroupChooseWindow.Create(
			TemplateGroupChooseWindow.SHOW_TYPE.PVP_READY, null, -1, -1);
	}

	/** 
	 *@breif		PVE冒险界面
	 * 
	 */
	private void OnClickPVE(GameObject obj)
	{
		// Unlike the other buttons, PVE records no stay time.
		UIDefine.LAYOUT_TYPE currLayoutType = Singleton<UIManager>.Instance.GetLastOpenLayout(false);
        if (currLayoutType == UIDefine.LAYOUT_TYPE.LayoutBattlePVE)
        {
            return;
        }

		UIDefine.LAYOUT_TYPE[] typeArr = new UIDefine.LAYOUT_TYPE[]{ UIDefine.LAYOUT_TYPE.LayoutMainMenu };
		Singleton<UIManager>.Instance.DestroyUIExcept(typeArr);

        // 切换界面
        DataRepository.GlobalRepo.FetchDataModule<ScenarioDataModule>().Init(0, -1);
        Singleton<UIManager>.Instance.OpenLayout(UIDefine.LAYOUT_TYPE.LayoutBattlePVE, true);
    }

	/** 
	 *@breif		PVP界面
	 * 
	 */
	private void OnClickBattle(GameObject obj)
	{
		//初次进入挑战统计
		if (Globals.Instance.m_eventType != UIDefine.UIEventType.PvPMenu && Globals.Instance.m_eventType != UIDefine.UIEventType.None)
		{
			// The time for the previous page is sent only when leaving a different tracked page;
			// None means no page is being tracked.
			Singleton<UIStayManager>.Instance.SendUIStayTime(Globals.Instance.m_eventType, Globals.Instance.nUIStayStartTime);
		}

		// The event type and start time are updated before the early return below, so clicking
		// again on an open PvP page resets its timer.
		Globals.Instance.m_eventType = UIDefine.UIEventType.PvPMenu;
		Globals.Instance.nUIStayStartTime = TimeMgr.CurrentTime;

		UIDefine.LAYOUT_TYPE currLayoutType = Singleton<UIManager>.Instance.GetLastOpenLayout(false);
        if (currLayoutType == UIDefine.LAYOUT_TYPE.LayoutPvPMenu)
        {
            return;
        }


        UIDefine.LAYOUT_TYPE[] typeArr = new UIDefine.LAYOUT_TYPE[] { UIDefine.LAYOUT_TYPE.LayoutMainMenu };
        Singleton<UIManager>.Instance.DestroyUIExcept(typeArr);

            Singleton<UIManager>.Instance.OpenLayout(UIDefine.LAYOUT_TYPE.LayoutPvPMenu, true);

		// After the PvP menu opens, the current home hero is asked for a random line.
		Globals.Instance.m_favorInfo.CurrentHomeHero.RequireRandTalk(false, FavorData.HeroBody.All);
	}

	/** 
	 *@breif		卡组界面
	 * 
	 */
	private void OnClickDeckStore(GameObject obj)
	{
		//统计
		if (Globals.Instance.m_eventType != UIDefine.UIEventType.None)
		{
			Singleton<UIStayManager>.Instance.SendUIStayTime(Globals.Instance.m_eventType, Globals.Instance.nUIStayStartTime);
		}
		// Setting None ends tracking without resetting the start time, so the next page change
		// sends nothing for the deck store.
		Globals.Instance.m_eventType = UIDefine.UIEventType.None;


		UIDefine.LAYOUT_TYPE currLayoutType = Singleton<UIManager>.Instance.GetLastOpenLayout(false);
        if (currLayoutType == UIDefine.LAYOUT_TYPE.LayoutDeckStore)
        {
            return;
        }

		UIDefine.LAYOUT_TYPE[] typeArr = new UIDefine.LAYOUT_TYPE[]{ UIDefine.LAYOUT_TYPE.LayoutMainMenu };
		Singleton<UIManager>.Instance.DestroyUIExcept(typeArr);

        GameObject ui = Singleton<UIManager>.Instance.OpenLayout(UIDefine.LAYOUT_TYPE.LayoutDeckStore, true);
        // Both the deck store and the guild pass the newly opened layout to DataInjector; the
        // other pages are opened without it.
        Singleton<TCG.DataInjector>.Instance.Inject(ui);
    }

	/** 
	 *@breif		商店界面
	 * 
	 */
	private void OnClickShop(GameObject obj)
	{
		//初次进入统计
		if (Globals.Instance.m_eventType != UIDefine.UIEventType.Shop && Globals.Instance.m_eventType != UIDefine.UIEventType.None)
		{
			// Same stay-time pattern as the PvP button, with Shop as the tracked page.
			Singleton<UIStayManager>.Instance.SendUIStayTime(Globals.Instance.m_eventType, Globals.Instance.nUIStayStartTime);
		}
		Globals.Instance.m_eventType = UIDefine.UIEventType.Shop;
		Globals.Instance.nUIStayStartTime = TimeMgr.CurrentTime;


		UIDefine.LAYOUT_TYPE currLayoutType = Singleton<UIManager>.Instance.GetLastOpenLayout(false);
        if (currLayoutType == UIDefine.LAYOUT_TYPE.LayoutShopUI)
        {
            return;
        }

		UIDefine.LAYOUT_TYPE[] typeArr = new UIDefine.LAYOUT_TYPE[]{ UIDefine.LAYOUT_TYPE.LayoutMainMenu };
		Singleton<UIManager>.Instance.DestroyUIExcept(typeArr);

        Singleton<UIManager>.Instance.OpenLayout(UIDefine.LAYOUT_TYPE.LayoutShopUI, true);
    }

    /** 
	 *@breif		公会界面
	 * 
	 */
    private void OnClickGuild(GameObject obj)
    {
        // Same stay-time pattern, with Guild as the tracked page.
        if (Globals.Instance.m_eventType != UIDefine.UIEventType.Guild && Globals.Instance.m_eventType != UIDefine.UIEventType.None)
        {
            Singleton<UIStayManager>.Instance.SendUIStayTime(Globals.Instance.m_eventType, Globals.Instance.nUIStayStartTime);
        }
        Globals.Instance.m_eventType = UIDefine.UIEventType.Guild;
        Globals.Instance.nUIStayStartTime = TimeMgr.CurrentTime;

        UIDefine.LAYOUT_TYPE currLayoutType = Singleton<UIManager>.Instance.GetLastOpenLayout(false);
        if (currLayoutType == UIDefine.LAYOUT_TYPE.LayoutGuild)
        {
            return;
        }

        UIDefine.LAYOUT_TYPE[] typeArr = new UIDefine.LAYOUT_TYPE[] { UIDefine.LAYOUT_TYPE.LayoutMainMenu };
        Singleton<UIManager>.Instance.DestroyUIExcept(typeArr);

        GameObject ui = Singleton<UIManager>.Instance.OpenLayout(UIDefine.LAYOUT_TYPE.LayoutGuild, true);
        Singleton<TCG.DataInjector>.Instance.Inject(ui);
    }

    /** 
	 *@breif		卡牌阵容界面
	 * 
	 */
    private void OnClickArrayCard(GameObject obj)
	{
		// Same stay-time pattern, with ArrayCard as the tracked page; this handler is the one
		// bound to the ChildDeck button.
		if (Globals.Instance.m_eventType != UIDefine.UIEventType.ArrayCard && Globals.Instance.m_eventType != UIDefine.UIEventType.None)
		{
			Singleton<UIStayManager>.Instance.SendUIStayTime(Globals.Instance.m_eventType, Globals.Instance.nUIStayStartTime);
		}
		Globals.Instance.m_eventType = UIDefine.UIEventType.ArrayCard;
		Globals.Instance.nUIStayStartTime = TimeMgr.CurrentTime;


		UIDefine.LAYOUT_TYPE currLayoutType = Singleton<UIManager>.Instance.GetLastOpenLayout(false);
        if (currLayoutType == UIDefine.LAYOUT_TYPE.LayoutArrayCard)
        {
            return;
        }

		UIDefine.LAYOUT_TYPE[] typeArr = new UIDefine.LAYOUT_TYPE[]{ UIDefine.LAYOUT_TYPE.LayoutMainMenu };
		Singleton<UIManager>.Instance.DestroyUIExcept(typeArr);

        Singleton<UIManager>.Instance.OpenLayout(UIDefine.LAYOUT_TYPE.LayoutArrayCard, true);
    }
}

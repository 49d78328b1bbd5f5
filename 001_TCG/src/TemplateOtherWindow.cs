/*
 * A popup with two modes, chosen by SetData: a PVE sweep panel and an arena entry payment panel.
 * Sweep clicks send CS_Sweep requests. The UI_PVE_REFESH_SWEEPREWARD event starts a coroutine that
 * adds one reward row per second to a scrolling table. Arena pay clicks send CS_ARENA_INFO and
 * hide the pay buttons; the OK button or the UI_SHOW_WAITING_UI event then destroys this window
 * and opens the arena layout. OnSafeAwake resolves the child widgets and calls Init, which
 * registers the event handlers; OnSafeDestroy removes them.
 */
using Protocol;
using System;
using System.Collections.Generic;
using System.Collections;
using DG.Tweening;
using UnityEngine;

public class TemplateOtherWindow : TemplateBase
{
    /// <summary>
    /// Prefab that SweepDelayTime instantiates once for each sweep reward row.
    /// </summary>
    const string SWEEP_REWARD_PATH = "Prefab/UI/TemplateUI/PVEPrefab/TemplateCleanReward";
    
    /// <summary>
    /// Picks which sub-widget SetData shows; any value other than PVE_CLEAN takes the arena pay
    /// branch.
    /// </summary>
    public enum TYPE
	{
		PVE_CLEAN = 0,
		ARENA_PAY,
	}

	GameObject m_objPVECleanWindow;
	GameObject m_objArenaPayWindow;

	GameObject m_btnClose;
	UILabel m_labTitle;
	UILabel m_labRemainCount;
	GameObject m_btnCleanOne;
	GameObject m_btnCleanTen;
	GameObject m_btnReset;
    UITable m_tableRewardGroup;
    UIScrollView m_scrReward;
	
	UILabel m_labBuyOK;
	GameObject m_btnMoneyPay;
	GameObject m_btnTicketPay;
	GameObject m_btnStartArena;
	
	TYPE m_Type = TYPE.PVE_CLEAN;
	public Action delegateDestroy = null;
	CHAPTER_TYPE m_chapterType = CHAPTER_TYPE.Normal;
	/// <summary>
	/// Replaced by SetData's args[0], and for Difficult chapters by the stage count that
	/// RefreshCount reads.
	/// </summary>
	int m_nRemainCount = 3;
	/// <summary>
	/// Reward rows created by SweepDelayTime, kept so ScrollViewResposition can destroy them.
	/// </summary>
	List<GameObject> m_listSweepReward = new List<GameObject>();
    int m_CardGroupId = 0;
	/// <summary>
	/// Supplies the stage id m_nID that RefreshCount, the reset button and Sweep all index by, so
	/// it must be set before those run.
	/// </summary>
	BattleEnterData m_enterData = null;
    #region Base
    public TemplateOtherWindow() : base(UIDefine.UI_DEPTH.TEMPLATE)
    {
    }
	
	/// <summary>
	/// Default arena entry prices from global config, used only when no matching price activity is
	/// active.
	/// </summary>
	int RMB_BUY
	{
		get{return GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.GLOBAL_TYPE_ARENA_ENTER_RMB_PRICE);}
	}
	int TICKET_BUY
	{
		get{return GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.GLOBAL_TYPE_ARENA_ENTER_TICKET_PRICE);}
	}
    protected override void OnSafeAwake()
    {
		m_objPVECleanWindow = MGUtility.GetObj(this.gameObject, "MainWidget/PVECleanWidget");
		m_objArenaPayWindow = MGUtility.GetObj(this.gameObject, "MainWidget/ArenaPayWidget");
		
		m_btnClose = MGUtility.GetObj(this.gameObject, "MainWidget/BackBtn");
		m_labTitle = MGUtility.GetCompt<UILabel>(m_objPVECleanWindow, "TitleLabel");
		m_labRemainCount = MGUtility.GetCompt<UILabel>(m_objPVECleanWindow, "NumLabel");
		m_btnCleanOne = MGUtility.GetObj(m_objPVECleanWindow, "CleanOne");
		m_btnCleanTen = MGUtility.GetObj(m_objPVECleanWindow, "CleanTen");
        m_btnReset = MGUtility.GetObj(m_objPVECleanWindow, "ResetBtn");
        m_tableRewardGroup = MGUtility.GetCompt<UITable>(m_objPVECleanWindow, "CleanRewardScrollView/CleanRewardGrid");
        m_scrReward = MGUtility.GetCompt<UIScrollView>(m_objPVECleanWindow, "CleanRewardScrollView");
		
		m_labBuyOK = MGUtility.GetCompt<UILabel>(m_objArenaPayWindow, "PaySucWidget/BuyOKLab");
		m_btnMoneyPay = MGUtility.GetObj(m_objArenaPayWindow, "PayWidget/PayMoneyBtn");
		m_btnTicketPay = MGUtility.GetObj(m_objArenaPayWindow, "PayWidget/PayCoinBtn");
		m_btnStartArena = MGUtility.GetObj(m_objArenaPayWindow, "PaySucWidget/OKBtn");

		RespondButtonClick("MainWidget/BlackBG", OnClickClose);
		RespondButtonClick(m_btnClose, OnClickClose);
        RespondButtonClick(m_btnReset, OnClickAgainClean);
        RespondButtonClick(m_btnCleanOne, OnClickCleanOne);
        RespondButtonClick(m_btnCleanTen, OnClickCleanTen);
		RespondButtonClick(m_btnMoneyPay, OnClickMoneyPay);
		RespondButtonClick(m_btnTicketPay, OnClickTicketPay);
		RespondButtonClick(m_btnStartArena, OnClickBuyArena);
        // Runs the reward coroutine once at awake for whatever m_listSweepRewards already holds,
        // before Init registers any events.
        ShowSweepReward(null);
		Init();
    }
	
	void Init()
	{
        EventManager.RegisterEvent(GameEvent.EventType.BATTLE_START, OnBattleStartHandle);
        EventManager.RegisterEvent(GameEvent.EventType.UI_PVE_REFRESH_COUNT, RefreshCount);
        EventManager.RegisterEvent(GameEvent.EventType.UI_PVE_REFESH_SWEEPREWARD, ShowSweepReward);
        EventManager.RegisterEvent(GameEvent.EventType.UI_SHOW_WAITING_UI, HideWaiting);
        EventManager.RegisterEvent(GameEvent.EventType.UI_REFRESH_BUY_ELITECOUNT, RefreshBuyEliteCount);
    }

    protected override void OnSafeDestroy()
    {
        EventManager.UnRegisterEvent(GameEvent.EventType.BATTLE_START, OnBattleStartHandle);
        EventManager.UnRegisterEvent(GameEvent.EventType.UI_PVE_REFRESH_COUNT, RefreshCount);
        EventManager.UnRegisterEvent(GameEvent.EventType.UI_PVE_REFESH_SWEEPREWARD, ShowSweepReward);
        EventManager.UnRegisterEvent(GameEvent.EventType.UI_SHOW_WAITING_UI, HideWaiting);
        EventManager.UnRegisterEvent(GameEvent.EventType.UI_REFRESH_BUY_ELITECOUNT, RefreshBuyEliteCount);
    }
    #endregion

    /// <summary>
    /// For PVE_CLEAN, args must be (int remaining count, CHAPTER_TYPE, BattleEnterData) in that
    /// order, or the casts throw; the arena branch ignores args.
    /// </summary>
    public void SetData(TYPE type, params object[] args)
	{
		m_Type = type;
        
		m_objPVECleanWindow.SetActive(false);
		m_objArenaPayWindow.SetActive(false);
		
		if(type == TYPE.PVE_CLEAN)
		{
            // Puts the reward scroll panel one depth above this window so its clipped rows draw on
            // top.
            m_scrReward.GetComponent<UIPanel>().depth = m_nDepth+1;
			m_objPVECleanWindow.SetActive(true);
			m_nRemainCount = (int)args[0];
			m_chapterType = (CHAPTER_TYPE)args[1];
            m_enterData = args[2] as BattleEnterData;
            if (m_enterData != null && m_enterData.m_enterInfo != null)
            {
                m_labTitle.text =  m_enterData.m_enterInfo.strEnterName;
            }
            RefreshCount(null);
		}
		else
		{
			m_objArenaPayWindow.SetActive(true);
			MGUtility.GetCompt<UILabel>(m_objArenaPayWindow, "TitleLabelDefult").text = MessageManager.Instance.GetMessageInfo(407);
			MGUtility.GetCompt<UILabel>(m_objArenaPayWindow, "PayWidget/LabelInScreen").text = MessageManager.Instance.GetMessageInfo(409);
			MGUtility.GetCompt<UILabel>(m_objArenaPayWindow, "PayWidget/LabelInDown").text = MessageManager.Instance.GetMessageInfo(408);
			MGUtility.GetCompt<UILabel>(m_objArenaPayWindow, "PayWidget/PayMoneyBtn/Label").text = MessageManager.Instance.GetMessageInfo(410);
			MGUtility.GetCompt<UILabel>(m_objArenaPayWindow, "PayWidget/PayCoinBtn/Label").text = MessageManager.Instance.GetMessageInfo(410);
			m_labBuyOK.text = MessageManager.Instance.GetMessageInfo(411);

			ActivityMgr.ActivityData resetArenaRmb = Globals.Instance.m_ActivityMgr.mActivityClasses.GetActiveActivityByServerType((int)Protocol.GAME_ACTIVITY_TYPE_DEFINE.GAME_ACTIVITY_TYPE_GAME_OP_RESET_ARENA_RMB);
			ActivityMgr.ActivityData resetArenaTicket = Globals.Instance.m_ActivityMgr.mActivityClasses.GetActiveActivityByServerType((int)Protocol.GAME_ACTIVITY_TYPE_DEFINE.GAME_ACTIVITY_TYPE_GAME_OP_RESET_ARENA_TICKET);
            ActivityMgr.ActivityData resetArenaZoom = Globals.Instance.m_ActivityMgr.mActivityClasses.GetActiveActivityByServerType((int)Protocol.GAME_ACTIVITY_TYPE_DEFINE.GAME_ACTIVITY_TYPE_GAME_OP_ARENA_FREE);
			int rmbCount = RMB_BUY;
			int ticketCount = TICKET_BUY;
			// An active activity's Var overrides the configured price. For example, if the RMB
			// activity has Var 50, rmbCount is 50 whatever RMB_BUY returns.
			ticketCount = resetArenaTicket != null ? resetArenaTicket.Activity.Var : TICKET_BUY;
			rmbCount = resetArenaRmb != null ? resetArenaRmb.Activity.Var : RMB_BUY;
            // The free-entry activity only changes the cost labels; graying and collider state
            // below still compare balance against the price.
            if (resetArenaZoom != null)
			{
                MGUtility.GetCompt<UILabel>(m_btnMoneyPay, "NeedNum").text = MessageManager.Instance.GetMessageInfo(3804);
                MGUtility.GetCompt<UILabel>(m_btnTicketPay, "NeedNum").text = MessageManager.Instance.GetMessageInfo(3804);
			}
			else
			{
                // When the balance is short, the red color prefix is put before the price; the
                // money button checks m_nRmb and the ticket button checks m_nGold.
                MGUtility.GetCompt<UILabel>(m_btnMoneyPay, "NeedNum").text = Globals.Instance.m_userData.m_nRmb < rmbCount ? GameDefine.GetColorStr(GameDefine.COLOR_TYPE.COLOR_RED) + rmbCount.ToString(): rmbCount.ToString();
                MGUtility.GetCompt<UILabel>(m_btnTicketPay, "NeedNum").text = Globals.Instance.m_userData.m_nGold < ticketCount ? GameDefine.GetColorStr(GameDefine.COLOR_TYPE.COLOR_RED) + ticketCount.ToString() : ticketCount.ToString();
			}

			// If balance is below price (e.g. 30 against 50), the button is grayed and its
			// collider disabled, so it cannot be clicked.
			m_btnMoneyPay.GetComponent<UISprite>().Gray = Globals.Instance.m_userData.m_nRmb < rmbCount ? true : false;
			m_btnMoneyPay.GetComponent<Collider>().enabled = Globals.Instance.m_userData.m_nRmb < rmbCount ? false: true;
			m_btnTicketPay.GetComponent<UISprite>().Gray = Globals.Instance.m_userData.m_nGold < ticketCount ? true : false;
			m_btnTicketPay.GetComponent<Collider>().enabled = Globals.Instance.m_userData.m_nGold < ticketCount ? false: true;
			
			m_btnStartArena.SetActive(false);
			m_labBuyOK.gameObject.SetActive(false);

		}
	}
    void RefreshBuyEliteCount(object[] args)
    {
        // Only type 0 refreshes the count display; other values are ignored.
        int type = (int)args[0];
        switch(type)
        {
            case 0:
                OnRefreshStageCount();
                break;
            case 1:
                break;
            default:
                break;
        }
        return;
    }

    /// <summary>
    /// 刷新剩余挑战次数
    /// </summary>
    void RefreshCount(object[] args)
    {
        // Difficult stages take their remaining count from m_dicStageCount, or 0 if the stage has
        // no entry. Normal stages have no count: the reset button and count label are hidden and
        // the ten-sweep label is formatted with "10". Other chapter types leave the UI unchanged.
        if (m_chapterType == CHAPTER_TYPE.Difficult)
        {
            m_nRemainCount = 0;
            if (ModuleGIMainMenu.Instance.m_pveData.m_dicStageCount.Count > 0 && ModuleGIMainMenu.Instance.m_pveData.m_dicStageCount.ContainsKey(m_enterData.m_nID))
            {
                m_nRemainCount = ModuleGIMainMenu.Instance.m_pveData.m_dicStageCount[m_enterData.m_nID].m_nRemainCount;
            }
            OnRefreshStageCount();
        }
        else if (m_chapterType == CHAPTER_TYPE.Normal)
        {
            m_btnReset.SetActive(false);
            m_btnCleanOne.SetActive(true);
            m_btnCleanTen.SetActive(true);
            m_labRemainCount.gameObject.SetActive(false);
            string strsweepBtn = MessageManager.Instance.GetMessageInfo(905);
            MGUtility.GetCompt<UILabel>(m_btnCleanTen, "Label").text = string.Format(strsweepBtn, "10");
        }         
        return;

    }

    /// <summary>
    /// With m_nRemainCount 2, both sweep buttons and the count label show, and the multi-sweep
    /// label is formatted with "2". With 0, only the reset button shows.
    /// </summary>
    void OnRefreshStageCount()
    {
        m_labRemainCount.text = MessageManager.Instance.GetMessageInfo(903) + m_nRemainCount.ToString();
        bool isCanSweep = m_nRemainCount > 0;
        m_btnCleanOne.SetActive(isCanSweep);
        m_btnCleanTen.SetActive(isCanSweep);
        m_btnReset.SetActive(!isCanSweep);
        m_labRemainCount.gameObject.SetActive(isCanSweep);
        string strsweepBtn = MessageManager.Instance.GetMessageInfo(905);
        MGUtility.GetCompt<UILabel>(m_btnCleanTen, "Label").text = string.Format(strsweepBtn, m_nRemainCount.ToString());
    }

    void OnClickClose(GameObject obj)
	{
		// Stops any pending reward reveal and clears its rows before popping down. It also clears
		// m_dicTypeDelay[0] if the level rose, because a stopped coroutine would not reach its own
		// clearing step.
		if(m_Type == TYPE.PVE_CLEAN)
		{
            if (SweepDelayTimeCoroutine != null)
            {
                StopCoroutine(SweepDelayTimeCoroutine);
            }
            ScrollViewResposition();
            if(Globals.Instance.m_userData.m_nLastLv < Globals.Instance.m_userData.m_nLv)
            {
                Globals.Instance.m_dicTypeDelay[0] = false;
            }
			Singleton<UIManager>.Instance.Popdown(this.gameObject);
		}
		else if(m_Type == TYPE.ARENA_PAY)
		{
			Singleton<UIManager>.Instance.Popdown(this.gameObject);
		}
	}
	/// <summary>
	/// 重置
	/// </summary>
	/// <param name="obj">Object.</param>
	void OnClickAgainClean(GameObject obj)
	{
        // Returns silently if the stage has no count entry. The next reset's price is keyed by
        // purchases so far plus one; for example, after one reset the key is 2. A missing key
        // shows error 608.
        if (!ModuleGIMainMenu.Instance.m_pveData.m_dicStageCount.ContainsKey(m_enterData.m_nID))
        {
            return;
        }
        // Resets are capped by VIP level.
        if (ModuleGIMainMenu.Instance.m_pveData.m_dicStageCount[m_enterData.m_nID].m_nBuyCount >= Globals.Instance.m_vipMgr.CurrentVIP.Stage_Refresh)
        {
            Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, 907);
            return;
        }
        if (!BuyMaxInfo.m_dicResetDifStage.ContainsKey(ModuleGIMainMenu.Instance.m_pveData.m_dicStageCount[m_enterData.m_nID].m_nBuyCount+1))
        {
            Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, 608);
            return;
        }
        int price = BuyMaxInfo.m_dicResetDifStage[ModuleGIMainMenu.Instance.m_pveData.m_dicStageCount[m_enterData.m_nID].m_nBuyCount+1];
        ModuleGIMainMenu.Instance.OnPushCheckUI(CheckUIType.BuyEliteStage, m_enterData.m_nID, 1, price);
	}
	
	void OnClickCleanOne(GameObject obj)
	{
		// nStatus 0 asks for a single sweep and 1 for the multi-sweep.
		Sweep(0);
	}
	
	void OnClickCleanTen(GameObject obj)
	{
		Sweep(1);
	}

	void OnClickMoneyPay(GameObject obj)
	{
                // Second argument 1 pays with money and 0 with tickets; the pay buttons are hidden
                // at once via OnPayArena.
                Singleton<NetSender>.Instance.CS_ARENA_INFO(1, 1);
                OnPayArena();

	}
	
	void OnClickTicketPay(GameObject obj)
	{
                    Singleton<NetSender>.Instance.CS_ARENA_INFO(1, 0);
                    OnPayArena();

	}

	void OnClickBuyArena(GameObject obj)
	{
		// The window is destroyed before EnterArena runs, so the early return there still leaves
		// it closed.
		DestroyImmediate(this.gameObject);
        ModuleGIMainMenu.Instance.m_arenaData.m_isGoInChoseHero = true;
		EnterArena();
	}


    void EnterArena()
    {
        // Reports how long the previous UI event type was open, except when it was Arena or None.
        // It then restarts that timer for Arena.
        if (Globals.Instance.m_eventType != UIDefine.UIEventType.Arena && Globals.Instance.m_eventType != UIDefine.UIEventType.None)
            Singleton<UIStayManager>.Instance.SendUIStayTime(Globals.Instance.m_eventType, Globals.Instance.nUIStayStartTime);
        UIDefine.LAYOUT_TYPE last = Singleton<UIManager>.Instance.GetLastOpenLayout();
        // If the card-array layout is the last one open, the arena layout is not opened.
        if (last == UIDefine.LAYOUT_TYPE.LayoutArrayCard)
            return;
        UIDefine.LAYOUT_TYPE[] exceptLayouts = new UIDefine.LAYOUT_TYPE[]{ UIDefine.LAYOUT_TYPE.LayoutMainMenu}; // 如果主界面关掉，聊天气泡会报错
        Singleton<UIManager>.Instance.DestroyUIExcept(exceptLayouts);
        Globals.Instance.m_eventType = UIDefine.UIEventType.Arena;
        Globals.Instance.nUIStayStartTime = TimeMgr.CurrentTime;
        Singleton<UIManager>.Instance.OpenLayout(UIDefine.LAYOUT_TYPE.LayoutArenaUI);
    }
	
    void Sweep(int nStatus) 
    {
        // Clears earlier reward rows so the next reward event starts from an empty, reset table.
        ScrollViewResposition();
        delegateDestroy = null;

        Globals.Instance.m_dicTypeDelay[0] = true;

        // Normal chapters always pass; Difficult chapters need a remaining count above 0,
        // otherwise error 1002 is shown and no request is sent.
        bool errorFlag = (m_chapterType == CHAPTER_TYPE.Normal) ? true : (m_nRemainCount > 0);

        if (!errorFlag)
        {
            Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, 1002);
            return;
        }
        Singleton<NetSender>.Instance.CS_Sweep(m_enterData.m_nID, nStatus);
    }
	void OnPayArena()
	{
		m_btnMoneyPay.SetActive(false);
		m_btnTicketPay.SetActive(false);
	}

	void HideWaiting(object[] args)
	{
		// Treats the waiting-UI event as the arena purchase completing: it closes this window and
		// enters the arena.
		OnClickBuyArena(null);
	}


    void ScrollViewResposition()
    {
        // Removes any spring SelectSlide started, so the reset position is not moved by a running
        // spring.
        SpringPanel spr = m_scrReward.GetComponent<SpringPanel>();
        DestroyImmediate(spr);
        for (int i = 0; i < m_listSweepReward.Count; i++)
        {
            DestroyImmediate(m_listSweepReward[i]);
        }
        m_listSweepReward.Clear();
        m_scrReward.ResetPosition();
        m_scrReward.RestrictWithinBounds(true);
    }

    void ShowSweepReward(object[] args)
    {
        // The enumerator is kept in a field so OnClickClose can stop it.
        SweepDelayTimeCoroutine = SweepDelayTime();
        StartCoroutine(SweepDelayTimeCoroutine);
    }

    IEnumerator SweepDelayTimeCoroutine;

    /// <summary>
    /// Reveals one reward per second. Sweep buttons stay unclickable until the last reward has
    /// shown.
    /// </summary>
    IEnumerator SweepDelayTime()
    {
        // Sweep buttons stay unclickable while rows appear. Each row is named by its index, sized
        // 100x100, filled with its 1-based position and reward, and the table is repositioned.
        m_btnCleanOne.GetComponent<BoxCollider>().enabled = false;
        m_btnCleanTen.GetComponent<BoxCollider>().enabled = false;
        for (int i = 0; i < ModuleGIMainMenu.Instance.m_pveData.m_listSweepRewards.Count; i++)
        {
            GameObject rewardObj = GameObject.Instantiate(Singleton<GameDataManager>.Instance.LoadObject(SWEEP_REWARD_PATH)) as GameObject;
            Singleton<UIManager>.Instance.Attach(m_tableRewardGroup.gameObject, rewardObj);
            UIWidget wg = rewardObj.GetComponent<UIWidget>();
            wg.width = 100;
            wg.height = 100;
            rewardObj.name = "TemplateCleanReward" + i.ToString();
            TemplateSweepReward sweepReward = rewardObj.GetComponent<TemplateSweepReward>();
            sweepReward.SetSweepReward(i + 1, ModuleGIMainMenu.Instance.m_pveData.m_listSweepRewards[i]);
            m_listSweepReward.Add(rewardObj);
            m_tableRewardGroup.Reposition();
            // From the second row on, the view scrolls to the new row. With three rewards, row 0
            // shows in place and rows 1 and 2 slide into view.
            if (i >= 1)
            {
                SelectSlide(m_listSweepReward[i].gameObject);
            }
            yield return new WaitForSeconds(1f);
            // After the last row's one-second wait, the buttons are re-enabled and
            // m_dicTypeDelay[0] is cleared if the level rose.
            if (i == ModuleGIMainMenu.Instance.m_pveData.m_listSweepRewards.Count - 1)
            {
                m_btnCleanOne.GetComponent<BoxCollider>().enabled = true;
                m_btnCleanTen.GetComponent<BoxCollider>().enabled = true;
                if (Globals.Instance.m_userData.m_nLastLv < Globals.Instance.m_userData.m_nLv)
                {
                    Globals.Instance.m_dicTypeDelay[0] = false;
                }
            }
        }
        // Also re-enables the buttons after the loop, so an empty reward list does not leave them
        // disabled.
        m_btnCleanOne.GetComponent<BoxCollider>().enabled = true;
        m_btnCleanTen.GetComponent<BoxCollider>().enabled = true;

    }



    private void OnBattleStartHandle(object[] args)
    {
        // Stores m_CardGroupId in player prefs under Custom_CardGroupID when a battle starts.
        Singleton<PlayerPrefsManager>.Instance.SetData(PrefsType.Custom_CardGroupID, PrefsDataType.INT, m_CardGroupId);
    }
    

    void SelectSlide(GameObject obj, bool isSlide = true)
    {
        // With a UICenterOnChild ancestor, it centers on obj only if that component is enabled.
        // Spring strength is 8 for a slide and 600 otherwise. A disabled center does nothing, and
        // the panel path is not tried.
        UICenterOnChild center = NGUITools.FindInParents<UICenterOnChild>(obj);
        UIPanel panel = NGUITools.FindInParents<UIPanel>(obj);
        if (center != null)
        {

            if (isSlide)
            {
                center.springStrength = 8f;
            }
            else
            {
                center.springStrength = 600f;
            }

            if (center.enabled)
            {
                center.Recenter();
                center.CenterOn(obj.transform);
                return;
            }
        }
        else if (panel != null && panel.clipping != UIDrawCall.Clipping.None)
        {

            UIScrollView driver = panel.GetComponent<UIScrollView>();

            // Negates obj's position in panel space so the panel moves obj to its origin. Axes the
            // scroll view cannot move keep the panel's current position.
            Vector3 offset = -panel.cachedTransform.InverseTransformPoint(obj.transform.position);
            if (!driver.canMoveHorizontally) offset.x = panel.cachedTransform.localPosition.x;
            if (!driver.canMoveVertically) offset.y = panel.cachedTransform.localPosition.y;
            SpringPanel.Begin(panel.cachedGameObject, offset, 6f);
        }
        
    }

    void Update()
    {
        // Every frame it refreshes the arena countdown text and sets both pay buttons' visibility
        // from isArenaOpenning.
        TimeUtility.RefreshArenaCD();
        MGUtility.GetCompt<UILabel>(this.gameObject, "MainWidget/ArenaPayWidget/CDLab").text = TimeUtility.arenaCdStr;
        m_btnMoneyPay.SetActive(TimeUtility.isArenaOpenning);
        m_btnTicketPay.SetActive(TimeUtility.isArenaOpenning);
    }
}

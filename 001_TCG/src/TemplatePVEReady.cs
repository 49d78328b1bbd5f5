/*
 * Shows the pre-battle panel for one PVE stage and starts either a sweep or a battle from it.
 * Create pops the prefab under "/UI Root", copies the stage's star count into m_starData when one
 * is recorded, then calls SetReadyInformation, which fills the widgets and ends with RefreshCount.
 * A sweep click sends a sweep request and stores a count; the sweep-reward event later opens the
 * other window and destroys this panel. Play either hands off to a deck-choosing window or
 * requests the battle, optionally after a cutscene. The three handlers registered in OnSafeAwake
 * are removed in OnSafeDestroy, so the two lists must stay matched.
 */
using System;
using System.Collections.Generic;

public class TemplatePVEReady : TemplateBase
{
	public const string RES_PATH = "Prefab/UI/TemplateUI/PVEPrefab/TemplatePVEReady";
	private const string OTHER_WINDOW_PATH = "Prefab/UI/TemplateUI/PVEPrefab/TemplatePVEOtherWindow";
	private const string BASE_ARRAYCARD_PATH = "Prefab/UI/TemplateUI/TypeCardUI/TemplateBaseArrayCard";
	private const string REWARD_ITEM_PATH = "Prefab/UI/TemplateUI/PVEPrefab/TemplatePVEReward";
	private const string ATLAS_NAME = "PveAtlas";
	private const float LOOK_CARD_SIZE = 0.3f;
	private UILabel m_labVitalityNum;
	private UILabel m_labEnterTitle;
	private UILabel m_labDescription;
	private UILabel m_labRemainCount;
	private UILabel m_labSweepRemainCount;
	/// <summary>
	/// Decides what Play does: Enough starts the stage, NotEnough goes to the reset-purchase flow.
	/// Only RefreshCount assigns it.
	/// </summary>
	public CountNum countNumType;
	private UITexture m_turIcon;
	private UIGrid m_gridEnemyCardsGroup;
	private UIGrid m_gridRewardGroup;
	/// <summary>
	/// Filled from Star1..Star3 in OnSafeAwake, so its length must match that loop and the loops in
	/// SetReadyInformation.
	/// </summary>
	private UISprite[] m_sprStar = new UISprite[3];
	private BattleEnterData m_enterData;
	private UnityEngine.GameObject m_btnCleanOne;
	private UnityEngine.GameObject m_btnCleanTen;
	private UnityEngine.GameObject m_btnPlay;
	private UnityEngine.GameObject m_btnClose;
	private UnityEngine.GameObject m_objCleanLab;
	private List<UnityEngine.GameObject> m_listCardObj = new List<UnityEngine.GameObject>();
	private List<UnityEngine.GameObject> m_listRewardObj = new List<UnityEngine.GameObject>();
	private TemplateOtherWindow m_otherWindow;
	private UnityEngine.GameObject m_objOtherWindow;
	[UnityEngine.HideInInspector]
	public StageStarData m_starData;
	private TemplateCardView cardView;
	private bool isCardViewDisplayed;
	private List<RewardItemData> m_listRewardItemData = new List<RewardItemData>();
	/// <summary>
	/// Starts at 3 and is replaced by the server count only for Difficult chapters in RefreshCount.
	/// It drives the count labels, the Difficult sweep guards and the data passed to the other
	/// window.
	/// </summary>
	private int m_nRemainCount = 3;
	/// <summary>
	/// Set when a sweep button is clicked and handed to OnCleanPVE when the sweep-reward event
	/// arrives.
	/// </summary>
	private int m_nSweepCount;
	private CHAPTER_TYPE m_chapterType;
	private UnityEngine.GameObject m_obj;
	/// <summary>
	/// Nothing in this class changes it, so CS_ReqPVE always receives -1 from here.
	/// </summary>
	private int m_nCardListID = -1;
	/// <summary>
	/// Stored before a cutscene starts so OnPlayStoryOver can send the same stage id once the story
	/// ends.
	/// </summary>
	private int m_nBossId;

	public TemplatePVEReady() : base(UIDefine.UI_DEPTH.TEMPLATE)
	{
	}

	/// <summary>
	/// Order matters: m_starData must be set before SetReadyInformation, because that method reads
	/// it for the stars and sweep buttons. A stage missing from m_dicStageStar leaves m_starData
	/// null, so all stars show the frame sprite and both sweep buttons are disabled.
	/// </summary>
	public static void Create(BattleEnterData data)
	{
		UnityEngine.GameObject go = Singleton<UIManager>.Instance.Popup(RES_PATH);
		Singleton<UIManager>.Instance.Attach(UnityEngine.GameObject.Find("/UI Root"), go);
		TemplatePVEReady ready = go.GetComponent<TemplatePVEReady>();
		int star;
		if (ModuleGIMainMenu.Instance.m_pveData.m_dicStageStar.TryGetValue(data.m_nID, out star))
			ready.m_starData = new StageStarData { m_nStarNum = star };
		ready.SetReadyInformation(data);
	}

	/// <summary>
	/// Caches widgets by hierarchy path, so renaming a node in the prefab breaks the lookup.
	/// m_labSweepRemainCount is the caption of the ten-sweep button itself.
	/// </summary>
	protected override void OnSafeAwake()
	{
		this.m_obj = base.gameObject;
		this.m_labVitalityNum = MGUtility.GetCompt<UILabel>(this.m_obj, "MainWidget/ViewWidget/APCostWidget/APCostLab");
		this.m_labEnterTitle = MGUtility.GetCompt<UILabel>(this.m_obj, "MainWidget/ViewWidget/StageTitle/StageTitleLabel");
		this.m_labDescription = MGUtility.GetCompt<UILabel>(this.m_obj, "MainWidget/ViewWidget/StageLabelWidget/DesLabel");
		for (int i = 0; i < 3; i++)
		{
			this.m_sprStar[i] = MGUtility.GetCompt<UISprite>(this.m_obj, "MainWidget/ViewWidget/StarWidget/Star" + (i + 1));
		}
		this.m_gridEnemyCardsGroup = MGUtility.GetCompt<UIGrid>(this.m_obj, "MainWidget/ViewWidget/EnemyCardGroupWidget/Scroll View/EnemyCardGrid");
		this.m_gridRewardGroup = MGUtility.GetCompt<UIGrid>(this.m_obj, "MainWidget/ViewWidget/RewardWidget/Scroll View/RewardGrid");
		this.m_btnCleanOne = MGUtility.GetObj(this.m_obj, "MainWidget/PressWidget/CleanWidget/CleanOneBtn");
		this.m_btnCleanTen = MGUtility.GetObj(this.m_obj, "MainWidget/PressWidget/CleanWidget/CleanTenBtn");
		this.m_labSweepRemainCount = MGUtility.GetCompt<UILabel>(this.m_btnCleanTen, "Label");
		this.m_btnPlay = MGUtility.GetObj(this.m_obj, "MainWidget/PressWidget/OKbtn");
		this.m_btnClose = MGUtility.GetObj(this.m_obj, "MainWidget/PressWidget/BackBtn");
		this.m_labRemainCount = MGUtility.GetCompt<UILabel>(this.m_obj, "MainWidget/PressWidget/CleanWidgetLab/NumLabel");
		this.m_objCleanLab = MGUtility.GetObj(this.m_obj, "MainWidget/PressWidget/CleanWidgetLab");
		this.m_turIcon = MGUtility.GetCompt<UITexture>(this.m_obj, "MainWidget/ViewWidget/EnemyIconWidget/EnemyIcon");
		base.RespondButtonClick(this.m_btnCleanOne, new UIEventListener.VoidDelegate(this.OnClickCleanOne));
		base.RespondButtonClick(this.m_btnCleanTen, new UIEventListener.VoidDelegate(this.OnClickCleanTen));
		base.RespondButtonClick(this.m_btnPlay, new UIEventListener.VoidDelegate(this.OnClickPlay));
		base.RespondButtonClick(this.m_btnClose, new UIEventListener.VoidDelegate(this.OnClickBack));
		this.ListenEvent();
	}

	/// <summary>
	/// Each handler gets a new delegate. OnSafeDestroy can still remove them because C# delegates
	/// compare equal when target and method match.
	/// </summary>
	private void ListenEvent()
	{
		EventManager.RegisterEvent(GameEvent.EventType.UI_PVE_REFRESH_COUNT, new Action<object[]>(this.RefreshCount), false);
		EventManager.RegisterEvent(GameEvent.EventType.UI_PVE_REFESH_SWEEPREWARD, new Action<object[]>(this.ShowSweepReward), false);
		EventManager.RegisterEvent(GameEvent.EventType.UI_REFRESH_BUY_ELITECOUNT, new Action<object[]>(this.RefreshBuyEliteCount), false);
	}

	protected override void OnSafeDestroy()
	{
		EventManager.UnRegisterEvent(GameEvent.EventType.UI_PVE_REFRESH_COUNT, new Action<object[]>(this.RefreshCount));
		EventManager.UnRegisterEvent(GameEvent.EventType.UI_PVE_REFESH_SWEEPREWARD, new Action<object[]>(this.ShowSweepReward));
		EventManager.UnRegisterEvent(GameEvent.EventType.UI_REFRESH_BUY_ELITECOUNT, new Action<object[]>(this.RefreshBuyEliteCount));
		// Reward objects are destroyed immediately and both lists cleared, so no stale reward
		// entries outlive the panel.
		for (int i = 0; i < this.m_listRewardObj.Count; i++)
		{
			UnityEngine.Object.DestroyImmediate(this.m_listRewardObj[i]);
		}
		this.m_listRewardObj.Clear();
		this.m_listRewardItemData.Clear();
	}

	/// <summary>
	/// Only a value of 0 in args[0] redraws. OnRefreshStageCount reads the m_nRemainCount field, so
	/// the display shows whatever that field holds now.
	/// </summary>
	private void RefreshBuyEliteCount(object[] args)
	{
		int num = (int)args[0];
		if (num == 0)
		{
			this.OnRefreshStageCount(this.m_nRemainCount);
		}
	}

	private void ShowSweepReward(object[] args)
	{
		this.OnCleanPVE(this.m_nSweepCount);
	}

	/// <summary>
	/// Reads the chapter type from m_enterData, falling back to Normal when the data or its enter
	/// info is missing.
	/// </summary>
	private void RefreshCount(object[] args)
	{
		CHAPTER_TYPE chapter_TYPE = CHAPTER_TYPE.Normal;
		if (this.m_enterData != null && this.m_enterData.m_enterInfo != null)
		{
			chapter_TYPE = (CHAPTER_TYPE)this.m_enterData.m_enterInfo.nType;
		}
		if (chapter_TYPE == CHAPTER_TYPE.Difficult)
		{
			int remainCount = 0;
			// Both an empty count dictionary and a stage absent from a non-empty one leave
			// remainCount at 0. Example: the stage has 2 left, giving Enough and visible sweep
			// buttons; 0 left gives NotEnough.
			if (ModuleGIMainMenu.Instance.m_pveData.m_dicStageCount.Count == 0)
			{
				remainCount = 0;
				this.countNumType = CountNum.NotEnough;
			}
			else if (ModuleGIMainMenu.Instance.m_pveData.m_dicStageCount.ContainsKey(this.m_enterData.m_nID))
			{
				remainCount = ModuleGIMainMenu.Instance.m_pveData.m_dicStageCount[this.m_enterData.m_nID].m_nRemainCount;
			}
			this.m_nRemainCount = remainCount;
			this.countNumType = ((this.m_nRemainCount <= 0) ? CountNum.NotEnough : CountNum.Enough);
			this.OnRefreshStageCount(this.m_nRemainCount);
		}
		else if (chapter_TYPE == CHAPTER_TYPE.Normal)
		{
			// Normal chapters hide the count widget and skip OnRefreshStageCount, so the sweep
			// buttons keep their current active state.
			this.m_objCleanLab.SetActive(false);
		}
		// The Play caption is always reset first, then replaced when the count has run out.
		MGUtility.GetCompt<UILabel>(this.m_obj, "MainWidget/PressWidget/OKbtn/Label").text = MessageManager.Instance.GetMessageInfo(900, new string[0]);
		if (this.countNumType == CountNum.NotEnough)
		{
			MGUtility.GetCompt<UILabel>(this.m_obj, "MainWidget/PressWidget/OKbtn/Label").text = MessageManager.Instance.GetMessageInfo(901, new string[0]);
		}
	}

	/// <summary>
	/// Both labels and the button visibility come from the m_nRemainCount field. The ten-sweep
	/// caption is the format string for message 905 filled with that count.
	/// </summary>
	private void OnRefreshStageCount(int nRemainCount)
	{
		this.m_labRemainCount.text = this.m_nRemainCount.ToString();
		string messageInfo = MessageManager.Instance.GetMessageInfo(905, new string[0]);
		this.m_labSweepRemainCount.text = string.Format(messageInfo, this.m_nRemainCount.ToString());
		bool flag = this.m_nRemainCount > 0;
		this.m_btnCleanOne.SetActive(flag);
		this.m_btnCleanTen.SetActive(flag);
	}

	private void ShowCardAndReward()
	{
	}

	/// <summary>
	/// A press opens a card view under "/UI Root" for the pressed card's id and a release destroys
	/// it. isCardViewDisplayed stops a second press from stacking another view.
	/// </summary>
	private void OnPressLookCard(UnityEngine.GameObject obj, bool state)
	{
		if (state)
		{
			if (this.isCardViewDisplayed)
			{
				return;
			}
			this.isCardViewDisplayed = true;
			UnityEngine.GameObject original = Singleton<GameDataManager>.Instance.LoadObject<UnityEngine.GameObject>("Prefab/UI/TemplateUI/ShopUI/CardView");
			UnityEngine.GameObject gameObject = UnityEngine.GameObject.Find("/UI Root");
			UnityEngine.GameObject gameObject2 = NGUITools.AddChild(gameObject, original);
			this.cardView = gameObject2.GetComponent<TemplateCardView>();
			BaseArrayCard component = obj.GetComponent<BaseArrayCard>();
			this.cardView.DisplayCard(component.m_cardInfo.nID);
		}
		else
		{
			this.isCardViewDisplayed = false;
			UnityEngine.Object.Destroy(this.cardView.gameObject);
		}
	}

	/// <summary>
	/// The second CS_Sweep argument acts as a mode flag: 0 here and 1 in OnClickCleanTen. The
	/// global delay flag is set on every click, even when the Difficult guard sends nothing.
	/// </summary>
	private void OnClickCleanOne(UnityEngine.GameObject obj)
	{
		int nCount = 0;
		Globals.Instance.m_dicTypeDelay[0] = true;
		if (this.m_chapterType == CHAPTER_TYPE.Normal)
		{
			Singleton<NetSender>.Instance.CS_Sweep(this.m_enterData.m_nID, nCount);
			this.m_nSweepCount = 1;
		}
		else if (this.m_chapterType == CHAPTER_TYPE.Difficult && this.m_nRemainCount > 0)
		{
			Singleton<NetSender>.Instance.CS_Sweep(this.m_enterData.m_nID, nCount);
			this.m_nSweepCount = 1;
		}
	}

	/// <summary>
	/// For Difficult stages the stored count is the remaining count, not 10. Example: 2 left sends
	/// mode 1 and records m_nSweepCount = 2.
	/// </summary>
	private void OnClickCleanTen(UnityEngine.GameObject obj)
	{
		int nCount = 1;
		Globals.Instance.m_dicTypeDelay[0] = true;
		if (this.m_chapterType == CHAPTER_TYPE.Normal)
		{
			Singleton<NetSender>.Instance.CS_Sweep(this.m_enterData.m_nID, nCount);
			this.m_nSweepCount = 10;
		}
		else if (this.m_chapterType == CHAPTER_TYPE.Difficult && this.m_nRemainCount > 0)
		{
			Singleton<NetSender>.Instance.CS_Sweep(this.m_enterData.m_nID, nCount);
			this.m_nSweepCount = this.m_nRemainCount;
		}
	}

	/// <summary>
	/// With Enough, the pre-story and end-story ids are copied into the shared PVE data before any
	/// branch, because later steps read them from there.
	/// </summary>
	private void OnClickPlay(UnityEngine.GameObject obj)
	{
		if (this.countNumType == CountNum.Enough)
		{
			if (this.m_enterData.m_enterInfo == null)
			{
				LogMgr.Log("关卡id找不到，：" + this.m_enterData.m_nID, UnityEngine.LogType.Error);
			}
			ModuleGIMainMenu.Instance.m_pveData.m_nPreStroyId = this.m_enterData.m_enterInfo.nPreStroyID;
			ModuleGIMainMenu.Instance.m_pveData.m_nEndStroyId = this.m_enterData.m_enterInfo.nEndStroyId;
			// A preset deck value of 0 lets the player pick a deck. The stage id goes into the
			// shared data, the choose window opens, and this panel is destroyed at once.
			if (this.m_enterData.m_modeData.m_battleInfo.nPresetDeck == 0)
			{
				int nBossId = this.m_enterData.m_nID;
				ModuleGIMainMenu.Instance.m_pveData.m_nBossId = nBossId;
				TemplateGroupChooseWindow.Create(TemplateGroupChooseWindow.SHOW_TYPE.PVE_READY, null, this.m_enterData.m_enterInfo.nPreStroyID, this.m_enterData.m_nID);
				UnityEngine.Object.DestroyImmediate(base.gameObject);
			}
			else
			{
				this.m_nBossId = this.m_enterData.m_nID;
				ModuleGIMainMenu.Instance.m_pveData.m_nBossId = this.m_nBossId;
				// A non-zero pre-story id plays that cutscene first, and OnPlayStoryOver sends the
				// battle request when it ends. Otherwise the request goes out now.
				if (ModuleGIMainMenu.Instance.m_pveData.m_nPreStroyId != 0)
				{
					Action act;
					Globals.Instance.m_cutSceneMgr.PlayCutScene(ModuleGIMainMenu.Instance.m_pveData.m_nPreStroyId, out act, new Action(this.OnPlayStoryOver));
				}
				else
				{
					Singleton<NetSender>.Instance.CS_ReqPVE(this.m_nCardListID, this.m_nBossId, 0);
				}
			}
		}
		else if (this.countNumType == CountNum.NotEnough)
		{
			this.OnClickResetCount(null);
		}
	}

	private void OnPlayStoryOver()
	{
		Singleton<NetSender>.Instance.CS_ReqPVE(this.m_nCardListID, this.m_nBossId, 0);
	}

	/// <summary>
	/// Buying a reset is refused when the buy count has reached the current VIP Stage_Refresh
	/// limit. The price is the m_dicResetDifStage entry for the next purchase number. Example: 1
	/// bought with a limit of 3 looks up key 2. A missing key shows error 608.
	/// </summary>
	private void OnClickResetCount(UnityEngine.GameObject obj)
	{
		if (ModuleGIMainMenu.Instance.m_pveData.m_dicStageCount == null)
		{
			return;
		}
		if (!ModuleGIMainMenu.Instance.m_pveData.m_dicStageCount.ContainsKey(this.m_enterData.m_nID))
		{
			return;
		}
		if (ModuleGIMainMenu.Instance.m_pveData.m_dicStageCount[this.m_enterData.m_nID].m_nBuyCount >= Globals.Instance.m_vipMgr.CurrentVIP.Stage_Refresh)
		{
			Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, 907, null, null, 1);
			return;
		}
		if (!BuyMaxInfo.m_dicResetDifStage.ContainsKey(ModuleGIMainMenu.Instance.m_pveData.m_dicStageCount[this.m_enterData.m_nID].m_nBuyCount + 1))
		{
			Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, 608, null, null, 1);
			return;
		}
		int gold = BuyMaxInfo.m_dicResetDifStage[ModuleGIMainMenu.Instance.m_pveData.m_dicStageCount[this.m_enterData.m_nID].m_nBuyCount + 1];
		ModuleGIMainMenu.Instance.OnPushCheckUI(CheckUIType.BuyEliteStage, this.m_enterData.m_nID, 1, gold);
	}

	private void OnClickBack(UnityEngine.GameObject obj)
	{
		UnityEngine.Object.DestroyImmediate(base.gameObject);
	}

	private void DestroyThisObject()
	{
		UnityEngine.Object.DestroyImmediate(base.gameObject);
	}

	/// <summary>
	/// The other window is attached to this panel's parent rather than to the panel, so it survives
	/// DestroyThisObject below. Its depth sits 3 above this panel's.
	/// </summary>
	private void OnCleanPVE(int nCleanCount)
	{
		if (this.m_otherWindow == null)
		{
			this.m_objOtherWindow = Singleton<UIManager>.Instance.Popup("Prefab/UI/TemplateUI/PVEPrefab/TemplatePVEOtherWindow");
			Singleton<UIManager>.Instance.Attach(base.transform.parent.gameObject, this.m_objOtherWindow);
			this.m_objOtherWindow.transform.name = "TemplatePVEOtherWindow";
		}
		this.m_otherWindow = this.m_objOtherWindow.GetComponent<TemplateOtherWindow>();
		this.m_otherWindow.SetParentDepth(this.m_nDepth + 3, true);
		// SetData receives the remaining count, the chapter type and the enter data, in that
		// order.
		this.m_otherWindow.SetData(TemplateOtherWindow.TYPE.PVE_CLEAN, new object[]
		{
			this.m_nRemainCount,
			this.m_chapterType,
			this.m_enterData
		});
		this.DestroyThisObject();
	}

	/// <summary>
	/// battleInfo comes from the battle config keyed by the same stage id as the enter data.
	/// </summary>
	public void SetReadyInformation(BattleEnterData data)
	{
		this.m_enterData = data;
		BattleInfo battleInfo;
		StaticData.ms_battleConfigListDic.TryGetValue(data.m_nID, out battleInfo);
		this.m_chapterType = (CHAPTER_TYPE)this.m_enterData.m_enterInfo.nType;
		this.ShowCardAndReward();
		this.m_labEnterTitle.text = this.m_enterData.m_enterInfo.strEnterName;
		this.m_labDescription.text = this.m_enterData.m_strDes;
		this.m_turIcon.mainTexture = (Singleton<GameDataManager>.Instance.LoadObject(this.m_enterData.m_strIcon) as UnityEngine.Texture);
		this.m_turIcon.MakePixelPerfect();
		// The 80% shrink runs after MakePixelPerfect, which sets the native texture size. Example:
		// 200x150 becomes 160x120 when the boss icon string is not empty.
		if (battleInfo.strBossIcon != string.Empty)
		{
			this.m_turIcon.GetComponent<UIWidget>().width = (int)(this.m_turIcon.GetComponent<UIWidget>().width * 0.8f);
			this.m_turIcon.GetComponent<UIWidget>().height = (int)(this.m_turIcon.GetComponent<UIWidget>().height * 0.8f);
		}
		// The sweep buttons are usable only with exactly 3 stars. Otherwise they are grayed and
		// their colliders switched off.
		bool flag = this.m_starData != null && this.m_starData.m_nStarNum == 3;
		this.m_btnCleanOne.GetComponent<UISprite>().Gray = !flag;
		this.m_btnCleanTen.GetComponent<UISprite>().Gray = !flag;
		this.m_btnCleanOne.GetComponent<UnityEngine.BoxCollider>().enabled = flag;
		this.m_btnCleanTen.GetComponent<UnityEngine.BoxCollider>().enabled = flag;
		if (this.m_starData == null)
		{
			for (int i = 0; i < 3; i++)
			{
				MGUtility.ChangeAtlas(this.m_sprStar[i], "PveAtlas", "xingxingkuang", false);
			}
		}
		else
		{
			// The first m_nStarNum sprites get the filled star and the rest the frame. Example: 2
			// stars fills Star1 and Star2 and leaves Star3 as a frame.
			for (int i = 0; i < 3; i++)
			{
				if (i < this.m_starData.m_nStarNum)
				{
					MGUtility.ChangeAtlas(this.m_sprStar[i], "PveAtlas", "shenglixingxing", false);
				}
				else
				{
					MGUtility.ChangeAtlas(this.m_sprStar[i], "PveAtlas", "xingxingkuang", false);
				}
			}
		}
		// Must run last, because RefreshCount reads the m_enterData set above.
		this.RefreshCount(null);
	}
}

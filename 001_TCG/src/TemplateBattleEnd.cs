/*
 * Runs the end-of-battle result panel. OnSafeAwake caches widgets, wires the OK button, fills
 * rewards once through Init and subscribes to the reward, stair and rank-animation events.
 * SetBattleEnd picks the win or lose hero icon, banner and animator state, and a win continues in
 * the ShowWin coroutine, which chooses states by battle type. RefrshAttInfo lays out reward items
 * and level experience each time the reward event fires. Closing the gold popup chains into
 * ShowStairBattleRewards, which shows one stair reward per popup until the list is empty.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TCGTimer;

public class TemplateBattleEnd : TemplateBase {
	private const string WIN_NAME  = "shengli";
	private const string LOSE_NAME = "shibai";
	private UILabel m_labLose;
	private UIGrid m_gridBoxReward;//加载奖励列表

	private float showGold_delayTime = 1f;

	private List<GameObject> m_listRewardObj = new List<GameObject>();
	private UITexture m_turIcon;

	private UISprite m_sprResult;

	private UISprite[] m_sprFlower = new UISprite[2];

	private UISprite[] m_sprLine = new UISprite[2];

	private GameObject m_btnOK;

	/// <summary>
	/// Experience values of the current and previous level rows, filled by RefrshAttInfo. They stay
	/// 0 when the level table or the matching row is missing.
	/// </summary>
	private int m_expUp = 0;

	private int m_expLastUp = 0;

	private float m_nTime = 0;

	private int m_nEXP = 0;


	private Animator m_aniEnd;

	private Animator aniReward;


	private GameObject m_obj;

	private const string REWARD_ITEM_PATH = "Prefab/UI/TemplateUI/AfterBattleUI/BattleRewardItem";
	private const string REWARD_GOLD_PATH = "Prefab/UI/TemplateUI/PVPTreasure/TemplatePVPGold";
	private TemplateRankUIinBattle rankUI;
	private bool m_isAddExp;

	/// <summary>
	/// Set by Update once the end animator's base-layer state has played through; it is not reset
	/// afterwards.
	/// </summary>
	private bool m_isAlready = false;
	private bool isNew = false;
	private Animator rankani;
	public System.Action OnRankuiStart;
	private bool isLast = true;
	public TemplateBattleEnd() : base(UIDefine.UI_DEPTH.TEMPLATE) {
	}

	// Use this for initialization
	protected override void OnSafeAwake () {
		// Every lookup below uses a fixed child path under this panel, so renaming a node in the
		// prefab must be matched here.
		m_obj = gameObject;

		m_turIcon = MGUtility.GetCompt<UITexture> (m_obj, "MainWidget/BattleEndBG/FramWidget/Icon");
		
		m_sprResult = MGUtility.GetCompt<UISprite> (m_obj, "MainWidget/BattleEndBG/FramWidget/BattleEndUI");

		m_labLose = MGUtility.GetCompt<UILabel> (m_obj, "MainWidget/BattleEndBG/RewardScrollView/LoseLabel");

		m_btnOK = MGUtility.GetObj (m_obj, "MainWidget/BattleEndBG/OKBtn");

		rankUI = MGUtility.GetCompt<TemplateRankUIinBattle> (m_obj, "MainWidget/BattleEndBG/RankAniWidget/TemplateRankUIinBattle");
		// The rank widget and its Animator sit on the same node, and AniOK plays its sound through
		// this Animator.
		rankani = MGUtility.GetCompt<Animator> (m_obj, "MainWidget/BattleEndBG/RankAniWidget/TemplateRankUIinBattle");
	
		m_aniEnd = MGUtility.GetCompt<Animator> (m_obj, "MainWidget/BattleEndBG");
		aniReward = MGUtility.GetCompt<Animator>(m_obj, "MainWidget/BattleEndBG/RewardAniWidget");
		// The two flowers and two banners, suffixed 1 and 2, are recoloured and reskinned on a
		// loss.
		for(int i=0; i<2; i++)
		{
			m_sprFlower[i] = MGUtility.GetCompt<UISprite>(m_obj, "MainWidget/BattleEndBG/FramWidget/BattleEndFlower"+(i+1));
			m_sprLine[i] = MGUtility.GetCompt<UISprite>(m_obj, "MainWidget/BattleEndBG/FramWidget/Banner"+(i+1));
		}

		m_gridBoxReward = MGUtility.GetCompt<UIGrid>(m_obj, "MainWidget/BattleEndBG/RewardScrollView/RewardGrid");
		m_labLose.gameObject.SetActive (true);
		// Stays disabled until SetBattleEnd or ShowWin enables it, so the result animation does
		// not start before the outcome is known.
		m_aniEnd.enabled = false;

		RespondButtonClick(m_btnOK, OnClickOK);
		// Init runs before the events are subscribed, so the first reward fill comes from this
		// direct call.
		Init ();
		ListenEvent ();
	}

	private void Init()
	{
		RefrshAttInfo (null);
	}

	private void ListenEvent()
	{
		// SetBattleEnd calls this again; RegisterEvent skips a handler already registered, so
		// each stays registered once.
		EventManager.RegisterEvent (GameEvent.EventType.UI_BATTLEMAINUI_BATTLE_END_REWARD, RefrshAttInfo);
		EventManager.RegisterEvent (GameEvent.EventType.STAIR_IN_BATTLE, InitRankUI);
		EventManager.RegisterEvent (GameEvent.EventType.UI_RankAnimator_Start, AniOK);
	}

	protected override void OnSafeDestroy ()
	{
		EventManager.UnRegisterEvent (GameEvent.EventType.UI_BATTLEMAINUI_BATTLE_END_REWARD, RefrshAttInfo);
		EventManager.UnRegisterEvent (GameEvent.EventType.STAIR_IN_BATTLE, InitRankUI);
		EventManager.UnRegisterEvent (GameEvent.EventType.UI_RankAnimator_Start, AniOK);
	}
	void InitRankUI(object[] args)
	{

		// Expects at least four int arguments in the event payload and passes them in order to
		// ReInit.
		rankUI.ReInit ((int)args [0], (int)args [1], (int)args [2], (int)args [3]);
	}

	// Update is called once per frame
	void Update () {
		// normalizedTime reaches 1 when the current base-layer state has played once.
		if (m_aniEnd.GetCurrentAnimatorStateInfo (0).normalizedTime >= 1) {
			m_isAlready = true;
		}
	}

	private void OnClickOK(GameObject obj)
	{
		// The pour-time timer is removed before hiding, and then listeners are told the end screen
		// is over.
		Timer.DeleteTimeListener(TimerListerType.TIMER_POURTIME);

		gameObject.SetActive(false);

		EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_ENDOVER);
	}

	public void AniOK(object[] args)
	{
		Singleton<SoundManager>.Instance.PlaySFXWithAnim (rankani,"Aniok");
	}

	/// <summary>
	/// nResult 1 is a win and any other value a loss. If nUserID has no hero row, the icon texture
	/// is left unchanged but is still resized and scaled to 1.28.
	/// </summary>
	public void SetBattleEnd( int nUserID, int nResult)
	{
		ListenEvent ();

		HeroInfo heroInfo = null;

		StaticData.ms_heroDic.TryGetValue (nUserID, out heroInfo);

		if (nResult == 1) 
		{
			if (heroInfo != null)
			{
				m_turIcon.mainTexture = Singleton<GameDataManager>.Instance.LoadObject(heroInfo.ICON) as Texture;
			}			

			m_turIcon.MakePixelPerfect ();

			m_turIcon.transform.localScale = new Vector3(1.28f, 1.28f, 1.28f);

			m_sprResult.spriteName = WIN_NAME;
			
			m_labLose.gameObject.SetActive (false);
			StartCoroutine(ShowWin());	
		} else
		{
			if (heroInfo != null)
			{
				m_turIcon.mainTexture = Singleton<GameDataManager>.Instance.LoadObject(heroInfo.DEADICON) as Texture;
			}			

			m_turIcon.MakePixelPerfect ();

			m_turIcon.transform.localScale = new Vector3(1.28f, 1.28f, 1.28f);

			m_sprResult.spriteName = LOSE_NAME;
			
			m_labLose.gameObject.SetActive (true);
			m_aniEnd.enabled = true;	

			if(BattleData.Instance.m_battleType == BATTLE_TYPE.BATTLE_PVP)
			{
				// A PVP loss drives the State parameter to -3, and any other loss drives it to -1.
				Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniEnd, "State",-3);
			}
			else
			{
				Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniEnd, "State",-1);
			}
			
			m_gridBoxReward.gameObject.SetActive (false);
			// On a loss both flowers turn grey (172/255, about 0.67 per channel) and both banners
			// get the defeat sprite.
			for(int i=0; i<2; i++)
			{
				m_sprFlower[i].color = new Color(172/255f, 172/255f, 172/255f);
				m_sprLine[i].spriteName = "shibaibanner";
			}		
		}
	}

	
	/// <summary>
	/// A PVE win against an enemy found in ms_dicEnterInfo plays State 0 with reward Mode 2,
	/// records the last experience and waits ten seconds before ending. An unlisted PVE enemy and
	/// unknown battle types play State 11, and PVP plays State 10 with Mode 1.
	/// </summary>
	private IEnumerator ShowWin()
	{
		m_aniEnd.enabled = true;
		switch (BattleData.Instance.m_battleType)
		{
		case BATTLE_TYPE.BATTLE_PVE:
			if (StaticData.ms_dicEnterInfo.ContainsKey(BattleData.Instance.m_enemyData.m_nNetId))
			{
				Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniEnd, "State",0);
				Singleton<SoundManager>.Instance.PlaySFXWithAnim(aniReward, "Mode",2);

				m_isAddExp = true;
				m_nEXP = Globals.Instance.m_userData.m_nLastExp;
				yield return new WaitForSeconds(10f);
			}
			else
			{
				Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniEnd, "State",11);
			}	
			break;
		case BATTLE_TYPE.BATTLE_PVP:
			Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniEnd, "State",10);
			Singleton<SoundManager>.Instance.PlaySFXWithAnim(aniReward, "Mode",1);

			break;
		default:
			Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniEnd, "State",11);
			break;
		}
	}

	private void RefrshBoxReward()
	{
		for (int i=0; i<ModuleGIMainMenu.Instance.m_pveData.m_listBattleReward.Count; i++)
		{
			RewardItemData rewardData = new RewardItemData(ModuleGIMainMenu.Instance.m_pveData.m_listBattleReward[i].m_nRewardId);
			// Each reward fills a pre-placed slot named by its index padded to two digits, so
			// index 3 finds BattleRewardItem03.
			BattleRewardItem boxRewardItem = MGUtility.GetCompt<BattleRewardItem>(m_obj,"MainWidget/BattleEndBG/RewardAniWidget/BattleRewardItem"+ i.ToString().PadLeft(2, '0'));
			boxRewardItem.gameObject.SetActive(true);
			boxRewardItem.SetData(rewardData.m_nID, ModuleGIMainMenu.Instance.m_pveData.m_listBattleReward[i].m_nRewardNum, "");
		}

		m_gridBoxReward.Reposition ();

		// The reward count becomes the animator State, so two rewards set State 2.
		int stage = ModuleGIMainMenu.Instance.m_pveData.m_listBattleReward.Count;
		Singleton<SoundManager>.Instance.PlaySFXWithAnim(aniReward,"State",stage);
	}

	/// <summary>
	/// Called with null from Init and again on each UI_BATTLEMAINUI_BATTLE_END_REWARD event.
	/// </summary>
	private void RefrshAttInfo(params object[] args)
	{
		// The share button gets a click handler only when sharing is enabled globally, stair is at
		// most 6 and stair score is at most 0; otherwise it is hidden. The image path joins
		// PF_Image_Web with rank, stair and star, so stair 3 and star 2 append rank_3_2.
		if(GlobalInfo.GetValueByGlobalType (GlobalInfo.GLOBAL_TYPE.SHARE_GAME_CONTENT_STATE) == 1
		   && Globals.Instance.m_userData.m_stair <= 6 && Globals.Instance.m_userData.m_stairScore <= 0){
			RespondButtonClick(MGUtility.GetObj(gameObject, "MainWidget/ShareBtn"),obj=>{
				NativeUtil.Call("FBshare", new object[]{string.Empty, string.Empty, StaticData.ms_misc["PF_Image_Web"]+"rank_"+ Globals.Instance.m_userData.m_stair + "_"+ Globals.Instance.m_userData.m_star, string.Empty});
			});
		}else{
			MGUtility.GetObj(gameObject, "MainWidget/ShareBtn").gameObject.SetActive(false);
		}

		// PVP with a zero gold reward count, or a non-PVP battle whose enemy has no entry info,
		// skips the reward items and experience.
		if (BattleData.Instance.m_battleType == BATTLE_TYPE.BATTLE_PVP && 
			ModuleGIMainMenu.Instance.m_pveData.m_nBattleRewardGoldCount == 0)
		{
			return;
		}

		if (BattleData.Instance.m_battleType != BATTLE_TYPE.BATTLE_PVP &&
			!StaticData.ms_dicEnterInfo.ContainsKey(BattleData.Instance.m_enemyData.m_nNetId))
		{
			return;
		}
		
		LevelInfo userLv = null;
		LevelInfo userLastLv = null;
		List<LevelInfo> listLv = StaticData.GetDataList<LevelInfo>(StaticData.DataType.DT_Level_Config);
		if (null != listLv)
		{
			// Level rows are matched by level number. A missing row leaves its experience field at
			// its earlier value.
			userLv = listLv.Find(_info=>{ return _info.m_nLevel == Globals.Instance.m_userData.m_nLv;});
			userLastLv = listLv.Find(_info=>{ return _info.m_nLevel == Globals.Instance.m_userData.m_nLastLv;});
		}
		
		RefrshBoxReward ();
		
		if (null != userLastLv)
		{
			m_expLastUp = userLastLv.m_nExp;
		}
		
		if (null != userLv)
		{
			m_expUp = userLv.m_nExp;
		}
	}

	private IEnumerator ChangeNum()
	{
		yield return null;
	}

	/// <summary>
	/// Fills the gold popup from the PVE data. The multiplier label shows only while the activity
	/// with server type 13 is active, at Multiple × 0.1, so 15 shows 1.5.
	/// </summary>
	private void ShowGoldTips()
	{
		if (null == gameObject)
		{
			return;
		}
		GameObject popupGO = Singleton<UIManager>.Instance.Popup(REWARD_GOLD_PATH,gameObject);
		if (null != popupGO)
		{
			UILabel labGold = MGUtility.GetCompt<UILabel>(popupGO, "GoldNum");
			labGold.text = ModuleGIMainMenu.Instance.m_pveData.m_nBattleRewardGold.ToString();
			UILabel labGoldCount = MGUtility.GetCompt<UILabel>(popupGO, "GetNum");
			labGoldCount.text = string.Format(MessageManager.Instance.GetMessageInfo(609), ModuleGIMainMenu.Instance.m_pveData.m_nBattleRewardGoldCount);
			UILabel labMultiple = MGUtility.GetCompt<UILabel>(popupGO, "multiple");
			ActivityMgr.ActivityData curActivityData =  Globals.Instance.m_ActivityMgr.mActivityClasses.GetActiveActivityByServerType(13);
			if(curActivityData != null)
			{
				labMultiple.gameObject.SetActive(true);
				labMultiple.text = string.Format(MessageManager.Instance.GetMessageInfo(956), curActivityData.Activity.Multiple * 0.1);
			}
			else
			{
				labMultiple.gameObject.SetActive(false);
			}
			GameObject objClose = MGUtility.GetObj(popupGO, "Background");
			RespondButtonClick(objClose, OnClickClose);
		}
	}
	
	private void OnClickClose(GameObject obj)
	{
		// The clicked Background is a child of the popup, so its parent is the popup root that
		// gets destroyed.
		DestroyImmediate(obj.transform.parent.gameObject, true);
		
		//必须在金币奖励领取完成后领取爬塔奖励
		ShowStairBattleRewards();
	}

	private void ShowStairBattleRewards()
	{
		if (null == gameObject)
		{
			return;
		}
		// Each popup shows reward 0 and removes it from the list, and its close handler calls this
		// method again for the next one. The chain stops when the list is empty.
		if (ModuleGIMainMenu.Instance.m_pveData.m_listBattleReward.Count > 0)
		{
			GameObject popupGO = Singleton<UIManager>.Instance.Popup(REWARD_GOLD_PATH,gameObject);
			if (null != popupGO)
			{				
				GameDefine.SpecialIconData iconData;
				GenIconData(ModuleGIMainMenu.Instance.m_pveData.m_listBattleReward[0].m_nRewardId, ModuleGIMainMenu.Instance.m_pveData.m_listBattleReward[0].m_nRewardNum, out iconData);							
				MGUtility.ChangeAtlas(MGUtility.GetObj(popupGO, "RewardIcon"), iconData.m_strAtlasName, iconData.m_strIconName);
				
				UILabel labIcon = MGUtility.GetCompt<UILabel>(popupGO, "GoldNum");
				labIcon.text = ModuleGIMainMenu.Instance.m_pveData.m_listBattleReward[0].m_nRewardNum.ToString();
				UILabel labName = MGUtility.GetCompt<UILabel>(popupGO, "Gold");
				// Indexing ms_itemInfoDic directly requires the reward id to exist in the item
				// table.
				labName.text = StaticData.ms_itemInfoDic[ModuleGIMainMenu.Instance.m_pveData.m_listBattleReward[0].m_nRewardId].strName;
				GameObject labMultiple = MGUtility.GetObj(popupGO, "multiple");
				labMultiple.SetActive(false);				
				
				ModuleGIMainMenu.Instance.m_pveData.m_listBattleReward.RemoveAt(0);
				
				GameObject objClose = MGUtility.GetObj(popupGO, "Background");
				RespondButtonClick(objClose, (obj)=>{
					DestroyImmediate(obj.transform.parent.gameObject, true);					
					ShowStairBattleRewards();
				});								
			}							
		}	
	}

    /// <summary>
    /// Only types 1 and 2 map to their own icon type, and any other value becomes 1000 while the
    /// raw priceType is still passed on. For example, 5 becomes type 1000 with argument 5. Callers
    /// here pass a reward id as priceType.
    /// </summary>
    private void GenIconData(int priceType, int price, out GameDefine.SpecialIconData iconData)
    {
        GameDefine.SpecialIconType specialType = (GameDefine.SpecialIconType)((priceType > 0 && priceType < 3)
            ? priceType : 1000);
        iconData = GameDefine.GetSpecialIconData(specialType, priceType);
    }
}

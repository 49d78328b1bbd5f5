/*
 * Drives the arena screen. It reads the shared arena state in Globals.Instance.m_arenaData and
 * shows one sub-view for the current status code: a purchase popup, a hero chooser, card-group
 * entries or a matching view. Event callbacks for status, card-group and reward updates all go
 * back through ArenaStatus or redraw the cached entries. ReInit and ReturnToStart both end by
 * calling ArenaStatus. Sub-views are built from prefabs on first use, cached in fields and reused.
 * SetUIactive destroys them when the player backs out, so the next status change rebuilds them.
 */
using UnityEngine;
using System.Collections.Generic;
using TCG;

/// <summary>
/// 竞技场排版.
/// </summary>
public class LayoutArenaUI : UIBase {
	/// <summary>
	/// 充值界面路径.
	/// </summary>
	private const string OTHER_WINDOW_PATH = "Prefab/UI/TemplateUI/PVEPrefab/TemplatePVEOtherWindow";

	/// <summary>
	/// 选择英雄路径.
	/// </summary>
	private const string CHOSE_HERO_PATH = "Prefab/UI/TemplateUI/ArenaUI/TemplateChoseHero";

	/// <summary>
	/// 选择卡组路径.
	/// </summary>
	private const string CHOSE_CARD_PATH = "Prefab/UI/TemplateUI/ArenaUI/TemplateChoseCardGroup";

	/// <summary>
	/// 匹配路径.
	/// </summary>
	private const string MATCHING_ARENA_PATH = "Prefab/UI/TemplateUI/ArenaUI/TemplateMatching";

	/// <summary>
	/// 灰色图片.
	/// </summary>
	private const string LOOK_SPRITE_GREY_NAME = "zuoxiajiaotubiao3";

	/// <summary>
	/// 亮色图片.
	/// </summary>
	private const string LOOK_SPRITE_LIGHT_NAME = "zuoxiajiaotubiao4";

	/// <summary>
	/// 查看卡组路径.
	/// </summary>
	private const string LOOK_GROUP_PATH = "Prefab/UI/TemplateUI/ArenaUI/TemplateLookGroup";

	/// <summary>
	/// Set at the end of OnSafeAwake, after every cached reference and event registration is in
	/// place.
	/// </summary>
	public static LayoutArenaUI Instance;

	private UIGrid m_gridCardGroup;
	private UILabel m_labLook;
	private GameObject m_objCardIcon;

	/// <summary>
	/// Holds localized message 401. SetUIactive writes it back onto the look label.
	/// </summary>
	private string LOOK_CARD = string.Empty;
	/// <summary>
	/// Filled only when the hero chooser is first built. Later calls to ChoseHero pass this same
	/// cached list again.
	/// </summary>
	private List<GroupHeroData> m_listHeroData = new List<GroupHeroData>();
	/// <summary>
	/// Card-group entries built by ChoseCard. They are owned and destroyed here, and their index
	/// matches the name suffix OnRefreshCardGroup looks up.
	/// </summary>
	private List<GameObject> m_listObjCardGroup = new List<GameObject>();

	/// <summary>
	/// Records the sub-view most recently opened. OnClickBack uses it to decide whether to report
	/// stay time and tear down sub-views.
	/// </summary>
	public ARENA_TYPE m_arenaType;
	/// <summary>
	/// Case -1 of ArenaStatus opens the purchase popup only while this is OVER. ReInit resets it to
	/// OVER.
	/// </summary>
	public GET_REWARD_TYPE m_getRewardType = GET_REWARD_TYPE.OVER;

	TemplateOtherWindow m_otherWindow;
	GameObject m_objOtherWindow;

	TemplateChoseArenaHero m_choseArenaHero;
	GameObject m_objChoseArenaHero;

	TemplateMatchingArena m_matchingArena;
	GameObject m_objMatchingArena;

	TemplateHeroView m_heroView;

	TemplateLookCardGroup m_lookCardGroup;
	GameObject m_objLookCardGroup;

	UISprite m_sprLookGrey;

	public Animator m_aniLayoutArena;

	GameObject m_choosefram;

	GameObject m_btnLookCardGroup;
	GameObject m_btnBack;
	GameObject m_btnGiveUp;

	GameObject m_obj;

	public LayoutArenaUI() : base(UIDefine.LAYOUT_TYPE.LayoutArenaUI, UIDefine.UI_DEPTH.LAYOUT) { }

	protected override void OnSafeAwake() {
		MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/RewardStartPanel/Label").text = MessageManager.Instance.GetMessageInfo(3800);
        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/LookCardBtn/LookLab").text = MessageManager.Instance.GetMessageInfo(3801);
        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/GiveupBtn/Label").text = MessageManager.Instance.GetMessageInfo(3802);
        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/ChooseWidget/Label").text = MessageManager.Instance.GetMessageInfo(3803);
		m_obj = gameObject;

		// References are cached before Init runs, because Init uses m_btnGiveUp and m_btnBack.
		m_btnLookCardGroup  = MGUtility.GetObj (m_obj, "MainWidget/LookCardBtn");
		m_btnBack           = MGUtility.GetObj (m_obj, "MainWidget/BtnPanel/BackBtn");
		m_gridCardGroup     = MGUtility.GetCompt<UIGrid>   (m_obj, "MainWidget/CardChoseGroupGrid");
		m_labLook           = MGUtility.GetCompt<UILabel>  (m_obj, "MainWidget/LookCardBtn/LookLab");
		m_objCardIcon       = MGUtility.GetObj             (m_obj, "MainWidget/LookCardBtn/CardIcon");
		m_sprLookGrey       = MGUtility.GetCompt<UISprite> (m_obj, "MainWidget/LookCardBtn");
		m_btnGiveUp         = MGUtility.GetObj             (m_obj, "MainWidget/GiveupBtn");
		m_choosefram        = MGUtility.GetObj             (m_obj, "MainWidget/ChooseWidget");

		m_aniLayoutArena    = m_obj.GetComponent<Animator>();

		doorIconUp          = MGUtility.GetCompt<UITexture>(m_obj, "MainWidget/RewardStartPanel/TopFram/Up");
		doorIconDown        = MGUtility.GetCompt<UITexture>(m_obj, "MainWidget/RewardStartPanel/DownFram/Down");

		Init();

		UIEventListener.Get(m_btnLookCardGroup).onClick 	= OnClickLookGroup;
		UIEventListener.Get(m_btnBack).onClick 				= OnClickBack;
		UIEventListener.Get(m_btnGiveUp).onClick 			= OnClickGiveUp;
		m_btnLookCardGroup.SetActive(false);
		// The animator starts disabled. SetUIactive and ReturnToStart switch it off again.
		m_aniLayoutArena.enabled = false;
		ListenEvent ();

		Instance = this;
	}

	UITexture doorIconUp;
	UITexture doorIconDown;
	/// <summary>
	/// 打开门板.
	/// </summary>
	/// <param name="args">Arguments.</param>
	private void PlayRewardAnimation(object[] args)
	{
		// Picks the level config whose nID equals the current win count. Its strMainTex is the
		// base name of both door textures; a value "X" yields "Textures/ArenaIcon/XUp" and
		// "Textures/ArenaIcon/XDown".
		List<ArenaLevelInfo> _listInfo = StaticData.GetDataList<ArenaLevelInfo> (StaticData.DataType.DT_ArenaLevel_Config);
		ArenaLevelInfo _info = _listInfo.Find ((ArenaLevelInfo _levelInfo) => 
        {
            return _levelInfo.nID == Globals.Instance.m_arenaData.m_nWin;
        });
		string _upName = "Textures/ArenaIcon/" + _info.strMainTex + "Up";
		string _downName = "Textures/ArenaIcon/" + _info.strMainTex + "Down";
		doorIconUp.mainTexture = Singleton<GameDataManager>.Instance.LoadObject (_upName) as Texture;
		doorIconDown.mainTexture = Singleton<GameDataManager>.Instance.LoadObject (_downName) as Texture;
	}

	/// <summary>
	/// 初始化.
	/// </summary>
	private void Init () {
		m_btnGiveUp.SetActive (false);
		MGUtility.GetCompt<UILabel> (m_btnBack, "BackLab").text = MessageManager.Instance.GetMessageInfo(404);
		LOOK_CARD = MessageManager.Instance.GetMessageInfo (401);
	}

	/// <summary>
	/// 监听事件.
	/// </summary>
	private void ListenEvent () {
		// The false flag is passed on all three registrations. OnSafeDestroy removes the same
		// three handlers.
		EventManager.RegisterEvent (GameEvent.EventType.UI_ARENA_REFRESH_STATUS, OnRefreshStatus, false);
		EventManager.RegisterEvent (GameEvent.EventType.UI_ARENA_REFRESH_CARD_GROUP, OnRefreshCardGroup, false);
		EventManager.RegisterEvent (GameEvent.EventType.UI_SHOW_ARENA_REWARD, PlayRewardAnimation, false);
	}

	protected override void OnSafeDestroy () {
		EventManager.UnRegisterEvent (GameEvent.EventType.UI_ARENA_REFRESH_STATUS, OnRefreshStatus);
		EventManager.UnRegisterEvent (GameEvent.EventType.UI_ARENA_REFRESH_CARD_GROUP, OnRefreshCardGroup);
		EventManager.UnRegisterEvent (GameEvent.EventType.UI_SHOW_ARENA_REWARD, PlayRewardAnimation);
	}

	private void OnRefreshStatus (object[] args) {
		ArenaStatus (Globals.Instance.m_arenaData.m_nStatus);
	}

	/// <summary>
	/// 卡组更新.
	/// </summary>
	/// <param name="args">Arguments.</param>
	private void OnRefreshCardGroup(object[] args) {
		// Nothing to redraw until ChoseCard has built entries.
		if (m_listObjCardGroup.Count == 0) {
			return;
		}
		for (int _i = 0; _i < m_listObjCardGroup.Count; _i++) {
			// Finds each entry by the name ChoseCard gave it. With two entries it looks up
			// suffixes 0 and 1 and passes order numbers 1 and 2. The callback is null here, so the
			// ShowCard hook wired in ChoseCard is not passed again.
			GameObject _obj = transform.FindChild ("MainWidget/CardChoseGroupGrid/TemplateChoseCardGroup" + _i).gameObject;
			TemplateChoseArenaCardGroup _component = _obj.GetComponent<TemplateChoseArenaCardGroup> ();
			_component.SetCardAtt (Globals.Instance.m_arenaData.m_cardGroupID[_i], _i + 1, null);
		}
	}
  
	public override void ReInit () {
		UIPanel panel = MGUtility.GetCompt<UIPanel> (m_obj, "MainWidget/BtnPanel");
		if (panel != null) {
			// The button panel sits above the current layout count; with a count of 3 it gets
			// depth 153. The reward panel is pinned at 300.
			panel.depth = 150+Singleton<UIManager>.Instance.m_nLayoutCount;
		}
		UIPanel panel1 = MGUtility.GetCompt<UIPanel>(m_obj, "MainWidget/RewardStartPanel");
		if (panel1 != null)
		{
			panel1.depth = 300;
		}
		m_btnGiveUp.SetActive (false);
		// Resets the reward gate so case -1 of ArenaStatus can reopen the purchase popup.
		m_getRewardType = GET_REWARD_TYPE.OVER;
		ArenaStatus (Globals.Instance.m_arenaData.m_nStatus);
	}

	private void Update() {
		// Polls layer 0 each frame. Once the "DoorOut" state reaches its end (normalizedTime ≥ 1),
		// OpenArenaDrawUI is called on every frame that the state stays there.
		if (m_aniLayoutArena.GetCurrentAnimatorStateInfo (0).IsName ("DoorOut")) 
		{
			if(m_aniLayoutArena.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1)
			{	
				OpenArenaDrawUI ();
			}
		}
	}

	/// <summary>
	/// 竞技场状态.
	/// </summary>
	public void ArenaStatus (int _nStatus) {
		// Status codes -1, 1, 2 and 3 each pick a sub-view. Any other value leaves the screen as
		// it is.
		switch (_nStatus) {
		case -1:
			if (m_getRewardType == GET_REWARD_TYPE.OVER) {
				BuyArenaTimes ();
				m_btnLookCardGroup.SetActive(false);
				m_choosefram.SetActive(false);
			}

			break;
		case 1:
			// With no hero chosen the hero chooser opens, but only if no purchase popup exists
			// yet. When no hero is chosen and the popup does exist, nothing changes.
			if (Globals.Instance.m_arenaData.m_nHeroId == -1 && m_otherWindow == null) {
				ChoseHero ();
				m_btnLookCardGroup.SetActive (false);
				m_objChoseArenaHero.SetActive (true);
				m_choosefram.SetActive(false);
			} else if (Globals.Instance.m_arenaData.m_nHeroId != -1) {
                m_choosefram.SetActive(true);
				m_btnLookCardGroup.SetActive (true);
				m_objCardIcon.SetActive (true);
				m_sprLookGrey.GetComponent<UISprite> ().spriteName = LOOK_SPRITE_GREY_NAME;
				ChoseCard ();
			}
			break;
		// Existing card-group entries are destroyed before the matching view is shown.
		case 2:
			if (m_listObjCardGroup.Count != 0) {
				for (int _i = 0; _i < m_listObjCardGroup.Count; _i++) {
					DestroyImmediate (m_listObjCardGroup [_i]);
				}
				m_listObjCardGroup.Clear ();
			}
            
            m_choosefram.SetActive(false);
			m_btnGiveUp.SetActive (true);
			MatchingBattleArena (_nStatus);
			break;
		case 3:
            m_choosefram.SetActive(false);
			m_btnGiveUp.SetActive (false);
			// MatchingBattleArena turns the look button on. The line after it turns the button
			// back off, so in status 3 the button ends hidden.
			MatchingBattleArena (_nStatus);
			m_btnLookCardGroup.SetActive (false);
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// 打开竞技场界面.
	/// </summary>
	public void OpenArenaDrawUI () {
		// The path depends on the name "TemplateMatcingArena" set in MatchingBattleArena. If that
		// view is not there, the call does nothing.
		Animator _anim = MGUtility.GetCompt<Animator> (m_obj, "TemplateMatcingArena/TemplateArenaDrawUI");
		if (_anim == null) {
			return;
		}
		_anim.enabled = true;
	}

	/// <summary>
	/// 购买挑战次数.
	/// </summary>
	private void BuyArenaTimes () {
		m_arenaType = ARENA_TYPE.BUY_ARENA;
		// The popup is created and attached once, then reused. SetData and depth are applied again
		// on every call, three above this layout.
		if (m_objOtherWindow == null) {
			m_objOtherWindow = Singleton<UIManager>.Instance.Popup (OTHER_WINDOW_PATH);

			Singleton<UIManager>.Instance.Attach (transform.gameObject, m_objOtherWindow);
			m_objOtherWindow.transform.name = "TemplatePVEOtherWindow";
		}

		m_otherWindow = m_objOtherWindow.GetComponent<TemplateOtherWindow> ();
		m_otherWindow.SetData (TemplateOtherWindow.TYPE.ARENA_PAY);
		m_otherWindow.SetParentDepth (m_nDepth + 3, true);
	}

	/// <summary>
	/// 选择英雄.
	/// </summary>
	private void ChoseHero () {
		m_arenaType = ARENA_TYPE.CHOSE_HERO;
		// The first call instantiates the chooser and builds the hero list. Later calls only
		// reactivate it with the cached list.
		if (m_objChoseArenaHero == null) {
			m_listHeroData.Clear ();
			m_objChoseArenaHero = Instantiate (Singleton<GameDataManager>.Instance.LoadObject (CHOSE_HERO_PATH)) as GameObject;
			m_objChoseArenaHero.transform.parent = transform;
			m_objChoseArenaHero.transform.localScale = new Vector3(1f, 1f, 1f);
			m_objChoseArenaHero.transform.name = "TemplateChoseArenaHero";
			m_choseArenaHero = m_objChoseArenaHero.GetComponent<TemplateChoseArenaHero>();

			List<ArenaHeroInfo> _listHeroInfo = StaticData.GetDataList<ArenaHeroInfo> (StaticData.DataType.DT_ArenaHero_Config);

			for (int _i = 0; _i < Globals.Instance.m_arenaData.m_listHeroID.Count; _i++) {
				ArenaHeroInfo _info = _listHeroInfo.Find ((ArenaHeroInfo _info1) => {
					return _info1.nID == Globals.Instance.m_arenaData.m_listHeroID [_i];
				});
				// Config entries that are missing, or that have nID 0, are logged and skipped. A
				// hero whose m_heroinfo is null is logged but still added.
				if (_info == null) {
					LogMgr.Log (Globals.Instance.m_arenaData.m_listHeroID [_i] + "配表中找不到相应的ID", LogType.Log);
					continue;
				}

				if (_info.nID == 0) {
					LogMgr.Log (Globals.Instance.m_arenaData.m_listHeroID [_i] + "英雄ID为0", LogType.Log);
					continue;
				}

				GroupHeroData _heroData = new GroupHeroData (_info.nHeroID);

                if (_heroData.m_heroinfo == null)
                {
                    LogMgr.Log(Globals.Instance.m_arenaData.m_listHeroID[_i] + "英雄ID不存在", LogType.Log);
                }
				m_listHeroData.Add (_heroData);
			}

			m_choseArenaHero.SetChoseHeroAtt (m_listHeroData);
		} else {
			m_objChoseArenaHero.SetActive (true);
			m_choseArenaHero.SetChoseHeroAtt (m_listHeroData);
		}
	}

	/// <summary>
	/// 选择卡组.
	/// </summary>
	private void ChoseCard () {
		m_arenaType = ARENA_TYPE.CHOSE_CARD;
		// Previous entries are destroyed first, so repeated calls never stack duplicates in the
		// grid.
		if (m_listObjCardGroup.Count != 0) {
			for (int _i = 0; _i < m_listObjCardGroup.Count; _i++) {
				DestroyImmediate (m_listObjCardGroup [_i]);
			}
            m_listObjCardGroup.Clear();
		}
		// Builds at most two entries and stops at the first group whose ID array is empty. Only
		// the second entry receives the ShowCard callback; each entry gets order number _i + 1.
		for (int _i = 0; _i < 2; _i++) {
			if (Globals.Instance.m_arenaData.m_cardGroupID [_i].Length == 0) {
                return;
			}
			GameObject _obj = Instantiate (Singleton<GameDataManager>.Instance.LoadObject (CHOSE_CARD_PATH)) as GameObject;
			_obj.transform.parent = m_gridCardGroup.transform;
			_obj.transform.localScale = new Vector3 (1f, 1f, 1f);
			// The suffixed name is what OnRefreshCardGroup searches for.
			_obj.transform.name = "TemplateChoseCardGroup" + _i;
			TemplateChoseArenaCardGroup _component = _obj.GetComponent<TemplateChoseArenaCardGroup> ();
			_component.SetParentDepth (m_nDepth, true);
			if (_i == 1) {
				_component.SetCardAtt (Globals.Instance.m_arenaData.m_cardGroupID [_i], _i + 1, ShowCard);
			} else {
				_component.SetCardAtt (Globals.Instance.m_arenaData.m_cardGroupID [_i], _i + 1, null);
			}
			m_listObjCardGroup.Add (_obj);
		}
		m_gridCardGroup.Reposition ();
	}

	/// <summary>
	/// Tells every entry to show its cards. Stops at the first entry that has been destroyed, since
	/// Unity compares destroyed objects equal to null.
	/// </summary>
	private void ShowCard () {
		for (int _i = 0; _i < m_listObjCardGroup.Count; _i++) {
			if (m_listObjCardGroup[_i] == null) {
				return;
			}
			TemplateChoseArenaCardGroup _chosedGroup = m_listObjCardGroup[_i].GetComponent<TemplateChoseArenaCardGroup> ();
			_chosedGroup.ShowCard ();
		}
	}

	/// <summary>
	/// 匹配.
	/// </summary>
	private void MatchingBattleArena (int nStatus) {
		m_arenaType = ARENA_TYPE.MATCHING_BATTLE;
		m_btnLookCardGroup.SetActive (true);
		m_objCardIcon.SetActive (true);
		m_sprLookGrey.GetComponent<UISprite> ().spriteName = LOOK_SPRITE_GREY_NAME;
		// After SetUIactive destroys the view, Unity's null comparison makes this reference null,
		// so a fresh view is built.
		if (m_matchingArena == null) {
			m_objMatchingArena = Instantiate (Singleton<GameDataManager>.Instance.LoadObject (MATCHING_ARENA_PATH)) as GameObject;
			m_objMatchingArena.transform.parent = transform;
			m_objMatchingArena.transform.localScale = new Vector3 (1f, 1f, 1f);
			m_objMatchingArena.transform.name = "TemplateMatcingArena";
			m_matchingArena = m_objMatchingArena.GetComponent<TemplateMatchingArena> ();
			m_matchingArena.SetParentDepth (m_nDepth, true);
			m_matchingArena.SetMatchingAtt (nStatus);
		} else {
			m_objMatchingArena.SetActive (true);
			m_matchingArena.SetMatchingAtt (nStatus);
		}
	}

	/// <summary>
	/// 点击查看卡组.
	/// </summary>
	private void OnClickLookGroup (GameObject _obj) {
		// Loads the hero config for the current hero id. The shared DeckDetailData module is
		// cleared and refilled before the display popup is created.
		List<ArenaHeroInfo> _listInfo = StaticData.GetDataList<ArenaHeroInfo> (StaticData.DataType.DT_ArenaHero_Config);
		ArenaHeroInfo _heroInfo = _listInfo.Find ((ArenaHeroInfo _info) => {
			return _info.nID == Globals.Instance.m_arenaData.m_nHeroId;
		});

		TCG.DeckDetailData _deckData = DataRepository.GlobalRepo.FetchDataModule<TCG.DeckDetailData>();
		if (_deckData != null) {
			_deckData.Clear();
			for (int _i = 0; _i < Globals.Instance.m_arenaData.m_listBaseCard.Count; _i++) {
				CardInGroupData _card = Globals.Instance.m_arenaData.m_listBaseCard [_i];
				// Every base card is added as a main card with its stored count.
				_deckData.AddCard(_card.m_nCardID, CardGroupItem.CardType.MainCard, _card.m_nCardNum);
			}
			_deckData.equips.Value = _heroInfo.listEquip;
			_deckData.groupCardName.Value = _heroInfo.strHeroName;
			_deckData.heroId.Value = _heroInfo.nHeroID;
			_deckData.deckType.Value = 1;
		}

		GameObject _objLookCard = Singleton<UIManager>.Instance.Popup ("Prefab/UI/TemplateUI/ArrayCard/CardGroupDisplay/TemplateCardGroupShow");
		Singleton<UIManager>.Instance.Attach (gameObject, _objLookCard);
	}

	/// <summary>
	/// 点击返回.
	/// </summary>
	private void OnClickBack (GameObject _obj) {
		// Only these four arena types report stay time and tear down sub-views. OnUIBack runs for
		// every type.
		if (m_arenaType == ARENA_TYPE.CHOSE_HERO ||
		    m_arenaType == ARENA_TYPE.CHOSE_CARD ||
		    m_arenaType == ARENA_TYPE.MATCHING_BATTLE ||
            m_arenaType == ARENA_TYPE.BUY_ARENA) {
			// Stay time is sent only when an event type is recorded, and the type is then cleared
			// so it is not sent twice.
			if (Globals.Instance.m_eventType != UIDefine.UIEventType.None) {
				Singleton<UIStayManager>.Instance.SendUIStayTime (Globals.Instance.m_eventType, Globals.Instance.nUIStayStartTime);
			}
			Globals.Instance.m_eventType = UIDefine.UIEventType.None;
            SetUIactive();
        }
        OnUIBack();
	}

	/// <summary>
	/// 放弃重新选择.
	/// </summary>
	private void OnClickGiveUp (GameObject _obj) {
		// Shows confirm message 416. Only on confirmation does it send CS_ARENA_INFO with 4.
		Singleton<UIManager>.Instance.CreateConfirm (UIDefine.CONFIRM_TYPE.NORMAL, 416,
			() => {
				Singleton<NetSender>.Instance.CS_ARENA_INFO (4);
			}, null, 1);
	}

	/// <summary>
	/// Destroys the matching view, the hero chooser and all card-group entries, restores the look
	/// label and stops the animator. The next ArenaStatus call rebuilds whatever it needs.
	/// </summary>
	private void SetUIactive () {
		if (m_objMatchingArena != null) {
			DestroyImmediate(m_objMatchingArena);
		}
		if (m_objChoseArenaHero != null) {
			DestroyImmediate(m_objChoseArenaHero);
		}
		if (m_listObjCardGroup.Count != 0) {
			for (int _i = 0; _i < m_listObjCardGroup.Count; _i++) {
				DestroyImmediate(m_listObjCardGroup[_i]);
			}
			m_listObjCardGroup.Clear();
		}

		m_labLook.text = LOOK_CARD;
		m_aniLayoutArena.enabled = false;
	}

	public void ReturnToStart() {
		// Rebind resets the animator before it is disabled. The reward panel is hidden, and status
		// -1 is applied, which reopens the purchase popup only while m_getRewardType is OVER.
		m_aniLayoutArena.Rebind ();
		m_aniLayoutArena.enabled = false;
		MGUtility.GetObj (m_obj, "MainWidget/RewardStartPanel").SetActive (false);
		ArenaStatus (-1);
	}
}

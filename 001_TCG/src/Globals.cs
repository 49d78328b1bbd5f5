/*
 * Holds the game's global client state in one persistent MonoBehaviour, reached through Instance,
 * which Awake sets after marking the object to survive scene loads. Awake builds the per-player
 * data objects and managers and registers data modules with the global repository. Logout restarts
 * the game and then calls Reset, which clears or rebuilds that state; OnLoginComplete later
 * re-registers shop events on the rebuilt ShopMgr. Update drives the input, network, teaching,
 * effect, UI and timer singletons each frame and polls red points about once a second. Platform
 * callbacks arrive as comma-separated strings in AndroidCallBack, which routes purchase, login,
 * bind and logout events.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

using UnityEngine;
using DG.Tweening;

/// <summary>
/// 游戏基本数据表
/// </summary>
[AddComponentMenu("M/Globals")]
public class Globals : MonoBehaviour 
{
	/// <summary>
	/// Renders the UI camera into an offscreen texture and reads that region back. It then restores
	/// the camera and the active render texture and writes a PNG under the data path. Each call
	/// overwrites the same file.
	/// </summary>
	[System.Obsolete]
	public void ScreenShot()
	{
		Camera UiCamera = NGUITools.FindCameraForLayer(22);
		Rect region = new Rect(0, 0, 640, 1136);
		RenderTexture rdTexture = new RenderTexture((int)region.width, (int)region.height, 0);
		// The target texture must be set before Render, and RenderTexture.active must be set
		// before ReadPixels, because ReadPixels copies from whichever render texture is active at
		// that moment.
		UiCamera.targetTexture = rdTexture;
		UiCamera.Render();
		RenderTexture.active = rdTexture;

		Texture2D Img = new Texture2D((int)region.width, (int)region.height, TextureFormat.RGB24, false);
		Img.ReadPixels(region, 0, 0); //跟平时保存纹理的步骤类似    
		Img.Apply();

		// Clearing both references lets the camera draw to the screen again, and the render
		// texture is no longer active by the time it is destroyed.
		UiCamera.targetTexture = null;
		RenderTexture.active = null;
		GameObject.Destroy(rdTexture);

		byte[] bytes = Img.EncodeToPNG();
		string filename = Application.dataPath + "/Screenshot.png";
		File.WriteAllBytes(filename, bytes);
		Debug.Log(string.Format("截屏了一张照片: {0}", filename));
	}

	/// <summary>
	/// Teardown runs in order: stop audio, clear the global data repository, notify the network
	/// layer, empty the UI stack, destroy the named scene objects, and finally switch to the
	/// startup scene. This object and its data survive; Logout calls Reset afterwards to clear
	/// them.
	/// </summary>
	public void RestartGame()
	{
		//关闭 语音和音效 //这样关闭背景音乐 好一点
		Singleton<SoundManager>.Instance.StopBGM();
		Singleton<SoundManager>.Instance.StopCV();
        // 清理全局数据 
		TCG.DataRepository.GlobalRepo.Clear();

		Singleton<NetManager>.Instance.OnRestartGame();

		// 清除UI堆栈
		Singleton<UIManager>.Instance.Clear(true);

		// 销毁显示的游戏数据 清除全局脚本
		GameObject globalScript = GameObject.Find("GlobalObject");
		// GameObject.Find returns null when no object has that name, so each null check lets a
		// repeated restart skip objects that are already gone.
		if (globalScript != null){
			GameObject.Destroy(globalScript);
		}

		// 销毁UI根 但不销毁静态的UI资源
        GameObject uiroot = GameObject.Find("UIRoot");
        if (uiroot != null)
        {
            GameObject.Destroy(uiroot);
        }

		GameObject glob_texts = GameObject.Find("Texts");
		if (glob_texts != null) {
			GameObject.Destroy(glob_texts);
		}

		Singleton<SceneManager>.Instance.ChangeScene(SceneManager.SCENE_TYPE.SCENE_TYPE_STARTUP);
	}

    public void Quit()
    {
        Application.Quit();
    }

	[SerializeField] public GameDefine.GAME_STATUS m_gameStatus;
	[SerializeField] public UIDefine.UIEventType m_eventType;		// UIEventType
	[SerializeField] public bool m_bIsPlayMainUIAniEnd;
	/// <summary>
	/// Set back to 0 by Reset.
	/// </summary>
	[SerializeField] public int m_stairResetcount = 0; 		//保存幻想之门里 重置的次数

	public int nUIStayStartTime = 0;

    /// <summary>
    /// Keys 0 and 1 are seeded with false by ResetTypeDelay, which matches the capacity of 2.
    /// </summary>
    public readonly Dictionary<int, bool> m_dicTypeDelay = new Dictionary<int, bool>(2);


	/// <summary>
	/// The m is record.   已经改成录制状态了  
	/// </summary>
	public bool m_isRecord = false;

	/// <summary>
	/// one 卡牌背包（已经拥有的卡牌）
	/// </summary>
	private readonly List<int> _havecardbag = new List<int>();
	/// <summary>
	/// The bag lists are readonly and exposed only through getters, so callers can change their
	/// contents but cannot replace them; Reset empties them in place, so references held elsewhere
	/// stay valid.
	/// </summary>
	private readonly List<int> _havenewcardbag = new List<int>();
	public readonly UniRx.ReactiveCollection<int> ReactCardBag = new UniRx.ReactiveCollection<int>();
    public readonly UniRx.ReactiveCollection<int> ReactNewCardBag = new UniRx.ReactiveCollection<int>();
	public List<int> m_havecardbag {get { return _havecardbag; }}
	public List<int> m_havenewcardbag {get { return _havenewcardbag; }}

    /// <summary>
    /// one 幻想之门奖励的卡牌包
    /// </summary>
    public List<List<int>> m_cardbagreward = new List<List<int>>();

    /// <summary>
    /// 每日商店数据
    /// </summary>
    public readonly List<int> m_stairshopData = new List<int>();

	/// <summary>
	/// 通过锻造得到的 尚未建造的建筑box
	/// mode是box 需要确认才能建造的
	/// </summary>
	public List<int> m_readyBuild = new List<int>();

	/// <summary>
	/// 是否已经在地图上创建的建筑box
	/// </summary>
	public List<int> m_haveBuild = new List<int>();


	/// <summary>
	/// 成就系统信息
	/// </summary>
	public QuestInfo m_questInfo {get; private set;}

	public NotifyInfo m_notifyInfo {get; private set;}
    
    /// <summary>
	/// 社交系统
	/// </summary>
	public SocialMgr m_socialMgr {get; private set;}


	public FavorData m_favorInfo {get; private set;}

	public CutSceneMgr m_cutSceneMgr{get; private set;}

    public MailMgr m_MailMgr { get; private set; }
    public TCG.RankMgr m_RankMgr{get; private set;}
    /// <summary>
    /// Filled by AndroidCallBack on a login-success process only when the callback carries a third
    /// field.
    /// </summary>
    public string m_37LoginParam = string.Empty; // 371登临签名
	public AdvanceRewardMgr m_AdvanceRewardMgr{get; private set;}
	public SevenBagMgr m_SevenBagMgr{get; private set;}
	public AdvertiseMgr m_AdvertiseMgr{get; private set;}
	public ShopMgr m_ShopMgr{get; private set;}
    public VipMgr m_vipMgr{get; private set;} //VIPdata
	public ActivityMgr m_ActivityMgr { get; private set; }
    public BattleReplayMgr m_BattleReplayMgr { get; private set; }

	public CoroutineMgr Coroutine{get;private set;}
	public AsyncLoadManager AsynLoadMgr{get;private set;}
	//other/////////////////////////////////////////////////////////////////////////////////
	/// <summary>
	/// 契约之书的 委托
	/// </summary>
	public delegate void DelegateMethod(tcgNetwork.S2C_StairInfo info);
	public DelegateMethod delegateMethod;
	public tcgNetwork.S2C_StairInfo stairInfo;

	/// <summary>
	/// 任务信息更新的委托
	/// </summary>
	public delegate void QuestDelegate(tcgNetwork.S2C_SyncGoods info);
	public QuestDelegate questDelegate;
	public tcgNetwork.S2C_SyncGoods questInfo;
	/// <summary>
	/// 广播录像信息队列
	/// </summary>
	public Queue<Packet> record_Queue;
    
	//other///////////////////////////////////////////////////////////////////////////

	/// <summary>
	/// My instance.  调用放
	/// </summary>
	private static Globals ms_instance;

	/// <summary>
	/// Gets the instance.
	/// </summary>
	/// <value>The instance.</value>
	public static Globals Instance
	{
		// Null until Awake has run on the scene's Globals object.
		get { return ms_instance;}
	}

    public string Language = string.Empty;

    public string gpname = string.Empty;
    public bool isGPbind = false;
    public string fbname = string.Empty;
    public bool isFBbind = false;


	public UserData m_userData {get; private set;}
	public UserCardGroupData m_userCardGroupData {get; private set;}
    public UserEquipData m_userEquipData {get; private set;}
	/// <summary>
	/// The m arena data.
	/// </summary>
    public ArenaData m_arenaData { get; private set; }
	public ItemsBag m_Items{get; private set;}
	/// <summary>
	/// 卡牌商店CD
	/// </summary>
	public UserCardShopCD m_userCardShopCD{get; private set;}

	private float m_chestTimer;

	/// <summary>
	/// 限时宝箱截止时间
	/// </summary>
	public long m_chestEndTime{get; private set;}
	/// <summary>
	/// 限时宝箱ID
	/// </summary>
	public int m_limitChestID{get; private set;}
	
	/// <summary>
	/// Converts the stored end timestamp, passing 8 to TimeStamp2DateTime, and compares it with
	/// TimeMgr.CurrentDateTime. It is true only once the current time is strictly later than that
	/// end time.
	/// </summary>
	public bool m_limitChestTimeOut{
		get
		{
			DateTime chestEndtime = TimeUtility.TimeStamp2DateTime(m_chestEndTime, 8);
			DateTime timenow = TimeMgr.CurrentDateTime;
			if(timenow > chestEndtime)
				return true;
			return false;
		}
	}
	/// <summary>
	/// 是否有一次性限时宝箱
	/// </summary>
	public bool m_hadLimitChest
	{
		// True only for an id with no end time: SetLimitChestInfo(5, 0) gives true, while any
		// non-zero end time or an id of 0 gives false.
		get{ return ((m_chestEndTime == 0) && (m_limitChestID != 0));}
	}

	/// <summary>
	/// On resume, pending local notifications are cancelled. In an arena or PvP battle, a pause
	/// that lasted at least the configured reconnect time sends the game to the reconnect scene;
	/// otherwise time is resynced. For example, with a reconnect time of 30, a pause at 100 and a
	/// resume at 135 gives 35 &gt;= 30, so the game reconnects. On pause, the start time is
	/// recorded, and offline reminders are scheduled once login has finished.
	/// </summary>
	private void OnApplicationPause(bool pause)
	{
		//app活动的时候
		if(!pause)
		{
			LocalNotification.CancelAllNotifications();

			//断线重连
			if(BattleData.Instance.m_battleType == BATTLE_TYPE.BATTLE_ARENA ||
				BattleData.Instance.m_battleType == BATTLE_TYPE.BATTLE_PVP
				)
			{
				// PauseTime > 0 means a pause was actually recorded; without it, a resume with no
				// prior pause could trigger a reconnect.
				float reconnecttime = GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.BATTLE_RECONNECT_TIME);
				if(TimeMgr.PauseTime > 0 && (Time.realtimeSinceStartup - TimeMgr.PauseTime) >= reconnecttime
					&& Instance.m_gameStatus == GameDefine.GAME_STATUS.GAME_STA_BATTLE )
				{			
					Singleton<SceneManager>.Instance.ChangeScene(SceneManager.SCENE_TYPE.SCENE_TYPE_BAT_RECONNECT);
				}
				else
				{
					try 
					{
						// SyncTime throws if the network module is not ready yet; that case is
						// only logged, so resuming never fails here.
						TimeMgr.SyncTime();
					}
					catch(Exception)
					{
						LogMgr.Log("NetWork module doesn't inited.",LogType.Warning);
					}
				}
			}
		}
		else 
		{
			TimeMgr.PauseTime = Time.realtimeSinceStartup;
            if (m_userData.m_bIsLoginEnd)
            {
                // TimeSpan(0,0,s) takes hours, minutes and seconds, so 1*24*3600 = 86400 seconds
                // is one day; the next two calls use three and seven days.
                LocalNotification.SendNotification(LocalNotification.NOTIF_ID.OFFLINE_ONE_DAY, new TimeSpan(0,0,1*24*3600), MessageManager.Instance.GetMessageInfo(610), MessageManager.Instance.GetMessageInfo(614));
                LocalNotification.SendNotification(LocalNotification.NOTIF_ID.OFFLINE_THREE_DAY, new TimeSpan(0, 0, 3 * 24 * 3600), MessageManager.Instance.GetMessageInfo(610), MessageManager.Instance.GetMessageInfo(615));
                LocalNotification.SendNotification(LocalNotification.NOTIF_ID.OFFLINE_SEVEN_DAY, new TimeSpan(0, 0, 7 * 24 * 3600), MessageManager.Instance.GetMessageInfo(610), MessageManager.Instance.GetMessageInfo(616));

                EventManager.SendEvent(GameEvent.EventType.GAME_LOCALNOTIFICATION);
            }
	    }

	}

	/// <summary>
	/// Order matters. Instance is assigned before anything else can read it, the helpers are added
	/// to this persistent object, and the data objects exist before Start runs the startup
	/// coroutine. The battle-connect handler registered at the end is removed in OnDestroy.
	/// </summary>
	private void Awake()
	{
		// 切换场景不销毁此脚本  用于初始化数据
        DontDestroyOnLoad(gameObject);

        // 初始化多国语言设置.
        InitLanguage();

		enabled = true;
		gameObject.isStatic = true;

		ms_instance = this;//注意：根据MONO设计模式，在enable为true的情况下这里才会执行

		// Added as components of this object, so the coroutine and async-load helpers survive
		// scene changes along with it.
		Coroutine = gameObject.AddComponent<CoroutineMgr>();
		AsynLoadMgr = gameObject.AddComponent<AsyncLoadManager>();
		//网络数据表初始化
		m_Items = new ItemsBag();
		m_userData = new UserData ();
		m_userCardGroupData = new UserCardGroupData();
		m_userEquipData = new UserEquipData ();
		m_userCardShopCD = new UserCardShopCD ();
		m_arenaData = new ArenaData();
		m_questInfo = new QuestInfo();
		m_notifyInfo = new NotifyInfo();
		m_socialMgr = new SocialMgr();
		m_favorInfo = new FavorData();
		m_cutSceneMgr = new CutSceneMgr ();
        m_MailMgr = new MailMgr();
		m_RankMgr = new TCG.RankMgr ();
		m_AdvanceRewardMgr = new AdvanceRewardMgr();
		m_SevenBagMgr = new SevenBagMgr();
		m_AdvertiseMgr = new AdvertiseMgr ();
		m_ShopMgr = new ShopMgr ();
		m_vipMgr = new VipMgr ();
		m_ActivityMgr = new ActivityMgr();
		m_BattleReplayMgr = new BattleReplayMgr();
		// 向数据仓库中注册一些通用的data module
		TCG.DataRepository.GlobalRepo.RegisterDataModule<TCG.PlayerGuildModule>();
		TCG.DataRepository.GlobalRepo.RegisterDataModule<TCG.GuildSearchModule>();
		TCG.DataRepository.GlobalRepo.RegisterDataModule<TCG.GuildDetailModule>();
		TCG.DataRepository.GlobalRepo.RegisterDataModule<TCG.PlayerWatchData>();
		TCG.DataRepository.GlobalRepo.RegisterDataModule<TCG.ADData>();
		TCG.DataRepository.GlobalRepo.RegisterDataModule<TCG.RedPointModule>();
		TCG.DataRepository.GlobalRepo.RegisterDataModule<LoginServerData>();
		TCG.DataRepository.GlobalRepo.RegisterDataModule<TCG.RecommendDeckModule>();
		TCG.DataRepository.GlobalRepo.RegisterDataModule<TCG.DeckDetailData>();
		TCG.DataRepository.GlobalRepo.RegisterDataModule<TCG.CardReplaceData>();
		TCG.DataRepository.GlobalRepo.RegisterDataModule<TCG.TreasureChestData>();
		TCG.DataRepository.GlobalRepo.RegisterDataModule<TCG.ScenarioDataModule>();
		TCG.DataRepository.GlobalRepo.RegisterDataModule<TCG.NewCardReplaceData>();
		TCG.DataRepository.GlobalRepo.RegisterDataModule<TCG.GuildBossInfoModule>();

		// 重置挨打数据
		ResetTypeDelay();
        LogMgr.Init("common", "1.0.0", "default");

		//连接战斗服务器
		EventManager.RegisterEvent (GameEvent.EventType.NETWORK_CONNECT_BATTLE_OK, OnConnectBattleOKHandle, false);

	}

/// <summary>
/// On first launch the code is derived from the system language and saved to PlayerPrefs; later
/// launches read the saved value, so a choice made through SetLanguage wins. For example, a German
/// system with no saved value stores "DE". Languages not listed fall back to "EN".
/// </summary>
public void InitLanguage()
{
    if(string.IsNullOrEmpty(PlayerPrefs.GetString("language")))
    {
        if(Application.systemLanguage == SystemLanguage.English || Application.systemLanguage == SystemLanguage.ChineseSimplified)
            Language = "EN";
        else if(Application.systemLanguage == SystemLanguage.Chinese)
            Language = "ZH_CN";
        else if(Application.systemLanguage == SystemLanguage.French)
            Language = "FR";
        else if(Application.systemLanguage == SystemLanguage.German)
            Language = "DE";
        else 
            Language = "EN";

		PlayerPrefs.SetString("language", Language);
    }
    else
        Language = PlayerPrefs.GetString("language");
}  

/// <summary>
/// Only stores the code and updates the field; nothing here refreshes text that is already
/// displayed.
/// </summary>
public void SetLanguage(string lan)
{
    PlayerPrefs.SetString("language", lan);
    Language = lan;
}

/// <summary>
/// Runs after Awake. The startup coroutine is hosted on this persistent object, so it keeps running
/// across scene loads.
/// </summary>
private void Start()
	{
		LogMgr.Log("New Game Start_________________________________", LogType.Log);
		StartCoroutine( Singleton<Startup>.Instance.Start() );
	}

	/// <summary>
	/// Passes each intermediate volume value on as a SOUND_FADING event.
	/// </summary>
	private void OnBGMUpdate_4iTween(float newVolume)
	{
		EventManager.SendEvent(GameEvent.EventType.SOUND_FADING, newVolume);
	}
		
/// <summary>
/// Platform logout happens only when the user asked for it; SDK-initiated logouts come through
/// doLogout with false. Disconnecting and restarting happen only while logged in, but Reset runs in
/// every case.
/// </summary>
public void Logout(bool isUserAsked = true)
{
	if (m_userData.IsLogin) {
		if (isUserAsked) {
			Singleton<PlatformManager>.Instance.LogoutServer ();
		}
		Singleton<NetManager>.Instance.Disconnect ();
		Instance.RestartGame();
	}

	Reset();
}

	IEnumerator doLogout()
	{
		// Defers the logout by 0.1 seconds of scaled time, so it runs after the AndroidCallBack
		// that started it has returned.
		yield return new WaitForSeconds(0.1f);
		Instance.Logout(false);
	}

#region 限时宝箱
	/// <summary>
	/// Keeps the cached chest id in the user's common pairs in sync. If nothing is cached, the id
	/// is simply stored. If the cached id differs, for example cached "3" and a new 5, then "5" is
	/// stored and the tip flag is set to "1". The same id leaves both values untouched, so a tip
	/// flag that was already cleared stays cleared.
	/// </summary>
	public void SetLimitChestInfo(int limitChestID, long chestEndTime)
	{
		m_chestEndTime = chestEndTime;
		m_limitChestID = limitChestID;

		string strLimitChest = Instance.m_userData.GetCommonPair(UserData.COMMON_PAIR_KEY.CHEST_LIMIT_ID);
		if(string.IsNullOrEmpty(strLimitChest))
		{
			Instance.m_userData.SetCommonPair(UserData.COMMON_PAIR_KEY.CHEST_LIMIT_ID, limitChestID.ToString(), true);
		}
		else
		{
			// 如果限时宝箱与缓存id不一致
			int curLimitChestID = int.Parse(Instance.m_userData.GetCommonPair(UserData.COMMON_PAIR_KEY.CHEST_LIMIT_ID));
			if(curLimitChestID != limitChestID)
			{
				Instance.m_userData.SetCommonPair(UserData.COMMON_PAIR_KEY.CHEST_LIMIT_ID, limitChestID.ToString(), true);
				Instance.m_userData.SetCommonPair(UserData.COMMON_PAIR_KEY.CHEST_LIMIT_TIP, "1", true);
			}
		}
	}
#endregion

/// <summary>
/// Lists and the core user data objects are cleared in place, while most managers are replaced with
/// fresh instances. Guild and chest modules are cleared only if they are registered in the
/// repository.
/// </summary>
public void Reset () 
{
	m_dicTypeDelay.Clear ();

	_havecardbag.Clear();
	_havenewcardbag.Clear();
	m_cardbagreward.Clear ();
	m_stairshopData.Clear ();
	m_stairResetcount = 0;
	nUIStayStartTime = 0;
	m_readyBuild.Clear ();
	m_haveBuild.Clear ();

	m_userData.Clear ();
	m_userCardGroupData.Clear();
    m_userEquipData.Clear ();
    m_arenaData.Clear();
	m_Items.Clear ();

	// 清除充值数据
	Singleton<PurchaseMgr>.Instance.Clear();

	// 清理mainmenu伙伴加载数据
	ModuleGIMainMenu.Instance.Clear();

	// The Clear at the top emptied the dictionary; this puts keys 0 and 1 back as false, so
	// indexed reads by those keys do not throw.
	ResetTypeDelay ();
	//清楚工会系统
	if (TCG.DataRepository.GlobalRepo.FetchDataModule<TCG.PlayerGuildModule> () != null)
		TCG.DataRepository.GlobalRepo.FetchDataModule<TCG.PlayerGuildModule> ().QuitGuild ();
	if (TCG.DataRepository.GlobalRepo.FetchDataModule<TCG.GuildSearchModule> () != null)
		TCG.DataRepository.GlobalRepo.FetchDataModule<TCG.GuildSearchModule> ().Clear ();
	if (TCG.DataRepository.GlobalRepo.FetchDataModule<TCG.TreasureChestData> () != null)
		TCG.DataRepository.GlobalRepo.FetchDataModule<TCG.TreasureChestData> ().Clear ();
	if (TCG.DataRepository.GlobalRepo.FetchDataModule<TCG.NewCardReplaceData>() != null)
	{
		TCG.DataRepository.GlobalRepo.FetchDataModule<TCG.NewCardReplaceData>().Clear();
	}
	// The old ShopMgr's events are unregistered before it is rebuilt; OnLoginComplete registers
	// them on the new instance.
	m_ShopMgr.UnReigstEvent();
	m_ShopMgr = new ShopMgr (); 
	m_AdvanceRewardMgr.Dispose();
	m_userCardShopCD = new UserCardShopCD ();
	m_questInfo = new QuestInfo();
	m_notifyInfo = new NotifyInfo ();
	m_socialMgr = new SocialMgr ();
	m_favorInfo = new FavorData ();
	m_cutSceneMgr = new CutSceneMgr ();
	m_MailMgr = new MailMgr ();
	m_RankMgr = new TCG.RankMgr ();
	m_SevenBagMgr = new SevenBagMgr ();
	m_AdvertiseMgr = new AdvertiseMgr ();
	m_vipMgr = new VipMgr ();
	m_ActivityMgr = new ActivityMgr (); 
    m_BattleReplayMgr = new BattleReplayMgr(); 
	Singleton<UIManager>.Instance.Clear (true);
	Singleton<TeachManager>.Instance.Clear ();
    Singleton<NetSender>.Instance.Reset ();
	
}

/// <summary>
/// Chooses between resuming a battle and starting one. The reconnect flag is cleared before the
/// request, so another connect event does not resend it. A reconnect error below 0 closes the
/// battle server and asks for a balance. Success, like a fresh start, marks the game as in battle
/// and requests the battle server time.
/// </summary>
private void OnConnectBattleOKHandle(object[] args)
{

	if (m_userData.m_bIsBatReConnect ) {
		m_userData.m_bIsBatReConnect = false;
		Singleton<NetSender>.Instance.C2S_BATTLE_RECONNECT (m_userData.m_nUserID, (int err) => {
			if (err < 0) {
				//----关闭战斗服务器-----
				Singleton<NetManager>.Instance.CloseBattleSer();
				//--------------
				Singleton<NetSender>.Instance.CS_BALANCE ();
			} else {
                Instance.m_gameStatus = GameDefine.GAME_STATUS.GAME_STA_BATTLE;
				Singleton<NetSender>.Instance.C2S_RequestBatServerTime (null);
			}
		});
	} else {
        // m_strRoomType must match a member name of BATTLE_TYPE, because Enum.Parse throws on an
        // unknown name.
        BattleData.Instance.m_battleType = (BATTLE_TYPE)Enum.Parse(typeof(BATTLE_TYPE), Instance.m_userData.m_strRoomType);
		Instance.m_gameStatus = GameDefine.GAME_STATUS.GAME_STA_BATTLE;
		Singleton<NetSender>.Instance.CS_ReqStartBattle ();
		Singleton<NetSender>.Instance.C2S_RequestBatServerTime (null);
	}
}

	/// <summary>
	/// Escape is ignored outside the battle and main scenes and while teaching is active.
	/// ClickAndroidBackBtn then also ignores the battle scene, so only the main scene actually goes
	/// back a view.
	/// </summary>
	private void Update()
	{
		if (Input.GetKeyDown (KeyCode.Escape)) {
			if (Singleton<SceneManager>.Instance.getCurSceneType () == SceneManager.SCENE_TYPE.SCENE_TYPE_BATTLE||
                Singleton<SceneManager>.Instance.getCurSceneType () == SceneManager.SCENE_TYPE.SCENE_TYPE_MAIN) {
				if(!BattleMain.m_bIsHaveTeach)
				{
					LogMgr.Log ("Press KeyCode.Escape", LogType.Log);
					ClickAndroidBackBtn ();
				}
			}
		}

		// Ticks each singleton once per frame from this one object, in the order shown.
		TCGInput.InputManager.Instance.Update ();
		Singleton<NetManager>.Instance.Update ();
		Singleton<TeachManager>.Instance.Update ();
		EffectManager.Inatance.Update ();
		FightNumManager.Inatance.Update ();
		Singleton<UIManager>.Instance.Update();


		//更新Timer 
		TCGTimer.Timer.Update();

		#region 检测红点

        CheckRedPoint();
		#endregion//检测红点
    }

	private void ClickAndroidBackBtn(){

		if (Singleton<SceneManager>.Instance.getCurSceneType() == SceneManager.SCENE_TYPE.SCENE_TYPE_BATTLE) {
			return;
		}
    Singleton<UIManager>.Instance.BackToPreviousView ();
    }

	/// <summary>
	/// Checks the RedPoint,检查红点.
	/// </summary>
	private float during = 1.1f;//检查红点的时间间隔
	/// <summary>
	/// during starts at 1.1, so the first call checks right away. It then gathers deltaTime until
	/// it reaches 1; at 60 fps that is about 60 frames between checks. The PvP quick-bar red point
	/// is derived from the three city types and is updated only when IsChangeShowStatus reports a
	/// change.
	/// </summary>
	private void CheckRedPoint()
	{
		if(during < 1f) 
		{
			during+= Time.deltaTime;
			return;
		}

		TCG.RedPointModule redPoint = TCG.DataRepository.GlobalRepo.FetchDataModule<TCG.RedPointModule>();
		int nChangeState;
		TCG.RedPointData.Type[] target = new[]
		{
			TCG.RedPointData.Type.City_Gal,
			TCG.RedPointData.Type.City_GiftReward,
			TCG.RedPointData.Type.City_Mail,
		};

		if (redPoint.IsChangeShowStatus (TCG.RedPointData.Type.QuickBar_Pvp, target, out nChangeState)) {
			TCG.RedPointData data = new TCG.RedPointData(TCG.RedPointData.Type.QuickBar_Pvp, 0, nChangeState);
			redPoint.UpdateRedPointData(data);
		}

        //other
        m_userCardShopCD.CheckRedPoint();

		during = 0;
	}

	/// <summary>
	/// Disconnects, restores automatic IME composition, and removes the handler that Awake
	/// registered.
	/// </summary>
	private void OnDestroy()
	{
		LogMgr.OnDestroy ();
		Singleton<NetManager>.Instance.Disconnect ();
		Input.imeCompositionMode = IMECompositionMode.Auto;

		EventManager.UnRegisterEvent (GameEvent.EventType.NETWORK_CONNECT_BATTLE_OK, OnConnectBattleOKHandle);
	}

	/// <summary>
	/// 重置挨打类型 初始化
	/// </summary>
	private void ResetTypeDelay()
	{
		// Seeds exactly keys 0 and 1.
		for(int i=0; i<2; i++)
		{
			m_dicTypeDelay[i] = false;
		}
	}
	// 设置游戏当前运行速率，（目前为倍速）
	public void SetGameRate(GameDefine.GameRate rate)
	{
		// The enum value, cast to int, indexes RateMap, so RateMap needs an entry at every
		// GameRate value.
		Time.timeScale = GameDefine.RateMap[(int)rate];
	}

	/// <summary>
	/// Setting m_bIsLoginEnd turns on the offline reminders in OnApplicationPause. RegistEvent
	/// pairs with the UnReigstEvent in Reset, so each ShopMgr instance is registered once per
	/// login.
	/// </summary>
	public void OnLoginComplete(bool bIsNewChar)
	{
		m_userData.m_bIsLoginEnd = true;


		TCG.PlayerGuildModule pmodule = TCG.DataRepository.GlobalRepo.FetchDataModule<TCG.PlayerGuildModule>();
		if(pmodule != null)
		{
			pmodule.SortChatContent();
		}

	    TCG.NewCardReplaceData newcardModule = TCG.DataRepository.GlobalRepo.FetchDataModule<TCG.NewCardReplaceData>();
	    if (newcardModule != null)
	    {
	        newcardModule.Init();
	    }

		Globals.Instance.m_ShopMgr.RegistEvent();
    }

	/// <summary>
	/// Expects "type,process[,extra]". The first field is parsed with Enum.Parse, so it may be
	/// either a member name or its number. Input with fewer than two fields is logged and ignored.
	/// For example, "SDK37_Process,37_LOGIN_SUC,xyz" stores "xyz" in m_37LoginParam. Fields after
	/// the third are not read.
	/// </summary>
	public void AndroidCallBack(string strParam)
	{
		LogMgr.Log("AndroidCallBack ====", LogType.Log);
		if (string.IsNullOrEmpty(strParam))
			return;

		string[] strArr = strParam.Split(',');
		if (strArr.Length < 2)
		{
			LogMgr.Log("AndroidCallBack param num less 2", LogType.Warning);
			return;
		}

		AndroidCallBackType callBackType = (AndroidCallBackType)Enum.Parse(typeof(AndroidCallBackType), strArr[0]);
		LoginServerData loginData = TCG.DataRepository.GlobalRepo.FetchDataModule<LoginServerData>();
		string strMsg = string.Empty;
		switch (callBackType)
		{
		case AndroidCallBackType.AliPay_Result:
		case AndroidCallBackType.WeChatPay_Result:
			{
				string strResult = strArr[1];
				// The callback type, cast to int (1 or 2), tells ConfirmPurchase which channel the
				// result came from.
				Singleton<PurchaseMgr>.Instance.ConfirmPurchase((int)callBackType, strResult);
			}
			break;
		case AndroidCallBackType.SDK37_Process:
			{
				string strProcess = strArr[1];
				switch (strProcess)
				{
				case "DEBUG_MODE":
					LogMgr.SetDebugMode(true);
					break;
				case "37_INIT_SUC":
					break;
				case "37_QUIT":
					Application.Quit();
					break;
				case "37_LOGIN_SUC":
					LogMgr.Log("37_LOGIN_SUC strArr.Length = " + strArr.Length, LogType.Log);
					LogMgr.Log("strParam received", LogType.Log);
					if (strArr.Length >= 3)
					{
						Instance.m_37LoginParam = strArr[2];
					}
					LogMgr.Log("Globals.Instance.m_37LoginParam set = " + !string.IsNullOrEmpty(Instance.m_37LoginParam), LogType.Log);
					break;
				case "37_LOGIN_CANCEL":
					Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, 1052, null, null, 1);
					break;
				case "37_LOGIN_FALIED":
					Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, 1053, null, null, 1);
					break;
				case "37_ACCOUNTSWITCH_SUC":
				case "37_LOGOUT_SUC":
					StartCoroutine(doLogout());
					break;
				case "GoogleBindSucc":
					isGPbind = true;
					if (strArr.Length >= 3)
					{
						// When there is no third field, strMsg stays empty and the dialog below is
						// shown with empty text.
						gpname = strArr[2];
						strMsg = MessageManager.Instance.GetMessageInfo(9301);
					}
					// SendMessage tells the login template, if it exists, that binding succeeded.
					if (GameObject.Find("TemplateLoginAndRegister") != null)
					{
						GameObject.Find("TemplateLoginAndRegister").SendMessage("BindGP");
					}
					Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, strMsg, null, null, 1);
					break;
				case "FacebookBindSucc":
					isFBbind = true;
					if (strArr.Length >= 3)
					{
						fbname = strArr[2];
						strMsg = MessageManager.Instance.GetMessageInfo(9300);
					}
					if (GameObject.Find("TemplateLoginAndRegister") != null)
					{
						GameObject.Find("TemplateLoginAndRegister").SendMessage("BindFB");
					}
					Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, strMsg, null, null, 1);
					break;
				case "FacebookBindFail":
				case "GoogleBindFail":
				case "GoogleUnBindFail":
				case "FacebookUnBindFail":
					if (strArr.Length >= 3)
					{
						Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, strArr[2], null, null, 1);
					}
					else
					{
						LogMgr.Log("BindFail has no message!", LogType.Log);
					}
					break;
				case "GoogleUnBindSucc":
				case "FacebookUnBindSucc":
				case "FacebookLoginSucc":
				case "GCLoginSucc":
				case "GGLoginSucc":
					StartCoroutine(doLogout());
					break;
				case "FacebookLoginFail":
				case "GCLoginFail":
				case "GGLoginFail":
					if (strArr.Length >= 3)
					{
						Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, strArr[2], null, null, 1);
					}
					else
					{
						LogMgr.Log("LoginFail has no message!", LogType.Log);
					}
					break;
				case "37_LOGOUT_FALIED":
					Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, 1054, null, null, 1);
					break;
				case "37_ACCOUNTSWITCH_FALIED":
					Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, 1055, null, null, 1);
					break;
				case "37_PAY":
					{
						string strPayResult = string.Empty;
						if (strArr.Length >= 3)
						{
							strPayResult = strArr[2];
						}
						Singleton<PurchaseMgr>.Instance.ConfirmPurchase((int)AndroidCallBackType.SDK37_Process, strPayResult);
					}
					break;
				case "37_PRICE":
					{
						// Spaces are removed, entries are split on '#' and each entry on '='. For
						// example, "a=1.99 # b=2.99" gives {a:1.99, b:2.99}. A repeated tag keeps
						// its last price. Only deposits whose non-empty tag appears in the map get
						// a price.
						string strPrices = strArr[2].Replace(" ", string.Empty);
						Dictionary<string, string> dicPrice = new Dictionary<string, string>();
						string[] priceArr = strPrices.Split('#');
						for (int i = 0; i < priceArr.Length; i++)
						{
							string[] pair = priceArr[i].Split('=');
							dicPrice[pair[0]] = pair[1];
						}
						string strPrice = string.Empty;
						foreach (TCG.DepositModule deposit in Singleton<PurchaseMgr>.Instance.purchaseModule.diamonPurchaseModules.Value)
						{
							if (!string.IsNullOrEmpty(deposit.str37Tag.Value) && dicPrice.ContainsKey(deposit.str37Tag.Value))
							{
								strPrice = dicPrice[deposit.str37Tag.Value].ToString();
								deposit.str37Price.Value = strPrice;
							}
						}
					}
					break;
				}
			}
			break;
		case AndroidCallBackType.EMA_SDK_Process:
			{
				string strProcess = strArr[1];
				switch (strProcess)
				{
				case "EMA_INIT_SUC":
					break;
				case "EMA_QUIT":
					Application.Quit();
					break;
				case "EMA_LOGIN_SUC":
					break;
				case "EMA_LOGIN_CANCEL":
					Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, 1052, null, null, 1);
					break;
				case "EMA_LOGIN_FALIED":
					Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, 1053, null, null, 1);
					break;
				case "EMA_LOGOUT_SUC":
				case "EMA_ACCOUNTSWITCH_SUC":
					StartCoroutine(doLogout());
					// The deferred logout is only started here, so the user data is still intact
					// for the role-data submission that follows. That submission happens only when
					// both the real name and the current server name are present.
					if (!string.IsNullOrEmpty(Instance.m_userData.realName) && !string.IsNullOrEmpty(loginData.CurrServerInfo.name.Value))
					{
						string createTime = Instance.m_userData.GetCommonPair(UserData.COMMON_PAIR_KEY.CREATE_PLAYER_TIME);
						NativeUtil.Call("OnEMASubmitRoleData", Instance.m_userData.m_nUserID.ToString(), Instance.m_userData.realName, Instance.m_userData.m_nLv.ToString(), loginData.CurrServerInfo.id.Value.ToString(), loginData.CurrServerInfo.name.Value, 4.ToString(), createTime);
					}
					break;
				case "EMA_LOGOUT_FALIED":
					Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, 1054, null, null, 1);
					break;
				case "EMA_ACCOUNTSWITCH_FALIED":
					Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, 1055, null, null, 1);
					break;
				case "EMA_PAY":
					{
						string strPayResult = string.Empty;
						if (strArr.Length >= 3)
						{
							strPayResult = strArr[2];
						}
						Singleton<PurchaseMgr>.Instance.ConfirmPurchase((int)AndroidCallBackType.EMA_SDK_Process, strPayResult);
					}
					break;
				case "EMA_SHOW_GAMEMENU":
					if (Singleton<SceneManager>.Instance.getCurSceneType() == SceneManager.SCENE_TYPE.SCENE_TYPE_BATTLE ||
						Singleton<SceneManager>.Instance.getCurSceneType() == SceneManager.SCENE_TYPE.SCENE_TYPE_MAIN)
					{
						// The exit confirmation calls Quit and is offered only in the battle and
						// main scenes.
						Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.EXIT, 622, () => { Quit(); }, null, 1);
					}
					break;
				}
			}
			break;
		default:
			LogMgr.Log("AndroidCallBack Type error", LogType.Warning);
			break;
		}
	}

	/// <summary>
	/// The values 1–4 are what ConfirmPurchase receives and what AndroidCallBack accepts as the
	/// numeric form of the first field.
	/// </summary>
	private enum AndroidCallBackType
	{
		AliPay_Result = 1,
		WeChatPay_Result = 2,
		EMA_SDK_Process = 3,
		SDK37_Process = 4,
	}

	public enum CostType
	{
		CostType1 = 711001,
		CostType2 = 711002,
		CostType3 = 711003,
	}
	
	// The engine's message after a level has loaded: the battle scenes are built by SceneManager.
	private void OnLevelWasLoaded(int level)
	{
		Singleton<SceneManager>.Instance.OnLevelLoaded(Application.loadedLevelName);
	}
}

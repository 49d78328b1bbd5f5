/*
 * Runs the PVP matchmaking screen. Awake finds the widgets under fixed child paths, fills the
 * player's side from the chosen card group, and subscribes to the battle-start and stop-matching
 * events. Start then loads SceneBattle in the background with activation held back. The public
 * RandomRangHero shows placeholder opponents drawn from the matching config, and TrueEnemyHero
 * shows the real opponent from BattleData. After BATTLE_START, Update lets the battle scene
 * activate once the final matching animation has played through, while the stop-matching event
 * closes the battle connection and goes to the main scene.
 */
using System.Collections.Generic;
using UnityEngine;

public class LayoutPVPReady : MonoBehaviour {
    /// <summary>
    /// The card's alignment number is appended to this prefix, so alignment 2 gives
    /// "Card/CardBg/Alignment/HeadNormal_2".
    /// </summary>
    private const string HEAD_NORMAL_PATH = "Card/CardBg/Alignment/HeadNormal_";
    private const string CARD_IMAGE_NAME = "Card/CardBg/Alignment/Alignment_";
    /// <summary>
    /// The opaque icon and its alpha texture use the same strIcon name, one in each of these two
    /// folders.
    /// </summary>
    private const string ICON_IMAGE_NAME = "Card/CardIcon/";
    private const string ICON_IMAGE_ALPHA_NAME = "Card/CardIcon/Alpha/";

    /// <summary>
    /// Assigned in LoadScene, which Start launches; Update and ReturnBack use it to release the
    /// held scene activation.
    /// </summary>
    AsyncOperation async;

    private GameObject m_obj;
    
    
    private UnityEngine.Animator m_aniPVPMatching;        // PVP的动画


    private UITexture m_turEnemyIcon;               // 对手头像
    private UITexture m_turSelfIcon;                // 自己头像

    private UITexture m_turEnemyAlign;              // 对手的阵营方向
    private UITexture m_turSelfAlign;               // 自己阵营方向

    private UILabel m_labEnemyName;                 // 对手的名字
    private UILabel m_labSelfName;                  // 自己的名字

    private GameObject m_objBackBtn;

    private UITexture m_turSmallEnemyIcon;          // 对手下面的小头像
    private UITexture m_turSmallSelfIcon;           // 自己下面的小头像

    private GroupHeroData heroData = null;

    /// <summary>
    /// m_listMatching is the pool that placeholder opponents are drawn from, and m_listRemove holds
    /// entries already shown until the pool is refilled.
    /// </summary>
    List<MatchingInfo> m_listMatching = new List<MatchingInfo>();
    List<MatchingInfo> m_listRemove = new List<MatchingInfo>();

    private UITexture m_selfFrame;
    private UITexture m_enemyFrame;
    private UITexture m_selfHead;
    private UITexture m_enemyHead;
    private UITexture m_selfButtom;
    private UITexture m_enemyButtom;

    /// <summary>
    /// Counts draws since the last refill, running from 0 to 9.
    /// </summary>
    int m_nIndex = 0;

    /// <summary>
    /// Only OnBattleStartHandle sets this, and it gates the check in Update.
    /// </summary>
    bool m_isLoadOver = false;

    private void Awake() {
        m_obj = this.gameObject;

        m_aniPVPMatching = m_obj.GetComponent<Animator>();
        
        // 对手信息
        m_turEnemyIcon = MGUtility.GetCompt<UITexture>(m_obj, "MainWidget/EnemyHero/HeroIcon");
        m_labEnemyName = MGUtility.GetCompt<UILabel>(m_obj, "MainWidget/EnemyHero/HeroName/HeroNameLabel");

        m_turEnemyAlign = MGUtility.GetCompt<UITexture>(m_obj, "MainWidget/EnemyHero/HeroCardBack");

        // 自己的信息
        m_turSelfIcon = MGUtility.GetCompt<UITexture>(m_obj, "MainWidget/SelfHero/HeroIcon");
        m_labSelfName = MGUtility.GetCompt<UILabel>(m_obj, "MainWidget/SelfHero/HeroName/HeroNameLabel");

        m_turSelfAlign = MGUtility.GetCompt<UITexture>(m_obj, "MainWidget/SelfHero/HeroCardBack");

        // 下面小的头像
        m_turSmallEnemyIcon = MGUtility.GetCompt<UITexture>(m_obj, "Panel/Emerytk/EmeryIcon");
        m_turSmallSelfIcon = MGUtility.GetCompt<UITexture>(m_obj, "Panel/SelfTk/SelfIcon");

        m_selfFrame = MGUtility.GetCompt<UITexture>(m_obj, "MainWidget/SelfHero/Texture");
        m_enemyFrame = MGUtility.GetCompt<UITexture>(m_obj, "MainWidget/EnemyHero/Texture");

        m_selfHead = MGUtility.GetCompt<UITexture>(m_obj, "MainWidget/SelfHero/CardHead");
        m_enemyHead = MGUtility.GetCompt<UITexture>(m_obj, "MainWidget/EnemyHero/CardHead");

        m_selfButtom = MGUtility.GetCompt<UITexture>(m_obj, "MainWidget/SelfHero/AtkandDefFrame");
        m_enemyButtom = MGUtility.GetCompt<UITexture>(m_obj, "MainWidget/EnemyHero/AtkandDefFrame");
        m_objBackBtn = MGUtility.GetObj(m_obj, "BackBtn");

        // Init runs after every widget lookup because it writes into those widgets.
        UIEventListener.Get(m_objBackBtn).onClick = OnClickBack;

        Init();

        ListenEvent();

        Singleton<SoundManager>.Instance.PlayBGM("match");

        GameObject obj = MGUtility.GetObj(m_obj, "MainWidget/CVTrigger");
        UIEventListener.Get(obj).onClick = OnCVTrigger;
    }

    void Start() {
        Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniPVPMatching, "State", 1, true);

        StartCoroutine(LoadScene());
    }

    private void Init() {
        // Copies the config entries into this component's own list, so removals in RandomRangHero
        // change only this copy.
        for (int i  = 0; i < StaticData.GetDataList<MatchingInfo>(StaticData.DataType.DT_Matching_Config).Count; i++) {
            m_listMatching.Add(StaticData.GetDataList<MatchingInfo>(StaticData.DataType.DT_Matching_Config)[i]);
        }

        m_labSelfName.text = Globals.Instance.m_userData.strUserName;

        // Coming from the arena screen, the arena hero whose nID matches the arena hero id decides
        // the card group. Its nHeroID is written into m_nChoseCardGroupID, so both branches and
        // OnCVTrigger read the same field.
        if(Singleton<UIManager>.Instance.GetLastOpenLayout() == UIDefine.LAYOUT_TYPE.LayoutArenaUI) {
            List<ArenaHeroInfo> arenaList = StaticData.GetDataList<ArenaHeroInfo>(StaticData.DataType.DT_ArenaHero_Config);
            ArenaHeroInfo info = arenaList.Find((ArenaHeroInfo _info)=> {
                return _info.nID == Globals.Instance.m_arenaData.m_nHeroId;
            });

            ModuleGIMainMenu.Instance.m_nChoseCardGroupID = info.nHeroID;
            heroData = new GroupHeroData(ModuleGIMainMenu.Instance.m_nChoseCardGroupID);
        } else {
            heroData = new GroupHeroData(ModuleGIMainMenu.Instance.m_nChoseCardGroupID);
        }
        CardInfo hero_card;
        StaticData.ms_cardConfigDic.TryGetValue(heroData.m_heroinfo.nHeroCardId,out hero_card);
        
        // Uses the alpha-split shader so that SetMainTexture can pair the icon texture with a
        // separate alpha texture.
        m_turSelfIcon.shader = GameDefine.NGUI_SHADER_COLOR_ALPHA_SPLIT;
        UIWidget_Ext.SetMainTexture(m_turSelfIcon, Singleton<GameDataManager>.Instance.LoadObject<Texture2D>(hero_card.ICON_PNG), Singleton<GameDataManager>.Instance.LoadCardTextureAlpha(hero_card.nID + ""));

        m_selfFrame.mainTexture = LoadTexture(hero_card.FRAMEBG_PNG);
        m_selfHead.mainTexture = LoadTexture(hero_card.HEAD_PNG);
        m_selfButtom.mainTexture = LoadTexture(HEAD_NORMAL_PATH + hero_card.nAlignment);
        
        m_turSelfAlign.mainTexture = Singleton<GameDataManager>.Instance.LoadObject(hero_card.CARDBG_PNG) as Texture;

        m_turSmallSelfIcon.mainTexture = Singleton<GameDataManager>.Instance.LoadObject(heroData.m_strCircleIconName) as Texture;
        m_turSmallSelfIcon.MakePixelPerfect();
    }

    /// <summary>
    /// A null or empty path gives null, which leaves the widget without a texture instead of
    /// loading from an empty path.
    /// </summary>
    private Texture2D LoadTexture(string path) {
        if (string.IsNullOrEmpty(path)) {
            return null;
        }
        return Singleton<GameDataManager>.Instance.LoadObject<Texture2D>(path);
    }

    private void ListenEvent() {
        // Both handlers are unregistered in OnDestroy.
        EventManager.RegisterEvent(GameEvent.EventType.BATTLE_START, OnBattleStartHandle, false);

        EventManager.RegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_STOP_MATCHING, ReturnBack, false);
    }


    private void OnDestroy() {
        EventManager.UnRegisterEvent(GameEvent.EventType.BATTLE_START, OnBattleStartHandle);
        EventManager.UnRegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_STOP_MATCHING, ReturnBack);
    }

    /// <summary>
    /// Once battle start has arrived, this waits until layer 0 is in PVPAnimation3 with
    /// normalizedTime at or past 1. That means the first full pass of the clip is done, and only
    /// then is the battle scene allowed to activate.
    /// </summary>
    void Update() {
        if(m_isLoadOver) {
            if(m_aniPVPMatching.GetCurrentAnimatorStateInfo(0).IsName("PVPAnimation3")) {
                if(m_aniPVPMatching.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1) {
                    async.allowSceneActivation = true;
                }
            }
        }
    }

    private void OnCVTrigger(GameObject obj){
        int key = ModuleGIMainMenu.Instance.m_nChoseCardGroupID;
        // Unity's integer Random.Range excludes its maximum, so this picks 1 to 10, giving keys
        // "talk1" to "talk10" for the chosen card group.
        int index = Random.Range(1, 11);
        string Randomkey = "talk" + index;
        Singleton<SoundManager>.Instance.PlayCV(key, Randomkey);
    }

    private void OnClickBack(GameObject obj) {
        // In a friend battle the stop-matching event is raised locally with 0, so ReturnBack
        // leaves at once, and the battle is cancelled through the social manager. Otherwise only a
        // stop request goes to the server.
        if(BattleData.Instance.m_battleType == BATTLE_TYPE.BATTLE_FRIEND) {
            EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_STOP_MATCHING, new object[] { 0 });
            Globals.Instance.m_socialMgr.Net_CancelBattle(Globals.Instance.m_userData.m_nUserID);
        } else {
            Singleton<NetSender>.Instance.CS_ReqStopPVP();
        }
    }
    /// <summary>
    /// With activation off, the scene loads in the background but only switches once Update or
    /// ReturnBack sets allowSceneActivation to true.
    /// </summary>
    System.Collections.IEnumerator LoadScene() {
        async = Application.LoadLevelAsync("SceneBattle");
        async.allowSceneActivation = false;

        yield return async;
    }

    private void OnBattleStartHandle(params object[] args) {
        // Hiding the back button stops the player from cancelling once the battle has started.
        // Setting the flag lets Update begin watching for the end of the animation.
        m_objBackBtn.SetActive(false);
        Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniPVPMatching, "State", 2, true);
        m_isLoadOver = true;
        
    }

    /// <summary>
    /// 匹配动画的效果
    /// </summary>
    public void RandomRangHero() {

        // The integer Range excludes its maximum, so with 5 entries the index falls in 0 to 3. The
        // clamp turns any negative result into 0.
        int index = Random.Range(0, m_listMatching.Count - 1);
        index = index < 0?0:index;

        string strUrlIcon = ICON_IMAGE_NAME + m_listMatching[index].strIcon;
        string strUrlCard = ICON_IMAGE_ALPHA_NAME + m_listMatching[index].strIcon;
        string strUrlAlign = CARD_IMAGE_NAME + m_listMatching[index].nAlign.ToString();

        m_labEnemyName.text = MultiLanguageMgr.Instance.GetStr(m_listMatching[index].strName);
        m_turEnemyIcon.shader = GameDefine.NGUI_SHADER_COLOR_ALPHA_SPLIT;
        UIWidget_Ext.SetMainTexture(m_turEnemyIcon, Singleton<GameDataManager>.Instance.LoadObject<Texture2D>(strUrlIcon), Singleton<GameDataManager>.Instance.LoadObject<Texture2D>(strUrlCard));

        m_turEnemyAlign.mainTexture = Singleton<GameDataManager>.Instance.LoadObject(strUrlAlign) as Texture;
        
        // Moving the shown entry into m_listRemove keeps it from being drawn again until the next
        // refill.
        m_listRemove.Add(m_listMatching[index]);
        m_listMatching.Remove(m_listMatching[index]);

        // After ten draws every removed entry returns to the pool. For example, a 12-entry pool
        // shrinks to 2 and then goes back to 12.
        ++m_nIndex;
        if(m_nIndex >= 10) {
            m_nIndex = 0;
            for(int i = 0; i < m_listRemove.Count; i++) {
                m_listMatching.Add(m_listRemove[i]);
            }
            m_listRemove.Clear();
        }
    }

    /// <summary>
    /// 更新匹配到的对手
    /// </summary>
    public void TrueEnemyHero() {
        // The enemy's job id picks the enemy card group. If that group has no hero info, the
        // method returns early and the last placeholder opponent stays on screen.
        int jobId = BattleData.Instance.m_enemyData.m_nJob;
        GroupHeroData groupEnemy = new GroupHeroData(jobId);
        if(groupEnemy.m_heroinfo == null) {
            return;
        }
        m_labEnemyName.text = BattleData.Instance.m_enemyData.m_strName;

        CardInfo heroCard;
        StaticData.ms_cardConfigDic.TryGetValue(groupEnemy.m_heroinfo.nHeroCardId, out heroCard);
        m_turEnemyIcon.shader = GameDefine.NGUI_SHADER_COLOR_ALPHA_SPLIT;
        UIWidget_Ext.SetMainTexture(m_turEnemyIcon, Singleton<GameDataManager>.Instance.LoadObject<Texture2D>(heroCard.ICON_PNG), Singleton<GameDataManager>.Instance.LoadCardTextureAlpha(heroCard.nID + ""));

        m_enemyFrame.mainTexture = LoadTexture(heroCard.FRAMEBG_PNG);
        m_enemyHead.mainTexture = LoadTexture(heroCard.HEAD_PNG);
        m_enemyButtom.mainTexture = LoadTexture(HEAD_NORMAL_PATH + heroCard.nAlignment);
        m_turEnemyAlign.mainTexture = Singleton<GameDataManager>.Instance.LoadObject(heroCard.CARDBG_PNG) as Texture;

        m_turSmallEnemyIcon.mainTexture = Singleton<GameDataManager>.Instance.LoadObject(groupEnemy.m_strCircleIconName) as Texture;
        m_turSmallEnemyIcon.MakePixelPerfect();
    }

    /// <summary>
    /// Reads args[0] as an int. Both branches do the same thing: close the battle connection, reset
    /// the game status, release the held battle-scene load and change to the main scene.
    /// </summary>
    private void ReturnBack(params object[] args) {
        int index = (int)args[0];

        switch (index) {
            case 0:
                Singleton<NetManager>.Instance.CloseBattleSer();
                Globals.Instance.m_gameStatus = GameDefine.GAME_STATUS.GAME_STA_GAME;
                async.allowSceneActivation = true;
                Singleton<SceneManager>.Instance.ChangeScene(SceneManager.SCENE_TYPE.SCENE_TYPE_MAIN);
                break;
            default:
                Singleton<NetManager>.Instance.CloseBattleSer();
                Globals.Instance.m_gameStatus = GameDefine.GAME_STATUS.GAME_STA_GAME;
                async.allowSceneActivation = true;
                Singleton<SceneManager>.Instance.ChangeScene(SceneManager.SCENE_TYPE.SCENE_TYPE_MAIN);
                break;
        }
    }
}

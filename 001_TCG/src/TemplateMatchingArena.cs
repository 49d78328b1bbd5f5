/*
 * Runs the arena matching panel. OnSafeAwake caches widgets and wires the start button. Through
 * Init it shows loss markers and the win count, registers for battle-room and reward events, and
 * loads the level icon for the win count; OnSafeStart then fetches the arena layout Animator.
 * SetMatchingAtt picks the mode. In start mode, Update refreshes the cooldown and enables the
 * button only while the arena is open, and a click sends the join request and loads the next
 * scene. In reward mode, a click requests the reward and plays the layout animation, and the
 * reward event later spawns the reward popup.
 */
using System.Collections.Generic;
using UnityEngine;

public class TemplateMatchingArena : TemplateBase
{
    public enum Flower : int
    {
        LEFT,
        RIGHT,
        NUM
    }

    public const string ARENA_LEVEL_PATH = "Textures/ArenaIcon/";
    private const string ARENA_REWARD = "TemplateArenaDrawUI";
    private const string ARENA_REWARD_PATH = "Prefab/UI/TemplateUI/ArenaUI/" + ARENA_REWARD;

    private int m_nType;
    private string START = string.Empty;
    /// <summary>
    /// Button captions filled from message entries 403 and 406 in OnSafeAwake; ShowBtnLab picks one
    /// by mode.
    /// </summary>
    private string REWARD = string.Empty;

    private UITexture m_turLevel;
    private GameObject m_btnStart;
    private UISprite m_btnOkSp;
    /// <summary>
    /// Up to three loss markers, one per FailBg child; an entry stays null when its child is
    /// missing.
    /// </summary>
    private UISprite[] m_sprFail = new UISprite[3];
    private GameObject m_rewardpath;
    private GameObject m_obj;

    private UILabel m_labWinNum;

    private ArenaLevelInfo m_arenaLevelInfo;
    private Animator m_aniLayoutArena;

    private UILabel m_btnLab;
    private UILabel m_cdLab;

    public TemplateMatchingArena()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    {

    }

    protected override void OnSafeAwake()
    {
        m_obj = gameObject;
        m_turLevel = MGUtility.GetCompt<UITexture>(m_obj, "LevelPanel/LevelTexture");
        m_rewardpath = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(ARENA_REWARD_PATH);

        m_btnStart = MGUtility.GetObj(m_obj, "OKBtn");
        m_btnOkSp = MGUtility.GetCompt<UISprite>(m_obj, "OKBtn/Background");
        // Each marker starts hidden; Init then shows one marker per recorded loss.
        for (int i = 0; i < 3; i++)
        {
            UISprite bg = MGUtility.GetCompt<UISprite>(m_obj, "FailBg" + i);
            if (bg == null)
                continue;

            m_sprFail[i] = MGUtility.GetCompt<UISprite>(bg.gameObject, "Lose");
            if (m_sprFail[i] == null)
                continue;

            m_sprFail[i].gameObject.SetActive(false);
        }

        m_labWinNum = MGUtility.GetCompt<UILabel>(m_obj, "WinBg/WinLab/WinNum");
        m_cdLab = MGUtility.GetCompt<UILabel>(m_obj, "CDLab");
        m_btnLab = MGUtility.GetCompt<UILabel>(m_obj, "OKBtn/BeginLab");

        UIEventListener.Get(m_btnStart).onClick = OnClickStart;
        UIEventListener.Get(m_turLevel.gameObject).onClick = OnClickGetReward;

        Init();

        // Loaded after Init, so the button keeps its prefab caption until SetMatchingAtt calls
        // ShowBtnLab.
        START = MessageManager.Instance.GetMessageInfo(403);
        REWARD = MessageManager.Instance.GetMessageInfo(406);

        MGUtility.GetCompt<UILabel>(m_obj, "FailLab").text = MessageManager.Instance.GetMessageInfo(400);

        MGUtility.GetCompt<UILabel>(gameObject, "TitleSprite/Label").text = MessageManager.Instance.GetMessageInfo(4000);
    }

    protected override void OnSafeStart()
    {
        // Runs after OnSafeAwake; the reward-mode click and the reward event both use this
        // Animator, so they rely on this step having run.
        m_aniLayoutArena = Singleton<UIManager>.Instance.FindUI<LayoutArenaUI>().gameObject.GetComponent<Animator>();
    }

    private void Init()
    {
        for (int i = 0; i < 3; i++)
        {
            // The bound of 3 caps the display: with 5 losses, all three markers show.
            if (i < Globals.Instance.m_arenaData.m_nFail)
            {
                m_sprFail[i].gameObject.SetActive(true);
            }
        }

        m_labWinNum.text = Globals.Instance.m_arenaData.m_nWin.ToString();
        // Registered here and removed in OnSafeDestroy; the two pairs must stay matched so no
        // handler outlives the panel.
        EventManager.RegisterEvent(GameEvent.EventType.NETWORK_INTO_BATTLE_ROOM_OK, OnShowMatching);
        EventManager.RegisterEvent(GameEvent.EventType.UI_SHOW_ARENA_REWARD, OnShowArenaReward);
        LevelUp();

        m_cdLab.text = string.Empty;
    }

    protected override void OnSafeDestroy()
    {
        EventManager.UnRegisterEvent(GameEvent.EventType.NETWORK_INTO_BATTLE_ROOM_OK, OnShowMatching);
        EventManager.UnRegisterEvent(GameEvent.EventType.UI_SHOW_ARENA_REWARD, OnShowArenaReward);
    }

    public void SetMatchingAtt(int nType)
    {
        m_nType = nType;

        // Brings the markers in line with the current loss count; this pass only switches markers
        // on, never off.
        for (int i = 0; i < 3; i++)
        {
            if (i < Globals.Instance.m_arenaData.m_nFail)
            {
                m_sprFail[i].gameObject.SetActive(true);
            }
        }

        ShowBtnLab(m_nType);
    }

    void ShowBtnLab(int nType)
    {
        switch (nType)
        {
            case (int)MODULE_PVP.ARENA_RESULT:
                m_btnLab.text = START;
                break;
            case (int)MODULE_PVP.ARENA_WIN_DRAW:
                m_btnLab.text = REWARD;
                // The cooldown text is cleared here because Update stops refreshing it outside
                // start mode.
                m_cdLab.text = string.Empty;
                break;
            default:
                break;
        }
    }

    void LevelUp()
    {
        List<ArenaLevelInfo> listArenaLevelInfo = StaticData.GetDataList<ArenaLevelInfo>(StaticData.DataType.DT_ArenaLevel_Config);
        // Picks the level entry whose nID equals the win count; for example, 3 wins selects nID 3.
        // List.Find returns null when none match, so the config needs an entry for every reachable
        // win count.
        m_arenaLevelInfo = listArenaLevelInfo.Find((ArenaLevelInfo _levelInfo) =>

        {
            return _levelInfo.nID == Globals.Instance.m_arenaData.m_nWin;
        }
        );

        string mainTexPath = ARENA_LEVEL_PATH + m_arenaLevelInfo.strMainTex;

        m_turLevel.mainTexture = Singleton<GameDataManager>.Instance.LoadObject(mainTexPath) as Texture;
    }

    void OnClickStart(GameObject obj)
    {
        OnClickType(m_nType);
    }

    void OnClickType(int nType)
    {
        switch (nType)
        {
                //开始战斗
            case (int)MODULE_PVP.ARENA_RESULT:
                BattleData.Instance.m_battleType = BATTLE_TYPE.BATTLE_ARENA;
                Singleton<NetSender>.Instance.CS_ARENA_INFO((int)CS_ARENA_INFO_Action.INTO_BATTLE_ROOM);
                Singleton<SceneManager>.Instance.ChangeScene(SceneManager.SCENE_TYPE.SCENE_TYPE_LOAD);
                Globals.Instance.m_userData.SetUserStatus(GameDefine.UserStatus.PRE_PVP, true);
                break;
            case (int)MODULE_PVP.ARENA_WIN_DRAW:
                Singleton<NetSender>.Instance.CS_ARENA_INFO((int)CS_ARENA_INFO_Action.GET_REWARD);
                // Rebind returns the Animator to its default state after the trigger is set.
                m_aniLayoutArena.enabled = true;
                Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniLayoutArena, "PressOKBtn", true);
                m_aniLayoutArena.Rebind();
                break;
            default:
                break;
        }
    }

    void OnClickGetReward(GameObject obj)
    {

    }

    /// <summary>
    /// Handler for UI_SHOW_ARENA_REWARD. It spawns the reward popup as a child of this panel and
    /// sets the popup's State to the reward count, so 2 rewards give State 2. It then plays the
    /// layout's GetReward animation, hides the level icon and clears the cooldown text.
    /// </summary>
    void OnShowArenaReward(object[] args)
    {
        LayoutArenaUI.Instance.m_getRewardType = GET_REWARD_TYPE.PLAY;
        GameObject arena = GameObject.Instantiate(m_rewardpath) as GameObject;
        Animator animRewardArena = arena.GetComponent<Animator>();
        Singleton<SoundManager>.Instance.PlaySFXWithAnim(animRewardArena, "State", Globals.Instance.m_arenaData.m_listReward.Count, true);
        arena.name = ARENA_REWARD;
        Singleton<UIManager>.Instance.Attach(gameObject, arena);
        TemplateArenaReward templateArenaReward = arena.GetComponent<TemplateArenaReward>();
        templateArenaReward.OnShowArenaRewardAtt();

        Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniLayoutArena, "GetReward", true);
        m_aniLayoutArena.Rebind();
        m_turLevel.gameObject.SetActive(false);

        m_cdLab.text = string.Empty;
    }

    void OnShowMatching(object[] args)
    {
        Globals.Instance.m_userData.SetUserStatus(GameDefine.UserStatus.PRE_PVP, true);
    }

    /// <summary>
    /// Polls every frame; InitArenaTime returns at once outside start mode.
    /// </summary>
    void Update()
    {
        InitArenaTime();
    }

    void InitArenaTime()
    {
        if (m_nType != (int)MODULE_PVP.ARENA_RESULT)
            return;

        // The shared TimeUtility values are refreshed before they are read, so the text, the
        // collider and the gray tint all come from one refresh.
        TimeUtility.RefreshArenaCD();
        m_cdLab.text = TimeUtility.arenaCdStr;
        // Disabling the collider blocks clicks while the arena is closed, and the gray tint shows
        // that state.
        m_btnStart.GetComponent<Collider>().enabled = TimeUtility.isArenaOpenning;
        m_btnOkSp.Gray = !TimeUtility.isArenaOpenning;
    }
}

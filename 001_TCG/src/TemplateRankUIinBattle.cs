/*
 * Plays the rank change shown after a battle. ReInit stores the previous and current stars and
 * stair levels, reads each level's star capacity from StairInfo.StairMap, and starts the DoStart
 * coroutine. DoStart shows the previous rank and passes star counts and the direction of any level
 * change to the animator through the sound manager. It then moves the EXP slider and swaps in the
 * current rank's icon and number. On a level up the coroutine stops part way until ResetProgress
 * is called from outside, and OnClose does nothing until DoStart has finished.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TemplateRankUIinBattle : TemplateBase, IComBindExtension
{
    public TemplateRankUIinBattle()
       : base(UIDefine.UI_DEPTH.TEMPLATE)
    {
    }

    /// <summary>
    /// Backing store returned by componentCache for the IComBindExtension contract; the bound
    /// widget properties below go through TemplateRankUIinBattle_ComExt with their BindTarget
    /// paths.
    /// </summary>
    private Dictionary<string, UnityEngine.Object> _componentCache = new Dictionary<string, Object>();

    /// <summary>
    /// These star and level values are defaults only; ReInit overwrites all six before DoStart
    /// reads them.
    /// </summary>
    public int nLastStar = 1;

    public int nCurStar = 3; 

    public int nLastMaxStar = 4;

    public int nCurMaxStar = 5;
    
    public int nLastLevel = 3;

    public int nCurLevel = 5; 

    /// <summary>
    /// Slider fill rate per second of progress (1.0 is a full bar); ReInit replaces it with its
    /// sliderSpeed argument, which defaults to 0.2.
    /// </summary>
    private float nSliderSpeed = 0.5f;

    public Dictionary<string, UnityEngine.Object> componentCache {
        get
        {
            return this._componentCache;
        }
    }
    [BindTargetAttribute("MainWidget/LevelIcon")]
    public UITexture m_LevelIcon
    {
        get
        {
            return TemplateRankUIinBattle_ComExt.m_LevelIcon(this);
        }
    }

    [BindTargetAttribute("MainWidget/LevelIcon_hl")]
    public UITexture m_LevelIconHL
    {
        get
        {
            return TemplateRankUIinBattle_ComExt.m_LevelIconHL(this);
        }
    }

    [BindTargetAttribute("MainWidget/NumIcon")]
    public UISprite m_NumIcon
    {
        get
        {
            return TemplateRankUIinBattle_ComExt.m_NumIcon(this);
        }
    }

    [BindTargetAttribute("MainWidget/RankEXPSlider")]
    public UISlider m_RankEXPSlider
    {
        get
        {
            return TemplateRankUIinBattle_ComExt.m_RankEXPSlider(this);
        }
    }

    private Animator m_Anim;

    public System.Action OnRankAniFinish;

    private StairInfo m_lastStairInfo;

    private StairInfo m_curStairInfo;

    /// <summary>
    /// Loads the prefab by path and returns null when it cannot be loaded; otherwise the new
    /// instance's TemplateRankUI component is returned.
    /// </summary>
    public static TemplateRankUI Create()
    {
        GameObject prefab = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/AfterBattleUI/TemplateRankUI");
        if (prefab == null)
        {
            return null;
        }

        GameObject go = GameObject.Instantiate(prefab) as GameObject;
        return go.GetComponent<TemplateRankUI>();
    }

    /**
	 * 刷新UI
	 */
    public void ReInit(int lastStar, int curStar, int lastLevel, int curLevel, float sliderSpeed = 0.2f)
    {
        // Both levels must be keys of StairInfo.StairMap; each entry's Star becomes the
        // denominator for that level's slider fraction. A second ReInit call starts another
        // DoStart without stopping one already running.
        var stairs = StairInfo.StairMap;
        m_lastStairInfo = stairs[lastLevel];
        m_curStairInfo = stairs[curLevel];
        nLastStar = lastStar;
        nCurStar = curStar;
        nLastMaxStar = stairs[lastLevel].Star;
        nCurMaxStar = stairs[curLevel].Star;
        nLastLevel = lastLevel;
        nCurLevel = curLevel;
        nSliderSpeed = sliderSpeed;
        StartCoroutine(DoStart());
    }

    /// <summary>
    /// Lets DoStart move on after a level up; without this call the coroutine waits forever at that
    /// point.
    /// </summary>
    public void ResetProgress()
    {
        progressReset = true;
    }

    bool progressReset = false;

    private IEnumerator DoStart()
    {
        // The Animator is fetched here rather than in Awake, so it must be on this same GameObject
        // by the time ReInit runs.
        m_Anim = GetComponent<Animator>();

        var sfxController = Singleton<SoundManager>.Instance;
        // Each PlaySFXWithAnim call passes the animator, a parameter name and a value, so the
        // animation can reflect the star counts and the rank change.
        sfxController.PlaySFXWithAnim(m_Anim, "LastMaxStar", nLastMaxStar);
        MGUtility.ChangeAtlas(m_NumIcon, "RankLevelAtlas", m_lastStairInfo.RankNum.ToString());
		m_NumIcon.MakePixelPerfect();
        // The previous rank's texture is loaded from a path built from StairRank, and the
        // highlight icon reuses the same texture.
        m_LevelIcon.mainTexture = Singleton<GameDataManager>.Instance.LoadObject<Texture2D>(string.Format("Opening/RankLevel/{0}", m_lastStairInfo.StairRank));
        m_LevelIconHL.mainTexture = m_LevelIcon.mainTexture;
        sfxController.PlaySFXWithAnim(m_Anim, "Enter");
        sfxController.PlaySFXWithAnim(m_Anim, "LastStar", nLastStar);
        // Waits frame by frame until animator layer 0 is in the FadeIn state and past 90% of its
        // normalized time.
        while (true)
        {
            AnimatorStateInfo animState = m_Anim.GetCurrentAnimatorStateInfo(0);
            if (animState.IsName("FadeIn") && animState.normalizedTime > 0.9f)
            {
                break;
            }
            yield return null;
        }

        // A smaller level number counts as promotion: last 5 and current 3 gives isLevelUp true
        // and isLevelChange true, while 5 to 5 gives false for both.
        bool isLevelUp = nCurLevel < nLastLevel;
        bool isLevelChange = nCurLevel != nLastLevel;

        sfxController.PlaySFXWithAnim(m_Anim, "CurStar", nCurStar);
        sfxController.PlaySFXWithAnim(m_Anim, "CurMaxStar", nCurMaxStar);
        // Encodes the change as 1 for up, -1 for down and 0 for no change.
        sfxController.PlaySFXWithAnim(m_Anim, "LevelUp", isLevelChange ? isLevelUp ? 1 : -1 : 0);

        // Example: 2 of 5 stars gives a target of 0.4, while the slider starts at the previous
        // fraction, e.g. 3 of 4 stars gives 0.75.
        float targetValue = nCurStar / (float)nCurMaxStar;
        m_RankEXPSlider.value = nLastStar / (float)nLastMaxStar;
        if (isLevelChange)
        {
            if (isLevelUp)  // 升级
            {
                // With a start of 0.75 and a speed of 0.2 the bar reaches 1.0 after about 1.25
                // seconds of frames.
                while (m_RankEXPSlider.value < 1.0f)
                {
                    m_RankEXPSlider.value += Time.deltaTime * nSliderSpeed;
                    yield return null;
                }
                sfxController.PlaySFXWithAnim(m_Anim, "LevelChange", isLevelChange);
                // Waits for an outside call to ResetProgress, then clears the flag so the next
                // level up waits again.
                while (!progressReset)
                {
                    yield return null;
                }
                progressReset = false;
                // Empties the bar for the new level before it jumps to the target value.
                m_RankEXPSlider.value = 0.0f;
            }
            else  // 掉星
            {
                sfxController.PlaySFXWithAnim(m_Anim, "LevelChange", isLevelChange);
            }
        }

        // The target value is set in one step rather than filled; with no level change the bar
        // jumps straight from the previous fraction.
        m_RankEXPSlider.value = targetValue;

        // The second wait needs FadeIn to be past 15% of its normalized time before the icons
        // change.
        while (true)
        {
            AnimatorStateInfo animState = m_Anim.GetCurrentAnimatorStateInfo(0);
            if (animState.IsName("FadeIn") && animState.normalizedTime > 0.15)
            {
                break;
            }
            yield return null;
        }

        // Swaps the icon, highlight and number sprite to the current rank; MakePixelPerfect
        // resizes the number sprite to the new sprite.
        m_LevelIcon.mainTexture = Singleton<GameDataManager>.Instance.LoadObject<Texture2D>(string.Format("Opening/RankLevel/{0}", m_curStairInfo.StairRank));
        m_LevelIconHL.mainTexture = m_LevelIcon.mainTexture;
        MGUtility.ChangeAtlas(m_NumIcon, "RankLevelAtlas", m_curStairInfo.RankNum.ToString());
		m_NumIcon.MakePixelPerfect();
        // Only now can OnClose pop the panel.
        m_bIsCanClick = true;
    }

    public void AniFinish()
    {
    }

    protected override void OnSafeAwake()
    {
        MGUtility.GetCompt<UILabel>(gameObject, "ShareContainer/ShareBtn/Label").text = MessageManager.Instance.GetMessageInfo(6500, new string[0]);
        MGUtility.GetCompt<UILabel>(gameObject, "ShareContainer/desc").text = MessageManager.Instance.GetMessageInfo(6501, new string[0]);

        // Both flags start off; SetShareState turns sharing on and DoStart turns clicking on.
        m_bIsCanShare = false;
        m_bIsCanClick = false;

        // These defaults are used when the stored pair is missing or has fewer than two
        // comma-separated parts.
        int lastDailyPVPValue = 25;
        int lastSeasonPVPValue = 0;

        string commonPairs = Globals.Instance.m_userData.GetCommonPair(UserData.COMMON_PAIR_KEY.LAST_SHARE_PVP_VALUE);
        if (!string.IsNullOrEmpty(commonPairs))
        {
            // The stored value is read as "daily,season"; any parts after the second are ignored.
            var pairsarry = commonPairs.Split(',');
            if (pairsarry != null && pairsarry.Length >= 2)
            {
                if (!string.IsNullOrEmpty(pairsarry[0]))
                {
                    // A part that is not an integer makes TryParse write 0 into the variable,
                    // replacing the default.
                    int.TryParse(pairsarry[0], out lastDailyPVPValue);
                }
                if (!string.IsNullOrEmpty(pairsarry[1]))
                {
                    int.TryParse(pairsarry[1], out lastSeasonPVPValue);
                }
            }
        }
        if (Globals.Instance.m_userData.m_stair <= 6 && Globals.Instance.m_userData.m_seasonBestScore <= 0 && lastSeasonPVPValue <= 0 && lastDailyPVPValue > Globals.Instance.m_userData.m_stair && BattleData.Instance.m_nBatResult > 0)
        {
        }
    }

    /// <summary>
    /// Sharing is enabled only when the native IsEMA call returns 1 and the global share-content
    /// state is 1; only then is the share screenshot prepared.
    /// </summary>
    private void SetShareState()
    { 
        bool enableWeChat = false;

        enableWeChat = NativeUtil.Call<int>("IsEMA", new object[0]) == 1;

        bool shareState = GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.SHARE_GAME_CONTENT_STATE) == 1;

        if (enableWeChat && shareState)
        {
            m_bIsCanShare = true;

            Prerender.Instance.SetShareContent("BakeShareCamera", GameDefine.SCREENSHOT_TYPE.SHARE_PVP_WIN, new object[0]);
        }
    }

    bool m_bIsCanClick;
    protected void OnShareClick(GameObject go)
    {
    }

    /// <summary>
    /// Clicks before DoStart has finished are ignored.
    /// </summary>
    protected void OnClose(GameObject go)
    {
        if (m_bIsCanClick)
            Singleton<UIManager>.Instance.Popdown(gameObject);
    }

    bool m_bIsCanShare;

}

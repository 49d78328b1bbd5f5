/*
 * Displays one hero's favor screen. Init stores the hero's favor data, subscribes to the global
 * favor-info change event and fills every label, texture and bar through fillInfo, and the event
 * handler calls fillInfo again on each change. Child widgets are found by fixed paths under this
 * view's transform the first time a property is read, then kept in a name-keyed cache of weak
 * references. OnSafeStart wires the reward, story and portrait buttons, whose handlers read
 * m_favorHeroData at click time. Close and the back button end the subscription and run the
 * optional onClose callback.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using TCG;


[BindInterface(typeof(ILayoutViewFavorShow))]
public class LayoutViewFavorShow : TemplateBase
{
/// <summary>
/// Paths are relative to this view's transform, and each constant is shared by its cached property
/// and its RespondData_ method.
/// </summary>
private const string m_HeartProgress_PATH = "MainWidget/HeartWidget";
private const string m_Back_PATH = "MainWidget/BackBtn";
private const string m_reward_PATH = "MainWidget/BoxBtn";
private const string m_GrilIcon_PATH = "MainWidget/IconWidget/GirlIcon";
private const string m_GirlFace_PATH = "MainWidget/IconWidget/GirlIcon/FaceIcon";
private const string m_StoryBtn_PATH = "MainWidget/StoryBtn";
private const string m_TrainStageBtn_PATH = "MainWidget/TrainStageBtn";
private const string m_LockTip_PATH = "MainWidget/StoryBtn/LockState";
private const string m_TalkWidget_PATH = "MainWidget/TalkWidget";
private const string m_TalkLab_PATH = "MainWidget/TalkWidget/TalkLab";
private const string m_TalkNameWidget_PATH = "MainWidget/TalkWidget/TalkNameWidget/TalkNameLab";
private const string m_BattleNum_PATH = "MainWidget/BattleNum";
private const string m_WinNum_PATH = "MainWidget/WinNum";
private const string m_ArenaWinNum_PATH = "MainWidget/ArenaWinNum";
private const string m_StoryHappenNum_PATH = "MainWidget/StoryHappenNum";
private const string m_HeroName_PATH = "MainWidget/HeroName";
private const string m_unlockFeature1_PATH = "MainWidget/Unlock1";
private const string m_unlockFeature2_PATH = "MainWidget/Unlock2";
private const string m_cv_PATH = "MainWidget/CV";
private const string m_favorLv_PATH = "MainWidget/FavorLv";


/// <summary>
/// Prefab that onReward loads and instantiates to show the reward popup.
/// </summary>
private const string tempalteFavorRewardPath = "Prefab/UI/TemplateUI/GALUI/TemplateFavorRewardUI";

  private FavorData.FavorHeroData m_favorHeroData;
  /// <summary>
  /// Maps a property name to a weak reference on its component, so the cache never keeps a
  /// component alive by itself; an entry whose target has been collected is looked up again by
  /// path.
  /// </summary>
  private Dictionary<string, WeakReference> _componentCache = new Dictionary<string, WeakReference>();
  public LayoutViewFavorShow():base(UIDefine.UI_DEPTH.TEMPLATE)
  {
  }
  public virtual Dictionary<string, WeakReference> componentCache {get { return _componentCache;}}
  public virtual UIProgressBar m_HeartProgress {
    get {
      return this.searchComponent<UIProgressBar>("m_HeartProgress",m_HeartProgress_PATH);
    }
  }
  public virtual GameObject m_Back {get { return searchComponent("m_Back", m_Back_PATH); }}
  public virtual GameObject m_reward {get { return searchComponent("m_reward", m_reward_PATH); }}
  public virtual UITexture m_GrilIcon {
    get {
      return this.searchComponent<UITexture>("m_GrilIcon",m_GrilIcon_PATH);
    }
  }
  public virtual UITexture m_GirlFace {
    get {
      return this.searchComponent<UITexture>("m_GirlFace",m_GirlFace_PATH);
    }
  }
  public virtual GameObject m_StoryBtn {get { return searchComponent("m_StoryBtn", m_StoryBtn_PATH); }}
  public virtual GameObject m_TrainStageBtn {get { return searchComponent("m_TrainStageBtn", m_TrainStageBtn_PATH); }}
  public virtual GameObject m_LockTip {get { return searchComponent("m_LockTip", m_LockTip_PATH); }}
  public virtual UIWidget m_TalkWidget {
    get {
      return this.searchComponent<UIWidget>("m_TalkWidget",m_TalkWidget_PATH);
    }
  }
  public virtual UILabel m_TalkLab {
    get {
      return this.searchComponent<UILabel>("m_TalkLab",m_TalkLab_PATH);
    }
  }
  public virtual UILabel m_TalkNameWidget {
    get {
      return this.searchComponent<UILabel>("m_TalkNameWidget",m_TalkNameWidget_PATH);
    }
  }
  public virtual UILabel m_BattleNum {
    get {
      return this.searchComponent<UILabel>("m_BattleNum",m_BattleNum_PATH);
    }
  }
  public virtual UILabel m_WinNum {
    get {
      return this.searchComponent<UILabel>("m_WinNum",m_WinNum_PATH);
    }
  }
  public virtual UILabel m_ArenaWinNum {
    get {
      return this.searchComponent<UILabel>("m_ArenaWinNum",m_ArenaWinNum_PATH);
    }
  }
  public virtual UILabel m_StoryHappenNum {
    get {
      return this.searchComponent<UILabel>("m_StoryHappenNum",m_StoryHappenNum_PATH);
    }
  }
  public virtual UILabel m_HeroName {
    get {
      return this.searchComponent<UILabel>("m_HeroName",m_HeroName_PATH);
    }
  }
  public virtual UILabel m_unlockFeature1 {
    get {
      return this.searchComponent<UILabel>("m_unlockFeature1",m_unlockFeature1_PATH);
    }
  }
  public virtual UILabel m_unlockFeature2 {
    get {
      return this.searchComponent<UILabel>("m_unlockFeature2",m_unlockFeature2_PATH);
    }
  }
  public virtual UILabel m_cv {
    get {
      return this.searchComponent<UILabel>("m_cv",m_cv_PATH);
    }
  }
  public virtual UILabel m_favorLv {
    get {
      return this.searchComponent<UILabel>("m_favorLv",m_favorLv_PATH);
    }
  }
  /// <summary>
  /// Returns the cached component for name while its weak reference still has a target. Otherwise
  /// it finds the child at path, takes its T component and stores a new weak reference under name,
  /// replacing any dead entry. For example, the first read of m_TalkLab walks to
  /// MainWidget/TalkWidget/TalkLab, and later reads skip the search until the label is collected.
  /// </summary>
  T searchComponent<T>(string name, string path) where T : Component
  {
    UnityEngine.Object compt = null;
    WeakReference newRef;
    componentCache.TryGetValue(name, out newRef);
    // Both checks are needed: newRef is null when name was never cached, and its Target is null
    // once the object has been collected.
    if (!object.Equals(null, newRef)&& !object.Equals(null, newRef.Target))
      compt = (T)newRef.Target;
    else
    {
      compt = transform.FindChild(path).GetComponent<T>();
      newRef = new WeakReference(compt);
      componentCache[name] = newRef;
    }

    return (T)compt;
  }
  /// <summary>
  /// Same lookup as the generic version, but it caches the child GameObject itself; both versions
  /// share componentCache, so names must stay distinct across them.
  /// </summary>
  GameObject searchComponent(string name, string path)
  {
    UnityEngine.Object compt = null;
    WeakReference newRef;
    componentCache.TryGetValue(name, out newRef);
    if (!object.Equals(null, newRef) && !object.Equals(null, newRef.Target))
      compt = (GameObject)newRef.Target;
    else
    {
      compt = transform.FindChild(path).gameObject;
      newRef = new WeakReference(compt);
      componentCache[name] = newRef;
    }

    return (GameObject)compt;
  }
  /// <summary>
  /// Each RespondData_ method binds the child at its path constant to a field of a data module by
  /// passing the path and responder to the base RespondData.
  /// </summary>
  void RespondData_HeartProgress(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UIProgressBar> responder)
  {
    base.RespondData<UIProgressBar>(m_HeartProgress_PATH, interestDataMdl, interestDataField, responder);
  }
  void RespondData_GrilIcon(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UITexture> responder)
  {
    base.RespondData<UITexture>(m_GrilIcon_PATH, interestDataMdl, interestDataField, responder);
  }
  void RespondData_GirlFace(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UITexture> responder)
  {
    base.RespondData<UITexture>(m_GirlFace_PATH, interestDataMdl, interestDataField, responder);
  }
  void RespondData_TalkWidget(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UIWidget> responder)
  {
    base.RespondData<UIWidget>(m_TalkWidget_PATH, interestDataMdl, interestDataField, responder);
  }
  void RespondData_TalkLab(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
  {
    base.RespondData<UILabel>(m_TalkLab_PATH, interestDataMdl, interestDataField, responder);
  }
  void RespondData_TalkNameWidget(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
  {
    base.RespondData<UILabel>(m_TalkNameWidget_PATH, interestDataMdl, interestDataField, responder);
  }
  void RespondData_BattleNum(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
  {
    base.RespondData<UILabel>(m_BattleNum_PATH, interestDataMdl, interestDataField, responder);
  }
  void RespondData_WinNum(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
  {
    base.RespondData<UILabel>(m_WinNum_PATH, interestDataMdl, interestDataField, responder);
  }
  void RespondData_ArenaWinNum(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
  {
    base.RespondData<UILabel>(m_ArenaWinNum_PATH, interestDataMdl, interestDataField, responder);
  }
  void RespondData_StoryHappenNum(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
  {
    base.RespondData<UILabel>(m_StoryHappenNum_PATH, interestDataMdl, interestDataField, responder);
  }
  void RespondData_HeroName(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
  {
    base.RespondData<UILabel>(m_HeroName_PATH, interestDataMdl, interestDataField, responder);
  }
  void RespondData_unlockFeature1(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
  {
    base.RespondData<UILabel>(m_unlockFeature1_PATH, interestDataMdl, interestDataField, responder);
  }
  void RespondData_unlockFeature2(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
  {
    base.RespondData<UILabel>(m_unlockFeature2_PATH, interestDataMdl, interestDataField, responder);
  }
  void RespondData_cv(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
  {
    base.RespondData<UILabel>(m_cv_PATH, interestDataMdl, interestDataField, responder);
  }
  void RespondData_favorLv(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
  {
    base.RespondData<UILabel>(m_favorLv_PATH, interestDataMdl, interestDataField, responder);
  }
    /// <summary>
    /// Refills from the reference stored by the last Init or fillInfo, because the event passes no
    /// data; it must not fire before Init has set m_favorHeroData, since fillInfo dereferences it
    /// at once.
    /// </summary>
    void OnHeroDataChanged() {
       fillInfo(m_favorHeroData);
    }
   /// <summary>
   /// Last talk shown; RandomFavorTalk compares new draws against it so the same line is not shown
   /// twice in a row.
   /// </summary>
   private FavorData.FavorTalkData m_lastRandomFavorTalk = null;

    /// <summary>
    /// Unsubscribes the change handler and calls the onClose callback when one was given.
    /// </summary>
    public override void Close() {
        Globals.Instance.m_favorInfo.OnHeroDataChanged -= OnHeroDataChanged;
        if (onClose != null)
        {
            onClose();
        }
    }
    protected override void OnSafeStart () {
        // Handlers read m_favorHeroData when clicked rather than when wired, so they follow data
        // set by later Init calls.
        RespondButtonClick(m_reward, (GameObject go) =>{
         onReviewReward(go, m_favorHeroData); 
        });
        RespondButtonClick(m_StoryBtn, (GameObject go) => {
            // The story popup is parented under this view and given a depth one above this panel
            // so it draws on top; its scale is reset because reparenting keeps world scale.
            TemplateFavorFun templateFavorFun = TemplateFavorFun.Create(m_favorHeroData);
            templateFavorFun.gameObject.transform.parent = this.gameObject.transform;
            templateFavorFun.gameObject.transform.localScale = Vector3.one;
            templateFavorFun.GetComponent<UIPanel>().depth = GetComponent<UIPanel>().depth + 1;

        });
        RespondButtonClick(m_GrilIcon.gameObject, (GameObject btn) => {
            // Completes the running typewriter text before a new line replaces it and restarts the
            // effect.
            m_TalkLab.gameObject.GetComponent<TypewriterEffect>().Finish();
            RandomFavorTalk(m_favorHeroData);
        });
    }
    void OnEnable() {
        // Reset on every enable, so a story popup opened afterwards gets depth 101.
        GetComponent<UIPanel>().depth = 100;
    }
    protected override void OnSafeDestroy() {
        // Removes the handler so the global event no longer calls into a destroyed view; removing
        // a handler that is not subscribed does nothing.
        Globals.Instance.m_favorInfo.OnHeroDataChanged -= OnHeroDataChanged;
    }
    void fillInfo(FavorData.FavorHeroData favorHeroData) {
        this.m_favorHeroData = favorHeroData;

        // These three widgets are found by path on every fill and are not kept in componentCache.
        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/ExpNow").text = favorHeroData.Exp.ToString();
        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/ExpNeed").text = favorHeroData.NextExpRequire;
        MGUtility.GetCompt<UISlider>(gameObject, "MainWidget/Slider").value = favorHeroData.ExpProgress;

        // Each level fills a fifth of the heart bar: Lv 3 gives 0.6 and Lv 5 gives 1.0.
        m_HeartProgress.value = favorHeroData.Lv * 0.2f;


        // The full-body texture is loaded by name under Hero/HeroIcon/, and MakePixelPerfect
        // resizes the widget to the texture's native size.
        m_GrilIcon.mainTexture = Singleton<GameDataManager>.Instance.LoadObject<Texture2D>("Hero/HeroIcon/" + favorHeroData.curFavorHero.HeroCard.strFullBody);
        m_GrilIcon.MakePixelPerfect();

        // Both the GameObject and the UITexture are toggled, so the face overlay shows only for
        // heroes that have one.
        if (favorHeroData.hasFaceIcon)
        {
            m_GirlFace.mainTexture = Singleton<GameDataManager>.Instance.LoadObject<Texture2D>("Hero/HeroIcon/" + favorHeroData.FaceIcon);
            m_GirlFace.MakePixelPerfect();
            m_GirlFace.gameObject.SetActive(true);
            m_GirlFace.enabled = true;
        }
        else
        {
            m_GirlFace.gameObject.SetActive(false);
            m_GirlFace.enabled = false;
        }

        // The head-face helper is optional on the portrait; when present, it is rebound to the
        // current hero's ID.
        TemplateAutoHeadFace head = m_GrilIcon.GetComponent<TemplateAutoHeadFace>();
        if (head != null)
            head.Rebind(favorHeroData.curFavorHero.ID);

        // Set here so the name shows even when RandomFavorTalk draws nothing and leaves the talk
        // labels as they were.
        m_TalkNameWidget.text = "[ " + favorHeroData.curFavorHero.HeroCard.strHeroName + " ]";
        RandomFavorTalk(favorHeroData);

        m_HeroName.text = favorHeroData.curFavorHero.HeroCard.strHeroName;
        m_cv.text = favorHeroData.curFavorHero.HeroCard.CV;
        // Labels are filled from these counters as written: m_WinNum from arenaWinCount,
        // m_BattleNum from stairWinCount and m_ArenaWinNum from useCardCount.
        m_WinNum.text = favorHeroData.arenaWinCount + "";
        m_BattleNum.text = favorHeroData.stairWinCount + "";
        m_ArenaWinNum.text = favorHeroData.useCardCount + "";
        m_unlockFeature1.text = favorHeroData.Feature1UnlockStr;

        m_unlockFeature2.text = favorHeroData.Feature2UnlockStr;

        m_favorLv.text = favorHeroData.Lv.ToString();
    }
    /// <summary>
    /// Callback given to Init and run by Close; null means there is none.
    /// </summary>
    private Action onClose;
    /// <summary>
    /// Subscribes to hero changes, keeping a single subscription across calls; Close and
    /// OnSafeDestroy remove it.
    /// </summary>
    public void Init(FavorData.FavorHeroData favorHeroData, Action onClose = null) {
        this.m_favorHeroData = favorHeroData;
        Globals.Instance.m_favorInfo.OnHeroDataChanged -= OnHeroDataChanged;
        Globals.Instance.m_favorInfo.OnHeroDataChanged += OnHeroDataChanged;

        this.onClose = onClose;
        // Close only unsubscribes and runs the callback, so the hiding happens in this handler.
        RespondButtonClick(m_Back, btn => {
            Close();
            // After Close the panel is hidden by making it fully transparent, not by deactivating
            // it; the next Init makes it visible again.
            GetComponent<UIPanel>().alpha = 0f;
        });
        GetComponent<UIPanel>().alpha = 1.0f;
        fillInfo(favorHeroData);
    }

    /// <summary>
    /// Draws a talk line for the hero's FavorTalkId and redraws, up to 20 draws in all, while the
    /// draw matches the previous line. For example, if the pool holds a single talk, every draw
    /// after the first matches, so the loop runs all 20 draws and then accepts the repeat. A null
    /// draw ends the loop at once and leaves the labels unchanged.
    /// </summary>
    private void RandomFavorTalk(FavorData.FavorHeroData favorHeroData) {
        FavorData.FavorTalkData ftdata = null;
        // Unsigned, but it never goes below zero: after the 20th draw it reaches 0 and the loop
        // condition stops.
        uint timeout = 20;
        do 
        {
            ftdata = Globals.Instance.m_favorInfo.RandomFavorTalk(favorHeroData.FavorTalkId, FavorData.FavorTalkData.FavorTalkUsage.DateGirl, FavorData.HeroBody.None);
            --timeout;
        } while(timeout > 0 && m_lastRandomFavorTalk != null && ftdata != null && m_lastRandomFavorTalk.favorTalk == ftdata.favorTalk);

        // Stored even when null, so after an empty draw the next call accepts whatever it draws
        // first.
        m_lastRandomFavorTalk = ftdata;

        if (ftdata != null)
        {
            m_TalkNameWidget.text = "[ " + favorHeroData.curFavorHero.HeroCard.strHeroName + " ]";
            m_TalkLab.text = ftdata.favorTalk.TalkTXT;
            // Restarts the typewriter so the new text is typed out from its first character.
            m_TalkLab.gameObject.GetComponent<TypewriterEffect>().ResetToBeginning();
            // The frame's arrow is hidden each time a new line starts.
            MGUtility.GetObj(gameObject, "MainWidget/FramWidget/Arrow").SetActive(false);
            // A voice clip plays only for talks that have a sound name.
            if (!string.IsNullOrEmpty(ftdata.favorTalk.Sound))
                Singleton<SoundManager>.Instance.PlayCV(ftdata.favorTalk.Sound);
        }
    }
    /// <summary>
    /// Creates the reward view, loads it with the hero's data, then parents it under this view and
    /// resets its scale, because reparenting keeps world scale.
    /// </summary>
    void onReviewReward(GameObject go, FavorData.FavorHeroData favorHeroData)
    {
        var ins = TemplateFavorRewardView.Create();
        ins.ReInit(favorHeroData);
        ins.transform.parent = transform;
        ins.transform.localScale = Vector3.one;

    }
    /// <summary>
    /// Builds the reward popup from the prefab at tempalteFavorRewardPath and fills it before
    /// parenting it under this view at unit scale.
    /// </summary>
    void onReward(FavorData.FavorHeroData favorHeroData)
    {
        GameObject tmp = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(tempalteFavorRewardPath);
        GameObject go = UnityEngine.Object.Instantiate(tmp) as GameObject;
        TemplateFavorRewardUI rewardUI = go.GetComponent<TemplateFavorRewardUI>();
        rewardUI.DisplayReward(favorHeroData);

        go.transform.parent = transform;
        go.transform.localScale = Vector3.one;
    }
}

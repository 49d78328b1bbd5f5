/*
 * Gives the action card its child widgets and fills it from one favor action. Each widget property
 * finds its child through a path constant and keeps it in componentCache as a weak reference under
 * the property name, so the first read searches the transform and later reads reuse the hit. The
 * RespondData_ helpers hand the same path constants to the base class. Init writes the name,
 * icons, cost, rewards and required level through those properties. It also subscribes the cost
 * label to the action's reactive cost text and binds the change button to swapping the card while
 * swaps are allowed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UniRx;
using TCG;


[BindInterface(typeof(ITemplateActionCard))]
public partial class TemplateActionCard : TemplateBase
{
/// <summary>
/// Generated half of the draggable action card; the path constants must match the card prefab
/// hierarchy.
/// </summary>
private const string m_ChangeBtn_PATH = "ChangeBtn";
private const string m_MainWidget_PATH = "MainWidget";
private const string m_actionName_PATH = "MainWidget/ActionName";
private const string m_Icon_PATH = "MainWidget/Icon";
private const string m_CoinIcon_PATH = "MainWidget/CostCoinWidget/CoinIcon";
private const string m_CostNum_PATH = "MainWidget/CostCoinWidget/CostNum";
private const string m_RewardIcon_PATH = "MainWidget/GetRewardWidget/RewardIcon";
private const string m_RewardNum_PATH = "MainWidget/GetRewardWidget/RewardNum";
/// <summary>
/// Both reward widgets have children named RewardIcon and RewardNum; only the parent in the path,
/// GetFavorWidget or GetRewardWidget, tells them apart.
/// </summary>
private const string m_FavorRewardIcon_PATH = "MainWidget/GetFavorWidget/RewardIcon";
private const string m_FavorRewardNum_PATH = "MainWidget/GetFavorWidget/RewardNum";
private const string m_Alignment_PATH = "MainWidget/Alignment";
private const string m_IconFram_PATH = "MainWidget/IconFram";
private const string m_NeedLevel_PATH = "MainWidget/NeedLevel";
private const string m_labCoolDown_PATH = "MainWidget/cooldown";
/// <summary>
/// A second child named Icon, this one under FramWidget and read as a UISprite, while
/// MainWidget/Icon is read as a UITexture.
/// </summary>
private const string m_currencyIcon_PATH = "MainWidget/FramWidget/Icon";

  /// <summary>
  /// Keyed by property name, not by path; the weak references mean the cache alone does not keep a
  /// widget alive, and a collected entry is looked up again on the next read.
  /// </summary>
  private Dictionary<string, WeakReference> _componentCache = new Dictionary<string, WeakReference>();
  public TemplateActionCard():base(UIDefine.UI_DEPTH.TEMPLATE)
  {
  }
  public virtual Dictionary<string, WeakReference> componentCache {get { return _componentCache;}}
  /// <summary>
  /// Returned as a GameObject, not a component, because Init reads its UISprite and also passes the
  /// object itself to RespondButtonClick.
  /// </summary>
  public virtual GameObject m_ChangeBtn {get { return searchComponent("m_ChangeBtn", m_ChangeBtn_PATH); }}
  public virtual UIWidget m_MainWidget {
    get {
      return this.searchComponent<UIWidget>("m_MainWidget",m_MainWidget_PATH);
    }
  }
  public virtual UILabel m_actionName {
    get {
      return this.searchComponent<UILabel>("m_actionName",m_actionName_PATH);
    }
  }
  public virtual UITexture m_Icon {
    get {
      return this.searchComponent<UITexture>("m_Icon",m_Icon_PATH);
    }
  }
  public virtual UISprite m_CoinIcon {
    get {
      return this.searchComponent<UISprite>("m_CoinIcon",m_CoinIcon_PATH);
    }
  }
  public virtual UILabel m_CostNum {
    get {
      return this.searchComponent<UILabel>("m_CostNum",m_CostNum_PATH);
    }
  }
  public virtual UISprite m_RewardIcon {
    get {
      return this.searchComponent<UISprite>("m_RewardIcon",m_RewardIcon_PATH);
    }
  }
  public virtual UILabel m_RewardNum {
    get {
      return this.searchComponent<UILabel>("m_RewardNum",m_RewardNum_PATH);
    }
  }
  public virtual UISprite m_FavorRewardIcon {
    get {
      return this.searchComponent<UISprite>("m_FavorRewardIcon",m_FavorRewardIcon_PATH);
    }
  }
  public virtual UILabel m_FavorRewardNum {
    get {
      return this.searchComponent<UILabel>("m_FavorRewardNum",m_FavorRewardNum_PATH);
    }
  }
  public virtual UITexture m_Alignment {
    get {
      return this.searchComponent<UITexture>("m_Alignment",m_Alignment_PATH);
    }
  }
  public virtual UITexture m_IconFram {
    get {
      return this.searchComponent<UITexture>("m_IconFram",m_IconFram_PATH);
    }
  }
  /// <summary>
  /// Kept as a GameObject because Init both shows or hides it and reads the UILabel on it.
  /// </summary>
  public virtual GameObject m_NeedLevel {get { return searchComponent("m_NeedLevel", m_NeedLevel_PATH); }}
  public virtual UILabel m_labCoolDown {
    get {
      return this.searchComponent<UILabel>("m_labCoolDown",m_labCoolDown_PATH);
    }
  }
  public virtual UISprite m_currencyIcon {
    get {
      return this.searchComponent<UISprite>("m_currencyIcon",m_currencyIcon_PATH);
    }
  }
  /// <summary>
  /// Same weak-cache lookup as the other views: a missing path makes FindChild return null, and the
  /// following call throws.
  /// </summary>
  T searchComponent<T>(string name, string path) where T : Component
  {
    UnityEngine.Object compt = null;
    WeakReference newRef;
    componentCache.TryGetValue(name, out newRef);
    // A cache hit needs both an entry and a live target. The checks use object.Equals, which tests
    // the plain reference, so a destroyed widget whose wrapper has not been collected still counts
    // as a hit and is returned.
    if (!object.Equals(null, newRef)&& !object.Equals(null, newRef.Target))
      compt = (T)newRef.Target;
    else
    {
      compt = transform.FindChild(path).GetComponent<T>();
      newRef = new WeakReference(compt);
      // Assigned through the indexer, so a dead entry under the same name is replaced instead of
      // raising a duplicate-key error.
      componentCache[name] = newRef;
    }

    return (T)compt;
  }
  /// <summary>
  /// GameObject lookup with the same caching; used for the change button and the level badge.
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
      // Same miss path as the generic lookup, but it keeps the child's GameObject rather than a
      // component on it.
      compt = transform.FindChild(path).gameObject;
      newRef = new WeakReference(compt);
      componentCache[name] = newRef;
    }

    return (GameObject)compt;
  }
  /// <summary>
  /// Each RespondData_ helper only forwards its widget's path constant and type to the base
  /// RespondData, together with the caller's data module, field name and responder.
  /// </summary>
  void RespondData_MainWidget(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UIWidget> responder)
  {
    base.RespondData<UIWidget>(m_MainWidget_PATH, interestDataMdl, interestDataField, responder);
  }
  void RespondData_actionName(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
  {
    base.RespondData<UILabel>(m_actionName_PATH, interestDataMdl, interestDataField, responder);
  }
  void RespondData_Icon(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UITexture> responder)
  {
    base.RespondData<UITexture>(m_Icon_PATH, interestDataMdl, interestDataField, responder);
  }
  void RespondData_CoinIcon(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UISprite> responder)
  {
    base.RespondData<UISprite>(m_CoinIcon_PATH, interestDataMdl, interestDataField, responder);
  }
  void RespondData_CostNum(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
  {
    base.RespondData<UILabel>(m_CostNum_PATH, interestDataMdl, interestDataField, responder);
  }
  void RespondData_RewardIcon(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UISprite> responder)
  {
    base.RespondData<UISprite>(m_RewardIcon_PATH, interestDataMdl, interestDataField, responder);
  }
  void RespondData_RewardNum(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
  {
    base.RespondData<UILabel>(m_RewardNum_PATH, interestDataMdl, interestDataField, responder);
  }
  void RespondData_FavorRewardIcon(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UISprite> responder)
  {
    base.RespondData<UISprite>(m_FavorRewardIcon_PATH, interestDataMdl, interestDataField, responder);
  }
  void RespondData_FavorRewardNum(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
  {
    base.RespondData<UILabel>(m_FavorRewardNum_PATH, interestDataMdl, interestDataField, responder);
  }
  void RespondData_Alignment(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UITexture> responder)
  {
    base.RespondData<UITexture>(m_Alignment_PATH, interestDataMdl, interestDataField, responder);
  }
  void RespondData_IconFram(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UITexture> responder)
  {
    base.RespondData<UITexture>(m_IconFram_PATH, interestDataMdl, interestDataField, responder);
  }
  void RespondData_labCoolDown(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
  {
    base.RespondData<UILabel>(m_labCoolDown_PATH, interestDataMdl, interestDataField, responder);
  }
  void RespondData_currencyIcon(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UISprite> responder)
  {
    base.RespondData<UISprite>(m_currencyIcon_PATH, interestDataMdl, interestDataField, responder);
  }
  /// <summary>
  /// Fills the card from one action entry. Call it once per instance: each call adds another cost
  /// subscription and another click handler.
  /// </summary>
  public void Init(FavorData.FavorActionData favorActionData)
  {
      // Every widget property resolves on first use, so a path missing from the prefab throws here
      // rather than when the card is created.
      m_actionName.text = favorActionData.favorAction.Name;
      // The cost label follows ReactCostStr, and the subscription is tied to Disposable so it ends
      // with the view.
      favorActionData.ReactCostStr
            .SubscribePublish(s =>
            {
                m_CostNum.text = s;
            })
            .AddTo(Disposable);
      // Concatenating with an empty string turns the number into its plain decimal text, e.g. a
      // RewardNum of 150 shows as 150; no formatting or limit is applied.
      m_RewardNum.text = favorActionData.favorAction.RewardNum + "";
      m_FavorRewardNum.text = favorActionData.favorAction.Favor + "";

      m_actionName.text = favorActionData.favorAction.Name;
      // The icon resource name is the folder plus nIcon as text, e.g. nIcon 12 loads
      // Card/CardIcon/12.
      m_Icon.mainTexture = Singleton<GameDataManager>.Instance.LoadObject<Texture2D>("Card/CardIcon/" + favorActionData.favorAction.nIcon);
      // The alignment value picks a matching pair of textures: love_N for the badge and
      // loveFrame_N for the frame.
      m_Alignment.mainTexture = Singleton<GameDataManager>.Instance.LoadObject<Texture2D>("Hero/ActionCardFrame/love_" + favorActionData.favorAction.Alignment);
      m_IconFram.mainTexture = Singleton<GameDataManager>.Instance.LoadObject<Texture2D>("Hero/ActionCardFrame/loveFrame_" + favorActionData.favorAction.Alignment);

      // The required level is shown only when it is above 0; the label text is still written when
      // the badge is hidden.
      m_NeedLevel.SetActive(favorActionData.favorAction.FavorLevelRequire > 0);
      m_NeedLevel.GetComponent<UILabel>().text = favorActionData.favorAction.FavorLevelRequire + "";

      // The reward item built from RewardId supplies both the atlas name and the sprite name that
      // ChangeAtlas puts on the reward icon.
      RewardItemData reward = new RewardItemData(favorActionData.favorAction.RewardId);
      MGUtility.ChangeAtlas(m_RewardIcon, reward.m_itemInfo.strAtlas, reward.strIcon, false);

        

   
      // The gray state is read once here, so it does not follow later changes to
      // m_CardRefreshable. The click handler checks the flag again, so a swap only happens while
      // it is currently true.
      m_ChangeBtn.GetComponent<UISprite>().Gray = !Globals.Instance.m_favorInfo.m_CardRefreshable;

      // Stored on the instance so the click handler and OnChatInfoChanged read the latest action;
      // a repeated Init points every earlier handler at the new one.
      m_favorActionData = favorActionData;
      // The handler reads m_favorActionData when clicked, not the parameter captured at Init.
      RespondButtonClick(m_ChangeBtn, btn => {
            if (Globals.Instance.m_favorInfo.m_CardRefreshable)
            {
                m_favorActionData.ChangeCardWithIdx();
            }
      });

  }
  protected override void OnSafeDestroy() {
  }
    /// <summary>
    /// Sets the cost label from the action's CostStr once; it needs Init to have stored
    /// m_favorActionData first, or it throws.
    /// </summary>
    void OnChatInfoChanged(object[] args) {
        m_CostNum.text = m_favorActionData.CostStr;

    }

}

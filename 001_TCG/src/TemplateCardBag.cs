/*
 * Runs one card-bag entry in the shop list. It finds its child widgets by path and caches them as
 * weak references, shows the bag art, advert lines and prices, and wires the draw-one, draw-ten
 * and soul-draw buttons. SetCardBagInfo must run first, because almost every other method reads
 * m_cardShopData through m_cardShopInfo. When a payable draw is clicked, a coroutine fades out
 * every sibling bag and builds the draw-result panel (activeTemplateDrawBagUI). It then registers
 * a UI_DRAWCARD_GET_REWARD handler and asks the shop info to draw. When the reward event arrives,
 * the handler fills the card slots, refreshes the prices and clears callBtnLocked. Activity bonus
 * factors set in SetCardBagInfo scale every GOLD and RMB price that CanDrawContinue computes.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using TCG;
using System;
using UnityEngine;

/// <summary>
/// 这个类由T4模板自动生成，不要直接修改
/// 根据模板（Assets/CodeLibrary/TempletSource/TemplateCardBag.t4）自动生成的模板类代码
/// 使用方式：继承此类，重写OnSafeAwake，这样会在初始化时自动加载所有UI控件
/// </summary>
[BindInterface(typeof(LayoutShopUI.ITemplateCardBag))]
public partial class TemplateCardBag : TemplateBase, LayoutShopUI.ITemplateCardBag
{
    /// <summary>
    /// Starts both bonus factors at 1.0, meaning full price until SetCardBagInfo finds a discount
    /// activity.
    /// </summary>
    public TemplateCardBag() : base(UIDefine.UI_DEPTH.TEMPLATE)
    {
        // Built once and yielded by ShowTimeLeft on every tick, so the countdown redraws once per
        // second without allocating a new wait object each time.
        waitInterval = new WaitForSeconds(1);
        goldBonusFactor = 1.0f;
        moneyBonusFactor = 1.0f;
        // The cache has to exist before any widget property is read, because every getter goes
        // through searchComponent, which reads componentCache.
        _componentCache = new Dictionary<string, WeakReference>();
    }

    /// <summary>
    /// Keys are the widget property names, such as "m_BagFram", and not the paths. The two
    /// searchComponent overloads share this one dictionary.
    /// </summary>
    public virtual Dictionary<string, WeakReference> componentCache
    {
        get { return _componentCache; }
    }

    #region Public Properties

    /// <summary>
    /// Each widget property below resolves lazily through searchComponent, using its own name as
    /// the cache key and its matching *_PATH constant. The first read walks the transform tree, and
    /// later reads return the cached reference while it is still alive.
    /// </summary>
    public virtual UITexture m_BagFram
    {
        get
        {
            return searchComponent<UITexture>("m_BagFram", m_BagFram_PATH);
        }
    }
			
    public virtual UITexture m_BagImage
    {
        get
        {
            return searchComponent<UITexture>("m_BagImage", m_BagImage_PATH);
        }
    }
			
    public virtual UISprite m_BagTypeIcon
    {
        get
        {
            return searchComponent<UISprite>("m_BagTypeIcon", m_BagTypeIcon_PATH);
        }
    }
			
    public virtual UISprite m_BagTypeName
    {
        get
        {
            return searchComponent<UISprite>("m_BagTypeName", m_BagTypeName_PATH);
        }
    }
			
    public virtual UISprite m_BagIntroduce
    {
        get
        {
            return searchComponent<UISprite>("m_BagIntroduce", m_BagIntroduce_PATH);
        }
    }
			
    public virtual UIGrid m_SpecialLabelGrid
    {
        get
        {
            return searchComponent<UIGrid>("m_SpecialLabelGrid", m_SpecialLabelGrid_PATH);
        }
    }
			
    public virtual UISprite m_DrawOneBtn
    {
        get
        {
            return searchComponent<UISprite>("m_DrawOneBtn", m_DrawOneBtn_PATH);
        }
    }
			
    public virtual UILabel m_DrawOneNeedNum
    {
        get
        {
            return searchComponent<UILabel>("m_DrawOneNeedNum", m_DrawOneNeedNum_PATH);
        }
    }
			
    public virtual UISprite m_DrawOneMoneyIcon
    {
        get
        {
            return searchComponent<UISprite>("m_DrawOneMoneyIcon", m_DrawOneMoneyIcon_PATH);
        }
    }
			
    public virtual UISprite m_DrawTenBtn
    {
        get
        {
            return searchComponent<UISprite>("m_DrawTenBtn", m_DrawTenBtn_PATH);
        }
    }
			
    public virtual UILabel m_DrawTenNeedNum
    {
        get
        {
            return searchComponent<UILabel>("m_DrawTenNeedNum", m_DrawTenNeedNum_PATH);
        }
    }
			
    public virtual UISprite m_DrawTenMoneyIcon
    {
        get
        {
            return searchComponent<UISprite>("m_DrawTenMoneyIcon", m_DrawTenMoneyIcon_PATH);
        }
    }
			
    public virtual UILabel m_FreeColdDown
    {
        get
        {
            return searchComponent<UILabel>("m_FreeColdDown", m_FreeColdDown_PATH);
        }
    }
			
    public virtual UILabel m_FreeNum
    {
        get
        {
            return searchComponent<UILabel>("m_FreeNum", m_FreeNum_PATH);
        }
    }
			
    public virtual UILabel m_FreeMax
    {
        get
        {
            return searchComponent<UILabel>("m_FreeMax", m_FreeMax_PATH);
        }
    }
			
    public virtual UILabel m_TenFreeColdDown
    {
        get
        {
            return searchComponent<UILabel>("m_TenFreeColdDown", m_TenFreeColdDown_PATH);
        }
    }
			
    /// <summary>
    /// fadeout_PATH is "MainWidget" itself, so this is the Animator on the entry's main widget.
    /// fadeoutAnim and preCall drive it.
    /// </summary>
    public virtual Animator fadeout
    {
        get
        {
            return searchComponent<Animator>("fadeout", fadeout_PATH);
        }
    }
			
    /// <summary>
    /// Typed as UIWidget rather than UISprite. RefreshDrawBagUI still reads its Gray and collider
    /// state when it copies the soul button's look onto the result panel.
    /// </summary>
    public virtual UIWidget m_DrawSoulBtn
    {
        get
        {
            return searchComponent<UIWidget>("m_DrawSoulBtn", m_DrawSoulBtn_PATH);
        }
    }
			
    public virtual UISprite m_DrawSoulMoneyIcon
    {
        get
        {
            return searchComponent<UISprite>("m_DrawSoulMoneyIcon", m_DrawSoulMoneyIcon_PATH);
        }
    }
			
    public virtual UILabel m_DrawSoulNeedNum
    {
        get
        {
            return searchComponent<UILabel>("m_DrawSoulNeedNum", m_DrawSoulNeedNum_PATH);
        }
    }
			
    /// <summary>
    /// Uses the non-generic overload, so the cache holds the GameObject itself and no component on
    /// it.
    /// </summary>
    public virtual GameObject m_TipBtn
    {
        get
        {
            return searchComponent("m_TipBtn", m_TipBtn_PATH);
        }
    }
			
    public virtual UILabel m_Discount
    {
        get
        {
            return searchComponent<UILabel>("m_Discount", m_Discount_PATH);
        }
    }
	

    #endregion
			
    #region PrivateAttributes
    /// <summary>
    /// Holds weak references, so an entry whose target has been collected is looked up again by
    /// path on the next read.
    /// </summary>
    private Dictionary<string, WeakReference> _componentCache;
    /// <summary>
    /// Assigned only by LoadTemplateDrawBagUI. CallOne, CallTen and SetShareState dereference it,
    /// so a result panel must have been loaded before they run.
    /// </summary>
    private UnityEngine.GameObject objShareBtn = null;  //分享按钮
    /// <summary>
    /// Card ID used to build the shared image address. UpdateShareData resets it to 0 when no
    /// reward qualifies, and SetShareState hides the share button for 0.
    /// </summary>
    private int m_nShareCardID;  //分享ID
    /// <summary>
    /// Found lazily on the first SetCardBagInfo call and reused afterwards, because the description
    /// label has no path constant or cached property.
    /// </summary>
    private UILabel descriptionLabel;
    #endregion

    /// <summary>
    /// The component is looked up again when there is no cache entry or the weak target has gone.
    /// It uses FindChild(path) followed by GetComponent&lt;T&gt;, then stores a fresh WeakReference
    /// under name. Otherwise the stored target is cast back to T. The path must name an existing
    /// child of this transform.
    /// </summary>
    private T searchComponent<T>(string name, string path) where T : UnityEngine.Component
    {
        UnityEngine.Object component = null;
        WeakReference componentRef;

        componentCache.TryGetValue(name, out componentRef);
        // The static object.Equals returns true here only when the reference is null. So a missing
        // key (TryGetValue leaves componentRef null) and a collected target both fall into the
        // lookup branch.
        if (object.Equals(null, componentRef) || object.Equals(null, componentRef.Target))
        {
            component = transform.FindChild(path).GetComponent<T>();
            componentRef = new WeakReference(component);
            componentCache[name] = componentRef;
        }
        else
        {
            component = (T)componentRef.Target;
        }

        return (T)component;
    }

    /// <summary>
    /// Same caching scheme as the generic overload, but it stores and returns the child's
    /// GameObject. m_TipBtn uses it because it needs the object itself.
    /// </summary>
    private UnityEngine.GameObject searchComponent(string name, string path)
    {
        UnityEngine.Object component = null;
        WeakReference componentRef;

        componentCache.TryGetValue(name, out componentRef);
        if (object.Equals(null, componentRef) || object.Equals(null, componentRef.Target))
        {
            component = transform.FindChild(path).gameObject;
            componentRef = new WeakReference(component);
            componentCache[name] = componentRef;
        }
        else
        {
            component = (UnityEngine.GameObject)componentRef.Target;
        }

        return (UnityEngine.GameObject)component;
    }

    /// <summary>
    /// 订阅了以BagFram作为字段值的消息
    /// </summary>
    private void RespondData_BagFram(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UITexture> responder)
    {
        // Each RespondData_* helper forwards to the base RespondData with the widget's path
        // constant. The subscription therefore names the widget by path and never touches the
        // cached reference.
        RespondData<UITexture>(m_BagFram_PATH, interestDataMdl, interestDataField, responder);
    }

    /// <summary>
    /// 订阅了以BagImage作为字段值的消息
    /// </summary>
    private void RespondData_BagImage(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UITexture> responder)
    {
        RespondData<UITexture>(m_BagImage_PATH, interestDataMdl, interestDataField, responder);
    }

    /// <summary>
    /// 订阅了以BagTypeIcon作为字段值的消息
    /// </summary>
    private void RespondData_BagTypeIcon(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UISprite> responder)
    {
        RespondData<UISprite>(m_BagTypeIcon_PATH, interestDataMdl, interestDataField, responder);
    }

    /// <summary>
    /// 订阅了以BagTypeName作为字段值的消息
    /// </summary>
    private void RespondData_BagTypeName(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UISprite> responder)
    {
        RespondData<UISprite>(m_BagTypeName_PATH, interestDataMdl, interestDataField, responder);
    }

    /// <summary>
    /// 订阅了以BagIntroduce作为字段值的消息
    /// </summary>
    private void RespondData_BagIntroduce(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UISprite> responder)
    {
        RespondData<UISprite>(m_BagIntroduce_PATH, interestDataMdl, interestDataField, responder);
    }

    /// <summary>
    /// 订阅了以SpecialLabelGrid作为字段值的消息
    /// </summary>
    private void RespondData_SpecialLabelGrid(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UIGrid> responder)
    {
        RespondData<UIGrid>(m_SpecialLabelGrid_PATH, interestDataMdl, interestDataField, responder);
    }

    /// <summary>
    /// 订阅了以DrawOneBtn作为字段值的消息
    /// </summary>
    private void RespondData_DrawOneBtn(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UISprite> responder)
    {
        RespondData<UISprite>(m_DrawOneBtn_PATH, interestDataMdl, interestDataField, responder);
    }

    /// <summary>
    /// 订阅了以DrawOneNeedNum作为字段值的消息
    /// </summary>
    private void RespondData_DrawOneNeedNum(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UILabel> responder)
    {
        RespondData<UILabel>(m_DrawOneNeedNum_PATH, interestDataMdl, interestDataField, responder);
    }

    /// <summary>
    /// 订阅了以DrawOneMoneyIcon作为字段值的消息
    /// </summary>
    private void RespondData_DrawOneMoneyIcon(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UISprite> responder)
    {
        RespondData<UISprite>(m_DrawOneMoneyIcon_PATH, interestDataMdl, interestDataField, responder);
    }

    /// <summary>
    /// 订阅了以DrawTenBtn作为字段值的消息
    /// </summary>
    private void RespondData_DrawTenBtn(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UISprite> responder)
    {
        RespondData<UISprite>(m_DrawTenBtn_PATH, interestDataMdl, interestDataField, responder);
    }

    /// <summary>
    /// 订阅了以DrawTenNeedNum作为字段值的消息
    /// </summary>
    private void RespondData_DrawTenNeedNum(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UILabel> responder)
    {
        RespondData<UILabel>(m_DrawTenNeedNum_PATH, interestDataMdl, interestDataField, responder);
    }

    /// <summary>
    /// 订阅了以DrawTenMoneyIcon作为字段值的消息
    /// </summary>
    private void RespondData_DrawTenMoneyIcon(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UISprite> responder)
    {
        RespondData<UISprite>(m_DrawTenMoneyIcon_PATH, interestDataMdl, interestDataField, responder);
    }

    /// <summary>
    /// 订阅了以FreeColdDown作为字段值的消息
    /// </summary>
    private void RespondData_FreeColdDown(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UILabel> responder)
    {
        RespondData<UILabel>(m_FreeColdDown_PATH, interestDataMdl, interestDataField, responder);
    }

    /// <summary>
    /// 订阅了以FreeNum作为字段值的消息
    /// </summary>
    private void RespondData_FreeNum(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UILabel> responder)
    {
        RespondData<UILabel>(m_FreeNum_PATH, interestDataMdl, interestDataField, responder);
    }

    /// <summary>
    /// 订阅了以FreeMax作为字段值的消息
    /// </summary>
    private void RespondData_FreeMax(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UILabel> responder)
    {
        RespondData<UILabel>(m_FreeMax_PATH, interestDataMdl, interestDataField, responder);
    }

    /// <summary>
    /// 订阅了以TenFreeColdDown作为字段值的消息
    /// </summary>
    private void RespondData_TenFreeColdDown(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UILabel> responder)
    {
        RespondData<UILabel>(m_TenFreeColdDown_PATH, interestDataMdl, interestDataField, responder);
    }

    /// <summary>
    /// 订阅了以fadeout作为字段值的消息
    /// </summary>
    private void RespondData_fadeout(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UnityEngine.Animator> responder)
    {
        RespondData<UnityEngine.Animator>(fadeout_PATH, interestDataMdl, interestDataField, responder);
    }

    /// <summary>
    /// 订阅了以DrawSoulBtn作为字段值的消息
    /// </summary>
    private void RespondData_DrawSoulBtn(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UIWidget> responder)
    {
        RespondData<UIWidget>(m_DrawSoulBtn_PATH, interestDataMdl, interestDataField, responder);
    }

    /// <summary>
    /// 订阅了以DrawSoulMoneyIcon作为字段值的消息
    /// </summary>
    private void RespondData_DrawSoulMoneyIcon(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UISprite> responder)
    {
        RespondData<UISprite>(m_DrawSoulMoneyIcon_PATH, interestDataMdl, interestDataField, responder);
    }

    /// <summary>
    /// 订阅了以DrawSoulNeedNum作为字段值的消息
    /// </summary>
    private void RespondData_DrawSoulNeedNum(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UILabel> responder)
    {
        RespondData<UILabel>(m_DrawSoulNeedNum_PATH, interestDataMdl, interestDataField, responder);
    }

    /// <summary>
    /// 订阅了以Discount作为字段值的消息
    /// </summary>
    private void RespondData_Discount(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UILabel> responder)
    {
        RespondData<UILabel>(m_Discount_PATH, interestDataMdl, interestDataField, responder);
    }
    
    /// <summary>
    /// Exposed in the Inspector's context menu so the binding can be run by hand in the editor.
    /// </summary>
    [UnityEngine.ContextMenu("BindField")]
    public void BindField()
    {
        // The "MainWidget/" prefix matches the root that every path constant below starts with.
        BindTargetAttribute.Init(this, "MainWidget/");
    }

    /// <summary>
    /// All paths are relative to this entry's transform. m_DrawTenBtn_PATH and its two children are
    /// also looked up inside the draw-result panel prefab, so that prefab must keep the same layout
    /// under its own MainWidget.
    /// </summary>
    const string m_BagFram_PATH = "MainWidget/BagFram";
    const string m_BagImage_PATH = "MainWidget/BagImage";
    const string m_BagTypeIcon_PATH = "MainWidget/BagTypeIcon";
    const string m_BagTypeName_PATH = "MainWidget/BagTypeName";
    const string m_BagIntroduce_PATH = "MainWidget/BagIntroduce";
    const string m_SpecialLabelGrid_PATH = "MainWidget/SpecialLabelGrid";
    /// <summary>
    /// The draw-one button sits one level deeper, under DrawOneBtnPanel, unlike the ten and soul
    /// buttons.
    /// </summary>
    const string m_DrawOneBtn_PATH = "MainWidget/DrawOneBtnPanel/DrawOneBtn";
    const string m_DrawOneNeedNum_PATH = "MainWidget/DrawOneBtnPanel/DrawOneBtn/NeedNum";
    const string m_DrawOneMoneyIcon_PATH = "MainWidget/DrawOneBtnPanel/DrawOneBtn/MoneyIcon";
    const string m_DrawTenBtn_PATH = "MainWidget/DrawTenBtn";
    const string m_DrawTenNeedNum_PATH = "MainWidget/DrawTenBtn/NeedNum";
    const string m_DrawTenMoneyIcon_PATH = "MainWidget/DrawTenBtn/MoneyIcon";
    const string m_FreeColdDown_PATH = "MainWidget/FreeColdDown";
    const string m_FreeNum_PATH = "MainWidget/FreeNum";
    const string m_FreeMax_PATH = "MainWidget/FreeMax";
    /// <summary>
    /// The scene node is named FreeTenColdDown, with a different word order from the property name.
    /// </summary>
    const string m_TenFreeColdDown_PATH = "MainWidget/FreeTenColdDown";
    /// <summary>
    /// Also used by LoadTemplateDrawBagUI and close to reach the shop layout's own MainWidget,
    /// whose alpha they set to 0 and back to 1.
    /// </summary>
    const string fadeout_PATH = "MainWidget";
    const string m_DrawSoulBtn_PATH = "MainWidget/DrawSoulBtn";
    const string m_DrawSoulMoneyIcon_PATH = "MainWidget/DrawSoulBtn/MoneyIcon";
    const string m_DrawSoulNeedNum_PATH = "MainWidget/DrawSoulBtn/NeedNum";
    const string m_TipBtn_PATH = "MainWidget/TipBtn";
    const string m_Discount_PATH = "MainWidget/Discount";
}
	
/// <summary>
/// 添加你自己的方法或者属性，不要删除下面的分隔符和region hints
/// </summary>
public partial class TemplateCardBag
{
    /// <summary>
    /// Added in OnSafeAwake. Button clicks queue CallOne or CallTen on it and then set Attachable
    /// to false, and OnBack sets Attachable back to true.
    /// </summary>
    CoroutineMgr m_cor;

    /// <summary>
    /// Both a character-info change and a card-bag purchase lead to the same refresh of prices and
    /// soul-draw state. AddTo(Disposable) ties each subscription to this template's Disposable.
    /// </summary>
    protected override void OnSafeAwake()
    {
        m_cor = gameObject.AddComponent<CoroutineMgr>();

        EventManager.RegisterEvent(GameEvent.EventType.UI_CHAR_INFO_CHANGED,
            onCharInfoChanged).AddTo(Disposable);

        EventManager.RegisterEvent(GameEvent.EventType.UI_Buy_Card_Bag,
            onCharInfoChanged).AddTo(Disposable);
    }

    protected override void OnSafeDestroy()
    {
        this.StopCoroutine("ShowTimeLeft");
    }

    /// <summary>
    /// Both calls read m_cardShopInfo, so this handler depends on SetCardBagInfo having run before
    /// either event fires.
    /// </summary>
    void onCharInfoChanged(params object[] args)
    {
        RefreshPrice();
        SetupSoulDraw();
    }

    /// <summary>
    /// Dereferences m_cardShopData, which is null until SetCardBagInfo creates it.
    /// </summary>
    CardShopInfo m_cardShopInfo{ get{ return m_cardShopData.m_cardShopInfo; } }
    System.Action m_onBtnClickHandle = null;
    /// <summary>
    /// Invoked by RefreshDrawBagUI once a draw's reward handling reaches the result panel refresh.
    /// </summary>
    System.Action m_onDrawCardAniOverkHandle = null; // 抽卡动画播放完毕
    /// <summary>
    /// Multiplies GOLD prices in CanDrawContinue, and soul prices when Cost_Soul_Type1 is 2. A
    /// value of 0.8 means 80% of list price.
    /// </summary>
    float goldBonusFactor;
    /// <summary>
    /// Multiplies RMB prices in CanDrawContinue, and soul prices when Cost_Soul_Type1 is 1.
    /// </summary>
    float moneyBonusFactor;
    CardShopData m_cardShopData;
    /// <summary>
    /// The time-limited activity for this bag. InitCardbagTimeCountdown sets it and ShowTimeLeft
    /// reads its EndTime.
    /// </summary>
    ActivityMgr.ActivityData activityData;

    /// <summary>
    /// Entry point for a bag. It stores the callbacks, wraps the info in a new CardShopData, and
    /// sets the art, the type sprites, the description and the advert lines. It then derives the
    /// bonus factors. The factors must be set before RefreshPrice runs at the end, because
    /// CanDrawContinue multiplies prices by them.
    /// </summary>
    public void SetCardBagInfo(
        CardShopInfo cardShopInfo,
        System.Action onBtnClickHandle,
        System.Action onDrawCardAniOver)
    {
        m_onBtnClickHandle = onBtnClickHandle;
        m_onDrawCardAniOverkHandle = onDrawCardAniOver;
        // A fresh CardShopData is made on every call, so the previous bag's data is dropped.
        m_cardShopData = new CardShopData();
        m_cardShopData.m_cardShopInfo = cardShopInfo;
        
        // 设置包分
        m_BagFram.mainTexture = Singleton<GameDataManager>.Instance.LoadObject<Texture2D>("Card/CardBagFram/" + cardShopInfo.Frame);
        // 设置包图
        m_BagImage.mainTexture = Singleton<GameDataManager>.Instance.LoadObject<Texture2D>("Card/CardBagIcon/" + cardShopInfo.CardBagBg);
        // Resizes the widget to the loaded texture's pixel size, because bag images differ in
        // size.
        m_BagImage.MakePixelPerfect();
        // 设置类型小图
        m_BagTypeIcon.spriteName = cardShopInfo.TypeIcon;
        m_BagTypeName.spriteName = cardShopInfo.typeName;

        // 设置描述
        m_BagIntroduce.spriteName = cardShopInfo.introduceName;
        // Looked up only once. Later calls reuse the same label.
        if (descriptionLabel == null)
        {
            descriptionLabel = MGUtility.GetCompt<UILabel>(this.gameObject, "MainWidget/Description");
        }
        descriptionLabel.text = cardShopInfo.Description;

        //设置广告词
        m_TenFreeColdDown.gameObject.SetActive(false);
        // Three localized advert lines. The loop below writes them into the grid's children by
        // index.
        string[] splitString = new string[] {
            MultiLanguageMgr.Instance.GetStr(cardShopInfo.Word_AD1),
            MultiLanguageMgr.Instance.GetStr(cardShopInfo.Word_AD2),
            MultiLanguageMgr.Instance.GetStr(cardShopInfo.Word_AD3)
        };
        // Indexes splitString by child index, so the grid must have at most three children. With
        // fewer children the extra lines are simply not shown.
        for (int i = 0; i < m_SpecialLabelGrid.transform.childCount; i++)
        {
            string itemString = splitString[i];
            UILabel label = m_SpecialLabelGrid.GetChild(i).GetComponent<UILabel>();
            label.text = itemString;
        }
        // This local shadows the activityData field. The field is set only by
        // InitCardbagTimeCountdown.
        var activityData = Globals.Instance.m_ActivityMgr.mActivityClasses.GetActiveActivityByServerType(8);
        int goodFound = 0;
        if (activityData != null)
        {
            // List.Find returns the matching ID, or 0 when there is no match. For example, GoodsID
            // [101, 205] with bag ID 205 gives 205, which passes the > 0 test below, and bag ID
            // 300 gives 0.
            goodFound = activityData.Activity.GoodsID.Find(id => id == cardShopInfo.ID);
        }
        if (goodFound > 0)
        {
            // With an empty MultipleType, both factors keep whatever values they already had and
            // the discount label is left untouched.
            if (!string.IsNullOrEmpty(activityData.Activity.MultipleType))
            {
                // Drops the first and last characters and splits the rest on commas. For example,
                // "[1,2]" becomes "1,2", which becomes {"1","2"}. The string must be at least two
                // characters long.
                var bonusTypeStr
                    = activityData.Activity.MultipleType.Substring(1, activityData.Activity.MultipleType.Length - 2).Split(',');
                foreach (var bonusType in bonusTypeStr)
                {
                    switch (bonusType)
                    {
                        case "1":
                            // Multiple is in tenths. Multiple 8 gives a factor of 0.8, so an RMB
                            // price of 300 shows as 240.
                            moneyBonusFactor = activityData.Activity.Multiple * 0.1f;
                            break;
                        case "2":
                            // Type "2" scales GOLD prices. CanDrawContinue maps GOLD to currency 2
                            // and RMB to currency 1, in line with these codes.
                            goldBonusFactor = activityData.Activity.Multiple * 0.1f;
                            break;
                        default: break;
                    }
                }

                // The discount label appears only when a purchasable mode actually gets a factor
                // below 1. Single draws are checked against the gold factor and ten-draws against
                // the money factor.
                if ((cardShopInfo.SupportPurchaseOnce && goldBonusFactor < 1.0f)
                || (cardShopInfo.SupportPurchaseTence && moneyBonusFactor < 1.0f))
                {
                    m_Discount.gameObject.SetActive(true);
                    // Message 855 is a format string that receives the raw Multiple value, for
                    // example 8.
                    m_Discount.text = string.Format(MessageManager.Instance.GetMessageInfo(855), activityData.Activity.Multiple);
                }
                else
                {
                    m_Discount.gameObject.SetActive(false);
                }
            }
        }
        else
        {
            // Resets the factors when this bag is not in the activity, so a discount from an
            // earlier SetCardBagInfo call does not carry over.
            moneyBonusFactor = 1.0f;
            goldBonusFactor = 1.0f;
        }

        RefreshPrice();
        SetupSoulDraw();
        // Runs last, because it reads m_cardShopData, which must already hold this bag's info.
        InitCardbagTimeCountdown();
    }

    /// <summary>
    /// Kept so that a repeated SetCardBagInfo can stop the previous countdown before starting a new
    /// one.
    /// </summary>
    IEnumerator timeLeftCorotine = null;

    /// <summary>
    /// Three cases. A time-limited activity whose Var equals this bag's ID starts the countdown. A
    /// bag whose static entry has PackType 1 leaves m_FreeColdDown alone. Any other bag hides
    /// m_FreeColdDown.
    /// </summary>
    void InitCardbagTimeCountdown()
    {
        if (timeLeftCorotine != null)
        {
            StopCoroutine(timeLeftCorotine);
            timeLeftCorotine = null;
        }

        activityData = Globals.Instance.m_ActivityMgr.mActivityClasses.GetActiveActivbityByClientType(
            ActivityClassInfo.ActivityClassType.TimeLimitCardbag,
            (data) => { return data.Activity.Var == m_cardShopData.m_cardShopInfo.ID; });

        // The running coroutine is stored before it starts, so the next call can stop exactly this
        // instance.
        if (activityData != null)
        {
            timeLeftCorotine = ShowTimeLeft();
            StartCoroutine(timeLeftCorotine);
        }
        else if (StaticData.ms_cardShopDic.ContainsKey(m_cardShopData.m_cardShopInfo.ID)
            && StaticData.ms_cardShopDic[m_cardShopData.m_cardShopInfo.ID].PackType == 1)
        {
            //nothing to do here~
        }
        else
        {
            m_FreeColdDown.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Once per second it recomputes the time left until the activity's EndTime and formats it as
    /// hours, minutes and seconds, each padded to two digits. Hours use TotalHours, so 1 day 3 h 5
    /// m 9 s shows as 27, 05, 09. The loop ends after the first tick whose remaining time is not
    /// positive, and then the entry removes itself.
    /// </summary>
    System.Collections.IEnumerator ShowTimeLeft()
    {
        var remain = new TimeSpan(0);
        do
        {
            remain = TimeUtility.GetTimeSpan(activityData.Activity.EndTime);
            string strHours = ((int)remain.TotalHours).ToString().PadLeft(2, '0');
            string strMinutes = remain.Minutes.ToString().PadLeft(2, '0');
            string strSeconds = remain.Seconds.ToString().PadLeft(2, '0');
            m_FreeColdDown.text = string.Format(MessageManager.Instance.GetMessageInfo(723), strHours, strMinutes, strSeconds);
            yield return waitInterval;
        }
        while (remain.TotalSeconds > 0);
        DestroyWhenTimeout();
    }

    /// <summary>
    /// The entry is deactivated first, and then the parent is asked by message to Reposition. The
    /// siblings are laid out again before the deferred Destroy removes the object at the end of the
    /// frame.
    /// </summary>
    void DestroyWhenTimeout()
    {
        this.gameObject.SetActive(false);
        this.transform.parent.gameObject.SendMessage("Reposition");
        Destroy(this.gameObject);
    }

    WaitForSeconds waitInterval;

    /// <summary>
    /// Opens a way to pay for a draw. nType 1 uses the single-draw cost and any other value uses
    /// the ten-draw cost. At the purchase cap only confirm 275 is shown. A cost with no item ID and
    /// a GOLD or RMB type goes to the purchase layout. Otherwise the matching shop items open a
    /// check-buy dialog, which receives handle.
    /// </summary>
    void openPurchaseUI(int nType = 10, System.Action handle = null)
    {
        if (m_cardShopInfo.IsBuyMax)
        {
            Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.NORMAL, 275);
            return;
        }

        // 购买不足的情况下
        GameDefine.SpecialCostInfo costInfo = nType == 1 ? m_cardShopInfo.SpecialIconTypeOnce : m_cardShopInfo.SpecialIconTypeTen;

        // Soul bags replace the cost with the soul item and its price, scaled by the factor that
        // RefreshPrice stored. For example, 10 × 0.8 gives 8.
        if (m_cardShopInfo.DisplayCallSoul)
        {
            costInfo.nItemID = m_cardShopInfo.Cost_Soul_Type1;
            costInfo.nPrice = (int)(m_cardShopInfo.Cost_Soul_Num1 * m_cardShopInfo.Cost_Soul_BonusFactor);
            costInfo.costType = GameDefine.SpecialIconType.Other_Item;
        }

        if (costInfo.nItemID == 0)
        {
            //单抽为 IAP 购买
            if (costInfo.costType == GameDefine.SpecialIconType.GOLD
                || costInfo.costType == GameDefine.SpecialIconType.RMB)
            {
                // Reduces to: GOLD always proceeds, and RMB proceeds only when IS_ENABLE_PAY is
                // nonzero. If the flag is 0, only the GOLD half can be true. If the flag is
                // nonzero, the second half is true.
                if ((costInfo.costType == GameDefine.SpecialIconType.GOLD && GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.IS_ENABLE_PAY) == 0)
                    || GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.IS_ENABLE_PAY) != 0)
                {
                    Singleton<UIManager>.Instance.DestroyUI(UIDefine.LAYOUT_TYPE.LayoutShopUI);
                    // Closes the shop first. The purchase layout then opens with business type 1
                    // for GOLD and 0 for RMB.
                    int businessType = (costInfo.costType == GameDefine.SpecialIconType.GOLD) ? 1 : 0;
                    Singleton<UIManager>.Instance.QuickEntrance(UIDefine.LAYOUT_TYPE.LayoutPurchase, businessType);
                }
                // Returns for both GOLD and RMB with item ID 0, even when the pay check above
                // failed, so no check-buy dialog follows.
                return;
            }
        }

        var shopItemInfos = (from item in StaticData.ms_shopitemDic
                             where item.Value.ID == costInfo.nItemID
                             select item.Value).ToList();

        // With no shop item matching the cost's item ID, the method ends without showing anything.
        if (shopItemInfos.Count > 0)
        {
            UnityEngine.GameObject obj = Instantiate(Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/ShopUI/TemplateCheckBuyUI")) as UnityEngine.GameObject;
            TemplateShopCheckBuyUI checkBuyObj = obj.GetComponent<TemplateShopCheckBuyUI>();
            checkBuyObj.transform.parent = Singleton<UIManager>.Instance.FindUI<LayoutShopUI>().transform;
            checkBuyObj.transform.localPosition = Vector3.zero;
            checkBuyObj.transform.localScale = Vector3.one;
            checkBuyObj.SetHiddenItemInfo(shopItemInfos, this.gameObject, handle);
        }
    }

    /// <summary>
    /// Applies only to soul-drawable bags. It shows or hides this whole entry by SoulDrawEnable,
    /// then asks the nearest parent UIGrid and UITable to Reposition so the list closes or opens
    /// the gap.
    /// </summary>
    void SetupSoulDraw()
    {
        if (m_cardShopInfo.SupportSoulDrawable)
        {
            int nSoulCrystalCost = GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.DRAW_CARD_SOUL_CARDCOUNT_REQUIRE);

            this.gameObject.SetActive(m_cardShopInfo.SoulDrawEnable);

            var currGrid = NGUITools.FindInParents<UIGrid>(this.transform);
            var currTable = NGUITools.FindInParents<UITable>(this.transform);
            if (currGrid != null) currGrid.Reposition();
            if (currTable != null) currTable.Reposition();
        }
    }

    /// <summary>
    /// Assigns onClick rather than adding to it, so repeated calls from RefreshPrice replace the
    /// handler instead of stacking. When enabled, a click fires the click callback, queues CallOne
    /// on m_cor and sets Attachable to false. When disabled, a click opens the single-draw purchase
    /// path.
    /// </summary>
    public void SetCallOneEnable(bool enable)
    {
        UIEventListener listen = UIEventListener.Get(m_DrawOneBtn.gameObject);

        if (enable)
        {
            listen.onClick = (go) =>
            {
                if (m_onBtnClickHandle != null) 
                {
                    m_onBtnClickHandle();
                }
                m_cor.AddCoroutine(CallOne());
                m_cor.Attachable = false;
            };
        }
        else
        {
            listen.onClick = (go) =>
            {
                openPurchaseUI(1);
            };
        }
    }

    /// <summary>
    /// Same scheme as SetCallOneEnable, but for the ten-draw button, queuing CallTen and sending
    /// nType 10 to openPurchaseUI.
    /// </summary>
    public void SetCallTenEnable(bool enable)
    {
        UIEventListener listen = UIEventListener.Get(m_DrawTenBtn.gameObject);

        if (enable)
        {
            listen.onClick = (go) =>
            {
                if (m_onBtnClickHandle != null) 
                {
                    m_onBtnClickHandle();
                }
                m_cor.AddCoroutine(CallTen());
                m_cor.Attachable = false;
            };
        }
        else
        {
            listen.onClick = (go) =>
            {
                openPurchaseUI(10);
            };
        }
    }

    IEnumerator FreeCDCorotine = null;

    /// <summary>
    /// Polls the bag's cooldown record every frame. It calls RefreshPrice only when isInCD or
    /// CircleInCD flips, and copies the cooldown strings and their visibility into the labels on
    /// every frame. The free-count labels are always hidden here.
    /// </summary>
    IEnumerator FreeCD()
    {
        UserCardShopCD.DrawCardCD drawcardCD = Globals.Instance.m_userCardShopCD.FindWithID(m_cardShopInfo.ID);
        bool isInCD = drawcardCD.isInCD;
        bool isCircleInCD = drawcardCD.CircleInCD;

        while (true)
        {
            if (isInCD != drawcardCD.isInCD)
            {
                RefreshPrice();
                isInCD = drawcardCD.isInCD;
            }

            if (isCircleInCD != drawcardCD.CircleInCD)
            {
                RefreshPrice();
                isCircleInCD = drawcardCD.CircleInCD;
            }

            m_FreeColdDown.gameObject.SetActive(m_cardShopInfo.DisplayDrawOnceCoolDown);
            m_FreeMax.gameObject.SetActive(false);
            m_FreeNum.gameObject.SetActive(false);
            m_FreeColdDown.text = m_cardShopInfo.DrawOnceCoolDownStr;
            m_TenFreeColdDown.text = m_cardShopInfo.DrawTenCoolDownStr;
            m_TenFreeColdDown.gameObject.SetActive(m_cardShopInfo.DisplayDrawTenCoolDown);

            yield return null;
        }
    }

    /// <summary>
    /// Rebuilds the buttons in this order: the purchase-count tip, the single draw, the ten-draw,
    /// then the soul draw. It ends by setting each button's visibility from the Display* flags and
    /// rebinding the tip and soul click handlers. Unaffordable draws keep their colliders and get a
    /// purchase handler instead of a draw handler.
    /// </summary>
    public void RefreshPrice()
    {
        int count = 0;
        Globals.Instance.m_ShopMgr.cardBagCurBuyCount.TryGetValue(m_cardShopInfo.ID, out count);
        // Shown only when a cap exists. For example, message 274 followed by "3/10" means 3 of 10
        // bought. A bag with no recorded count shows 0.
        var tips = (m_cardShopInfo.DrawMaxCount > 0) ? MessageManager.Instance.GetMessageInfo(274) + count.ToString() + "/" + m_cardShopInfo.DrawMaxCount.ToString() : string.Empty;
        MGUtility.GetCompt<UILabel>(this.gameObject, "MainWidget/Tips").text = tips;

        UserData userData = Globals.Instance.m_userData;

        // Enabled first, and switched to the purchase handler below when the draw cannot be paid
        // for.
        SetCallOneEnable(true);

        bool drawOneGrey = false;
        m_DrawOneMoneyIcon.alpha = 1.0f;

        UserCardShopCD.DrawCardCD drawcardCD = Globals.Instance.m_userCardShopCD.FindWithID(m_cardShopInfo.ID);

		// 是否支持免费抽取
		if (drawcardCD.IsFreeOnce)
		{
			m_DrawOneMoneyIcon.alpha = 0;
			m_DrawOneNeedNum.text = MessageManager.Instance.GetMessageInfo(251);
		}
		else
		{
			if (m_cardShopInfo.SupportPurchaseOnce)
			{
				int actualPrice = 0;
                GameDefine.SpecialIconData iconData;
                var costInfo = m_cardShopInfo.SpecialIconTypeOnce;
                var needColor = "[FFFFFF]";

                // A failed check turns the price red with the NGUI colour tag and swaps the click
                // handler for the purchase path. The collider stays on so that click still lands.
                if (!CanDrawContinue(true, out actualPrice,  out iconData))
				{
					needColor = "[FF0000]";
					SetCallOneEnable(false);
                    m_DrawOneBtn.collider.enabled = true;
                    drawOneGrey = false;
                }

                // GOLD and RMB show the scaled price alone, such as "[FFFFFF]240". Item costs show
                // owned over price, such as "[FF0000]2/5".
                if (costInfo.costType == GameDefine.SpecialIconType.GOLD
                    || costInfo.costType == GameDefine.SpecialIconType.RMB)
                {
                    m_DrawOneNeedNum.text = needColor + actualPrice;
                }
                else
                {
                    m_DrawOneNeedNum.text = needColor + m_cardShopInfo.getCurrency(costInfo.nItemID) + "/" + actualPrice;
                }

                MGUtility.ChangeAtlas(m_DrawOneMoneyIcon, iconData.m_strAtlasName, iconData.m_strIconName);
            }
			else
			{
                m_DrawOneNeedNum.text = MessageManager.Instance.GetMessageInfo(251);
                m_DrawOneMoneyIcon.alpha = 0;
                SetCallOneEnable(false);
                m_DrawOneBtn.collider.enabled = true;
                drawOneGrey = false;
            }
		}
        // Every branch above leaves drawOneGrey false, so the single-draw button is never greyed
        // by this method.
        m_DrawOneBtn.Gray = drawOneGrey;

        //是否支持十连抽
        if (m_cardShopInfo.SupportPurchaseTence)
        {
            SetCallTenEnable(true);
            bool drawTenGrey = false;
            m_DrawTenMoneyIcon.gameObject.SetActive(true);

            GameDefine.SpecialIconType[] needIconCheck = {
                GameDefine.SpecialIconType.GOLD,
                GameDefine.SpecialIconType.RMB,
            };

            // When the ten-draw is not in cooldown, the label shows message 278 with no currency
            // icon and the draw handler set above stays.
            if (!drawcardCD.isInCDTen)
            {
                m_DrawTenNeedNum.text = MessageManager.Instance.GetMessageInfo(278);
                m_DrawTenMoneyIcon.gameObject.SetActive(false);
            }
            else
            {
                int actualPrice = 0;
                GameDefine.SpecialIconData iconData;
                var costInfo = m_cardShopInfo.SpecialIconTypeTen;
                var needColor = "[FFFFFF]";

                // Same affordability handling as the single draw, using the ten-draw cost.
                if (!CanDrawContinue(false, out actualPrice, out iconData))
                {
                    needColor = "[FF0000]";
                    SetCallTenEnable(false);
                    m_DrawTenBtn.collider.enabled = true;
                }

                if (costInfo.costType == GameDefine.SpecialIconType.GOLD
                    || costInfo.costType == GameDefine.SpecialIconType.RMB)
                {
                    m_DrawTenNeedNum.text = needColor + actualPrice;
                }
                else
                {
                    m_DrawTenNeedNum.text = needColor + m_cardShopInfo.getCurrency(costInfo.nItemID) + "/" + actualPrice;
                }

                MGUtility.ChangeAtlas(m_DrawTenMoneyIcon, iconData.m_strAtlasName, iconData.m_strIconName);
            }

            m_DrawTenBtn.Gray = drawTenGrey;
        }

        m_TipBtn.SetActive(m_cardShopInfo.SupportSoulDrawable);

        m_DrawSoulBtn.gameObject.SetActive(m_cardShopInfo.SupportSoulDrawable);
        // Picks the soul-price factor by currency: 1 uses the money factor, 2 uses the gold
        // factor, and anything else uses 1.0. openPurchaseUI later multiplies Cost_Soul_Num1 by
        // it.
        switch (m_cardShopInfo.Cost_Soul_Type1)
        {
            case 1:
                m_cardShopInfo.Cost_Soul_BonusFactor = moneyBonusFactor;
                break;
            case 2:
                m_cardShopInfo.Cost_Soul_BonusFactor = goldBonusFactor;
                break;
            default:
                m_cardShopInfo.Cost_Soul_BonusFactor = 1.0f;
                break;
        }
        m_DrawSoulNeedNum.text = m_cardShopInfo.SoulDrawCostStr;
        if (m_cardShopInfo.SupportSoulDrawable)
        {
            var iconData = GameDefine.GetSpecialIconData(GameDefine.SpecialIconType.Other_Item, (int)m_cardShopInfo.SpecialIconTypeSoul.Key);
            MGUtility.ChangeAtlas(m_DrawSoulMoneyIcon, iconData.m_strAtlasName, iconData.m_strIconName);
        }

        // These Display* flags run last, so for the soul button they override the
        // SupportSoulDrawable visibility set above.
        m_DrawOneBtn.gameObject.SetActive(m_cardShopInfo.DisplayCallOnce);
        m_DrawTenBtn.gameObject.SetActive(m_cardShopInfo.DisplayCallTen);
        m_DrawSoulBtn.gameObject.SetActive(m_cardShopInfo.DisplayCallSoul);

        // Opens the draw-rates popup under the scene's "/UI Root" at unit scale.
        UIEventListener.Get(m_TipBtn).onClick = (go) =>
        {
            TemplateDrawPopular templateDrawPopular = TemplateDrawPopular.Create();
            templateDrawPopular.Init(m_cardShopInfo, null);
            templateDrawPopular.transform.parent = GameObject.Find("/UI Root").transform;
            templateDrawPopular.transform.localScale = Vector3.one;
        };

        // The soul-draw click has four outcomes. At the cap it shows confirm 275. If the draw is
        // enabled and affordable, it draws ten directly with StartCoroutine rather than through
        // m_cor. If the draw is disabled, it shows the ten-draw cooldown text. If the draw is
        // enabled but not affordable, it opens the check-buy dialog for the soul item.
        UIEventListener.Get(m_DrawSoulBtn.gameObject).onClick = (go) =>
        {
            if (m_cardShopInfo.IsBuyMax)
            {
                Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.NORMAL, 275);
                return;
            }

            if (m_cardShopInfo.SoulDrawEnable && m_cardShopInfo.AffordSoulDraw)
            {
                if (m_onBtnClickHandle != null) 
                {
                    m_onBtnClickHandle();
                }
                StartCoroutine(CallTen());
            }
            else if (!m_cardShopInfo.SoulDrawEnable)
            {
                Singleton<UIManager>.Instance.CreateConfirm(
                    UIDefine.CONFIRM_TYPE.ONLYOK,
                    m_cardShopInfo.DrawTenCoolDownStr);
                return;
            }
            else
            {
                var shopItemInfos = (from item in StaticData.ms_shopitemDic
                                     where item.Value.ID == (int)m_cardShopInfo.SpecialIconTypeSoul.Key
                                     select item.Value).ToList();

                // ToList never returns null, so this branch opens the dialog even when no shop
                // item matches.
                if (shopItemInfos != null)
                {
                    UnityEngine.GameObject obj = Instantiate(Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/ShopUI/TemplateCheckBuyUI")) as UnityEngine.GameObject;
                    TemplateShopCheckBuyUI checkBuyObj = obj.GetComponent<TemplateShopCheckBuyUI>();
                    checkBuyObj.transform.parent = Singleton<UIManager>.Instance.FindUI<LayoutShopUI>().transform;
                    checkBuyObj.transform.localPosition = Vector3.zero;
                    checkBuyObj.transform.localScale = Vector3.one;
                    checkBuyObj.SetHiddenItemInfo(shopItemInfos, this.gameObject);
                }
            }
        };

        EventManager.SendEvent(GameEvent.EventType.UI_DRAWCARD_REFRESH_STATUS);
    }

    /// <summary>
    /// Turns the card back from 0° to 180° about Y over two seconds. The reward is pre-rotated by
    /// -180° under it, so it faces forward once the back passes 90°. At that point the back texture
    /// is disabled and the reward is shown, exactly once, as the flipped flag ensures.
    /// </summary>
    IEnumerator flipEffect(GameObject cardBack, GameObject reward)
    {
        cardBack = cardBack.transform.FindChild("CardBack").gameObject;
        cardBack.SetActive(true);
        reward.transform.parent = cardBack.transform;
        cardBack.transform.localRotation = Quaternion.identity;
        reward.transform.localPosition = Vector3.zero;
        reward.transform.localScale = Vector3.one;
        reward.transform.localRotation = Quaternion.Euler(Vector3.up * -180);
        reward.SetActive(false);

        float time = 0.0f;
        bool flipped = false;
        while (time < (1.0f * 2))
        {
            float degree = Mathf.LerpAngle(0.0f, 180.0f, time / (1.0f * 2));
            cardBack.transform.localRotation = Quaternion.Euler(Vector3.up * degree);
            if (!flipped && degree > 90.0f)
            {
                flipped = true;
                cardBack.GetComponent<UITexture>().enabled = false;
                reward.SetActive(true);
            }
            time += Time.deltaTime;
            yield return null;
        }
    }

    /// <summary>
    /// Sets State to 1 for entries at even grid indices and 2 for odd ones. For example, index 0
    /// gives (0+1)%2 = 1, which is nonzero, so State is 1. Index 1 gives 0, so State is 2. preCall
    /// then waits for this animator to finish BGL or BGR.
    /// </summary>
    public void fadeoutAnim()
    {
        fadeout.enabled = true;
        Singleton<SoundManager>.Instance.PlaySFXWithAnim(fadeout, "State", (transform.parent.GetComponent<UIGrid>().GetIndex(transform) + 1) % 2 != 0 ? 1 : 2, true);
        Singleton<SoundManager>.Instance.PlaySFXWithAnim(fadeout, "Fadeout");
    }

    /// <summary>
    /// A reward whose ID is in the card table becomes a BaseArrayCard, and any other reward becomes
    /// a TemplateDrawItemUI with its count. Either is placed under the slot's "Card" child at unit
    /// scale. The slot animator is rebound and started three frames later with State set to the
    /// effect's SE_Level. Without a DrawEffect for the reward, the animator is not started.
    /// </summary>
    private void GenerateRewardObj(Transform targetParent, CardShopData.DrawCardData.DrawReward info, bool tenType = false)
    {
        CardInfo cardInfo = null;
        StaticData.ms_cardConfigDic.TryGetValue(info.rewardId, out cardInfo);

        Transform cardParent = targetParent.FindChild("Card");
        if (cardInfo != null)
        {
            var rewardTemplate = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/TypeCardUI/TemplateBaseArrayCard");
            GameObject rewardObj = Instantiate(rewardTemplate) as GameObject;
            rewardObj.name = rewardTemplate.name;
            BaseArrayCard baseCard = rewardObj.GetComponent<BaseArrayCard>();
            var btnScale = baseCard.GetComponent<UIButtonScale>();

            bool isCardViewDisplayed = false;
            TemplateCardView cardView = null;
            // Pressing shows a CardView for this card inside the result panel, and releasing
            // destroys it. isCardViewDisplayed stops a second press-down from making another view
            // before release.
            UIEventListener.Get(baseCard.gameObject).onPress += (baseCardObj, isPressed) =>
            {
                if (isPressed)
                {
                    if (isCardViewDisplayed)
                    {
                        return;
                    }

                    isCardViewDisplayed = true;
                    var templateCardView = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/ShopUI/CardView");
                    GameObject newObj = null;
                    if (activeTemplateDrawBagUI != null)
                    {
                        newObj = NGUITools.AddChild(activeTemplateDrawBagUI, templateCardView);
                    }
                    cardView = newObj.GetComponent<TemplateCardView>();
                    cardView.DisplayCard(info.rewardId);
                }
                else
                {
                    isCardViewDisplayed = false;
                    Destroy(cardView.gameObject);
                }
            };
            // Scale feedback is turned off, so pressing to preview does not also shrink the card.
            if (btnScale != null)
            {
                btnScale.enabled = false;
            }

            baseCard.SetArrayCardData(info.rewardId);
            rewardObj.transform.parent = cardParent;
            rewardObj.transform.localPosition = Vector3.zero;
            rewardObj.transform.localScale = Vector3.one;

            Animator cardAnim = targetParent.GetComponent<Animator>();
            // Rebind resets the slot animator before it is restarted, so a slot reused from an
            // earlier draw starts from its first state.
            cardAnim.Rebind();
            DrawEffect drawEffect = null;
            drawEffect = DrawEffect.GetDrawEffectWithID(m_cardShopInfo, info.rewardId, info.rewardNum);
            if (drawEffect == null)
            {
                return;
            }

            StartCoroutine(delayAnimator(cardAnim, "State", drawEffect.SE_Level, cardInfo.nID));
        }
        else
        {
            var templateDrawItemTemplate = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/ShopUI/TemplateDrawItemUI");
            GameObject templateDrawItemUI = Instantiate(templateDrawItemTemplate) as GameObject;
            templateDrawItemUI.name = templateDrawItemTemplate.name;
            TemplateDrawItemUI itemData = templateDrawItemUI.GetComponent<TemplateDrawItemUI>();
            itemData.ReInit(info.rewardId, info.rewardNum);
            templateDrawItemUI.transform.parent = cardParent;
            templateDrawItemUI.transform.localPosition = Vector3.zero;
            templateDrawItemUI.transform.localScale = Vector3.one;

            DrawEffect drawEffect = null;
            drawEffect = DrawEffect.GetDrawEffectWithID(m_cardShopInfo, info.rewardId, info.rewardNum);
            if (drawEffect == null)
            {
                return;
            }
            Animator itemAnim = targetParent.GetComponent<Animator>();
            itemAnim.Rebind();
            StartCoroutine(delayAnimator(itemAnim, "State", drawEffect.SE_Level, info.rewardId));
        }
    }

    /// <summary>
    /// Waits one frame before sorting panel depths. The coroutine runs up to this yield as soon as
    /// it is started, and LoadTemplateDrawBagUI parents the panel after that call, so the sort runs
    /// only once the panel is in its place.
    /// </summary>
    IEnumerator ChildPanelDepthSort(GameObject obj, int nDepth)
    {
        yield return null;
        Singleton<UIManager>.Instance.PlaneDepthSort(obj, nDepth);
        yield break;
    }

    /// <summary>
    /// The wait loop only counts frames, because during is never advanced, so it always yields
    /// three frames. The animator is then enabled, and arg, when given, is set to value. During
    /// main tutorial step 10 or 28, when State is not -1, it keeps waiting until 110 frames in
    /// total, then reports the drawn card ID to the tutorial.
    /// </summary>
    IEnumerator delayAnimator(Animator anim, string arg = "", int value = 0, int nCardId = 0)
    {
        float during = 0.0f;
        int delayFrame = 0;
        while (during < 2.0f && delayFrame < 3)
        {
            delayFrame++;
            yield return null;
        }
        if (anim == null)
        {
            yield break;
        }

        anim.enabled = true;
        if (!string.IsNullOrEmpty(arg))
        {
            Singleton<SoundManager>.Instance.PlaySFXWithAnim(anim, arg, value, true);
        }

        if(Singleton<TeachManager>.Instance.IsHaveTeach(TeachManager.TEACH_TYPE.MAIN_TEACH, 10, true)
            || Singleton<TeachManager>.Instance.IsHaveTeach(TeachManager.TEACH_TYPE.MAIN_TEACH, 28, true))
        {
            if (anim.GetInteger("State") != -1)
            {
                while (delayFrame < 110)
                {
                    delayFrame++;
                    yield return null;
                }

                EventManager.SendEvent(
                    GameEvent.EventType.TEACH_UPDATE_MAIN_STATE_DATA,
                    TeachManager.MAIN_STATE_TYPE.ON_GET_CARD_BY_SHOP,
                    nCardId);
            }
        }
    }

    /// <summary>
    /// Triggers fadeoutAnim on every entry in the parent UIGrid, so each child must carry a
    /// TemplateCardBag. It then yields until this entry's animator is in BGL or BGR with
    /// normalizedTime at or past 1.
    /// </summary>
    IEnumerator preCall()
    {
        UIGrid templateCardGrid = this.transform.parent.GetComponent<UIGrid>();
        for (int i = 0; i < templateCardGrid.GetChildList().Count; i++)
        {
            templateCardGrid.GetChild(i).GetComponent<TemplateCardBag>().fadeoutAnim();
        }

        while (true)
        {
            AnimatorStateInfo stateInfo = fadeout.GetCurrentAnimatorStateInfo(0);
            if ((stateInfo.IsName("BGL") || stateInfo.IsName("BGR")) && stateInfo.normalizedTime >= 1.0f)
            {
                break;
            }
            yield return null;
        }
    }

    /// <summary>
    /// Registers a reward handler with no extra flag. A non-empty reward list fills the ten-draw
    /// slots "01", "02" and so on. An empty list runs a loop over nothing, so only the animator
    /// start, the price refresh and the panel refresh happen.
    /// </summary>
    void RegistOnDraw()
    {
        var DrawTenWidget = activeTemplateDrawBagUI.transform.FindChild("MainWidget/DrawTenWidget");
        EventManager.RegisterEvent(GameEvent.EventType.UI_DRAWCARD_GET_REWARD, (args) =>
        {
            var rewardData = (CardShopData.DrawCardData)args[0];
            if (rewardData.rewards.Count > 0)
            {
                int idx = 1;
                rewardData.rewards.ForEach(info =>
                    {
                        Transform targetParent = activeTemplateDrawBagUI.transform.FindChild(string.Format("{0:D2}", idx));
                        GenerateRewardObj(targetParent, info, true);
                        idx++;
                    });
            }
            else
            {
                var DrawOneWidget = activeTemplateDrawBagUI.transform.FindChild("MainWidget/DrawOneWidget");
                rewardData.rewards.ForEach(info =>
                {
                    GenerateRewardObj(DrawOneWidget, info);
                });
            }

            Animator tenWidgetAnim = DrawTenWidget.GetComponent<Animator>();
            StartCoroutine(delayAnimator(tenWidgetAnim));
            RefreshPrice();
            RefreshDrawBagUI(rewardData.rewards.Count > 1);
            callBtnLocked = false;

            UpdateShareData(rewardData);
        }).AddTo(Disposable);
    }

    /// <summary>
    /// Set right after a draw request is sent and cleared by the reward handler. While it is true,
    /// CallOne, CallTen and both InBuild variants exit at once. It stays set until a
    /// UI_DRAWCARD_GET_REWARD arrives.
    /// </summary>
    bool callBtnLocked = false;

    /// <summary>
    /// Single draw. It fades the list out, builds the result panel and subscribes to the reward
    /// event before sending CallOnce, so the handler is in place for the reply. The handler fills
    /// DrawOneWidget, starts its animator, refreshes prices, refreshes the result panel after 0.1 s
    /// and unlocks.
    /// </summary>
    IEnumerator CallOne()
    {
        if (callBtnLocked)
        {
            yield break;
        }

        IEnumerator subCor = preCall();
        // Steps preCall by hand, yielding one frame per step, so this coroutine resumes only after
        // the fade-out finishes.
        while (subCor.MoveNext()) { yield return null; }

        LoadTemplateDrawBagUI();

        var DrawOneWidget = activeTemplateDrawBagUI.transform.FindChild("MainWidget/DrawOneWidget");

        EventManager.RegisterEvent(GameEvent.EventType.UI_DRAWCARD_GET_REWARD, (args) =>
        {
            var rewardData = (CardShopData.DrawCardData)args[0];
            rewardData.rewards.ForEach(info =>
                {
                    GenerateRewardObj(DrawOneWidget, info);
                });

            Animator oneWidgetAnim = DrawOneWidget.GetComponent<Animator>();
            oneWidgetAnim.enabled = true;
            RefreshPrice();

            StartCoroutine(RefreshDrawBagUIDelay(false, 0.1f));
            callBtnLocked = false;

            UpdateShareData(rewardData);
        }, true).AddTo(Disposable);

        m_cardShopInfo.CallOnce();
        callBtnLocked = true;
        // The share button stays hidden until UpdateShareData decides on it for the new rewards.
        objShareBtn.SetActive(false);
    }

    /// <summary>
    /// Ten-draw, built like CallOne. Rewards go into slots named "01" to "10" in order; the third
    /// reward goes to "03" because {0:D2} pads idx to two digits. The widget animator starts
    /// through delayAnimator with no parameter, which only enables it after three frames.
    /// </summary>
    IEnumerator CallTen()
    {
        if (callBtnLocked)
        {
            yield break;
        }

        IEnumerator subCor = preCall();
        while (subCor.MoveNext()) { yield return null; }

        LoadTemplateDrawBagUI(true);

        var DrawTenWidget = activeTemplateDrawBagUI.transform.FindChild("MainWidget/DrawTenWidget");
        EventManager.RegisterEvent(GameEvent.EventType.UI_DRAWCARD_GET_REWARD, (args) =>
        {
            var rewardData = (CardShopData.DrawCardData)args[0];
            int idx = 1;
            rewardData.rewards.ForEach(info =>
            {
                Transform targetParent = DrawTenWidget.FindChild(string.Format("{0:D2}", idx));
                GenerateRewardObj(targetParent, info, true);
                idx++;
            });

            Animator tenWidgetAnim = DrawTenWidget.GetComponent<Animator>();
            StartCoroutine(delayAnimator(tenWidgetAnim));
            RefreshPrice();
            RefreshDrawBagUI(true);
            callBtnLocked = false;

            UpdateShareData(rewardData);
        }, true).AddTo(Disposable);

        m_cardShopInfo.CallTen();
        callBtnLocked = true;

        objShareBtn.SetActive(false);
    }

    /// <summary>
    /// Used by the result panel's "again" button. If the ten-draw cannot be paid for, it opens the
    /// ten-draw purchase path. Otherwise it waits for the current result to leave and then runs
    /// CallTen inline.
    /// </summary>
    IEnumerator CallTenInBuild(Transform targetAnimatorParent, bool isTenDraw = true)
    {
        if (callBtnLocked)
        {
            yield break;
        }

        int actualPrice = 0;
        GameDefine.SpecialIconData iconData;
        if (!CanDrawContinue(false, out actualPrice, out iconData))
        {
            openPurchaseUI();
            yield break;
        }

        IEnumerator subCor = preClose(targetAnimatorParent, isTenDraw);
        while (subCor.MoveNext()) { yield return null; }

        IEnumerator doCallTen = CallTen();
        while (doCallTen.MoveNext()) { yield return null; }
    }

    /// <summary>
    /// Single-draw counterpart of CallTenInBuild, using the single cost and openPurchaseUI(1).
    /// </summary>
    IEnumerator CallOneInBuild(Transform targetAnimatorParent, bool isTenDraw = true)
    {
        if (callBtnLocked)
        {
            yield break;
        }

        int actualPrice = 0;
        GameDefine.SpecialIconData iconData;
        if (!CanDrawContinue(true, out actualPrice, out iconData))
        {
            openPurchaseUI(1);
            yield break;
        }

        IEnumerator subCor = preClose(targetAnimatorParent, isTenDraw);
        while (subCor.MoveNext()) { yield return null; }

        IEnumerator doCallOne = CallOne();
        while (doCallOne.MoveNext()) { yield return null; }
    }

    /// <summary>
    /// For a ten-draw it first waits until every child that has an Animator reaches "finished".
    /// Children without one are skipped. It then sets State to -1 on the widget's own animator and
    /// waits for that animator to reach "finished". For a single draw, only the second wait
    /// applies.
    /// </summary>
    IEnumerator preClose(Transform targetAnimatorParent, bool isTenDraw)
    {
        Animator leaveAnim = targetAnimatorParent.GetComponent<Animator>();
        while (isTenDraw)
        {
            bool isAllFinished = true;
            for (int i = 0; i < targetAnimatorParent.childCount; i++)
            {
                var childTransform = targetAnimatorParent.GetChild(i);
                Animator childAnim = childTransform.GetComponent<Animator>();
                if (childAnim == null)
                {
                    continue;
                }
                AnimatorStateInfo stateInfo = childAnim.GetCurrentAnimatorStateInfo(0);
                if (!stateInfo.IsName("finished"))
                {
                    isAllFinished = false;
                }
            }
            if (!isAllFinished)
            {
                yield return null;
            }
            else
            {
                break;
            }
        }
        Singleton<SoundManager>.Instance.PlaySFXWithAnim(leaveAnim, "State", -1, true);
        while (true)
        {
            AnimatorStateInfo stateInfo = leaveAnim.GetCurrentAnimatorStateInfo(0);
            if (!stateInfo.IsName("finished"))
            {
                yield return null;
            }
            else
            {
                break;
            }
        }
    }

    /// <summary>
    /// Closes the result panel after its leave animation. It then restores the shop's main widget
    /// alpha, which LoadTemplateDrawBagUI set to 0, hides the mask and re-enables the back button.
    /// During tutorial step 10 or 28 it also sends the layout-open tutorial event.
    /// </summary>
    IEnumerator close(Transform targetAnimatorParent, bool isTenDraw)
    {
        IEnumerator subCor = preClose(targetAnimatorParent, isTenDraw);
        while (subCor.MoveNext()) { yield return null; }

        Destroy(activeTemplateDrawBagUI);

        var layoutShopUI = Singleton<UIManager>.Instance.FindUI<LayoutShopUI>();
        if (layoutShopUI != null)
        {
            GameObject mainWidget = MGUtility.GetObj(layoutShopUI.gameObject, fadeout_PATH);
            mainWidget.GetComponent<UIWidget>().alpha = 1;
            MGUtility.GetCompt<UITexture>(layoutShopUI.gameObject, "MaskPanel/Mask").enabled = false;
            MGUtility.GetCompt<UISprite>(layoutShopUI.gameObject, "BackBtnPanel/BackBtn").Gray = false;
            MGUtility.GetCompt<UISprite>(layoutShopUI.gameObject, "BackBtnPanel/BackBtn").collider.enabled = true;
        }
        EventManager.SendEvent(GameEvent.EventType.UI_MAINMENU_TOGGLE_STATE_CHANGE, MainMenuToggleType.ToggleShop);

        if (Singleton<TeachManager>.Instance.IsHaveTeach(TeachManager.TEACH_TYPE.MAIN_TEACH, 10, true)
            || Singleton<TeachManager>.Instance.IsHaveTeach(TeachManager.TEACH_TYPE.MAIN_TEACH, 28, true))
        {
            EventManager.SendEvent(
                GameEvent.EventType.TEACH_UPDATE_MAIN_STATE_DATA,
                TeachManager.MAIN_STATE_TYPE.OPEN_LAYOUT_UI,
                10);
        }
    }

    /// <summary>
    /// The bag art appears on the result panel only for ten-draws. Single draws hide that texture.
    /// </summary>
    void SetCardBagIcon(GameObject templateDrawBag, bool tenType)
    {
        var tenImg = MGUtility.GetCompt<UITexture>(templateDrawBag, "MainWidget/DrawTenWidget/CardBagIcon");
        if (tenType)
        {
            tenImg.mainTexture = Singleton<GameDataManager>.Instance.LoadObject<Texture2D>("Card/CardBagIcon/" + m_cardShopData.m_cardShopInfo.CardBagBg);
            tenImg.MakePixelPerfect();
        }
        else
        {
            tenImg.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// The two widgets of the most recently loaded result panel. DrawCard passes them to the
    /// InBuild coroutines.
    /// </summary>
    Transform DrawOneWidget;
    Transform DrawTenWidget;
    /// <summary>
    /// Mode of the current result panel. DrawCard, OnBack and UpdateShareData's rarity sound read
    /// it.
    /// </summary>
    bool m_bTenType;

    /// <summary>
    /// Replaces any existing result panel with a new instance under the shop layout. It hides the
    /// shop's main widget by setting alpha to 0 and activates only the widget for this mode,
    /// leaving its animator off until rewards arrive. It sets up a hidden share button and an
    /// invisible "again" button.
    /// </summary>
    void LoadTemplateDrawBagUI(bool tenType = false)
    {
        m_bTenType = tenType;
        if (activeTemplateDrawBagUI != null)
        {
            Destroy(activeTemplateDrawBagUI);
        }

        var templateDrawBagTemplate = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/ShopUI/TemplateDrawBagUI");
        GameObject templateDrawBag = Instantiate(templateDrawBagTemplate) as GameObject;
        SetCardBagIcon(templateDrawBag, tenType);
        StartCoroutine(ChildPanelDepthSort(templateDrawBag, m_nDepth));
        LayoutShopUI layoutShopUI = Singleton<UIManager>.Instance.FindUI<LayoutShopUI>();
        templateDrawBag.transform.parent = Singleton<UIManager>.Instance.FindUI<LayoutShopUI>().transform;
        templateDrawBag.transform.localPosition = Vector3.zero;
        templateDrawBag.transform.localScale = Vector3.one;

        GameObject mainWidget = MGUtility.GetObj(layoutShopUI.gameObject, fadeout_PATH);
        if (mainWidget != null)
        {
            mainWidget.GetComponent<UIWidget>().alpha = 0;
        }

        DrawOneWidget = templateDrawBag.transform.FindChild("MainWidget/DrawOneWidget");
        // Both animators start disabled. The reward handlers in CallOne and CallTen enable them,
        // so nothing plays before rewards exist.
        DrawOneWidget.gameObject.SetActive(!tenType);
        DrawOneWidget.GetComponent<Animator>().enabled = false;
        DrawTenWidget = templateDrawBag.transform.FindChild("MainWidget/DrawTenWidget");
        DrawTenWidget.gameObject.SetActive(tenType);
        DrawTenWidget.GetComponent<Animator>().enabled = false;

        // 设置分享
        MGUtility.GetCompt<UILabel>(templateDrawBag, "MainWidget/ShareBtn/Label").text = MessageManager.Instance.GetMessageInfo(4500);
        MGUtility.GetCompt<UILabel>(templateDrawBag, "MainWidget/ShareBtn/desc").text = MessageManager.Instance.GetMessageInfo(4501);
        objShareBtn = MGUtility.GetObj(templateDrawBag, "MainWidget/ShareBtn");
        objShareBtn.SetActive(false);
        RespondButtonClick(objShareBtn, (btn) =>
        {
            // Shares an image address built from the misc setting PF_Image_Web, "orange_" and the
            // current share card ID.
            NativeUtil.Call("FBshare", string.Empty, string.Empty, StaticData.ms_misc["PF_Image_Web"] + "orange_" + m_nShareCardID, string.Empty);
        });

        var drawTenBtn = templateDrawBag.transform.FindChild(m_DrawTenBtn_PATH).GetComponent<UISprite>();
        // The panel's copy of DrawTenBtn serves as the "again" button in both modes. It stays
        // invisible until RefreshDrawBagUI sets its alpha to 1.
        drawTenBtn.alpha = 0;

        // Kept on the panel, so coroutines queued here end when the panel is destroyed. OnBack
        // clears it before queuing close.
        CoroutineMgr cor = templateDrawBag.AddComponent<CoroutineMgr>();
        UIEventListener.Get(drawTenBtn.gameObject).onClick = (go) =>
        {
            int actualPrice = 0;
            // Soul bags need the soul draw to be enabled and affordable and the cap not reached.
            // Other bags use CanDrawContinue for the panel's mode. A failure opens the purchase
            // path with a continuation that runs DrawCard.
            if (m_cardShopInfo.DisplayCallSoul)
            {
                if (!m_cardShopInfo.SoulDrawEnable || !m_cardShopInfo.AffordSoulDraw || m_cardShopInfo.IsBuyMax)
                {
                    openPurchaseUI(tenType ? 10 : 1, () => { DrawCard(drawTenBtn, go, cor); });
                    return;
                }
            }
            else
            {
                GameDefine.SpecialIconData iconData;
                if ((!tenType && !CanDrawContinue(true, out actualPrice, out iconData))
                   || (tenType && !CanDrawContinue(false, out actualPrice, out iconData)))
                {
                    openPurchaseUI(tenType ? 10 : 1, () => {DrawCard(drawTenBtn, go, cor);});
                    return;
                }
            }

            DrawCard(drawTenBtn, go, cor);
        };

        // Set last, after the panel is fully wired. RefreshDrawBagUI and OnBack treat null as
        // meaning no panel.
        activeTemplateDrawBagUI = templateDrawBag;
        EventManager.SendEvent(GameEvent.EventType.UI_MAINMENU_TOGGLE_STATE_CHANGE, MainMenuToggleType.ToggleShop, false);
    }

    /// <summary>
    /// Greys the "again" button and clears its click, so one press sends one draw. Since the inner
    /// choice repeats m_bTenType, ten mode queues CallTenInBuild(DrawTenWidget, true) and single
    /// mode queues CallOneInBuild(DrawOneWidget, false).
    /// </summary>
    void DrawCard(UISprite spr, GameObject go, CoroutineMgr cor)
    {
        spr.Gray = true;
        UIEventListener.Get(go).onClick = null;
        cor.AddCoroutine(m_bTenType ? CallTenInBuild(m_bTenType?DrawTenWidget:DrawOneWidget, m_bTenType) : CallOneInBuild(m_bTenType ? DrawTenWidget : DrawOneWidget, m_bTenType));
        try
        {
            if (m_onBtnClickHandle != null) 
            {
                m_onBtnClickHandle();
            }
        }
        catch(MissingReferenceException)
        {
            LogMgr.Log("m_onBtnClickHandle referenced target is destroy.", UnityEngine.LogType.Log);
        }
    }

    private
#region activeTemplateDrawBagUI
    UnityEngine.GameObject activeTemplateDrawBagUI;
#endregion activeTemplateDrawBagUI

    /// <summary>
    /// Does nothing without a panel. Otherwise it drops the panel's queued coroutines and queues
    /// close for the current mode's widget. It sets m_cor back to Attachable so the list buttons
    /// can queue draws again.
    /// </summary>
    public void OnBack()
    {
        if (activeTemplateDrawBagUI == null)
        {
            return;
        }

        // Fresh lookups in locals that shadow the fields of the same names.
        var DrawOneWidget = activeTemplateDrawBagUI.transform.FindChild("MainWidget/DrawOneWidget");
        var DrawTenWidget = activeTemplateDrawBagUI.transform.FindChild("MainWidget/DrawTenWidget");

        CoroutineMgr coroutine = activeTemplateDrawBagUI.GetComponent<CoroutineMgr>();
        if (coroutine != null)
        {
            coroutine.ClearAll();
            coroutine.AddCoroutine(close(m_bTenType ? DrawTenWidget : DrawOneWidget, m_bTenType));
            coroutine.Attachable = false;
        }
        if (m_cor != null)
        {
            m_cor.Attachable = true;
        }
    }

    IEnumerator RefreshDrawBagUIDelay(bool tenType, float delayTime)
    {
        yield return new WaitForSeconds(delayTime);

        RefreshDrawBagUI(tenType);
    }

    /// <summary>
    /// Prepares the panel's "again" button after a draw. A single-draw bag with no single purchase
    /// keeps it hidden. Otherwise it copies the icon, price text, grey state and collider from the
    /// matching list button. The ani-over callback fires in both cases.
    /// </summary>
    void RefreshDrawBagUI(bool tenType)
    {
        if (activeTemplateDrawBagUI == null)
        {
            return;
        }

        var drawTenBtn = activeTemplateDrawBagUI.transform.FindChild(m_DrawTenBtn_PATH).GetComponent<UISprite>();

        if (!tenType && !m_cardShopInfo.SupportPurchaseOnce)
        {
            drawTenBtn.alpha = 0;
            if (m_onDrawCardAniOverkHandle != null)
            {
                m_onDrawCardAniOverkHandle();
            }
        }
        else
        {
            if (m_onDrawCardAniOverkHandle != null)
            {
                m_onDrawCardAniOverkHandle();
            }

            drawTenBtn.alpha = 1;
            UISprite moneyIcon = activeTemplateDrawBagUI.transform.FindChild(m_DrawTenMoneyIcon_PATH).GetComponent<UISprite>();
            UILabel needNum = activeTemplateDrawBagUI.transform.FindChild(m_DrawTenNeedNum_PATH).GetComponent<UILabel>();
            UILabel drawTenLabel = activeTemplateDrawBagUI.transform.FindChild("MainWidget/DrawTenBtn/Label").GetComponent<UILabel>();
            // Message 256 labels a ten-draw and 255 a single draw. A ten-draw on a soul bag is
            // relabelled below with 277.
            drawTenLabel.text = MessageManager.Instance.GetMessageInfo(tenType ? 256 : 255);
            if (tenType)
            {
                if (m_cardShopInfo.SupportSoulDrawable) //10连招魂卡
                {
                    moneyIcon.atlas = m_DrawSoulMoneyIcon.atlas;
                    moneyIcon.spriteName = m_DrawSoulMoneyIcon.spriteName;
                    needNum.text = m_DrawSoulNeedNum.text;
                    drawTenBtn.Gray = m_DrawSoulBtn.Gray;
                    drawTenBtn.collider.enabled = m_DrawSoulBtn.collider.enabled;
                    drawTenLabel.text = MessageManager.Instance.GetMessageInfo(277);
                }
                else
                {
                    moneyIcon.atlas = m_DrawTenMoneyIcon.atlas;
                    moneyIcon.spriteName = m_DrawTenMoneyIcon.spriteName;
                    needNum.text = m_DrawTenNeedNum.text;
                    drawTenBtn.Gray = m_DrawTenBtn.Gray;
                    drawTenBtn.collider.enabled = m_DrawTenBtn.collider.enabled;
                }
            }
            else
            {
                moneyIcon.atlas = m_DrawOneMoneyIcon.atlas;
                moneyIcon.spriteName = m_DrawOneMoneyIcon.spriteName;
                needNum.text = m_DrawOneNeedNum.text;
                drawTenBtn.Gray = m_DrawOneBtn.Gray;
                drawTenBtn.collider.enabled = m_DrawOneBtn.collider.enabled;
            }
            drawTenBtn.alpha = 1;
        }
    }

    /// <summary>
    /// 检查物品是不是可供购买.
    /// </summary>
    /// <returns>TRUE means item is ready.</returns>
    /// <param name="bIsDrawOne">If set to <c>true</c> 检查的是单抽的花费,反之则是10抽的花费.</param>
    /// <param name="actualPrice">价格会伸缩, 但与loadtext中index2的值一致, 可以认为这个值是界面上显示的价格.</param>
    bool CanDrawContinue(bool bIsDrawOne, out int actualPrice, out GameDefine.SpecialIconData iconData)
    {
        var costInfo = bIsDrawOne ? m_cardShopInfo.SpecialIconTypeOnce
                        : m_cardShopInfo.SpecialIconTypeTen;
        iconData = GameDefine.GetSpecialIconData(costInfo.costType, costInfo.nItemID);

        actualPrice = costInfo.nPrice;
        if (costInfo.costType == GameDefine.SpecialIconType.RMB)
        {
            actualPrice = (int)(costInfo.nPrice * moneyBonusFactor);
        }
        else if (costInfo.costType == GameDefine.SpecialIconType.GOLD)
        {
            actualPrice = (int)(costInfo.nPrice * goldBonusFactor);
        }

        int id = costInfo.nItemID;
        if (costInfo.costType == GameDefine.SpecialIconType.GOLD
            || costInfo.costType == GameDefine.SpecialIconType.RMB)
        {
            // GOLD and RMB are checked against fixed currency IDs, 2 and 1. Item costs use their
            // own item ID.
            id = (costInfo.costType == GameDefine.SpecialIconType.RMB ? 1 : 2);
        }

        // At the purchase cap the draw is refused whatever the balance.
        if (m_cardShopInfo.IsBuyMax)
        {
            return false;
        }

        return m_cardShopInfo.getCurrency(id) - actualPrice >= 0;
    }

    /// <summary>
    /// Picks the card to share and the highest rarity drawn. Split rewards and non-card rewards are
    /// ignored. maxRare tracks the top rarity over every card. A card becomes the share pick only
    /// with rarity 4 or more, and only if it is not below the current pick, so among equal rarities
    /// the later one wins. For example, rarities 4, 5, 5 pick the third card.
    /// </summary>
    void UpdateShareData(CardShopData.DrawCardData rewardData)
    {
        m_nShareCardID = 0;
        GameDefine.RARE highRare = GameDefine.RARE.RARE_NONE;
        GameDefine.RARE maxRare = GameDefine.RARE.RARE_WHITE;
        for (int i = 0; i < rewardData.rewards.Count; i++)
        {
            if (rewardData.rewards[i].split > 0)
            {
                continue;
            }

            CardInfo cardInfo = null;
            StaticData.ms_cardConfigDic.TryGetValue(rewardData.rewards[i].rewardId, out cardInfo);
            if (cardInfo == null)
            {
                continue;
            }

            if (cardInfo.nRare > (int)maxRare )
            {
                maxRare = (GameDefine.RARE)cardInfo.nRare;
            }

            if (cardInfo.nRare < 4)
            {
                continue;
            }

            if (cardInfo.nRare < (int)highRare)
            {
                continue;
            }

            m_nShareCardID = cardInfo.nID;
            highRare = (GameDefine.RARE)cardInfo.nRare;
        }

        // Only ten-draws play a sound, named "DrawCard_" plus the enum name of the highest rarity.
        if (m_bTenType)
        {
            Singleton<SoundManager>.Instance.PlaySFX("DrawCard_" + maxRare.ToString(), true);
        }

        SetShareState();
    }

    /// <summary>
    /// During main tutorial step 10 or 28 the share button is left as it is, which after a draw
    /// means hidden. Otherwise it shows only when the global share setting is 1 and a card
    /// qualified.
    /// </summary>
    void SetShareState()
    {
        if (Singleton<TeachManager>.Instance.IsHaveTeach(TeachManager.TEACH_TYPE.MAIN_TEACH, 10, true)
            || Singleton<TeachManager>.Instance.IsHaveTeach(TeachManager.TEACH_TYPE.MAIN_TEACH, 28, true))
        {
            return;
        }

        objShareBtn.SetActive(GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.SHARE_GAME_CONTENT_STATE)==1 && m_nShareCardID > 0);
    }
}

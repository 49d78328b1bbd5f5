/*
 * Finds and caches the shop layout's controls by fixed hierarchy path. Each property calls
 * searchComponent with its own name as the cache key. A cache miss, or a weakly held object that
 * has been collected, leads to a fresh FindChild on the layout's transform. The RespondData_
 * wrappers pass the same paths, each with a component type, to the base RespondData together with
 * a data module, a field name and a responder. The constructor sets the layout type and depth and
 * creates the empty cache.
 */
using TCG;
using UnityEngine;

[BindInterface(typeof(ILayoutShopUI))]
public partial class LayoutShopUI : UIBase
{
    #region PATH

    /// <summary>
    /// Paths are relative to the layout root and match the prefab hierarchy. Transform.FindChild
    /// returns null for a missing path, and the lookup then throws when it reads a component from
    /// it.
    /// </summary>
    private const string m_CardBagGrid_PATH = "MainWidget/ShopScrollview/ItemTable/CardWidget/CardBagGrid";

    private const string m_BackBtn_PATH = "BackBtnPanel/BackBtn";

    private const string m_Itemtabel_PATH = "MainWidget/ShopScrollview/ItemTable";

    private const string m_HeroGrid_PATH = "MainWidget/ShopScrollview/ItemTable/HeroWidget/HeroGrid";

    private const string m_EquipGrid_PATH = "MainWidget/ShopScrollview/ItemTable/EquipWidget/EquipGrid";

    private const string CardBgFram_PATH = "MainWidget/ShopScrollview/ItemTable/CardWidget";

    private const string HeroFram_PATH = "MainWidget/ShopScrollview/ItemTable/HeroWidget";

    private const string EquipFram_PATH = "MainWidget/ShopScrollview/ItemTable/EquipWidget";

    private const string NewFram_PATH = "MainWidget/ShopScrollview/ItemTable/DiamondWidget";

    private const string TopLine_PATH = "MainWidget/ShopScrollview/LineForMove";

    private const string Content_PATH = "MainWidget/Content";

    private const string HeroLabel_PATH = "MainWidget/ShopScrollview/ItemTable/HeroWidget/Label";

    private const string EquipLabel_PATH = "MainWidget/ShopScrollview/ItemTable/EquipWidget/Label";

    private const string m_ShopTitleWidget_PATH = "MainWidget/ShopTitleWidget";

    private const string m_BtnGrid_PATH = "MainWidget/ShopTitleWidget/BtnGrid";

    private const string CardBagBtn_PATH = "MainWidget/ShopTitleWidget/BtnGrid/CardBagBtn";

    private const string HeroBtn_PATH = "MainWidget/ShopTitleWidget/BtnGrid/HeroBtn";

    private const string EquipBtn_PATH = "MainWidget/ShopTitleWidget/BtnGrid/EquipBtn";

    private const string NewBagBtn_PATH = "MainWidget/ShopTitleWidget/BtnGrid/DiamondBtn";

    private const string DiamondGrid_PATH = "MainWidget/ShopScrollview/ItemTable/DiamondWidget/DiamondGrid";

    private const string TouchWidget_PATH = "MainWidget/TouchWidget";

    private const string textureMask_PATH = "MaskPanel/Mask";

    /// <summary>
    /// Init passes two callbacks to every card bag: the first runs when a draw starts and puts the
    /// layout in draw mode, the second runs when the draw animation ends and enables Back again.
    /// </summary>
    public interface ITemplateCardBag
    {
        void SetCardBagInfo(CardShopInfo cardShopInfo, System.Action onBtnClickHandle, System.Action onDrawCardAniOver);
    }
    #endregion
    #region Controls

    /// <summary>
    /// Keyed by property name, not by path; the weak references do not keep the found objects
    /// alive.
    /// </summary>
    private System.Collections.Generic.Dictionary<string, System.WeakReference> _componentCache;

    /// <summary>
    /// Sets the layout type and UI depth through the base class and creates the cache before any
    /// property can use it.
    /// </summary>
    public LayoutShopUI() : base(UIDefine.LAYOUT_TYPE.LayoutShopUI, UIDefine.UI_DEPTH.LAYOUT)
    {
        _componentCache = new System.Collections.Generic.Dictionary<string, System.WeakReference>();
    }

    /// <summary>
    /// Gets the cache of controls in this layout.
    /// </summary>
    /// <value>The cache of controls.</value>
    public virtual System.Collections.Generic.Dictionary<string, System.WeakReference> componentCache
    {
        get { return _componentCache; }
    }

    /// <summary>
    /// Each access goes through the cache. The key string must be unique to each property because
    /// the typed and GameObject lookups share one dictionary.
    /// </summary>
    public virtual UIGrid m_CardBagGrid
    {
        get
        {

            return searchComponent<UIGrid>("m_CardBagGrid", m_CardBagGrid_PATH);
        }
    }

    public virtual UISprite m_BackBtn
    {
        get
        {

            return searchComponent<UISprite>("m_BackBtn", m_BackBtn_PATH);
        }
    }

    public virtual UIGrid m_HeroGrid
    {
        get
        {

            return searchComponent<UIGrid>("m_HeroGrid", m_HeroGrid_PATH);
        }
    }

    public virtual UIGrid m_EquipGrid
    {
        get
        {

            return searchComponent<UIGrid>("m_EquipGrid", m_EquipGrid_PATH);
        }
    }

    public virtual GameObject CardBgFram
    {
        get
        {
            
            return searchComponent("CardBgFram", CardBgFram_PATH);
        }
    }

    public virtual GameObject HeroFram
    {
        get
        {
            
            return searchComponent("HeroFram", HeroFram_PATH);
        }
    }

    public virtual GameObject EquipFram
    {
        get
        {
            
            return searchComponent("EquipFram", EquipFram_PATH);
        }
    }

    public virtual GameObject NewFram
    {
        get
        {
            
            return searchComponent("NewFram", NewFram_PATH);
        }
    }

    /// <summary>
    /// Init parents every shop section under this object.
    /// </summary>
    public virtual GameObject Content
    {
        get
        {

            return searchComponent("Content", Content_PATH);
        }
    } 
 
    public virtual GameObject HeroLabel
    {
        get
        {
            
            return searchComponent("HeroLabel", HeroLabel_PATH);
        }
    } 
 
    public virtual GameObject EquipLabel
    {
        get
        {
            
            return searchComponent("EquipLabel", EquipLabel_PATH);
        }
    } 

    public virtual UIPanel m_ShopTitleWidget
    {
        get
        {

            return searchComponent<UIPanel>("m_ShopTitleWidget", m_ShopTitleWidget_PATH);
        }
    }

    public virtual UIGrid m_BtnGrid
    {
        get
        {

            return searchComponent<UIGrid>("m_BtnGrid", m_BtnGrid_PATH);
        }
    }

    public virtual UIToggle CardBagBtn
    {
        get
        {

            return searchComponent<UIToggle>("CardBagBtn", CardBagBtn_PATH);
        }
    }

    public virtual UIToggle HeroBtn
    {
        get
        {

            return searchComponent<UIToggle>("HeroBtn", HeroBtn_PATH);
        }
    }

    public virtual UIToggle EquipBtn
    {
        get
        {

            return searchComponent<UIToggle>("EquipBtn", EquipBtn_PATH);
        }
    }

    public virtual UIToggle NewBagBtn
    {
        get
        {

            return searchComponent<UIToggle>("NewBagBtn", NewBagBtn_PATH);
        }
    }

    public virtual UIGrid DiamondGrid
    {
        get
        {

            return searchComponent<UIGrid>("DiamondGrid", DiamondGrid_PATH);
        }
    }

    public virtual UIWidget TouchWidget
    {
        get
        {

            return searchComponent<UIWidget>("TouchWidget", TouchWidget_PATH);
        }
    }

    /// <summary>
    /// Shown while a draw runs and hidden when it ends and in ReInit.
    /// </summary>
    public virtual UITexture textureMask
    {
        get
        {

            return searchComponent<UITexture>("textureMask", textureMask_PATH);
        }
    }

    #endregion

    private T searchComponent<T>(string name, string path) where T : UnityEngine.Component
    {
        UnityEngine.Object cachedComponent = null;
        System.WeakReference weakReference;
        componentCache.TryGetValue(name, out weakReference);      

        // A new lookup happens when there is no entry or when the weakly held object has been
        // collected; the result then replaces the old entry.
        if( null == weakReference || null == weakReference.Target)
        {
			cachedComponent = transform.FindChild(path).GetComponent<T>(); 
            weakReference = new System.WeakReference(cachedComponent);
            componentCache[name] = weakReference;
        }
        else
        {
            // A hit returns the cached object without searching the hierarchy again.
            cachedComponent = (T)weakReference.Target;
        }

        return (T)cachedComponent;
    }

    /// <summary>
    /// Same caching as the typed version, but it stores the child's GameObject instead of a
    /// component.
    /// </summary>
    private GameObject searchComponent(string name, string path)
    {
        UnityEngine.Object cachedComponent = null;
        System.WeakReference weakReference;
        componentCache.TryGetValue(name, out weakReference);      

        if( null == weakReference || null == weakReference.Target)
        {
            cachedComponent = transform.FindChild(path).gameObject; 
            weakReference = new System.WeakReference(cachedComponent);
            componentCache[name] = weakReference;
        }
        else
        {
            cachedComponent = (GameObject)weakReference.Target;
        }
        
        return (GameObject)cachedComponent;
    }

    private void RespondData_CardBagGrid(IDataModule interestDataMdl, string interestDataField,
       ViewHandlerDelegate<UIGrid> responder)
    {
        // Each RespondData_ wrapper only fixes the path and component type for the base
        // RespondData call; the data module, field and responder are passed through unchanged.
        this.RespondData<UIGrid>(m_CardBagGrid_PATH, interestDataMdl, interestDataField, responder);
    }

    private void RespondData_BackBtn(IDataModule interestDataMdl, string interestDataField,
       ViewHandlerDelegate<UISprite> responder)
    {
        this.RespondData<UISprite>(m_BackBtn_PATH, interestDataMdl, interestDataField, responder);
    }

    private void RespondData_Itemtabel(IDataModule interestDataMdl, string interestDataField,
       ViewHandlerDelegate<UITable> responder)
    {
        this.RespondData<UITable>(m_Itemtabel_PATH, interestDataMdl, interestDataField, responder);
    }

    private void RespondData_HeroGrid(IDataModule interestDataMdl, string interestDataField,
       ViewHandlerDelegate<UIGrid> responder)
    {
        this.RespondData<UIGrid>(m_HeroGrid_PATH, interestDataMdl, interestDataField, responder);
    }
  
    private void RespondData_EquipGrid(IDataModule interestDataMdl, string interestDataField,
       ViewHandlerDelegate<UIGrid> responder)
    {
        this.RespondData<UIGrid>(m_EquipGrid_PATH, interestDataMdl, interestDataField, responder);
    }

    private void RespondData_ShopTitleWidget(IDataModule interestDataMdl, string interestDataField,
       ViewHandlerDelegate<UIPanel> responder)
    {
        this.RespondData<UIPanel>(m_ShopTitleWidget_PATH, interestDataMdl, interestDataField, responder);
    }

    private void RespondData_BtnGrid(IDataModule interestDataMdl, string interestDataField,
       ViewHandlerDelegate<UITable> responder)
    {
        this.RespondData<UITable>(m_BtnGrid_PATH, interestDataMdl, interestDataField, responder);
    }

    private void RespondData_CardBagBtn(IDataModule interestDataMdl, string interestDataField,
       ViewHandlerDelegate<UIToggle> responder)
    {
        this.RespondData<UIToggle>(CardBagBtn_PATH, interestDataMdl, interestDataField, responder);
    }

    private void RespondData_HeroBtn(IDataModule interestDataMdl, string interestDataField,
       ViewHandlerDelegate<UIToggle> responder)
    {
        this.RespondData<UIToggle>(HeroBtn_PATH, interestDataMdl, interestDataField, responder);
    }

    private void RespondData_EquipBtn(IDataModule interestDataMdl, string interestDataField,
       ViewHandlerDelegate<UIToggle> responder)
    {
        this.RespondData<UIToggle>(EquipBtn_PATH, interestDataMdl, interestDataField, responder);
    }

    private void RespondData_NewBagBtn(IDataModule interestDataMdl, string interestDataField,
       ViewHandlerDelegate<UIToggle> responder)
    {
        this.RespondData<UIToggle>(NewBagBtn_PATH, interestDataMdl, interestDataField, responder);
    }

    private void RespondData_DiamondGrid(IDataModule interestDataMdl, string interestDataField,
       ViewHandlerDelegate<UIGrid> responder)
    {
        this.RespondData<UIGrid>(DiamondGrid_PATH, interestDataMdl, interestDataField, responder);
    }

    private void RespondData_TouchWidget(IDataModule interestDataMdl, string interestDataField,
       ViewHandlerDelegate<UIWidget> responder)
    {
        this.RespondData<UIWidget>(TouchWidget_PATH, interestDataMdl, interestDataField, responder);
    }

    private void RespondData_textureMask(IDataModule interestDataMdl, string interestDataField,
       ViewHandlerDelegate<UITexture> responder)
    {
        this.RespondData<UITexture>(textureMask_PATH, interestDataMdl, interestDataField, responder);
    }
}

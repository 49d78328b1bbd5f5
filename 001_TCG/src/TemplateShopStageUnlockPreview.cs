/*
 * Shows a stage-unlock preview with its reward cards and gold and diamond purchase buttons. Create
 * instantiates the prefab and stores the IStageUnlockable model, and Init must be called after it
 * to put one ghost card per reward id into the card grid. On start, the draw button is wired to
 * destroy the view. If the model also implements ISupporedBuyType, its cost texts and
 * affordability flags are bound to the two buttons' labels and gray state. A purchase click runs
 * the model's consume command and closes when affordable; otherwise it opens the purchase layout
 * above this view. Textures in cachedTex are released on destroy.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UniRx;

using TCG;


[BindInterface(typeof(ITemplateShopStageUnlockPreview))]
public class TemplateShopStageUnlockPreview : TemplateBase
{
    private const string m_CardGrid_PATH = "Center/Scroll View/Cards";
    private const string m_Card1_PATH = "Center/Cards/Card1";
    private const string m_Card2_PATH = "Center/Cards/Card2";
    private const string m_Card3_PATH = "Center/Cards/Card3";
    private const string m_DrawBtn_PATH = "Center/DrawSoulBtn";
    private const string m_NeedNum_PATH = "Center/DrawSoulBtn/NeedNum";
    private const string m_MoneyIcon_PATH = "Center/DrawSoulBtn/MoneyIcon";
    private const string m_Back_PATH = "BackBtn";
    private const string m_Tips_PATH = "Center/Tips";
    private const string m_gold_PATH = "Center/gold";
    private const string m_goldIcon_PATH = "Center/gold/Icon";
    private const string m_goldCost_PATH = "Center/gold/Cost";
    private const string m_diamon_PATH = "Center/diamon";
    private const string m_diamonIcon_PATH = "Center/diamon/Icon";
    private const string m_diamonCost_PATH = "Center/diamon/Cost";
    private const string m_BigImg_PATH = "Center/BigImg";
    private const string m_MidImg_PATH = "Center/MidImg";
    private const string m_Grid_PATH = "Center/Panel/Grid";

    private const string m_topUpBtn_PATH = "Center/TopUp";

    private const string m_block_PATH = "Center";
    private const string PrefabPath = "Prefab/UI/TemplateUI/ShopUI/TemplateShopStageUnlockPreview";


    /// <summary>
    /// Maps a property name to a weak reference to the child found at its path, and is created in
    /// the constructor along with cachedTex.
    /// </summary>
    private Dictionary<string, WeakReference> _componentCache;

    /// <summary>
    /// Only Create sets this field. Init and both purchase click handlers dereference it, so they
    /// fail on a view made any other way.
    /// </summary>
    private IStageUnlockable stageUnlock;

    /// <summary>
    /// Handed to Prerender.ReleaseTexture in OnSafeDestroy.
    /// </summary>
    private readonly List<Texture> cachedTex;


    /// <summary>
    /// Passes the TEMPLATE depth tier to TemplateBase, and creates the texture list and the
    /// component cache before any property lookup can run.
    /// </summary>
    public TemplateShopStageUnlockPreview() : base(UIDefine.UI_DEPTH.TEMPLATE)
    {
        cachedTex = new List<Texture>();
        _componentCache = new Dictionary<string, WeakReference>();
    }

    virtual public Dictionary<string, WeakReference> componentCache
    {
        get
        {
            return this._componentCache;
        }
    }

    /// <summary>
    /// This grid sits under the scroll view and is the one Init fills with ghost cards; it is
    /// separate from Card1 to Card3 under Center/Cards.
    /// </summary>
    virtual public UIGrid m_CardGrid
    {
        get
        {
            return this.searchComponent<UIGrid>("m_CardGrid", m_CardGrid_PATH);
        }
    }

    virtual public UITexture m_Card1
    {
        get
        {
            return this.searchComponent<UITexture>("m_Card1", m_Card1_PATH);
        }
    }

    virtual public UITexture m_Card2
    {
        get
        {
            return this.searchComponent<UITexture>("m_Card2", m_Card2_PATH);
        }
    }

    virtual public UITexture m_Card3
    {
        get
        {
            return this.searchComponent<UITexture>("m_Card3", m_Card3_PATH);
        }
    }

    virtual public GameObject m_DrawBtn
    {
        get
        {
            return this.searchComponent("m_DrawBtn", m_DrawBtn_PATH);
        }
    }

    virtual public UILabel m_NeedNum
    {
        get
        {
            return this.searchComponent<UILabel>("m_NeedNum", m_NeedNum_PATH);
        }
    }

    virtual public UISprite m_MoneyIcon
    {
        get
        {
            return this.searchComponent<UISprite>("m_MoneyIcon", m_MoneyIcon_PATH);
        }
    }

    virtual public GameObject m_Back
    {
        get
        {
            return this.searchComponent("m_Back", m_Back_PATH);
        }
    }

    virtual public UILabel m_Tips
    {
        get
        {
            return this.searchComponent<UILabel>("m_Tips", m_Tips_PATH);
        }
    }

    /// <summary>
    /// This is the gold button. Cost1Enable shows or hides its GameObject, that GameObject receives
    /// the gold click, and it is grayed with m_goldIcon whenever Cost1Afford is false.
    /// </summary>
    virtual public UISprite m_gold
    {
        get
        {
            return this.searchComponent<UISprite>("m_gold", m_gold_PATH);
        }
    }

    virtual public UISprite m_goldIcon
    {
        get
        {
            return this.searchComponent<UISprite>("m_goldIcon", m_goldIcon_PATH);
        }
    }

    virtual public UILabel m_goldCost
    {
        get
        {
            return this.searchComponent<UILabel>("m_goldCost", m_goldCost_PATH);
        }
    }

    /// <summary>
    /// This is the diamond button, driven the same way by Cost3Enable and Cost3Afford, with
    /// m_diamonIcon grayed alongside it.
    /// </summary>
    virtual public UISprite m_diamon
    {
        get
        {
            return this.searchComponent<UISprite>("m_diamon", m_diamon_PATH);
        }
    }

    virtual public UISprite m_diamonIcon
    {
        get
        {
            return this.searchComponent<UISprite>("m_diamonIcon", m_diamonIcon_PATH);
        }
    }

    virtual public UILabel m_diamonCost
    {
        get
        {
            return this.searchComponent<UILabel>("m_diamonCost", m_diamonCost_PATH);
        }
    }

    virtual public UITexture m_BigImg
    {
        get
        {
            return this.searchComponent<UITexture>("m_BigImg", m_BigImg_PATH);
        }
    }

    virtual public UITexture m_MidImg
    {
        get
        {
            return this.searchComponent<UITexture>("m_MidImg", m_MidImg_PATH);
        }
    }

    virtual public UIGrid m_Grid
    {
        get
        {
            return this.searchComponent<UIGrid>("m_Grid", m_Grid_PATH);
        }
    }

    virtual public GameObject m_topUpBtn
    {
        get
        {
            return this.searchComponent("m_topUpBtn", m_topUpBtn_PATH);
        }
    }
    virtual public GameObject m_block
    {
        get
        {
            return this.searchComponent("m_block", m_block_PATH);
        }
    }

    /// <summary>
    /// Returns the T on the child at path, cached under name. A missing entry or a collected weak
    /// target triggers FindChild plus GetComponent&lt;T&gt; and replaces the entry. The null checks
    /// use object.Equals on the managed reference. A path with no child makes FindChild return
    /// null, and the next call then throws.
    /// </summary>
    private T searchComponent<T>(string name, string path) where T : Component
    {
        UnityEngine.Object obj = null;
        WeakReference reference;
        this.componentCache.TryGetValue(name, out reference);
        if (object.Equals(null, reference) || object.Equals(null, reference.Target))
        {
            obj = this.transform.FindChild(path).GetComponent<T>();
            reference = new WeakReference(obj);
            this.componentCache[name] = reference;
        }
        else
        {
            obj = (T)reference.Target;
        }

        return (T)(obj);
    }
    /// <summary>
    /// The GameObject counterpart of the lookup above, sharing the same dictionary. Using one name
    /// with both overloads would make the cast on a cache hit fail.
    /// </summary>
    private GameObject searchComponent(string name, string path)
    {
        UnityEngine.Object obj = null;
        WeakReference reference;
        this.componentCache.TryGetValue(name, out reference);
        if (object.Equals(null, reference) || object.Equals(null, reference.Target))
        {
            obj = this.transform.FindChild(path).gameObject;
            reference = new WeakReference(obj);
            this.componentCache[name] = reference;
        }
        else
        {
            obj = (GameObject)reference.Target;
        }

        return (GameObject)(obj);
    }

    /// <summary>
    /// Each helper passes its child's path constant, together with the caller's data module, field
    /// name and responder, to the inherited RespondData.
    /// </summary>
    private void RespondData_CardGrid(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UIGrid> responder)
    {
        this.RespondData<UIGrid>(m_CardGrid_PATH, interestDataMdl, interestDataField, responder);
    }
    private void RespondData_Card1(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UITexture> responder)
    {
        this.RespondData<UITexture>(m_Card1_PATH, interestDataMdl, interestDataField, responder);
    }
    private void RespondData_Card2(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UITexture> responder)
    {
        this.RespondData<UITexture>(m_Card2_PATH, interestDataMdl, interestDataField, responder);
    }
    private void RespondData_Card3(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UITexture> responder)
    {
        this.RespondData<UITexture>(m_Card3_PATH, interestDataMdl, interestDataField, responder);
    }
    private void RespondData_NeedNum(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
    {
        this.RespondData<UILabel>(m_NeedNum_PATH, interestDataMdl, interestDataField, responder);
    }
    private void RespondData_MoneyIcon(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UISprite> responder)
    {
        this.RespondData<UISprite>(m_MoneyIcon_PATH, interestDataMdl, interestDataField, responder);
    }
    private void RespondData_Tips(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
    {
        this.RespondData<UILabel>(m_Tips_PATH, interestDataMdl, interestDataField, responder);
    }
    private void RespondData_gold(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UISprite> responder)
    {
        this.RespondData<UISprite>(m_gold_PATH, interestDataMdl, interestDataField, responder);
    }
    private void RespondData_goldIcon(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UISprite> responder)
    {
        this.RespondData<UISprite>(m_goldIcon_PATH, interestDataMdl, interestDataField, responder);
    }
    private void RespondData_goldCost(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
    {
        this.RespondData<UILabel>(m_goldCost_PATH, interestDataMdl, interestDataField, responder);
    }
    private void RespondData_diamon(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UISprite> responder)
    {
        this.RespondData<UISprite>(m_diamon_PATH, interestDataMdl, interestDataField, responder);
    }
    private void RespondData_diamonIcon(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UISprite> responder)
    {
        this.RespondData<UISprite>(m_diamonIcon_PATH, interestDataMdl, interestDataField, responder);
    }
    private void RespondData_diamonCost(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
    {
        this.RespondData<UILabel>(m_diamonCost_PATH, interestDataMdl, interestDataField, responder);
    }
    private void RespondData_BigImg(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UITexture> responder)
    {
        this.RespondData<UITexture>(m_BigImg_PATH, interestDataMdl, interestDataField, responder);
    }
    private void RespondData_MidImg(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UITexture> responder)
    {
        this.RespondData<UITexture>(m_MidImg_PATH, interestDataMdl, interestDataField, responder);
    }
    private void RespondData_Grid(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UIGrid> responder)
    {
        this.RespondData<UIGrid>(m_Grid_PATH, interestDataMdl, interestDataField, responder);
    }

    /// <summary>
    /// Reuses a TemplateShopStageUnlockPreview already on the prefab or adds one, then stores the
    /// model. The view is neither parented nor initialized here.
    /// </summary>
    public static TemplateShopStageUnlockPreview Create(IStageUnlockable model)
    {
        GameObject origin = GameDataManager.Instance.LoadObject<GameObject>(PrefabPath);
        GameObject child = UnityEngine.Object.Instantiate(origin) as GameObject;

        TemplateShopStageUnlockPreview m = child.GetComponent<TemplateShopStageUnlockPreview>() ?? child.AddComponent<TemplateShopStageUnlockPreview>();
        m.stageUnlock = model;

        return m;
    }

    /// <summary>
    /// For each reward id, in list order, a ghost card is created under this transform and then
    /// moved into m_CardGrid by AddChild. An empty list leaves the grid empty.
    /// </summary>
    public void Init()
    {
        this.stageUnlock.rewardId.ForEach(i =>
        {
            TemplateGhostCard card = TemplateGhostCard.Create(i, 1, 256, true, 0.8f, 0.3f, transform);
            m_CardGrid.AddChild(card.transform);
            // The scale is set after AddChild has reparented the card, so the card ends at unit
            // scale inside the grid.
            card.transform.localScale = Vector3.one;
        });
    }

    protected override void OnSafeStart()
    {
        // The draw button destroys this view's GameObject directly rather than going through
        // Close.
        RespondButtonClick(m_DrawBtn.gameObject, (GameObject go) =>
        {
            UnityEngine.Object.Destroy(gameObject);
        });
        // Binding happens only when the model also implements ISupporedBuyType. A model without it
        // leaves the buttons' visibility, cost labels and gray state as the prefab has them.
        var supportedBuy = stageUnlock as ISupporedBuyType;
        if (supportedBuy != null)
        {
            
            // Cost1 drives the gold button and Cost3 drives the diamond button. A false enable
            // flag hides that button entirely.
            m_gold.gameObject.SetActive(supportedBuy.Cost1Enable);
            m_diamon.gameObject.SetActive(supportedBuy.Cost3Enable);
            // Each subscription is added to the inherited Disposable, so its lifetime follows that
            // container.
            supportedBuy.Cost1.SubscribePublish(cost =>
            {
                m_goldCost.text = cost;
            }).AddTo(Disposable);
            supportedBuy.Cost3.SubscribePublish(cost =>
            {
                m_diamonCost.text = cost;
            }).AddTo(Disposable);
            // Gray is the inverse of affordability: false grays both the button and its icon, and
            // true clears the gray.
            supportedBuy.Cost1Afford.SubscribePublish(afford =>
            {
                m_gold.Gray = !afford;
                m_goldIcon.Gray = !afford;
            }).AddTo(Disposable);
            supportedBuy.Cost3Afford.SubscribePublish(afford =>
            {
                m_diamon.Gray = !afford;
                m_diamonIcon.Gray = !afford;
            }).AddTo(Disposable);
        }
        // The click handlers are registered even when supportedBuy is null, and in that case
        // a click does nothing.
        RespondButtonClick(m_gold.gameObject, (go) =>
        {
            if (supportedBuy == null)
                return;
            // Affordability is read again at click time from Cost1Afford.Value, not taken from the
            // last gray state.
            if (supportedBuy.Cost1Afford.Value)
            {
                stageUnlock.ConsumeGold.Execute(true);
                Close();
            }
            else
            {
                // Opens the purchase layout with argument 1, where the diamond path passes 0.
                // FindUI must then return that layout, because its result is used without a null
                // check.
                Singleton<UIManager>.Instance.QuickEntrance(UIDefine.LAYOUT_TYPE.LayoutPurchase, 1);
                var purchase = Singleton<UIManager>.Instance.FindUI<LayoutPurchase>();
                // Puts the purchase layout 8 depth levels above this template; for example,
                // m_nDepth 100 gives 108.
                purchase.SetDepthRecursively(m_nDepth + 8);
            }
        });
        RespondButtonClick(m_diamon.gameObject, (go) =>
        {
            if (supportedBuy == null)
                return;
            // Follows the same flow as gold, reading Cost3Afford and running ConsumeDiamon on
            // success.
            if (supportedBuy.Cost3Afford.Value)
            {
                stageUnlock.ConsumeDiamon.Execute(true);
                Close();
            }
            else
            {
                Singleton<UIManager>.Instance.QuickEntrance(UIDefine.LAYOUT_TYPE.LayoutPurchase, 0);
                var purchase = Singleton<UIManager>.Instance.FindUI<LayoutPurchase>();
                purchase.SetDepthRecursively(m_nDepth + 8);
            }
        });
    }

    protected override void OnSafeDestroy()
    {
        Prerender.ReleaseTexture(cachedTex);
    }
}

/*
 * Builds and drives the detail panel for a gold purchase. Create instantiates the prefab and
 * attaches this component, Init stores a GoldPurchaseModule, and when the base class calls
 * OnSafeStart the stored module goes to FillModule. Each widget property finds a child by a fixed
 * path under this transform and keeps it in componentCache under the property's name, so later
 * reads reuse it. FillModule decides which widgets are shown, wires the back and RMB purchase
 * buttons, and registers handlers through RespondData that write module fields into labels. The
 * RespondData_ helpers differ only in the path and widget type they pass on.
 */
using System.Collections.Generic;
using UnityEngine;

[BindInterface(typeof(ITemplateProductDetail))]
public class TemplateProductDetail : TemplateBase
{
    /// <summary>
    /// Lookup cache shared by both searchComponent overloads. Keys are property names, not paths,
    /// so m_NormalPayment and m_BtnGrid keep separate entries (a GameObject and a UIGrid) even
    /// though they share the path MainWidget/BtnGridNormal.
    /// </summary>
    public virtual Dictionary<string, Object> componentCache
    {
        get { return _componentCache; }
    }

    public virtual GameObject m_Back
    {
        get { return searchComponent("m_Back", m_Back_PATH); }
    }

    public virtual UILabel m_Name
    {
        get { return searchComponent<UILabel>("m_Name", m_Name_PATH); }
    }

    public virtual GameObject m_Normal
    {
        get { return searchComponent("m_Normal", m_Normal_PATH); }
    }

    public virtual UISprite m_Icon
    {
        get { return searchComponent<UISprite>("m_Icon", m_Icon_PATH); }
    }

    public virtual UISprite m_Rare
    {
        get { return searchComponent<UISprite>("m_Rare", m_Rare_PATH); }
    }

    public virtual UILabel m_Num
    {
        get { return searchComponent<UILabel>("m_Num", m_Num_PATH); }
    }

    public virtual GameObject m_NormalPayment
    {
        get { return searchComponent("m_NormalPayment", m_NormalPayment_PATH); }
    }

    public virtual UISprite m_BuyByRmb
    {
        get { return searchComponent<UISprite>("m_BuyByRmb", m_BuyByRmb_PATH); }
    }

    public virtual UISprite m_BuyByGold
    {
        get { return searchComponent<UISprite>("m_BuyByGold", m_BuyByGold_PATH); }
    }

    public virtual UILabel m_RmbNum
    {
        get { return searchComponent<UILabel>("m_RmbNum", m_RmbNum_PATH); }
    }

    public virtual UISprite m_RmbIcon
    {
        get { return searchComponent<UISprite>("m_RmbIcon", m_RmbIcon_PATH); }
    }

    public virtual UILabel m_MoneyTag
    {
        get { return searchComponent<UILabel>("m_MoneyTag", m_MoneyTag_PATH); }
    }

    public virtual UILabel m_GoldNum
    {
        get { return searchComponent<UILabel>("m_GoldNum", m_GoldNum_PATH); }
    }

    public virtual UIGrid m_BtnGrid
    {
        get { return searchComponent<UIGrid>("m_BtnGrid", m_BtnGrid_PATH); }
    }

    public virtual UILabel m_Description
    {
        get { return searchComponent<UILabel>("m_Description", m_Description_PATH); }
    }

    public virtual UISprite BuyByOther
    {
        get { return searchComponent<UISprite>("BuyByOther", BuyByOther_PATH); }
    }

    public virtual UISprite m_Piece
    {
        get { return searchComponent<UISprite>("m_Piece", m_Piece_PATH); }
    }

    public virtual GameObject m_TipBtn
    {
        get { return searchComponent("m_TipBtn", m_TipBtn_PATH); }
    }

    public virtual UIProgressBar m_progress
    {
        get { return searchComponent<UIProgressBar>("m_progress", m_progress_PATH); }
    }

    /// <summary>
    /// Paths are relative to this component's transform and are passed to FindChild. If a path no
    /// longer matches the prefab, the first read of its property throws, because the FindChild
    /// result is used without a check.
    /// </summary>
    private const string m_Back_PATH = "MainWidget/BackBtn";
    private const string m_Name_PATH = "MainWidget/Name";
    private const string m_Normal_PATH = "MainWidget/Normal";
    private const string m_Icon_PATH = "MainWidget/Normal/Icon";
    private const string m_Rare_PATH = "MainWidget/Normal/Rare";
    private const string m_Num_PATH = "MainWidget/Normal/Num";
    private const string m_NormalPayment_PATH = "MainWidget/BtnGridNormal";
    private const string m_BuyByRmb_PATH = "MainWidget/BtnGridNormal/BuyByRMB";
    private const string m_BuyByGold_PATH = "MainWidget/BtnGridNormal/BuyByGold";
    private const string m_RmbNum_PATH = "MainWidget/BtnGridNormal/BuyByRMB/Num";
    private const string m_RmbIcon_PATH = "MainWidget/BtnGridNormal/BuyByRMB/Icon";
    private const string m_MoneyTag_PATH = "MainWidget/BtnGridNormal/BuyByRMB/Money";
    private const string m_GoldNum_PATH = "MainWidget/BtnGridNormal/BuyByGold/Num";
    private const string m_BtnGrid_PATH = "MainWidget/BtnGridNormal";
    private const string m_Description_PATH = "MainWidget/Descriton";
    private const string BuyByOther_PATH = "MainWidget/BtnGridNormal/BuyByOther";
    private const string m_Piece_PATH = "MainWidget/Piece";
    private const string m_TipBtn_PATH = "MainWidget/TipBtn";
    private const string m_progress_PATH = "MainWidget/Slider";

    /// <summary>
    /// Resource path that Create hands to GameDataManager.LoadObject.
    /// </summary>
    private const string prefabPath = "Prefab/UI/TemplateUI/Purchase/TemplateProductDetail";

    private Dictionary<string, Object> _componentCache = new Dictionary<string, Object>();
    /// <summary>
    /// Set only by Init and read in OnSafeStart. If Init is never called, it stays null and the
    /// panel is left unfilled.
    /// </summary>
    private TCG.GoldPurchaseModule goldPurchaseModule;

    public TemplateProductDetail() : base(UIDefine.UI_DEPTH.TEMPLATE)
    {
    }

    /// <summary>
    /// Fills only when Init has already supplied a module, so Init must run before the base class
    /// starts this component.
    /// </summary>
    protected override void OnSafeStart()
    {
        if (goldPurchaseModule != null)
        {
            FillModule(goldPurchaseModule);
        }
    }

    /// <summary>
    /// Returns the cached entry for name if there is one. Otherwise it finds the child at path,
    /// takes its T component, stores it and returns it. If the child has no T, null is stored and
    /// returned, so the next read searches again.
    /// </summary>
    private T searchComponent<T>(string name, string path) where T : Component
    {
        Object component = null;
        componentCache.TryGetValue(name, out component);
        if (Object.Equals(null, component))
        {
            component = transform.FindChild(path).GetComponent<T>();
            componentCache[name] = component;
        }
        return (T) component;
    }

    /// <summary>
    /// Same caching as the generic overload, but it stores the child GameObject itself for nodes
    /// that are read as plain objects.
    /// </summary>
    private GameObject searchComponent(string name, string path)
    {
        Object component = null;
        componentCache.TryGetValue(name, out component);
        if (Object.Equals(null, component))
        {
            component = transform.FindChild(path).gameObject;
            componentCache[name] = component;
        }
        return (GameObject) component;
    }

    /// <summary>
    /// Each RespondData_ helper passes its widget's fixed path to the base RespondData, together
    /// with the module, field name and handler. The handler's widget type matches the property of
    /// the same name.
    /// </summary>
    private void RespondData_Name(TCG.IDataModule interestDataMdl, string interestDataField,
        TCG.ViewHandlerDelegate<UILabel> responder)
    {
        RespondData(m_Name_PATH, interestDataMdl, interestDataField, responder);
    }

    private void RespondData_Icon(TCG.IDataModule interestDataMdl, string interestDataField,
        TCG.ViewHandlerDelegate<UISprite> responder)
    {
        RespondData(m_Icon_PATH, interestDataMdl, interestDataField, responder);
    }

    private void RespondData_Rare(TCG.IDataModule interestDataMdl, string interestDataField,
        TCG.ViewHandlerDelegate<UISprite> responder)
    {
        RespondData(m_Rare_PATH, interestDataMdl, interestDataField, responder);
    }

    private void RespondData_Num(TCG.IDataModule interestDataMdl, string interestDataField,
        TCG.ViewHandlerDelegate<UILabel> responder)
    {
        RespondData(m_Num_PATH, interestDataMdl, interestDataField, responder);
    }

    private void RespondData_BuyByRmb(TCG.IDataModule interestDataMdl, string interestDataField,
        TCG.ViewHandlerDelegate<UISprite> responder)
    {
        RespondData(m_BuyByRmb_PATH, interestDataMdl, interestDataField, responder);
    }

    private void RespondData_BuyByGold(TCG.IDataModule interestDataMdl, string interestDataField,
        TCG.ViewHandlerDelegate<UISprite> responder)
    {
        RespondData(m_BuyByGold_PATH, interestDataMdl, interestDataField, responder);
    }

    private void RespondData_RmbNum(TCG.IDataModule interestDataMdl, string interestDataField,
        TCG.ViewHandlerDelegate<UILabel> responder)
    {
        RespondData(m_RmbNum_PATH, interestDataMdl, interestDataField, responder);
    }

    private void RespondData_RmbIcon(TCG.IDataModule interestDataMdl, string interestDataField,
        TCG.ViewHandlerDelegate<UISprite> responder)
    {
        RespondData(m_RmbIcon_PATH, interestDataMdl, interestDataField, responder);
    }

    private void RespondData_MoneyTag(TCG.IDataModule interestDataMdl, string interestDataField,
        TCG.ViewHandlerDelegate<UILabel> responder)
    {
        RespondData(m_MoneyTag_PATH, interestDataMdl, interestDataField, responder);
    }

    private void RespondData_GoldNum(TCG.IDataModule interestDataMdl, string interestDataField,
        TCG.ViewHandlerDelegate<UILabel> responder)
    {
        RespondData(m_GoldNum_PATH, interestDataMdl, interestDataField, responder);
    }

    private void RespondData_BtnGrid(TCG.IDataModule interestDataMdl, string interestDataField,
        TCG.ViewHandlerDelegate<UIGrid> responder)
    {
        RespondData(m_BtnGrid_PATH, interestDataMdl, interestDataField, responder);
    }

    private void RespondData_Description(TCG.IDataModule interestDataMdl, string interestDataField,
        TCG.ViewHandlerDelegate<UILabel> responder)
    {
        RespondData(m_Description_PATH, interestDataMdl, interestDataField, responder);
    }

    private void RespondData_BuyByOther(TCG.IDataModule interestDataMdl, string interestDataField,
        TCG.ViewHandlerDelegate<UISprite> responder)
    {
        RespondData(BuyByOther_PATH, interestDataMdl, interestDataField, responder);
    }

    private void RespondData_Piece(TCG.IDataModule interestDataMdl, string interestDataField,
        TCG.ViewHandlerDelegate<UISprite> responder)
    {
        RespondData(m_Piece_PATH, interestDataMdl, interestDataField, responder);
    }

    private void RespondData_progress(TCG.IDataModule interestDataMdl, string interestDataField,
        TCG.ViewHandlerDelegate<UIProgressBar> responder)
    {
        RespondData(m_progress_PATH, interestDataMdl, interestDataField, responder);
    }


    /// <summary>
    /// Loads the prefab, instantiates a copy, and returns the TemplateProductDetail already on it
    /// or a newly added one. The caller still needs Init so that OnSafeStart has a module to show.
    /// </summary>
    public static TemplateProductDetail Create()
    {
        var prefab = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(prefabPath);
        var obj = Instantiate(prefab) as GameObject;
        var comp = obj.GetComponent<TemplateProductDetail>() ?? obj.AddComponent<TemplateProductDetail>();
        return comp;
    }

    /// <summary>
    /// Only stores the module. Nothing is drawn until OnSafeStart runs or FillModule is called
    /// directly.
    /// </summary>
    public void Init(TCG.GoldPurchaseModule model)
    {
        goldPurchaseModule = model;
    }

    /// <summary>
    /// Public, so it can run from OnSafeStart or from a caller. Each call makes its
    /// RespondButtonClick and RespondData calls again.
    /// </summary>
    public void FillModule(TCG.GoldPurchaseModule module)
    {
        // Fixed layout comes first: the payment grid, RMB button, RMB icon and normal item block
        // are shown, and the money tag is hidden. BuyByIOS and BuyByNormal have no cached
        // property, so they are fetched by path through MGUtility.GetObj and hidden.
        m_NormalPayment.SetActive(true);
        m_RmbIcon.gameObject.SetActive(true);
        m_Normal.gameObject.SetActive(true);
        m_MoneyTag.gameObject.SetActive(false);
        m_RmbIcon.gameObject.SetActive(true);
        MGUtility.GetObj(base.gameObject, "MainWidget/BtnGridNormal/BuyByIOS").SetActive(false);
        m_BuyByRmb.gameObject.SetActive(true);
        m_Icon.spriteName = "05";
        MGUtility.GetObj(base.gameObject, "MainWidget/BtnGridNormal/BuyByNormal").SetActive(false);

        RespondButtonClick(m_Back.gameObject, OnCloseClick);
        // The back button goes to OnCloseClick. The RMB button compares the player's m_nRmb with
        // the module's RMB price: with m_nRmb 50 and RMB 60 the panel closes without buying, and
        // with 60 and 60 module.Purchase runs.
        RespondButtonClick(m_BuyByRmb.gameObject,
            delegate(GameObject btn)
            {
                //这里调用支付
                if (Globals.Instance.m_userData.m_nRmb < module.RMB.Value)
                {
                    // When the IS_ENABLE_PAY global is non-zero, a confirm dialog with message
                    // 1505 is created, and its callback sets the purchase tab index to 1. When it
                    // is zero, no dialog is shown.
                    int channelType = GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.IS_ENABLE_PAY);
                    if (channelType != 0)
                    {
                        Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.NORMAL, 1505, () =>
                        {
                            Singleton<PurchaseMgr>.Instance.purchaseModule.tabIdx.Value = 1;
                        }, null, 1);
                    }
                    // Destroy runs whether or not the dialog was created, and the return skips
                    // Purchase.
                    Destroy(base.gameObject);
                    return;
                }
                module.Purchase();
            });
        // The count label on the RMB button stays hidden. The price appears through the
        // MainWidget/Num binding below.
        m_RmbNum.gameObject.SetActive(false);

        // Name and description ignore the update data and show the fixed message texts 1515 and
        // 1516.
        RespondData_Name(module, "Gold",
            (TCG.ViewHandlerArgs<UILabel> args) =>
            {
                args.target.text = MessageManager.Instance.GetMessageInfo(1515);
            });
        RespondData_Description(module, null,
            (TCG.ViewHandlerArgs<UILabel> args) =>
            {
                args.target.text = MessageManager.Instance.GetMessageInfo(1516);
            });
        // Prefixes the Gold value, so 100 becomes "x 100".
        RespondData_Num(module, "Gold", (TCG.ViewHandlerArgs<UILabel> args) =>
        {
            args.target.text = "x " + args.updateData.Value.ToString();
        });
        // Binds the RMB field to the MainWidget/Num label, which has no cached property. It also
        // turns on MainWidget/Icon each time the handler runs.
        RespondData<UILabel>("MainWidget/Num", module, "RMB", (TCG.ViewHandlerArgs<UILabel> args) =>
        {
            args.target.text = args.updateData.Value.ToString();
            MGUtility.GetObj(base.gameObject, "MainWidget/Icon").SetActive(true);
        });
    }
}

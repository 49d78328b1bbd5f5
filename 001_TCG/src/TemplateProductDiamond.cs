/*
 * Builds one entry in the deposit product list. Create instantiates the prefab and attaches this
 * component, and OnSafeStart passes diamondPurchaseModule to FillModule when that field is set.
 * Widget properties find children by paths under this transform and keep them in componentCache as
 * weak references, looking a node up again when its entry is missing or its target has been
 * collected. FillModule sets the month card marker from the module and binds module fields to the
 * icon, price, count, name, new and bonus nodes. It also makes the entry's root a purchase button
 * on PurchaseMgr.ChannelType.DEPOSIT_CHANNEL_37.
 */
using System.Collections.Generic;
using UnityEngine;

[BindInterface(typeof(ITemplateProduct))]
public class TemplateProductDiamond : TemplateBase
{
    /// <summary>
    /// Keys are property names. Values are System.WeakReference, so an entry does not by itself
    /// keep its widget alive.
    /// </summary>
    public virtual Dictionary<string, System.WeakReference> componentCache
    {
        get { return _componentCache; }
    }

    public virtual UILabel m_HeroName
    {
        get { return searchComponent<UILabel>("m_HeroName", m_HeroName_PATH); }
    }

    public virtual UISprite m_HeroIcon
    {
        get { return searchComponent<UISprite>("m_HeroIcon", m_HeroIcon_PATH); }
    }

    public virtual UILabel m_ItemNun
    {
        get { return searchComponent<UILabel>("m_ItemNun", m_ItemNun_PATH); }
    }

    public virtual GameObject m_Cost1
    {
        get { return searchComponent("m_Cost1", m_Cost1_PATH); }
    }

    public virtual UISprite m_DiamondIcon
    {
        get { return searchComponent<UISprite>("m_DiamondIcon", m_DiamondIcon_PATH); }
    }

    public virtual UILabel m_MoneyTag
    {
        get { return searchComponent<UILabel>("m_MoneyTag", m_MoneyTag_PATH); }
    }

    public virtual GameObject m_Cost2
    {
        get { return searchComponent("m_Cost2", m_Cost2_PATH); }
    }

    public virtual GameObject m_Cost3
    {
        get { return searchComponent("m_Cost3", m_Cost3_PATH); }
    }

    public virtual UILabel m_Costlab1
    {
        get { return searchComponent<UILabel>("m_Costlab1", m_Costlab1_PATH); }
    }

    public virtual UILabel m_Costlan2
    {
        get { return searchComponent<UILabel>("m_Costlan2", m_Costlan2_PATH); }
    }

    public virtual UISprite m_Frambtn
    {
        get { return searchComponent<UISprite>("m_Frambtn", m_Frambtn_PATH); }
    }

    public virtual GameObject m_IconFram
    {
        get { return searchComponent("m_IconFram", m_IconFram_PATH); }
    }

    public virtual GameObject m_MonthRewardCard
    {
        get { return searchComponent("m_MonthRewardCard", m_MonthRewardCard_PATH); }
    }

    /// <summary>
    /// Paths are relative to the entry's root. m_Costlab1 reads the HeroCost label under Cost1,
    /// while m_Costlan2 reads the one under Cost3.
    /// </summary>
    private const string m_HeroName_PATH = "HeroName";
    private const string m_HeroIcon_PATH = "HeroIcon";
    private const string m_ItemNun_PATH = "ItemNun";
    private const string m_Cost1_PATH = "CostGrid/Cost1";
    private const string m_DiamondIcon_PATH = "CostGrid/Cost1/Icon";
    private const string m_MoneyTag_PATH = "CostGrid/Cost1/Money";
    private const string m_Cost2_PATH = "CostGrid/Cost2";
    private const string m_Cost3_PATH = "CostGrid/Cost3";
    private const string m_Costlab1_PATH = "CostGrid/Cost1/HeroCost";
    private const string m_Costlan2_PATH = "CostGrid/Cost3/HeroCost";
    private const string m_Frambtn_PATH = "Fram";
    private const string m_IconFram_PATH = "IconFram";
    private const string m_MonthRewardCard_PATH = "MonthReward";

    private const string PrefabPath = "Prefab/UI/TemplateUI/Purchase/TemplateProduct";

    private Dictionary<string, System.WeakReference> _componentCache = new Dictionary<string, System.WeakReference>();
    private TCG.DepositModule diamondPurchaseModule;

    public TemplateProductDiamond() : base(UIDefine.UI_DEPTH.TEMPLATE)
    {
    }

    /// <summary>
    /// Reuses the weak entry's target while it is still alive. Otherwise it finds the child at
    /// path, takes its T component, wraps it in a new WeakReference and replaces the entry. A
    /// missing child makes FindChild return null, and the GetComponent call on it throws.
    /// </summary>
    private T searchComponent<T>(string name, string path) where T : Component
    {
        Object component = null;
        System.WeakReference reference;
        componentCache.TryGetValue(name, out reference);
        if (Object.Equals(null, reference) || Object.Equals(null, reference.Target))
        {
            component = transform.FindChild(path).GetComponent<T>();
            reference = new System.WeakReference(component);
            componentCache[name] = reference;
        }
        else
        {
            component = (T)reference.Target;
        }
        return (T) component;
    }

    /// <summary>
    /// GameObject variant of the same weak-reference cache, used for nodes that are read as plain
    /// objects.
    /// </summary>
    private GameObject searchComponent(string name, string path)
    {
        Object component = null;
        System.WeakReference reference;
        componentCache.TryGetValue(name, out reference);
        if (Object.Equals(null, reference) || Object.Equals(null, reference.Target))
        {
            component = transform.FindChild(path).gameObject;
            reference = new System.WeakReference(component);
            componentCache[name] = reference;
        }
        else
        {
            component = (GameObject) reference.Target;
        }
        return (GameObject) component;
    }

    /// <summary>
    /// Each helper passes its widget's fixed path to the base RespondData, together with the
    /// module, field name and handler.
    /// </summary>
    private void RespondData_HeroName(TCG.IDataModule interestDataMdl, string interestDataField,
        TCG.ViewHandlerDelegate<UILabel> responder)
    {
        RespondData(m_HeroName_PATH, interestDataMdl, interestDataField, responder);
    }

    private void RespondData_HeroIcon(TCG.IDataModule interestDataMdl, string interestDataField,
        TCG.ViewHandlerDelegate<UISprite> responder)
    {
        RespondData(m_HeroIcon_PATH, interestDataMdl, interestDataField, responder);
    }

    private void RespondData_ItemNun(TCG.IDataModule interestDataMdl, string interestDataField,
        TCG.ViewHandlerDelegate<UILabel> responder)
    {
        RespondData(m_ItemNun_PATH, interestDataMdl, interestDataField, responder);
    }

    private void RespondData_DiamondIcon(TCG.IDataModule interestDataMdl, string interestDataField,
        TCG.ViewHandlerDelegate<UISprite> responder)
    {
        RespondData(m_DiamondIcon_PATH, interestDataMdl, interestDataField, responder);
    }

    private void RespondData_MoneyTag(TCG.IDataModule interestDataMdl, string interestDataField,
        TCG.ViewHandlerDelegate<UILabel> responder)
    {
        RespondData(m_MoneyTag_PATH, interestDataMdl, interestDataField, responder);
    }

    private void RespondData_Costlab1(TCG.IDataModule interestDataMdl, string interestDataField,
        TCG.ViewHandlerDelegate<UILabel> responder)
    {
        RespondData(m_Costlab1_PATH, interestDataMdl, interestDataField, responder);
    }

    private void RespondData_Costlan2(TCG.IDataModule interestDataMdl, string interestDataField,
        TCG.ViewHandlerDelegate<UILabel> responder)
    {
        RespondData(m_Costlan2_PATH, interestDataMdl, interestDataField, responder);
    }

    private void RespondData_Frambtn(TCG.IDataModule interestDataMdl, string interestDataField,
        TCG.ViewHandlerDelegate<UISprite> responder)
    {
        RespondData(m_Frambtn_PATH, interestDataMdl, interestDataField, responder);
    }


    /// <summary>
    /// Loads the prefab, instantiates it, and returns the TemplateProductDiamond already on the
    /// copy or one added to it.
    /// </summary>
    public static TemplateProductDiamond Create()
    {
        var prefab = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(PrefabPath);
        var obj = Instantiate(prefab) as GameObject;
        var comp = obj.GetComponent<TemplateProductDiamond>() ?? obj.AddComponent<TemplateProductDiamond>();
        return comp;
    }

    /// <summary>
    /// Fills only when diamondPurchaseModule is non-null. Otherwise the entry keeps its prefab
    /// contents.
    /// </summary>
    protected override void OnSafeStart()
    {
        if (diamondPurchaseModule != null)
        {
            FillModule(diamondPurchaseModule);
        }
    }

    private void FillModule(TCG.DepositModule module)
    {
        // Visibility that depends only on the module is set once here, before any data handler
        // runs.
        m_DiamondIcon.gameObject.SetActive(false);
        m_MonthRewardCard.gameObject.SetActive(module.IsMonthRewardCard);
        // Registered on the type field, this handler ignores its update data and takes the sprite
        // name from module.strPayIcon.
        RespondData_HeroIcon(module, "type",
            (TCG.ViewHandlerArgs<UISprite> args) =>
            {
                args.target.spriteName = module.strPayIcon.Value.ToString();
            });
        // Price text. When str37Price is empty, Money is read as hundredths: the int cast applies
        // to the value before it is multiplied by 0.01f, so 600 shows as "￥6". Otherwise
        // str37Price is shown with every double quote removed.
        RespondData_Costlab1(module, "Money",
            (TCG.ViewHandlerArgs<UILabel> args) =>
            {
                if (string.IsNullOrEmpty(diamondPurchaseModule.str37Price.Value))
                {
                    args.target.text = "￥" + (int) args.updateData.Value*0.01f;
                }
                else
                {
                    args.target.text = module.str37Price.Value.Replace("\"", string.Empty);
                }
            });
        RespondData_ItemNun(module, "RMB", (TCG.ViewHandlerArgs<UILabel> args) =>
        {
            args.target.text = args.updateData.Value.ToString();
        });
        // The RMB value feeds both the count label and the name. A normal product shows the amount
        // followed by message 1514, while a month reward card shows only message 1513.
        RespondData_HeroName(module, "RMB", (TCG.ViewHandlerArgs<UILabel> args) =>
        {
            if (!module.IsMonthRewardCard)
            {
                args.target.text = args.updateData.Value.ToString() +
                                   MessageManager.Instance.GetMessageInfo(1514);
            }
            else
            {
                args.target.text = MessageManager.Instance.GetMessageInfo(1513);
            }
        });
        // IsNew and PlusNum are bound as Transforms so their GameObjects can be toggled. IsNew is
        // shown only when isnew is above zero.
        RespondData<Transform>("IsNew", module, "isnew",
            args => { args.target.gameObject.SetActive((int) args.updateData.Value > 0); });
        // A rebacknum of zero or less hides PlusNum. A positive value is used as an activity ID:
        // if an active activity has that ID, the node is shown with message 1501 formatted from
        // its Var and RewardNum1. If none does, the node's visibility is left as it was.
        RespondData<Transform>("PlusNum", module, "rebacknum",
            args =>
            {
                if ((int) args.updateData.Value <= 0)
                {
                    args.target.gameObject.SetActive(false);
                }
                else
                {
                    ActivityMgr.ActivityData data =
                        Globals.Instance.m_ActivityMgr.mActivityClasses.GetActiveActivityByID(module.rebacknum.Value);
                    if (data != null)
                    {
                        args.target.gameObject.SetActive(true);
                        MGUtility.GetCompt<UILabel>(args.target.gameObject, "Label").text =
                            string.Format(MessageManager.Instance.GetMessageInfo(1501), data.Activity.Var,
                                data.Activity.RewardNum1);
                    }
                }
            });
        // The click handler sits on the entry's root GameObject and calls Purchase directly, with
        // no balance check like the one in the detail panel.
        RespondButtonClick(base.gameObject,
            delegate(GameObject btn)
            {
                //这里调用支付
                module.Purchase(PurchaseMgr.ChannelType.DEPOSIT_CHANNEL_37);
            });
    }
}

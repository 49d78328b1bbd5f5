/*
 * Builds a purchase-detail popup for one deposit product and connects its widgets to a
 * DepositModule. Create instantiates the prefab, Init stores the module, and OnSafeStart passes
 * that module to FillModule, which picks one of three layouts, binds labels to module fields and
 * wires the payment buttons. Child widgets are found by fixed transform paths and cached as weak
 * references keyed by property name. Init must run before OnSafeStart, because FillModule reads
 * the stored module and would fail on a null one. Each purchase button passes Purchase a callback
 * that destroys the popup.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using TCG;

[BindInterface(typeof(ITemplateProductDetailDiamond))]
public partial class TemplateProductDetailDiamond : TemplateBase
{
	/// <summary>
	/// 月卡数据.
	/// </summary>
	private const string m_MonthRewardCard_PATH = "MainWidget/MonthRewardCard";
	/// <summary>
	/// 月卡中的月卡icon.
	/// </summary>
	private const string m_MonthIcon_PATH = "MainWidget/MonthRewardCard/IconMonth";
	/// <summary>
	/// 月卡中的月卡稀有度.
	/// </summary>
	private const string m_MonthRare_PATH = "MainWidget/MonthRewardCard/RareMonth";
	/// <summary>
	/// 月卡中的月卡Num.
	/// </summary>
	private const string m_MonthNum_PATH = "MainWidget/MonthRewardCard/NumMonth";
	/// <summary>
	/// 月卡中的Imiucoin的Icon.
	/// </summary>
	private const string m_MonthIconIm_PATH = "MainWidget/MonthRewardCard/IconIm";
	/// <summary>
	/// 月卡中的Imiucoin的稀有度.
	/// </summary>
	private const string m_MonthRareIm_PATH = "MainWidget/MonthRewardCard/Rare";
	/// <summary>
	/// 月卡中的Imiucoin的Num.
	/// </summary>
	private const string m_MonthNumIm_PATH = "MainWidget/MonthRewardCard/NumIm";
	/// <summary>
	/// 第三方支付的文字.
	/// </summary>
	private const string m_ThirdPayMent_PATH = "MainWidget/BtnGridThirdPayment";
	/// <summary>
	/// 宣传文字.
	/// </summary>
	private const string m_LabelActivity_PATH = "MainWidget/LabelActivity";
	/// <summary>
	/// 返回按钮.
	/// </summary>
	private const string m_Back_PATH = "MainWidget/BackBtn";
	/// <summary>
	/// 商品名称.
	/// </summary>
	private const string m_Name_PATH = "MainWidget/Name";
	/// <summary>
	/// 预处理区块.
	/// </summary>
	private const string m_Normal_PATH = "MainWidget/Normal";
	/// <summary>
	/// 预处理区块中的Icon.
	/// </summary>
	private const string m_Icon_PATH = "MainWidget/Normal/Icon";
	/// <summary>
	/// 预处理区块中的稀有度.
	/// </summary>
	private const string m_Rare_PATH = "MainWidget/Normal/Rare";
	/// <summary>
	/// 预处理区块中的Num.
	/// </summary>
	private const string m_Num_PATH = "MainWidget/Normal/Num";
	/// <summary>
	/// 购买按钮.
	/// </summary>
	private const string m_NormalPayment_PATH = "MainWidget/BtnGridNormal";
	/// <summary>
	/// RMB购买按钮.
	/// </summary>
	private const string m_BuyByRmb_PATH = "MainWidget/BtnGridNormal/BuyByRMB";
	/// <summary>
	/// 金币购买按钮.
	/// </summary>
	private const string m_BuyByGold_PATH = "MainWidget/BtnGridNormal/BuyByGold";
	/// <summary>
	/// RMB价格.
	/// </summary>
	private const string m_RmbNum_PATH = "MainWidget/BtnGridNormal/BuyByRMB/Num";
	/// <summary>
	/// RMB图标.
	/// </summary>
	private const string m_RmbIcon_PATH = "MainWidget/BtnGridNormal/BuyByRMB/Icon";
	/// <summary>
	/// 人民币图标.
	/// </summary>
	private const string m_MoneyTag_PATH = "MainWidget/BtnGridNormal/BuyByRMB/Money";
	/// <summary>
	/// 金币价格.
	/// </summary>
	private const string m_GoldNum_PATH = "MainWidget/BtnGridNormal/BuyByGold/Num";
	/// <summary>
	/// 按钮grid.
	/// </summary>
	private const string m_BtnGrid_PATH = "MainWidget/BtnGridNormal";
	/// <summary>
	/// 介绍文字标签.
	/// </summary>
	private const string m_Description_PATH = "MainWidget/Descriton";
	/// <summary>
	/// 第三方支付.
	/// </summary>
	private const string BuyByOther_PATH = "MainWidget/BtnGridNormal/BuyByOther";
	/// <summary>
	/// 碎片遮罩框.
	/// </summary>
	private const string m_Piece_PATH = "MainWidget/Piece";
	/// <summary>
	/// 宝石明细图标.
	/// </summary>
	private const string m_TipBtn_PATH = "MainWidget/TipBtn";
	/// <summary>
	/// runeProgress.
	/// </summary>
	private const string m_progress_PATH = "MainWidget/Slider";
    /// <summary>
    /// Every instance is created at the template UI depth; the base class receives that depth once
    /// here.
    /// </summary>
    public TemplateProductDetailDiamond() : base(UIDefine.UI_DEPTH.TEMPLATE) { }

	/// <summary>
	/// Maps a property name, not a path, to a weak reference to the widget that was found. Entries
	/// are added on the first access and replaced when the target has gone.
	/// </summary>
	private Dictionary<string,WeakReference> _componentCache = new Dictionary<string, WeakReference>();

    public virtual Dictionary<string,WeakReference> componentCache {
        get{
        	return _componentCache;   
        }
    }

	/// <summary>
	/// Resolves a typed component by checking the cache first. On a miss, or when the weak target
	/// has been collected, it searches the child at path, calls GetComponent&lt;T&gt; and stores a
	/// fresh weak reference under name. If the child has no T, a reference to null is stored, and
	/// the next call searches again. A path that no child matches makes FindChild return null, so
	/// the .GetComponent call throws.
	/// </summary>
	private T searchComponent<T>(string name,string path) where T : UnityEngine.Component {
		UnityEngine.Object target = null;
		WeakReference reference;
		componentCache.TryGetValue(name,out reference);
		if(object.Equals(null, reference) || object.Equals(null, reference.Target)) {
			target = this.transform.FindChild(path).GetComponent<T>();
			reference = new WeakReference(target);
			componentCache[name] = reference;
		}else {
			// The cached object is cast with 'as', so a name cached earlier with another type
			// gives null here rather than an exception.
			target = reference.Target as T;
		}
		return target as T;
	}

    /// <summary>
    /// Same lookup as the generic overload but returns the GameObject itself. It shares the cache
    /// dictionary, so a name must not be used with both overloads.
    /// </summary>
    private GameObject searchComponent(string name,string path) {
		UnityEngine.Object target = null;
		WeakReference reference;
		componentCache.TryGetValue(name,out reference);
		if(object.Equals(null, reference) || object.Equals(null, reference.Target)) {
			target = this.transform.FindChild(path).gameObject;
			reference = new WeakReference(target);
			componentCache[name] = reference;
		}else {
			target = reference.Target as GameObject;
		}
		return target as GameObject;
	}

	

    /// <summary>
    /// Each RespondData_* wrapper fixes the widget path for one widget and forwards to the base
    /// RespondData. Callers then supply only the data module, the field name and the handler that
    /// writes the new value into the widget.
    /// </summary>
    private void RespondData_MonthIcon(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UISprite> responder)
    {
        RespondData(m_MonthIcon_PATH, interestDataMdl, interestDataField, responder);
    }
    private void RespondData_MonthRare(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UISprite> responder)
    {
        RespondData(m_MonthRare_PATH, interestDataMdl, interestDataField, responder);
    }
    private void RespondData_MonthNum(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
    {
        RespondData(m_MonthNum_PATH, interestDataMdl, interestDataField, responder);
    }
    private void RespondData_MonthIconIm(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UISprite> responder)
    {
        RespondData(m_MonthIconIm_PATH, interestDataMdl, interestDataField, responder);
    }
    private void RespondData_MonthRareIm(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UISprite> responder)
    {
        RespondData(m_MonthRareIm_PATH, interestDataMdl, interestDataField, responder);
    }
    private void RespondData_MonthNumIm(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
    {
        RespondData(m_MonthNumIm_PATH, interestDataMdl, interestDataField, responder);
    }
    private void RespondData_LabelActivity(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
    {
        RespondData(m_LabelActivity_PATH, interestDataMdl, interestDataField, responder);
    }
    
    private void RespondData_Name(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
    {
        RespondData(m_Name_PATH, interestDataMdl, interestDataField, responder);
    }
    
    private void RespondData_Icon(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UISprite> responder)
    {
        RespondData(m_Icon_PATH, interestDataMdl, interestDataField, responder);
    }
    private void RespondData_Rare(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UISprite> responder)
    {
        RespondData(m_Rare_PATH, interestDataMdl, interestDataField, responder);
    }
    private void RespondData_Num(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
    {
        RespondData(m_Num_PATH, interestDataMdl, interestDataField, responder);
    }
    private void RespondData_BuyByRmb(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UISprite> responder)
    {
        RespondData(m_BuyByRmb_PATH, interestDataMdl, interestDataField, responder);
    }
    private void RespondData_BuyByGold(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UISprite> responder)
    {
        RespondData(m_BuyByGold_PATH, interestDataMdl, interestDataField, responder);
    }
    private void RespondData_RmbNum(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
    {
        RespondData(m_RmbNum_PATH, interestDataMdl, interestDataField, responder);
    }
    private void RespondData_RmbIcon(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UISprite> responder)
    {
        RespondData(m_RmbIcon_PATH, interestDataMdl, interestDataField, responder);
    }
    private void RespondData_MoneyTag(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
    {
        RespondData(m_MoneyTag_PATH, interestDataMdl, interestDataField, responder);
    }
    private void RespondData_GoldNum(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
    {
        RespondData(m_GoldNum_PATH, interestDataMdl, interestDataField, responder);
    }
    private void RespondData_BtnGrid(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UIGrid> responder)
    {
        RespondData(m_BtnGrid_PATH, interestDataMdl, interestDataField, responder);
    }
    private void RespondData_Description(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
    {
        RespondData(m_Description_PATH, interestDataMdl, interestDataField, responder);
    }
    
    private void RespondData_BuyByOther(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UISprite> responder)
    {
        RespondData(BuyByOther_PATH, interestDataMdl, interestDataField, responder);
    }
    private void RespondData_Piece(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UISprite> responder)
    {
        RespondData(m_Piece_PATH, interestDataMdl, interestDataField, responder);
    }
    private void RespondData_progress(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UIProgressBar> responder)
    {
        RespondData(m_progress_PATH, interestDataMdl, interestDataField, responder);
    }
	/// <summary>
	/// Each property resolves its widget lazily through the cache on every get, so the first access
	/// pays for the transform search. These properties are virtual, so a subclass can supply
	/// widgets another way.
	/// </summary>
	public virtual GameObject m_MonthRewardCard {
		get {
			return searchComponent("m_MonthRewardCard",m_MonthRewardCard_PATH);
		}
	}
	public virtual UISprite m_MonthIcon {
		get {
			return this.searchComponent<UISprite>("m_MonthIcon",m_MonthIcon_PATH);
		}
	}
	public virtual UISprite m_MonthRare {
		get {
			return this.searchComponent<UISprite>("m_MonthRare",m_MonthRare_PATH);
		}
	}
	public virtual UILabel m_MonthNum {
		get {
			return this.searchComponent<UILabel>("m_MonthNum",m_MonthNum_PATH);
		}
	}
	public virtual UISprite m_MonthIconIm {
		get {
			return this.searchComponent<UISprite>("m_MonthIconIm",m_MonthIconIm_PATH);
		}
	}
	public virtual UISprite m_MonthRareIm {
		get {
			return this.searchComponent<UISprite>("m_MonthRareIm",m_MonthRareIm_PATH);
		}
	}
	public virtual UILabel m_MonthNumIm {
		get {
			return this.searchComponent<UILabel>("m_MonthNumIm",m_MonthNumIm_PATH);
		}
	}
	public virtual GameObject m_ThirdPayMent {
		get {
			return searchComponent("m_ThirdPayMent",m_ThirdPayMent_PATH);
		}
	}
	public virtual UILabel m_LabelActivity {
		get {
			return this.searchComponent<UILabel>("m_LabelActivity",m_LabelActivity_PATH);
		}
	}
	public virtual GameObject m_Back {
		get {
			return searchComponent("m_Back",m_Back_PATH);
		}
	}
	public virtual UILabel m_Name {
		get {
			return this.searchComponent<UILabel>("m_Name",m_Name_PATH);
		}
	}
	public virtual GameObject m_Normal {
		get {
			return searchComponent("m_Normal",m_Normal_PATH);
		}
	}
	public virtual UISprite m_Icon {
		get {
			return this.searchComponent<UISprite>("m_Icon",m_Icon_PATH);
		}
	}
	public virtual UISprite m_Rare {
		get {
			return this.searchComponent<UISprite>("m_Rare",m_Rare_PATH);
		}
	}
	public virtual UILabel m_Num {
		get {
			return this.searchComponent<UILabel>("m_Num",m_Num_PATH);
		}
	}
	/// <summary>
	/// Reads m_BtnGrid_PATH instead of m_NormalPayment_PATH. Both constants hold the same string,
	/// so this is the grid object that m_BtnGrid also finds, cached under its own key as a
	/// GameObject.
	/// </summary>
	public virtual GameObject m_NormalPayment {
		get {
			return searchComponent("m_NormalPayment",m_BtnGrid_PATH);
		}
	}
	public virtual UISprite m_BuyByRmb {
		get {
			return this.searchComponent<UISprite>("m_BuyByRmb",m_BuyByRmb_PATH);
		}
	}
	public virtual UISprite m_BuyByGold {
		get {
			return this.searchComponent<UISprite>("m_BuyByGold",m_BuyByGold_PATH);
		}
	}
	public virtual UILabel m_RmbNum {
		get {
			return this.searchComponent<UILabel>("m_RmbNum",m_RmbNum_PATH);
		}
	}
	public virtual UISprite m_RmbIcon {
		get {
			return this.searchComponent<UISprite>("m_RmbIcon",m_RmbIcon_PATH);
		}
	}
	public virtual UILabel m_MoneyTag {
		get {
			return this.searchComponent<UILabel>("m_MoneyTag",m_MoneyTag_PATH);
		}
	}
	public virtual UILabel m_GoldNum {
		get {
			return this.searchComponent<UILabel>("m_GoldNum",m_GoldNum_PATH);
		}
	}
	public virtual UIGrid m_BtnGrid {
		get {
			return this.searchComponent<UIGrid>("m_BtnGrid",m_BtnGrid_PATH);
		}
	}
	public virtual UILabel m_Description {
		get {
			return this.searchComponent<UILabel>("m_Description",m_Description_PATH);
		}
	}
	public virtual UISprite BuyByOther {
		get {
			return this.searchComponent<UISprite>("BuyByOther",BuyByOther_PATH);
		}
	}
	public virtual UISprite m_Piece {
		get {
			return this.searchComponent<UISprite>("m_Piece",m_Piece_PATH);
		}
	}
	public virtual GameObject m_TipBtn {
		get {
			return searchComponent("m_TipBtn",m_TipBtn_PATH);
		}
	}
	public virtual UIProgressBar m_progress {
		get {
			return this.searchComponent<UIProgressBar>("m_progress",m_progress_PATH);
		}
	}
	
}

/// <summary>
/// 附加功能.
/// </summary>
public partial class TemplateProductDetailDiamond
{
    /// <summary>
    /// Resources-relative path of the prefab that Create loads through GameDataManager.
    /// </summary>
    const string prefabPath = "Prefab/UI/TemplateUI/Purchase/TemplateProductDetail";
    /// <summary>
    /// Set by Init and read by OnSafeStart and the price handler inside FillModule. It stays null
    /// until Init is called.
    /// </summary>
    private DepositModule diamondPurchaseModule;
    /// <summary>
    /// Loads and instantiates the prefab. It reuses a TemplateProductDetailDiamond already on the
    /// root object, or adds one if none is there. The caller must still call Init before the
    /// component starts.
    /// </summary>
    public static TemplateProductDetailDiamond Create()
    {
        GameObject prefab = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(prefabPath);
        GameObject go = Instantiate(prefab) as GameObject;
        TemplateProductDetailDiamond component = go.GetComponent<TemplateProductDetailDiamond>() ?? go.AddComponent<TemplateProductDetailDiamond>();
        return component;
    }
    /// <summary>
    /// Stores the module only. No widget is touched until OnSafeStart runs FillModule.
    /// </summary>
    public void Init(DepositModule model)
    {
        diamondPurchaseModule = model;
    }
    // Use this for initialization
    protected override void OnSafeStart()
    {
        FillModule(diamondPurchaseModule);
    }
    /// <summary>
    /// Configures the popup in three stages. It first sets which payment buttons are visible. It
    /// then picks a layout: a month reward card, a shop card bag when shopCardId is positive, or
    /// else a plain currency pack. Last, it wires the buttons and the price and name bindings that
    /// all layouts share.
    /// </summary>
    void FillModule(TCG.DepositModule module)
    {
        // Only BuyByNormal is left visible. The AliPay and QQ buttons are hidden here, yet
        // handlers are still registered for them further down.
        MGUtility.GetObj(gameObject, "MainWidget/BtnGridNormal/BuyByAliPay").SetActive(false);
        MGUtility.GetObj(gameObject, "MainWidget/BtnGridNormal/BuyByQQ").SetActive(false);
        MGUtility.GetObj(gameObject, "MainWidget/BtnGridNormal/BuyByNormal").SetActive(true);
        MGUtility.GetObj(gameObject, "MainWidget/BtnGridNormal/BuyByIOS").SetActive(false);

        m_RmbIcon.gameObject.SetActive(false);
        m_MoneyTag.gameObject.SetActive(true);
        m_RmbIcon.gameObject.SetActive(false);
        m_BuyByRmb.gameObject.SetActive(false);
        // Month-card layout: the normal block is hidden and the month block is shown, with both
        // icons set to the same sprite name.
        if (module.IsMonthRewardCard)
        {
            m_Normal.gameObject.SetActive(false);
            m_MonthRewardCard.gameObject.SetActive(true);
            m_MonthIconIm.spriteName = "07";
            m_MonthIcon.spriteName = "07";
            // The Im count shows the module's own RMB value as it updates, for example 300 gives
            // "x 300".
            RespondData_MonthNumIm(module, "RMB", delegate(ViewHandlerArgs<UILabel> args) { args.target.text = "x " + args.updateData.Value.ToString(); });
            // This handler fires on the module's RMB updates but ignores updateData. It reads
            // MonthRewardModule.RMB from the module instead, so the month count refreshes only
            // when the outer RMB field changes.
            RespondData_MonthNum(module, "RMB", delegate(ViewHandlerArgs<UILabel> args) { args.target.text = "x " + ((DepositModule)args.dataMdl).MonthRewardModule.RMB.Value.ToString(); });
        }
        else if (module.shopCardId.Value > 0)
        {
            // Shop-card layout: the icon and name are hidden and the count label shows the card
            // bag's name instead of a number.
            m_Normal.gameObject.SetActive(true);
            m_MonthRewardCard.gameObject.SetActive(false);
            m_Icon.gameObject.SetActive(false);
            m_Name.gameObject.SetActive(false);
            TCG.ShopCardInfo carditem = null;
            // Lookup in static data by shopCardId. The text is set once and is not bound, so a
            // later change to shopCardId does not refresh it. If the id is missing, the label
            // keeps the prefab's text.
            StaticData.ms_shopcardbagDic.TryGetValue(module.shopCardId.Value, out carditem);
            if (carditem != null)
            {
                m_Num.text = carditem.Name;
            }
        }
        else
        {
            // Default layout: a fixed icon sprite, and the count label is bound to RMB with an "x
            // " prefix.
            m_Normal.gameObject.SetActive(true);
            m_MonthRewardCard.gameObject.SetActive(false);
            m_Icon.spriteName = "07";
            RespondData_Num(module, "RMB", delegate(ViewHandlerArgs<UILabel> args) { args.target.text = "x " + args.updateData.Value.ToString(); });
        }


        // The back button uses the base class close handler.
        RespondButtonClick(m_Back.gameObject, OnCloseClick);
        // Each payment button starts Purchase on the module with its own channel, and passes a
        // callback that destroys this popup's GameObject. BuyByQQ is mapped to the Wechat channel
        // and BuyByNormal to DEPOSIT_CHANNEL_37.
        RespondButtonClick("MainWidget/BtnGridNormal/BuyByAliPay", (go) =>
        {
            module.Purchase(PurchaseMgr.ChannelType.DEPOSIT_CHANNEL_Alipay, () => { Destroy(gameObject); });
        });

        RespondButtonClick("MainWidget/BtnGridNormal/BuyByQQ", (go) =>
        {
            module.Purchase(PurchaseMgr.ChannelType.DEPOSIT_CHANNEL_Wechat, () => { Destroy(gameObject); });
        });

        RespondButtonClick("MainWidget/BtnGridNormal/BuyByNormal", (go) =>
        {
            module.Purchase(PurchaseMgr.ChannelType.DEPOSIT_CHANNEL_37, () => { Destroy(gameObject); });
        });
        // Shows the price on the label at MainWidget/Num, bound to the Money field. This reads the
        // stored diamondPurchaseModule, which is the same object as the module argument when
        // FillModule is called from OnSafeStart.
        RespondData<UILabel>("MainWidget/Num", module, "Money", delegate(ViewHandlerArgs<UILabel> args) {
            if (string.IsNullOrEmpty(diamondPurchaseModule.str37Price.Value))
            {
                // With no str37Price, Money is treated as hundredths. The value is cast to int,
                // scaled by 0.01 and formatted to two decimals, so Money 1800 shows "￥18.00".
                args.target.text = "￥" + string.Format("{0:F2}", (int)args.updateData.Value * 0.01f);
            }
            else
            {
            	// 去掉双引号
            	args.target.text = diamondPurchaseModule.str37Price.Value.Replace("\"", string.Empty);
            }
        });
        // Bound to the RMB field only so that it refreshes. The value is ignored, and the text
        // always comes from message 1517 of MessageManager.
        RespondData_Name(module, "RMB", delegate(ViewHandlerArgs<UILabel> args) { args.target.text = MessageManager.Instance.GetMessageInfo(1517); });
    }
}

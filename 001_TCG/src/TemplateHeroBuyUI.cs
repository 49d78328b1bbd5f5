using System;
using System.Collections.Generic;
using UniRx;
using UnityEngine;
using TCG;

/// <summary>
/// One offer of the shop (a card bag, an item or equipment, a hero) or of the guild shop: its name,
/// its prices in gold and/or diamonds (red while the player cannot pay) and the activity tag of a
/// limited offer. A click buys it when the player can pay, or opens the purchase screen for the
/// currency he lacks; a card bag opens its preview, where it is bought. The grid cells the offer
/// takes besides its own (ElementBlock) go with it.
/// </summary>
public class TemplateHeroBuyUI : TemplateBase
{
    private const string PrefabPath = "Prefab/UI/TemplateUI/ShopUI/TemplateHeroBuyUI";
    private const string NORMAL_STYLE = "Normal";

    public GameObject[] ElementBlock;
    public int dataIdx;
    public EGoodsType goodsType { get; private set; }

    private ITabIndex m_info;
    private List<IDisposable> m_costSubscribes = new List<IDisposable>();

    public TemplateHeroBuyUI()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    {
    }

    /// <summary>
    /// The normal layout, which the shop's recycling grid copies for its cells.
    /// </summary>
    public static GameObject GetTemplateGo()
    {
        return Singleton<GameDataManager>.Instance.LoadObject<GameObject>(PrefabPath);
    }

    /// <summary>
    /// An offer with its own style uses the layout of that name (e.g. TemplateHeroBuyUI_Big).
    /// </summary>
    public static TemplateHeroBuyUI Create(string style)
    {
        string path = (string.IsNullOrEmpty(style) || style == NORMAL_STYLE) ? PrefabPath : PrefabPath + "_" + style;
        return UITemplate<TemplateHeroBuyUI>.Create(path);
    }

    public void SetGoodsType(EGoodsType type)
    {
        goodsType = type;
    }

    public void Assign(ITabIndex info)
    {
        m_info = info;
        MGUtility.GetCompt<UILabel>(gameObject, "NameLab").text = info.Name;

        ISupporedBuyType buy = info as ISupporedBuyType;
        GameObject goldCost = MGUtility.GetObj(gameObject, "CostGrid/Cost1");
        GameObject diamondCost = MGUtility.GetObj(gameObject, "CostGrid/Cost3");
        goldCost.SetActive(buy != null && buy.Cost1Enable);
        diamondCost.SetActive(buy != null && buy.Cost3Enable);
        // A recycled cell gets a new offer: the old offer's prices stop updating it.
        m_costSubscribes.ForEach(subscribe => subscribe.Dispose());
        m_costSubscribes.Clear();
        if (buy != null)
        {
            UILabel goldLab = MGUtility.GetCompt<UILabel>(goldCost, "Money");
            UILabel diamondLab = MGUtility.GetCompt<UILabel>(diamondCost, "Money");
            m_costSubscribes.Add(buy.Cost1.SubscribePublish(cost => goldLab.text = cost));
            m_costSubscribes.Add(buy.Cost3.SubscribePublish(cost => diamondLab.text = cost));
        }
        RespondButtonClick(go => Buy());
    }

    /// <summary>
    /// A limited offer shows the running activity's tag; a limited chest also its chest mark.
    /// </summary>
    public void SetActivityData(ActivityMgr.ActivityData activity, bool isChest)
    {
        GameObject tag = MGUtility.GetObj(gameObject, "ActivityTag");
        tag.SetActive(activity != null);
        if (activity != null)
        {
            MGUtility.GetCompt<UILabel>(tag, "Label").text = activity.Activity.Description;
        }
        MGUtility.GetObj(gameObject, "ChestTag").SetActive(isChest);
    }

    public void SetEquipInfo(IShopItemInfo item)
    {
        MGUtility.GetCompt<UILabel>(gameObject, "NameLab").text = item.StrItemName;
        MGUtility.GetCompt<UILabel>(gameObject, "AlignmentLab").text = item.StrAlignment;
    }

    /// <summary>
    /// A guild shop offer, paid in guild coins; the callback gets the server's answer.
    /// </summary>
    public void SetGuildBuyInfo(GuildShopItemData itemData, ItemInfo itemInfo, GameObject parent, Action<int> callback)
    {
        MGUtility.GetCompt<UILabel>(gameObject, "NameLab").text = itemInfo.strName;
        MGUtility.GetCompt<UILabel>(gameObject, "NumLab").text = itemData.ItemNum.Value.ToString();
        MGUtility.GetCompt<UILabel>(gameObject, "CostGrid/Cost2/Money").text = itemData.CostNum.Value.ToString();
        MGUtility.GetObj(gameObject, "CostGrid/Cost1").SetActive(false);
        MGUtility.GetObj(gameObject, "CostGrid/Cost3").SetActive(false);
        RespondButtonClick(go => Singleton<NetSender>.Instance.C2S_GUILD_SHOP_BUY(itemData.ID.Value, callback));
    }

    /// <summary>
    /// Gold is used when the offer has a gold price the player can pay, diamonds otherwise; with
    /// neither payable the purchase screen opens on the currency of the offer's first price.
    /// </summary>
    private void Buy()
    {
        ISupporedBuyType buy = m_info as ISupporedBuyType;
        if (buy == null)
        {
            return;
        }
        // A card pack opens its preview of the cards, where it is bought.
        IShopCardInfo bag = m_info as IShopCardInfo;
        if (bag != null)
        {
            TemplateViewTenCard preview = TemplateViewTenCard.Create(bag);
            Singleton<UIManager>.Instance.Attach(GameObject.Find("/UI Root"), preview.gameObject);
            preview.SetParentDepth(m_nDepth + 1);
            return;
        }
        bool bGold = buy.Cost1Enable && buy.Cost1Afford.Value;
        bool bDiamond = !bGold && buy.Cost3Enable && buy.Cost3Afford.Value;
        if (!bGold && !bDiamond)
        {
            Singleton<UIManager>.Instance.QuickEntrance(UIDefine.LAYOUT_TYPE.LayoutPurchase, buy.Cost1Enable ? 1 : 0);
            return;
        }

        IStageUnlockable stage = m_info as IStageUnlockable;
        if (stage != null)
        {
            (bGold ? stage.ConsumeGold : stage.ConsumeDiamon).Execute(true);
        }
        else
        {
            Singleton<NetSender>.Instance.C2S_SHOP_BUY(m_info.ID, 1);
        }
    }

    protected override void OnSafeDestroy()
    {
        base.OnSafeDestroy();
        m_costSubscribes.ForEach(subscribe => subscribe.Dispose());
        if (ElementBlock != null)
        {
            foreach (GameObject block in ElementBlock)
            {
                if (block != null)
                {
                    Destroy(block);
                }
            }
        }
    }
}

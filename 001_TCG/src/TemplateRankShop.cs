using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 天梯商店: the ladder shop's current goods (their ids come from the server), each with its item,
/// count and price in ladder points. A click buys it; the server's new list
/// refreshes the shop. An item asked for from elsewhere (nTargetItemID) is marked once.
/// </summary>
public class TemplateRankShop : TemplateBase
{
    private const string REWARD_ITEM_PATH = "Prefab/UI/TemplateUI/PVEPrefab/TemplatePVEReward";

    /// <summary>
    /// Set by the caller before the shop opens; the shop marks that item and clears it.
    /// </summary>
    public static int nTargetItemID = 0;

    private UIGrid m_goodsGrid;

    public TemplateRankShop()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    {
    }

    protected override void OnSafeAwake()
    {
        m_goodsGrid = MGUtility.GetCompt<UIGrid>(gameObject, "MainWidget/GoodsList/Grid");
        RespondButtonClick("MainWidget/CloseBtn", go => Close());
        EventManager.RegisterEvent(GameEvent.EventType.UI_REFRESH_RANK_STORE, RefreshShop, false);
    }

    protected override void OnSafeStart()
    {
        RefreshShop(null);
        nTargetItemID = 0;
    }

    protected override void OnSafeDestroy()
    {
        base.OnSafeDestroy();
        EventManager.UnRegisterEvent(GameEvent.EventType.UI_REFRESH_RANK_STORE, RefreshShop);
    }

    private void RefreshShop(object[] args)
    {
        foreach (Transform child in m_goodsGrid.GetChildList())
        {
            DestroyImmediate(child.gameObject);
        }

        foreach (int nShopId in Globals.Instance.m_stairshopData)
        {
            StairShopInfo goods;
            if (!StaticData.ms_stairshopDic.TryGetValue(nShopId, out goods))
            {
                continue;
            }
            GameObject item = Singleton<UIManager>.Instance.CreateObject(REWARD_ITEM_PATH, m_goodsGrid.gameObject, false);
            item.name = nShopId.ToString();
            m_goodsGrid.AddChild(item.transform);
            item.GetComponent<TemplateRewardItem>().SetRewardAtt(new RewardItemData(goods.nItemID), true, goods.nItemNum);
            MGUtility.GetCompt<UILabel>(item, "Price").text = goods.nScore.ToString();
            MGUtility.GetObj(item, "Target").SetActive(goods.nItemID == nTargetItemID);

            RespondButtonClick(item, go => Buy(nShopId));
        }
        m_goodsGrid.Reposition();
    }

    private void Buy(int nShopId)
    {
        Singleton<NetSender>.Instance.C2S_STAIR_SHOP_BUY(nShopId);
    }
}

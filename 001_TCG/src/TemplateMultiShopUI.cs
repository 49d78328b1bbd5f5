/*
 * Team shop panel. Init builds one item data object per entry in the multi-shop config. Each
 * refresh, from SetMultiShopInfo or the UI_TEAM_REFRESH_SHOP event, marks bought items as sold
 * out, destroys every item widget and rebuilds them under the grid. The refresh button checks the
 * player's score against the cost of the next refresh before asking for confirmation.
 */
using System.Collections.Generic;
using UnityEngine;

public class TemplateMultiShopUI : TemplateBase
{
    private const string SHOP_ITEM_PATH = "Prefab/UI/TemplateUI/ShopForAllUI/TemplateShopItemUI";

    private UISprite m_sprRefresh;
    private UIGrid m_gridShopItem;

    private GameObject m_obj;

    /// <summary>
    /// Built once in Init and kept for the panel's life; refreshes only change the sold-out flags.
    /// </summary>
    private List<MultiShopItemData> m_listMultiShopItemData = new List<MultiShopItemData>();
    private List<GameObject> m_listObjMultiShopItem = new List<GameObject>();

    public TemplateMultiShopUI()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    {

    }

    protected override void OnSafeAwake()
    {
        m_obj = gameObject;
        m_gridShopItem = MGUtility.GetCompt<UIGrid>(m_obj, "MainWidget/ItemScrollView/ItemGrid");
        m_sprRefresh = MGUtility.GetCompt<UISprite>(m_obj, "MainWidget/RefreshBtn");

        Init();

        UIEventListener.Get(m_sprRefresh.gameObject).onClick = OnClickRefrshShopItems;

        EventManager.RegisterEvent(GameEvent.EventType.UI_TEAM_REFRESH_SHOP, OnRefreshShop);
    }

    private void Init()
    {
        List<MultiShopItemInfo> listMultiShopItemInfo = StaticData.GetDataList<MultiShopItemInfo>(StaticData.DataType.DT_MultiShopItem_Config);
        for (int i = 0; i < listMultiShopItemInfo.Count; i++)
        {

            MultiShopItemData multiShopData = new MultiShopItemData(listMultiShopItemInfo[i].nID);
            m_listMultiShopItemData.Add(multiShopData);
        }
    }

    protected override void OnSafeDestroy()
    {
        EventManager.UnRegisterEvent(GameEvent.EventType.UI_TEAM_REFRESH_SHOP, OnRefreshShop);
    }

    private void OnClickRefrshShopItems(GameObject obj)
    {
        int nVIPLevel = 0;
        // The refresh cost is keyed by the next refresh number, capped at m_nMaxRefresh. With a
        // cap of 5, count 2 looks up key 3 and count 7 looks up key 5, so the dictionary needs
        // keys 1 to the cap.
        if (ModuleGIMainMenu.Instance.m_teamBattleData.m_nRefreshShopCount + 1 > BuyMaxInfo.m_nMaxRefresh)
        {
            nVIPLevel = BuyMaxInfo.m_dicRefreshTeamShop[BuyMaxInfo.m_nMaxRefresh];
        }
        else
        {
            nVIPLevel = BuyMaxInfo.m_dicRefreshTeamShop[ModuleGIMainMenu.Instance.m_teamBattleData.m_nRefreshShopCount + 1];
        }

        // The looked-up value is compared with the current score; if the score is short, an error
        // dialog shows and no confirmation is pushed.
        if (ModuleGIMainMenu.Instance.m_teamBattleData.m_nCurScore < nVIPLevel)
        {
            Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, (int)ERROR_TYPE.ERRORINFO_LACK_SCORE);
            return;
        }

        ModuleGIMainMenu.Instance.OnPushCheckUI(CheckUIType.RefreshTeamShop, 0, (int)MESSAGEINFO_TYPE.STR_REFRESH_SHOP, nVIPLevel);
    }

    public void SetMultiShopInfo()
    {
        // OnRefreshShop ignores args, so null is fine here.
        OnRefreshShop(null);
    }

    private void OnRefreshShop(object[] args)
    {
        for (int i = 0; i < m_listMultiShopItemData.Count; i++)
        {
            bool bIsSoldOut = false;
            // Linear search of the bought-id list for this item; the first match marks it sold
            // out.
            for (int j = 0; j < ModuleGIMainMenu.Instance.m_teamBattleData.m_listAlreadyBuyItem.Count; j++)
            {
                if (m_listMultiShopItemData[i].m_nID != ModuleGIMainMenu.Instance.m_teamBattleData.m_listAlreadyBuyItem[j])
                    continue;

                bIsSoldOut = true;
                m_listMultiShopItemData[i].m_isSoldOut = true;

                break;
            }

            // The flag is reset explicitly so that an item no longer in the bought list shows as
            // available again.
            if (!bIsSoldOut)
            {
                m_listMultiShopItemData[i].m_isSoldOut = false;
            }
        }

        // Every widget is destroyed and recreated rather than updated, so each refresh
        // instantiates one prefab per item.
        for (int i = m_listObjMultiShopItem.Count - 1; i >= 0; i--)
        {
            DestroyImmediate(m_listObjMultiShopItem[i]);
        }
        m_listObjMultiShopItem.Clear();
        RefreshShopInfo();

    }

    private void RefreshShopInfo()
    {
        for (int i = 0; i < m_listMultiShopItemData.Count; i++)
        {
            GameObject item = GameObject.Instantiate(Singleton<GameDataManager>.Instance.LoadObject(SHOP_ITEM_PATH)) as GameObject;
            item.name = "TemplateShopItemUI";
            Singleton<UIManager>.Instance.Attach(m_gridShopItem.gameObject, item);
            TemplateShopItem comp = item.GetComponent<TemplateShopItem>();
            comp.SetShopItemInfo(m_listMultiShopItemData[i]);
            m_listObjMultiShopItem.Add(item);
        }

        m_gridShopItem.Reposition();
    }
}

/*
 * Draws one cell of the score shop from a MultiShopItemData. It computes the discounted price and
 * colors it against the team battle score at fill time. Sold-out cells are greyed. A click on an
 * affordable, unsold item opens the buy-confirm window with the same data.
 */
using UnityEngine;

public class TemplateShopItem : TemplateBase
{
    const string BUY_SHOP_ITEM = "Prefab/UI/TemplateUI/ShopForAllUI/TemplateCheckBuyItemUI";
    private UILabel m_labItemName;
    private UILabel m_labItemNum;
    private UILabel m_labScoreNum;
    private UISprite m_sprScoreIcon;
    private UISprite m_sprTipsIcon;
    private UISprite m_sprItemIcon;
    private UISprite m_sprItemRare;
    private UISprite m_sprItemPiece;
    private UISprite m_btnItemBg;
    private UISprite m_sprItemBgLine;
    private UISprite m_sprSoldOut;
    private UILabel m_labDiscount;
    /// <summary>
    /// The price after discount. It is set by SetShopItemInfo and compared against the current
    /// score again on click.
    /// </summary>
    private float m_nTrueScore = 0;
    private bool m_isSoldOut;
    /// <summary>
    /// Kept so the click handler can pass the same data to the buy window.
    /// </summary>
    private MultiShopItemData m_multiShopItemData;
    private GameObject m_obj;

    public TemplateShopItem()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    {

    }

    protected override void OnSafeAwake()
    {
        m_obj = gameObject;
        m_labItemName = MGUtility.GetCompt<UILabel>(m_obj, "MainWidget/ItemWidget/ItemName");
        m_labItemNum = MGUtility.GetCompt<UILabel>(m_obj, "MainWidget/ItemWidget/NumLab");
        m_labScoreNum = MGUtility.GetCompt<UILabel>(m_obj, "MainWidget/ScoreWidget/ScoreNeedNum");
        m_sprScoreIcon = MGUtility.GetCompt<UISprite>(m_obj, "MainWidget/ScoreWidget/ScoreIcon");
        m_sprTipsIcon = MGUtility.GetCompt<UISprite>(m_obj, "MainWidget/TipsIcon");
        m_sprItemIcon = MGUtility.GetCompt<UISprite>(m_obj, "MainWidget/ItemWidget/ItemIcon");
        m_sprItemRare = MGUtility.GetCompt<UISprite>(m_obj, "MainWidget/ItemWidget/ItemRare");
        m_sprItemPiece = MGUtility.GetCompt<UISprite>(m_obj, "MainWidget/ItemWidget/Piece");
        m_sprSoldOut = MGUtility.GetCompt<UISprite>(m_obj, "MainWidget/SoldoutIcon");
        m_btnItemBg = MGUtility.GetCompt<UISprite>(m_obj, "MainWidget/Background");
        m_sprItemBgLine = MGUtility.GetCompt<UISprite>(m_obj, "MainWidget/Background/InFram");
        m_labDiscount = MGUtility.GetCompt<UILabel>(m_obj, "MainWidget/TipsIcon/Label");
        // The background sprite acts as the cell's button.
        RespondButtonClick(m_btnItemBg.gameObject, OnClickShopItem);
    }

    public void SetShopItemInfo(MultiShopItemData multiShopItemData)
    {
        m_multiShopItemData = multiShopItemData;
        m_labItemName.text = m_multiShopItemData.m_strItemName;
        m_labItemNum.text = m_multiShopItemData.m_nItemNum.ToString();
        m_sprScoreIcon.spriteName = m_multiShopItemData.m_ScoreData.strIcon;
        m_sprItemIcon.spriteName = m_multiShopItemData.m_ItemData.strIcon;
        m_sprItemRare.spriteName = m_multiShopItemData.m_ItemData.strRare;
        // A discount of 0 means no discount and hides the tip icon. A nonzero discount is read in
        // tenths, so price 200 with discount 8 gives 200*8/10 = 160.
        if (m_multiShopItemData.m_nDiscount != 0)
        {
            m_labDiscount.text = m_multiShopItemData.m_nDiscount.ToString();
            m_nTrueScore = (m_multiShopItemData.m_nScorePrice * m_multiShopItemData.m_nDiscount) / 10f;
        }
        else
        {
            m_sprTipsIcon.gameObject.SetActive(false);
            m_nTrueScore = m_multiShopItemData.m_nScorePrice;
        }
        // The price shows white when it is at most the current score and red otherwise. The color
        // is fixed when this runs and does not follow later score changes.
        m_labScoreNum.text = m_nTrueScore <= ModuleGIMainMenu.Instance.m_teamBattleData.m_nCurScore ? GameDefine.GetColorStr(GameDefine.COLOR_TYPE.COLOR_WHITE) + m_nTrueScore.ToString() : GameDefine.GetColorStr(GameDefine.COLOR_TYPE.COLOR_RED) + m_nTrueScore.ToString();
        // The piece marker shows only for CHIP items.
        m_sprItemPiece.gameObject.SetActive(m_multiShopItemData.m_ItemData.m_itemInfo.itemType == ItemInfo.ITEM_TYPE.CHIP);

        // Must run after m_nTrueScore is set, because it also sets m_isSoldOut, which the click
        // handler checks first.
        RefreshItemState(multiShopItemData.m_isSoldOut);
    }

    /// <summary>
    /// Stores the flag for OnClickShopItem and greys or ungreys every widget in the cell, including
    /// the price.
    /// </summary>
    void RefreshItemState(bool isSoldOut)
    {
        m_isSoldOut = isSoldOut;
        m_sprSoldOut.gameObject.SetActive(isSoldOut);
        m_labItemName.Gray = isSoldOut;
        m_labItemNum.Gray = isSoldOut;
        m_labScoreNum.Gray = isSoldOut;
        m_sprScoreIcon.Gray = isSoldOut;
        m_sprItemIcon.Gray = isSoldOut;
        m_sprItemPiece.Gray = isSoldOut;
        m_sprItemRare.Gray = isSoldOut;
        m_btnItemBg.Gray = isSoldOut;
        m_sprItemBgLine.Gray = isSoldOut;
    }

    // 用于购买之后置灰
    public void AlreadyBuyInfo()
    {
        // Greys only the icon, rarity and background. m_isSoldOut is not changed, so clicks are
        // still handled.
        m_sprItemIcon.Gray = true;
        m_sprItemRare.Gray = true;
        m_btnItemBg.Gray = true;
    }

    /// <summary>
    /// Ignores clicks on sold-out items and shows error 1017 when the price exceeds the current
    /// score. Otherwise it builds the confirm window.
    /// </summary>
    private void OnClickShopItem(GameObject obj)
    {
        if (m_isSoldOut)
        {
            return;
        }
        if (m_nTrueScore > ModuleGIMainMenu.Instance.m_teamBattleData.m_nCurScore)
        {
            UIManager.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, 1017);
            return;
        }

        GameObject oBuyItem = Object.Instantiate(Singleton<GameDataManager>.Instance.LoadObject(BUY_SHOP_ITEM)) as GameObject;
        oBuyItem.name = "TemplateCheckBuyItemUI";
        // The confirm window is attached three levels above this cell, so it relies on the shop's
        // hierarchy depth. Its depth is set three above this cell's.
        UIManager.Instance.Attach(transform.parent.parent.parent.gameObject, oBuyItem);
        TemplateBuyMultiShopItem data = oBuyItem.GetComponent<TemplateBuyMultiShopItem>();
        data.SetParentDepth(m_nDepth + 3);
        data.SetBuyShopItem(m_multiShopItemData);
    }
}

/*
 * Confirmation popup for buying one team shop item. SetBuyShopItem must run before OK is pressed,
 * because the buy request reads the stored item id. OK only sends the request, and the popup
 * destroys itself when UI_TEAM_REFRESH_SHOP fires, or at once on Back. The handler registered in
 * OnSafeAwake is removed in OnSafeDestroy.
 */
using UnityEngine;

public class TemplateBuyMultiShopItem : TemplateBase 
{

	private UISprite m_sprBack;
	
	private UISprite m_sprOK;
	
	private UISprite m_sprItemIcon;

	private UISprite m_sprItemRare;

	private UISprite m_sprItemPiece;
	
	private UISprite m_sprMoneyIcon;
	
	private UILabel m_labItemName;

	private UILabel m_labItemNum;
	
	private UILabel m_labItemPrice;
	
	private MultiShopItemData m_shopItemData;

	private GameObject m_obj;

	public TemplateBuyMultiShopItem() : base(UIDefine.UI_DEPTH.TEMPLATE) {
	}
	
	// Use this for initialization
	protected override void OnSafeAwake () {
		m_obj = gameObject;

		m_sprOK = MGUtility.GetCompt<UISprite>(m_obj, "MainWidget/OKBtn");
		m_sprBack = MGUtility.GetCompt<UISprite>(m_obj, "MainWidget/BackBtn");
		m_sprItemIcon = MGUtility.GetCompt<UISprite>(m_obj, "MainWidget/ItemWidget/ItemIcon");
		m_sprItemRare = MGUtility.GetCompt<UISprite>(m_obj, "MainWidget/ItemWidget/ItemRare");
		m_sprItemPiece = MGUtility.GetCompt<UISprite>(m_obj, "MainWidget/ItemWidget/Piece");
		m_sprMoneyIcon = MGUtility.GetCompt<UISprite>(m_obj, "MainWidget/ItemWidget/ScoreWidget/ScoreIcon");
		m_labItemName = MGUtility.GetCompt<UILabel>(m_obj, "MainWidget/ItemWidget/ItemName");
		m_labItemNum = MGUtility.GetCompt<UILabel>(m_obj, "MainWidget/ItemWidget/NumLab");
		m_labItemPrice = MGUtility.GetCompt<UILabel>(m_obj, "MainWidget/ItemWidget/ScoreWidget/ScoreNeedNum");

		RespondButtonClick(m_sprOK.gameObject, OnClickBuyShopItem);
		
		RespondButtonClick(m_sprBack.gameObject, OnClickCloseWindow);
		
		EventManager.RegisterEvent(GameEvent.EventType.UI_TEAM_REFRESH_SHOP, OnBuySuccess);
	}
	protected override void OnSafeDestroy ()
	{
		EventManager.UnRegisterEvent (GameEvent.EventType.UI_TEAM_REFRESH_SHOP, OnBuySuccess);
	}
	
	private void OnClickBuyShopItem(GameObject obj)
	{
		// No local state changes here, since closing waits for the refresh event.
		Singleton<NetSender>.Instance.C2S_TEAM_SHOP_BUY(m_shopItemData.m_nID);
	}
	
	private void OnBuySuccess(params object[] arg)
	{
		DestroyImmediate(gameObject);
	}

	
	private void OnClickCloseWindow(GameObject obj)
	{
		DestroyImmediate(gameObject);
	}

	
	public void SetBuyShopItem(MultiShopItemData shopItemData)
	{
		m_shopItemData = shopItemData;

		// The icon sprite is chosen by the item's strName and the rarity sprite by strRare, and
		// the piece marker shows only for chip items.
		m_sprItemIcon.spriteName = m_shopItemData.m_ItemData.strName;
		
		m_sprItemRare.spriteName = m_shopItemData.m_ItemData.strRare;
		
		m_sprItemPiece.gameObject.SetActive(m_shopItemData.m_ItemData.m_itemInfo.itemType == ItemInfo.ITEM_TYPE.CHIP);		

		m_labItemName.text = m_shopItemData.m_strItemName;
		
		m_labItemNum.text = m_shopItemData.m_nItemNum.ToString();

		m_labItemPrice.text = m_shopItemData.m_nScorePrice.ToString();
		
		// The currency icon comes from the score data of the same shop entry as the price above.
		m_sprMoneyIcon.spriteName = m_shopItemData.m_ScoreData.strIcon;
	}
}

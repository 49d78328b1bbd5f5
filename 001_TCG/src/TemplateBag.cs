/*
 * Displays one reward entry of a bag. SetInfo stores the entry and looks up its item, and
 * OnSafeStart then builds the view once. ShowCardReward puts a card prefab under "Card" only for
 * entry 7 when its item links to a card config. ShowItemReward hides "Item" whenever that card
 * exists, and otherwise binds the name, icon, count and grey state. ShowCommonView binds the
 * "Signed" marker to HasRetrive in either layout.
 */
using UnityEngine;
using TCG;

public class TemplateBag : TemplateBase 
{
	private BaseArrayCard cardReward;

	private SevenBagInfo _curBaginfo = new SevenBagInfo ();

	private ItemInfo _iteminfo = new ItemInfo ();
	public TemplateBag()
		:base(UIDefine.UI_DEPTH.TEMPLATE)
	{
	}

	public float cardScale = 0.5f;

	/// <summary>
	/// Must run before OnSafeStart, because every Show method reads _curBaginfo and _iteminfo. For
	/// ids in the range checked below it returns before the lookup, so _iteminfo keeps what it held
	/// before (a fresh ItemInfo on first use).
	/// </summary>
	public void SetInfo(SevenBagInfo info)
	{
		_curBaginfo = info;
		if (info.ItemId1.Value < 20000 && info.ItemId1.Value > 10000)//id<20000&&id>10000则为神兽卡片
		{
			return;
		}

		ItemInfo iteminfo;
		StaticData.ms_itemInfoDic.TryGetValue(info.ItemId1.Value, out iteminfo);
		_iteminfo = iteminfo;
	}

	private void ShowCardReward()
	{
		CardInfo icard = null;
		StaticData.ms_cardConfigDic.TryGetValue(_iteminfo.contactitem, out icard);
		Transform cardReward = transform.Find ("Card");
		// Only nId 7 shows a card. For any other entry, or when contactitem has no card config,
		// the Card node is hidden and this.cardReward stays null, which ShowItemReward uses to
		// pick the item layout.
		if(icard==null||_curBaginfo.nId.Value != 7)
		{
			cardReward.gameObject.SetActive(false);
			return;
		}
		GameObject original = Singleton<GameDataManager>.Instance.LoadObject("Prefab/UI/TemplateUI/TypeCardUI/TemplateBaseArrayCard") as GameObject;
		GameObject go = Instantiate(original) as GameObject;
		go.name = original.name;
		this.cardReward = go.GetComponent<BaseArrayCard>();
		// The clone is parented under the Card node, then its position is zeroed and cardScale
		// applied: 0.5 halves width and height while z stays 1.
		go.transform.parent = cardReward;
		this.cardReward.SetArrayCardData(icard.nID, 0, false);
		go.transform.localPosition = Vector3.zero;
		go.transform.localScale = new Vector3(cardScale, cardScale, 1);
		
		MGUtility.GetObj (gameObject, "Card/Sign").SetActive (_curBaginfo.CanRetrive.Value && !_curBaginfo.HasRetrive.Value);
		
		if (!_curBaginfo.CanRetrive.Value) 
		{
			this.cardReward.SetGray ();//碎片不可用显示灰色效果
		}
		
		RespondData<UILabel> ("Card/BottomDay", _curBaginfo, "nId", (TCG.ViewHandlerArgs<UILabel> args) => {
			string dayMsg = MessageManager.Instance.GetMessageInfo(1051);
			args.target.text = string.Format(dayMsg, args.updateData.Value);
		});
	}

	private void ShowItemReward()
	{
		Transform itemReward = transform.Find ("Item");
		// Relies on ShowCardReward having run first, since a non-null card means the card layout
		// is shown and the item node is hidden.
		if (cardReward != null)
		{
			itemReward.gameObject.SetActive(false);
			return;
		}
		UILabel itemName = MGUtility.GetCompt<UILabel> (gameObject, "Item/Name");
		itemName.text = _iteminfo.strName;
		
		RespondData<UILabel> ("Item/BottomDay", _curBaginfo, "nId", (TCG.ViewHandlerArgs<UILabel> args) => {
			string dayMsg = MessageManager.Instance.GetMessageInfo(1051);
			args.target.text = string.Format(dayMsg, args.updateData.Value);
		});
		
		RespondData<UISprite> ("Item/Icon", _curBaginfo, "ItemId1", (TCG.ViewHandlerArgs<UISprite> args) => {
			GameObject obj = MGUtility.GetObj(args.target.gameObject, "Piece");
			obj.SetActive(_iteminfo.itemType == ItemInfo.ITEM_TYPE.CHIP);
			MGUtility.GetObj (args.target.gameObject, "Rare").SetActive (_iteminfo.itemType == ItemInfo.ITEM_TYPE.CHIP);
			
			string spriteName;
			// Item ids 1 and 2 use fixed sprites, and any id under 101 draws from the CardBuild
			// atlas. For example, id 50 uses its strIcon from CardBuild, while id 150 uses strIcon
			// from its own strAtlas.
			if (_iteminfo.nID == 1){
				spriteName = "title_1";
			} else if (_iteminfo.nID == 2){
				spriteName = "title_2";
			} else {
				spriteName = _iteminfo.strIcon;
			}
			MGUtility.ChangeAtlas(args.target.gameObject, (_iteminfo.nID < 101) ? "CardBuild" : _iteminfo.strAtlas, spriteName);
			args.target.MakePixelPerfect();
			// After MakePixelPerfect, chips are forced to 61×61 and get the rarity sprite named by
			// nRare, so nRare 3 gives sprite "3".
			if (_iteminfo.itemType == ItemInfo.ITEM_TYPE.CHIP)
			{
				args.target.GetComponent<UISprite>().width = 61;
				args.target.GetComponent<UISprite>().height = 61;
				MGUtility.GetCompt<UISprite> (args.target.gameObject, "Rare").spriteName = _iteminfo.nRare.ToString();
			}
		});
		
		RespondData<UILabel>("Item/Num", _curBaginfo, "ItemNum1", (TCG.ViewHandlerArgs<UILabel> args) => {
			// The count is cast to int and prefixed, so 5 shows "x5".
			args.target.text = "x" + (int)(args.updateData.Value);
		});
		
		RespondData<UISprite>("Item/Bg", _curBaginfo, "CanRetrive", (TCG.ViewHandlerArgs<UISprite> args) => {
			bool canRetrive = (bool)args.updateData.Value;
			args.target.Gray = !canRetrive;
			UISprite icon = MGUtility.GetCompt<UISprite>(gameObject, "Item/Icon");
			icon.Gray = !canRetrive;
			
			MGUtility.GetObj(gameObject, "Item/Sign").SetActive(canRetrive && !_curBaginfo.HasRetrive.Value);
		});
	}

	private void ShowCommonView ()
	{
		RespondData<UISprite>("Signed", _curBaginfo, "HasRetrive", (TCG.ViewHandlerArgs<UISprite> args) => {
			bool hasRetrive = (bool)args.updateData.Value;
			MGUtility.GetObj(gameObject, "Signed").SetActive(hasRetrive);
		});
	}
	protected override void OnSafeStart ()
	{
		ShowCardReward();
		ShowItemReward();
		ShowCommonView();
	}
}

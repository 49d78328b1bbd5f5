/*
 * Shows a trade summary from the injected ChangeSoulInfoData. The receive side shows soulConsume ×
 * the completed count (total minus remaining) with the target kind's icon. The sell side shows
 * soulConsume × the remaining count with the source kind's icon. OK closes the view.
 */
using TCG;
using UnityEngine;

public class TemplateGuildTradeOver : TemplateBase
{
	public const string RES_PATH = "Prefab/UI/TemplateUI/GuildUI/TemplateGuildTradeOver";

	[InjectData] ChangeSoulInfoData	orderMdl;

	public TemplateGuildTradeOver()
		: base(UIDefine.UI_DEPTH.TEMPLATE)
	{
	}

	protected override void OnSafeStart()
	{
		// 文本
		MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/FramWidget/Label").text = MessageManager.Instance.GetMessageInfo(8200);
		MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/OKBtn/Label").text = MessageManager.Instance.GetMessageInfo(8201);
		MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/SellItem/Now").text = MessageManager.Instance.GetMessageInfo(8202);
		MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/BuyItem/Get").text = MessageManager.Instance.GetMessageInfo(8203);

		RespondButtonClick("MainWidget/OKBtn", delegate(GameObject go) {
			Singleton<UIManager>.Instance.Popdown(gameObject);
		});

		// Example: with total 5, remaining 2 and soulConsume 10, the receive side shows 30 and the
		// sell side shows 20.
		int totalGive = soulConsume * (orderMdl.totalCount.Value - orderMdl.remainCount.Value);
		int totalCost = orderMdl.remainCount.Value * soulConsume;

		UILabel swaplabel = MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/BuyItem/StoneCount");
		UISprite slimage = MGUtility.GetCompt<UISprite>(gameObject, "MainWidget/BuyItem/StoneImage");
		SetRewardData(swaplabel, slimage, totalGive, orderMdl.toKind.Value);

		UILabel distlabel = MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/SellItem/StoneCount");
		UISprite disimage = MGUtility.GetCompt<UISprite>(gameObject, "MainWidget/SellItem/StoneImage");
		SetRewardData(distlabel, disimage, totalCost, orderMdl.fromKind.Value);
	}

	void SetRewardData(UILabel label, UISprite sprit, int num, int id)
	{
		label.text = num.ToString();
		ItemInfo info;
		if(StaticData.ms_itemInfoDic.TryGetValue(id, out info))
		{
			// The sprite name is "0" followed by the second character of the item's icon name. An
			// unknown id leaves the sprite unchanged.
			sprit.spriteName = "0" + info.strIcon[1];
		}
	}

	int soulConsume { get { return GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.GUILD_TRADE_SOUL_AMOUNT_ONCE); } }
}

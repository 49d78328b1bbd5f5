using System.Collections.Generic;
using UnityEngine;
using tcgNetwork;

/// <summary>
/// Opening of a card bag or chest (UIManager's CARD_BAG_OPEN popup): the cards of a team chest
/// come from TreasureChestData, stage and chapter rewards from the PvE data, and a bag bought in
/// the shop shows the newest bag the player owns. OK closes it, which lets the next popup show.
/// </summary>
public class TemplateCardBagOpen : TemplateBase
{
    private const string REWARD_ITEM_PATH = "Prefab/UI/TemplateUI/PVEPrefab/TemplatePVEReward";

    public enum TYPE
    {
        FROM_SHOP = 0,      // 商店买的卡包
        FROM_PVP = 1,       // 战队宝箱
        FROM_OTHER = 2,     // 关卡、章节奖励
    }

    private UIGrid m_rewardGrid;
    private UILabel m_labBagName;
    private UISprite m_sprBag;

    public TemplateCardBagOpen()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    {
    }

    protected override void OnSafeAwake()
    {
        m_rewardGrid = MGUtility.GetCompt<UIGrid>(gameObject, "MainWidget/RewardGrid");
        m_labBagName = MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/BagName");
        m_sprBag = MGUtility.GetCompt<UISprite>(gameObject, "MainWidget/BagIcon");
        RespondButtonClick("MainWidget/OKBtn", go => Singleton<UIManager>.Instance.Popdown(gameObject));
    }

    public void Init(TYPE type)
    {
        switch (type)
        {
            case TYPE.FROM_PVP:
                TCG.TreasureChestData model = TCG.DataRepository.GlobalRepo.FetchDataModule<TCG.TreasureChestData>();
                ShowRewards(model != null ? model.rewardList.Value : null);
                break;
            case TYPE.FROM_OTHER:
                ShowRewards(ModuleGIMainMenu.Instance.m_pveData.rewardContent);
                break;
            case TYPE.FROM_SHOP:
                ShowNewBag();
                break;
        }
    }

    private void ShowRewards(List<DrawReward> listReward)
    {
        m_labBagName.text = string.Empty;
        if (listReward == null)
        {
            return;
        }

        foreach (DrawReward reward in listReward)
        {
            GameObject item = Singleton<UIManager>.Instance.CreateObject(REWARD_ITEM_PATH, m_rewardGrid.gameObject, false);
            m_rewardGrid.AddChild(item.transform);
            item.GetComponent<TemplateRewardItem>().SetRewardAtt(new RewardItemData(reward.rewardId), true, reward.rewardNum);
        }
        m_rewardGrid.Reposition();
    }

    /// <summary>
    /// The bag just bought is the last one in the owned new-bag list.
    /// </summary>
    private void ShowNewBag()
    {
        List<int> listBag = Globals.Instance.m_havenewcardbag;
        TCG.ShopCardInfo bag = null;
        if (listBag.Count > 0)
        {
            StaticData.ms_shopcardbagDic.TryGetValue(listBag[listBag.Count - 1], out bag);
        }
        m_labBagName.text = bag != null ? bag.Name : string.Empty;
        m_sprBag.spriteName = bag != null ? bag.BagSprite : string.Empty;
    }
}

/*
 * Shows one drawn reward: ReInit fills the embedded reward icon, name and count for an item id,
 * and marks chip items with the piece sprite.
 */
using UnityEngine;

public class TemplateDrawItemUI : TemplateBase
{

    [BindTarget("MainWidget/ItemFram")]
    public UISprite m_ItemFram;

    [BindTarget("MainWidget/ItemFram/ItemIcon")]
    public UISprite m_ItemIcon;

    [BindTarget("MainWidget/Piece")]
    public UISprite m_ItemPiece;

    [BindTarget("MainWidget/ItemName")]
    public UILabel m_ItemName;

    [BindTarget("MainWidget/ItemNum")]
    public UILabel m_ItemNum;

    public RewardItemData rewardItemData;
    private TemplateRewardItem rewardItemUI;

    public TemplateDrawItemUI() : base(UIDefine.UI_DEPTH.TEMPLATE) { }

    [ContextMenu("BindTarget")]
    private void BindTarget()
    {
        BindTargetAttribute.Init(this, "MainWidget/");
    }

    public void Init()
    {
    }

    public void ReInit(int itemID, int itemNum)
    {
        rewardItemUI = MGUtility.GetCompt<TemplateRewardItem>(gameObject, "MainWidget/ItemFram/TemplateMailRewardUI");
        rewardItemData = new RewardItemData(itemID);
        // The child reward template also receives itemNum.
        rewardItemUI.SetRewardAtt(rewardItemData, false, itemNum); 

        // The piece marker shows only for CHIP items and is hidden for all others.
        m_ItemPiece.gameObject.SetActive(rewardItemData.m_itemInfo.itemType == ItemInfo.ITEM_TYPE.CHIP);
        m_ItemName.text = rewardItemData.strName;
        string _NumStr = itemNum.ToString();

        m_ItemNum.text = string.Format(MessageManager.Instance.GetMessageInfo(254), _NumStr);
    }
}

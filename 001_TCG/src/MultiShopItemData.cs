/// <summary>
/// One item of the team shop as the shop shows it: the row of the team shop table, the item and
/// the score it is paid with, and whether it was bought already.
/// </summary>
public class MultiShopItemData
{
    public int m_nID;
    public RewardItemData m_ItemData;
    public RewardItemData m_ScoreData;
    public string m_strItemName;
    public int m_nItemNum;
    public int m_nScorePrice;
    public int m_nDiscount;
    public bool m_isSoldOut;

    public MultiShopItemData(int nID)
    {
        m_nID = nID;
        MultiShopItemInfo info = StaticData.GetDataList<MultiShopItemInfo>(StaticData.DataType.DT_MultiShopItem_Config).Find(x => x.nID == nID);
        if (info == null)
        {
            LogMgr.Log("MultiShopItemData: no team shop item " + nID, UnityEngine.LogType.Error);
            return;
        }
        m_ItemData = new RewardItemData(info.nItemID);
        m_ScoreData = new RewardItemData(info.nScoreID);
        m_strItemName = info.strItemName;
        m_nItemNum = info.nItemNum;
        m_nScorePrice = info.nScorePrice;
        m_nDiscount = info.nDiscount;
    }
}

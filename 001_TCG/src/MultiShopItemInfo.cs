/// <summary>
/// Holds one shop config row copied by Parse: the row ID, item ID, name and count, the price ID and
/// amount, and the discount.
/// </summary>
public class MultiShopItemInfo
{
    public int nID;
    public int nItemID;
    public string strItemName;
    public int nItemNum;
    public int nScoreID;
    public int nScorePrice;
    public int nDiscount;

    public void Parse( tcgData.MultiShopConfig sData )
    {
        nID = sData.ID;
        nItemID = sData.ItemID;
        strItemName = sData.ItemName;
        nItemNum = sData.Number;
        nScoreID = sData.PriceID;
        nScorePrice = sData.PriceNum;
        nDiscount = sData.Discount;
    }
}

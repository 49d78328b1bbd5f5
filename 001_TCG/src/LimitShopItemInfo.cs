/*
 * Copies one LimitShopItemConfig row into settable properties, field by field. Parse does no
 * checks or conversion, and the properties can be changed afterwards.
 */
using tcgData;

public class LimitShopItemInfo
{
    public LimitShopItemInfo()
    {

    }

    public int ID { get; set; }
    public int ItemID { get; set; }
    public int ItemNum { get; set; }

    public int UseItemID { get; set; }
    public int UseItemNum { get; set; }

    public int BuyCount { get; set; }

    public int ActivityID { get; set; }

    public void Parse(LimitShopItemConfig info)
    {
        ID = info.ID;
        ItemID = info.ItemID;
        ItemNum = info.ItemNum;

        UseItemID = info.UseItemID;
        UseItemNum = info.UseItemNum;

        BuyCount = info.BuyCount;

        ActivityID = info.ActivityID;
    }
}

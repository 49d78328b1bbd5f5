/// <summary>
/// One item of the ladder shop: the item, how many, its price in ladder score and the stair needed.
/// </summary>
public class StairShopInfo
{
    public int nID;
    public int nItemID;
    public int nItemNum;
    public int nScore;
    public int nStair;

    public void Parse(tcgData.StairShopConfig sData)
    {
        nID = sData.ID;
        nItemID = sData.ItemID;
        nItemNum = sData.ItemNum;
        nScore = sData.Score;
        nStair = sData.Stair;
    }
}

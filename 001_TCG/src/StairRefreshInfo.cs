/// <summary>
/// Cost of the n-th refresh of the ladder shop.
/// </summary>
public class StairRefreshInfo
{
    public int nID;
    public int nCost;

    public void Parse(tcgData.StairRefreshConfig sData)
    {
        nID = sData.ID;
        nCost = sData.Cost;
    }
}

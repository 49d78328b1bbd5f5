using TCG;

/// <summary>
/// The bag of one day of the seven-day login gift, with whether it can be taken yet and whether it
/// was taken (set by SevenBagMgr from the server's count).
/// </summary>
public class SevenBagInfo : DataContainer
{
    public NumDataHandler<int> nId;
    public NumDataHandler<int> ItemId1;
    public NumDataHandler<int> ItemNum1;
    public NumDataHandler<int> ItemId2;
    public NumDataHandler<int> ItemNum2;
    public NumDataHandler<int> ItemId3;
    public NumDataHandler<int> ItemNum3;
    public NumDataHandler<int> ItemId4;
    public NumDataHandler<int> ItemNum4;
    public NumDataHandler<bool> CanRetrive;
    public NumDataHandler<bool> HasRetrive;

    public void Parse(tcgData.SevenLoginConfig sData)
    {
        nId.Value = sData.ID;
        ItemId1.Value = sData.ItemId1;
        ItemNum1.Value = sData.ItemNum1;
        ItemId2.Value = sData.ItemId2;
        ItemNum2.Value = sData.ItemNum2;
        ItemId3.Value = sData.ItemId3;
        ItemNum3.Value = sData.ItemNum3;
        ItemId4.Value = sData.ItemId4;
        ItemNum4.Value = sData.ItemNum4;
    }
}

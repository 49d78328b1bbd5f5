/// <summary>
/// The skill effect played by default for an ID.
/// </summary>
public class DefaultSEInfo
{
    public int nID;
    public int nSEID;

    public void Parse(tcgData.DefaultSE_Config sData)
    {
        nID = sData.ID;
        nSEID = sData.SE_ID;
    }
}

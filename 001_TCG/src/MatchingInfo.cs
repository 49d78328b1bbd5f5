/*
 * Copies one matching config row's ID, icon, alignment and name into public fields.
 */
using tcgData;

public class MatchingInfo
{
    public int nID;
    public string strIcon;
    public int nAlign;
    public string strName;
    public void Parse(tcgData.MatchingConfig sData)
    {
        nID = sData.ID;
        strIcon = sData.Icon;
        nAlign = sData.Alignment;
        strName = sData.Name;
    }
}

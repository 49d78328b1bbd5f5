/// <summary>
/// One alignment (element): its name (language key, resolved on read), the card libraries it
/// draws from ("1,2,...") and the heroes of it ("101,102,...").
/// </summary>
public class ElementInfo
{
    public int nID;
    public string nElementLibrary;
    private string _strElementName;
    public string strElementName { get { return MultiLanguageMgr.Instance.GetStr(_strElementName); } }
    public string strHeroID;

    public void Parse(tcgData.ElementConfig sData)
    {
        nID = sData.ID;
        nElementLibrary = sData.ElementLibrary ?? string.Empty;
        _strElementName = sData.ElementName;
        strHeroID = sData.Hero ?? string.Empty;
    }
}

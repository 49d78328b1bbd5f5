/// <summary>
/// A preset deck the deck store recommends for a hero job. Name is a language key.
/// </summary>
public class DeckSystemRecommendInfo
{
    public int ID;
    public int JobID;
    public int DeckID;
    public string Name;

    public void Parse(tcgData.DeckSystemRecommendConfig sData)
    {
        ID = sData.ID;
        JobID = sData.JobID;
        DeckID = sData.DeckId;
        Name = sData.Name;
    }
}

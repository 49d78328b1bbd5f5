/// <summary>
/// One resource needed to make a card, and how much of it.
/// </summary>
public class CardBuildRes
{
    public int nBuild_Resource;
    public int nBuild_Resource_Price;
}

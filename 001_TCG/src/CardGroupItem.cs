/// <summary>
/// A card of a deck list.
/// </summary>
public static class CardGroupItem
{
    /// <summary>
    /// Where a card of a deck comes from; MainCard is a card of the deck itself.
    /// </summary>
    public enum CardType
    {
        MainCard = 0,
    }
}

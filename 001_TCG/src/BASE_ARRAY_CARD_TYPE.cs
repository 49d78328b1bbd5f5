/// <summary>
/// Kind of a card cell of the deck screen.
/// </summary>
public enum BASE_ARRAY_CARD_TYPE
{
    NONE = 0,
}

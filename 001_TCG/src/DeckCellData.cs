using TCG;

/// <summary>
/// One row of the recommended deck list. type 0 is a preset deck of the game (deckId names its
/// DeckInfo, and it cannot be deleted); other types are decks shared by players.
/// </summary>
public class DeckCellData : DataContainer
{
    public NumDataHandler<int> type;
    public NumDataHandler<int> deckId;
    public NumDataHandler<int> jobId;
    public NumDataHandler<int> showCardIndex;
    public StrDataHandler showCardName;
    public StrDataHandler strIcon;      // 接在 "Hero/DeckIcon/" 后
}

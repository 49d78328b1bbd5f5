namespace TCG
{
    /// <summary>
    /// One entry of a deck: a card, how many copies, and whether they are owned copies. A deck
    /// holds owned and unowned copies of a card as two entries.
    /// </summary>
    public class DeckCardData : DataContainer
    {
        public NumDataHandler<int> cardId;
        public NumDataHandler<int> num;
        public NumDataHandler<bool> isHave;

        public DeckCardData()
        {
        }

        public DeckCardData(int nCardId, int nNum, bool bIsHave)
        {
            cardId.Value = nCardId;
            num.Value = nNum;
            isHave.Value = bIsHave;
        }
    }
}

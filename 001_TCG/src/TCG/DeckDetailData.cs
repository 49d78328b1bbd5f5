using System.Collections.Generic;

namespace TCG
{
    /// <summary>
    /// The deck being viewed or edited: hero, name, equipment and cards. deckType says whose deck
    /// it is (1 the arena deck, 2 another player's deck). Cards the player does not own are kept
    /// apart (isHave false) so they can be swapped for owned ones.
    /// </summary>
    public class DeckDetailData : DataContainer
    {
        public ListDataHandler<DeckCardData> cardList;
        public ListDataHandler<int> equips;
        public StrDataHandler groupCardName;
        public NumDataHandler<int> groupId;
        public NumDataHandler<int> heroId;
        public NumDataHandler<int> deckIndex;
        public NumDataHandler<int> deckType;

        public DeckDetailData()
        {
            cardList.Value = new List<DeckCardData>();
            equips.Value = new List<int>();
        }

        /// <summary>
        /// Empties the deck: no cards, no equipment, no name, hero or slot.
        /// </summary>
        public void Clear()
        {
            cardList.Value = new List<DeckCardData>();
            equips.Value = new List<int>();
            groupCardName.Value = null;
            groupId.Value = 0;
            heroId.Value = 0;
            deckIndex.Value = 0;
            deckType.Value = 0;
        }

        /// <summary>
        /// Adds num copies of a card, owned or not, to the entry of that kind.
        /// </summary>
        public void AddCard(int nCardId, bool bIsHave, int num)
        {
            if (num <= 0)
            {
                return;
            }
            DeckCardData data = FindEntry(nCardId, bIsHave);
            if (data == null)
            {
                cardList.Value.Add(new DeckCardData(nCardId, num, bIsHave));
            }
            else
            {
                data.num.Value += num;
            }
            cardList.Notify();
        }

        /// <summary>
        /// Adds num copies of a card of which the player owns nExisted: as many as are owned (less
        /// those of it already in the deck as owned) go in as owned, the rest as not owned.
        /// </summary>
        public void AddCard(int nCardId, int nExisted, int num)
        {
            DeckCardData owned = FindEntry(nCardId, true);
            int free = nExisted - (owned == null ? 0 : owned.num.Value);
            int haveNum = System.Math.Max(0, System.Math.Min(num, free));
            AddCard(nCardId, true, haveNum);
            AddCard(nCardId, false, num - haveNum);
        }

        /// <summary>
        /// Adds cards of a preset deck (the arena deck), which count as owned.
        /// </summary>
        public void AddCard(int nCardId, CardGroupItem.CardType type, int num)
        {
            AddCard(nCardId, true, num);
        }

        /// <summary>
        /// Takes num copies (all of them when num is left out) from the entry of that kind; an
        /// entry left with none is dropped.
        /// </summary>
        public void RemoveCard(int nCardId, bool bIsHave, int num = -1)
        {
            DeckCardData data = FindEntry(nCardId, bIsHave);
            if (data == null)
            {
                return;
            }
            if (num < 0 || data.num.Value <= num)
            {
                cardList.Value.Remove(data);
            }
            else
            {
                data.num.Value -= num;
            }
            cardList.Notify();
        }

        /// <summary>
        /// The entry of that card (the first one, owned or not). Card 0 asks for the first card not
        /// owned: the next one to replace.
        /// </summary>
        public DeckCardData GetDeckCardData(int nCardId)
        {
            if (nCardId == 0)
            {
                return GetDeckCardData(0, false);
            }
            return cardList.Value.Find(d => d.cardId.Value == nCardId);
        }

        /// <summary>
        /// The entry of that card and kind; card 0 matches any card.
        /// </summary>
        public DeckCardData GetDeckCardData(int nCardId, bool bIsHave)
        {
            return cardList.Value.Find(d => (nCardId == 0 || d.cardId.Value == nCardId) && d.isHave.Value == bIsHave);
        }

        /// <summary>
        /// 卡组卡牌总数
        /// </summary>
        public int GetCardNum()
        {
            int count = 0;
            foreach (DeckCardData data in cardList.Value)
            {
                count += data.num.Value;
            }
            return count;
        }

        DeckCardData FindEntry(int nCardId, bool bIsHave)
        {
            if (cardList.Value == null)
            {
                cardList.Value = new List<DeckCardData>();
            }
            return cardList.Value.Find(d => d.cardId.Value == nCardId && d.isHave.Value == bIsHave);
        }
    }
}

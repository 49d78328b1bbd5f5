using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace TCG
{
    /// <summary>
    /// Suggestions for swapping a card of the edited deck that the player does not own. For the
    /// card being replaced (beReplaceCardList) it offers two sets of owned cards with as many
    /// copies: replaceCardList1 takes the closest cost among cards of the same kind (monster or
    /// spell), replaceCardList2 the closest cost among the cards list 1 did not take. Only cards
    /// the hero may use and copies not already in the deck are offered.
    /// </summary>
    public class CardReplaceData : DataContainer
    {
        public ListDataHandler<DeckCardData> beReplaceCardList;
        public ListDataHandler<DeckCardData> replaceCardList1;
        public ListDataHandler<DeckCardData> replaceCardList2;
        public NumDataHandler<int> heroId;

        /// <summary>
        /// The hero of the deck: it decides which alignments may be offered.
        /// </summary>
        public void SetHeroCardReplace(int nHeroId)
        {
            heroId.Value = nHeroId;
        }

        public void SetReplaceData(DeckCardData card)
        {
            beReplaceCardList.Value = new List<DeckCardData> { card };
            CardInfo target;
            StaticData.ms_cardConfigDic.TryGetValue(card.cardId.Value, out target);
            Dictionary<int, int> free = FreeCopies();
            List<DeckCardData> list1 = Pick(target, card.num.Value, free, true);
            List<DeckCardData> list2 = Pick(target, card.num.Value, free, false);
            replaceCardList1.Value = list1;
            replaceCardList2.Value = list2;
        }

        /// <summary>
        /// Owned copies of each usable card not yet in the deck being edited.
        /// </summary>
        Dictionary<int, int> FreeCopies()
        {
            Dictionary<int, int> free = new Dictionary<int, int>();
            DeckDetailData deck = DataRepository.GlobalRepo.FetchDataModule<DeckDetailData>();
            foreach (KeyValuePair<int, int> owned in Globals.Instance.m_userCardGroupData.owncardinfo)
            {
                CardInfo info;
                if (!StaticData.ms_cardConfigDic.TryGetValue(owned.Key, out info) || !CanUse(info))
                {
                    continue;
                }
                int inDeck = 0;
                DeckCardData data = deck == null ? null : deck.GetDeckCardData(owned.Key, true);
                if (data != null)
                {
                    inDeck = data.num.Value;
                }
                if (owned.Value - inDeck > 0)
                {
                    free[owned.Key] = owned.Value - inDeck;
                }
            }
            return free;
        }

        bool CanUse(CardInfo info)
        {
            if (info.nAlignment == 0)
            {
                return true;
            }
            ElementInfo element;
            return StaticData.ms_elementDic.TryGetValue(info.nAlignment, out element)
                && Regex.IsMatch(element.strHeroID, "(?<!\\d)" + Regex.Escape(heroId.Value.ToString()) + "(?!\\d)");
        }

        /// <summary>
        /// Takes num copies from the free cards, nearest cost first (then the rarer card, then the
        /// lower ID), among cards of the target's kind or, when sameKind is false, of any kind.
        /// The copies taken are used up in free.
        /// </summary>
        static List<DeckCardData> Pick(CardInfo target, int num, Dictionary<int, int> free, bool sameKind)
        {
            List<CardInfo> candidates = new List<CardInfo>();
            foreach (int cardId in free.Keys)
            {
                CardInfo info = StaticData.ms_cardConfigDic[cardId];
                if (target != null && info.nID == target.nID)
                {
                    continue;
                }
                if (sameKind && target != null && info.nCardType != target.nCardType)
                {
                    continue;
                }
                candidates.Add(info);
            }
            int cost = target == null ? 0 : target.nCost;
            candidates.Sort((a, b) =>
            {
                int result = System.Math.Abs(a.nCost - cost).CompareTo(System.Math.Abs(b.nCost - cost));
                if (result == 0)
                {
                    result = b.nRare.CompareTo(a.nRare);
                }
                return result != 0 ? result : a.nID.CompareTo(b.nID);
            });

            List<DeckCardData> picked = new List<DeckCardData>();
            foreach (CardInfo info in candidates)
            {
                if (num <= 0)
                {
                    break;
                }
                int take = System.Math.Min(num, free[info.nID]);
                picked.Add(new DeckCardData(info.nID, take, true));
                free[info.nID] -= take;
                if (free[info.nID] == 0)
                {
                    free.Remove(info.nID);
                }
                num -= take;
            }
            return picked;
        }
    }
}

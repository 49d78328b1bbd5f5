using System.Collections.Generic;

namespace TCG
{
    /// <summary>
    /// New cards that can take the place of an older card in the player's decks (the CardReplace
    /// table: replaceId -> beRreplaceId). replaceCardList holds the new cards still waiting; the
    /// pair shown in the replace dialog is replaceCardID / beReplaceCardID, with the most copies
    /// of the old card that one deck holds.
    /// </summary>
    public class NewCardReplaceData : DataContainer
    {
        public ListDataHandler<int> replaceCardList;
        public NumDataHandler<int> replaceCardID;
        public NumDataHandler<int> beReplaceCardID;
        public NumDataHandler<int> beReplaceCardNum;

        public NewCardReplaceData()
        {
            replaceCardList.Value = new List<int>();
        }

        public void Init()
        {
            replaceCardID.Value = 0;
            beReplaceCardID.Value = 0;
            beReplaceCardNum.Value = 0;
            CheckCardReplace();
        }

        public void Clear()
        {
            replaceCardList.Value = new List<int>();
            replaceCardID.Value = 0;
            beReplaceCardID.Value = 0;
            beReplaceCardNum.Value = 0;
        }

        /// <summary>
        /// Keeps the new cards that still have an old card to replace in some deck, e.g. after the
        /// decks changed.
        /// </summary>
        public void CheckCardReplace()
        {
            List<int> list = new List<int>(replaceCardList.Value ?? new List<int>());
            list.RemoveAll(id => GetOldCard(id) == 0);
            replaceCardList.Value = list;
        }

        /// <summary>
        /// Queues the cards just gained that replace a card some deck holds.
        /// </summary>
        public void AddNewCardForReplace(List<int> newCards)
        {
            List<int> list = new List<int>(replaceCardList.Value ?? new List<int>());
            foreach (int id in newCards)
            {
                if (!list.Contains(id) && GetOldCard(id) != 0)
                {
                    list.Add(id);
                }
            }
            replaceCardList.Value = list;
        }

        /// <summary>
        /// Carries out the pair on show (if any), then shows the next waiting pair. False when
        /// nothing is left to show.
        /// </summary>
        public bool Replace()
        {
            if (replaceCardID.Value > 0 && beReplaceCardID.Value > 0)
            {
                ReplaceInDecks(replaceCardID.Value, beReplaceCardID.Value);
            }
            List<int> list = new List<int>(replaceCardList.Value ?? new List<int>());
            while (list.Count > 0)
            {
                int newId = list[0];
                list.RemoveAt(0);
                int oldId = GetOldCard(newId);
                if (oldId == 0)
                {
                    continue;
                }
                replaceCardList.Value = list;
                beReplaceCardNum.Value = MaxCountInDecks(oldId);
                beReplaceCardID.Value = oldId;
                replaceCardID.Value = newId;
                return true;
            }
            replaceCardList.Value = list;
            replaceCardID.Value = 0;
            beReplaceCardID.Value = 0;
            beReplaceCardNum.Value = 0;
            return false;
        }

        /// <summary>
        /// The card a new card replaces, when a deck holds it; 0 otherwise.
        /// </summary>
        static int GetOldCard(int newId)
        {
            int oldId;
            if (!StaticData.ms_newCardReplaceDic.TryGetValue(newId, out oldId))
            {
                return 0;
            }
            return MaxCountInDecks(oldId) > 0 ? oldId : 0;
        }

        static int MaxCountInDecks(int cardId)
        {
            int max = 0;
            foreach (GroupListData group in Globals.Instance.m_userCardGroupData.grouplistinfo)
            {
                int num;
                if (group.m_listCardInfo.TryGetValue(cardId, out num) && num > max)
                {
                    max = num;
                }
            }
            return max;
        }

        /// <summary>
        /// In every deck holding the old card, its copies become copies of the new card (as many
        /// as the player owns of it), and the deck is saved to the server.
        /// </summary>
        static void ReplaceInDecks(int newId, int oldId)
        {
            int owned = Globals.Instance.m_userCardGroupData.GetCardNum(newId);
            foreach (GroupListData group in Globals.Instance.m_userCardGroupData.grouplistinfo)
            {
                int oldNum;
                if (!group.m_listCardInfo.TryGetValue(oldId, out oldNum) || oldNum <= 0)
                {
                    continue;
                }
                int newNum;
                group.m_listCardInfo.TryGetValue(newId, out newNum);
                int moved = System.Math.Min(oldNum, owned - newNum);
                if (moved <= 0)
                {
                    continue;
                }
                group.m_listCardInfo[newId] = newNum + moved;
                if (oldNum == moved)
                {
                    group.m_listCardInfo.Remove(oldId);
                }
                else
                {
                    group.m_listCardInfo[oldId] = oldNum - moved;
                }

                List<DeckCardData> cards = new List<DeckCardData>();
                foreach (KeyValuePair<int, int> card in group.m_listCardInfo)
                {
                    cards.Add(new DeckCardData(card.Key, card.Value, true));
                }
                Singleton<NetSender>.Instance.C2S_GROUPCARD_INFO(group.m_nCardIndex, group.m_nJobId, cards, group.m_strGroupName, group.m_listEquipData, null);
            }
        }
    }
}

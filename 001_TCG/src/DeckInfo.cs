using System.Collections.Generic;
using System.Reflection;

/// <summary>
/// One preset deck: the hero, its equipment set and the cards. Card1..Card50 name one card per
/// slot, so a card in several slots is counted that many times in dicDeckCard (card id -> count).
/// </summary>
public class DeckInfo
{
    public const int MAX_CARD_SLOT = 50;

    public int nID;
    public int nActor;
    public int nEquipIndex;
    public Dictionary<int, int> dicDeckCard = new Dictionary<int, int>();

    public void Parse(tcgData.DeckConfig sData)
    {
        nID = sData.ID;
        nActor = sData.Actor;
        nEquipIndex = sData.HeroEquip;
        dicDeckCard.Clear();
        for (int i = 1; i <= MAX_CARD_SLOT; i++)
        {
            PropertyInfo slot = typeof(tcgData.DeckConfig).GetProperty("Card" + i);
            int cardId = (int)slot.GetValue(sData, null);
            if (cardId == 0)
            {
                continue;
            }
            int num;
            dicDeckCard.TryGetValue(cardId, out num);
            dicDeckCard[cardId] = num + 1;
        }
    }
}

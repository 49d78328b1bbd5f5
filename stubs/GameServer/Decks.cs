// The stand-in game server: the player's decks: sent at login, saved (C2S_GROUP_CARD_INFO) and
// deleted (C2S_GROUP_CARD_DELETE), each answered with all the player's decks.
using System.Linq;
using tcgNetwork;
using C2S = Packet.PacketTypeC2S;
using S2C = Packet.PacketTypeS2C;

namespace GameServer
{
    public partial class GateServer
    {
        [LoginPush(2)]
        void PushDecks(Session s)
        {
            S2C_GroupCardInfo info = new S2C_GroupCardInfo();
            info.groupCardInfo = s.Player.decks.Values.ToList();
            s.Send(S2C.S2C_GROUP_CARD_INFO, info);
        }

        // GlobalConfig: 43 the deck count, 22 the copies of a free card (one above rarity 3).
        [Request(C2S.C2S_GROUP_CARD_INFO)]
        int SaveDeck(Session s, byte[] payload)
        {
            tcgNetwork.GroupCardInfo deck = new tcgNetwork.GroupCardInfo(payload);
            if (deck.cardIndex < 1 || deck.cardIndex > ServerData.Int(ServerData.Row("GlobalConfig", 43).Value, "Value"))
                return ERR_FAILED;
            if (ServerData.Row("HeroConfig", deck.jobId) == null)
                return ERR_UNKNOWN;
            foreach (tcgNetwork.CardInfo c in deck.cardList)
            {
                System.Text.Json.JsonElement? row = ServerData.Row("CardConfig", c.cardId);
                if (row == null)
                    return ERR_UNKNOWN;
                int owned;
                s.Player.cards.TryGetValue(c.cardId, out owned);
                if (ServerData.Int(row.Value, "Free") == 1)
                    owned = ServerData.Int(row.Value, "Rare") > 3 ? 1 : ServerData.Int(ServerData.Row("GlobalConfig", 22).Value, "Value");
                if (c.num > owned)
                    return ERR_NOT_ENOUGH;
            }
            if (deck.equipList.Any(e => e != -1 && !s.Player.items.ContainsKey(e)))
                return ERR_NOT_ENOUGH;
            s.Player.decks[deck.cardIndex] = deck;
            PushDecks(s);
            return 0;
        }

        [Request(C2S.C2S_GROUP_CARD_DELETE)]
        int DeleteDeck(Session s, byte[] payload)
        {
            if (!s.Player.decks.Remove(new S2C_CommonIdInfo(payload).id))
                return ERR_UNKNOWN;
            PushDecks(s);
            return 0;
        }
    }
}

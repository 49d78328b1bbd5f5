// The stand-in game server: C2S_MAKE_CARD_INFO, num copies of a card made from the materials of its
// CardConfig row (Make_Resource1/2 at their _Price each).
using System.Collections.Generic;
using System.Text.Json;
using tcgNetwork;
using C2S = Packet.PacketTypeC2S;
using S2C = Packet.PacketTypeS2C;

namespace GameServer
{
    public partial class GateServer
    {
        [Request(C2S.C2S_MAKE_CARD_INFO)]
        int MakeCard(Session s, byte[] payload)
        {
            tcgNetwork.CardInfo req = new tcgNetwork.CardInfo(payload);
            JsonElement? row = ServerData.Row("CardConfig", req.cardId);
            if (row == null || ServerData.Int(row.Value, "Make") != 1 || req.num < 1)
                return ERR_FAILED;
            Dictionary<int, int> cost = new Dictionary<int, int>();
            for (int r = 1; r <= 2; r++)
            {
                int item = ServerData.Int(row.Value, "Make_Resource" + r);
                if (item > 0)
                    cost[item] = ServerData.Int(row.Value, "Make_Resource" + r + "_Price") * req.num;
            }
            int have;
            foreach (KeyValuePair<int, int> c in cost)
                if (!s.Player.items.TryGetValue(c.Key, out have) || have < c.Value)
                    return ERR_NOT_ENOUGH;
            S2C_BagInfo bag = new S2C_BagInfo();
            List<Item> items = new List<Item>();
            foreach (KeyValuePair<int, int> c in cost)
                items.Add(Item(c.Key, s.Player.items[c.Key] -= c.Value));
            bag.items = items;
            s.Player.cards.TryGetValue(req.cardId, out have);
            S2C_OwnCardInfo own = new S2C_OwnCardInfo();
            own.cardList = new List<tcgNetwork.CardInfo> { Card(req.cardId, s.Player.cards[req.cardId] = have + req.num) };
            s.Send(S2C.S2C_OWN_CARD_INFO, own);
            s.Send(S2C.S2C_BAG_INFO, bag);
            return 0;
        }
    }
}

// The stand-in game server: gift codes (C2S_CDKEY_REWARD_INFO). The codes and their rewards are the
// "giftCodes" section of its data file (code -> reward id -> count); each player may use a code once.
using System.Collections.Generic;
using System.Text.Json;
using tcgNetwork;
using C2S = Packet.PacketTypeC2S;
using S2C = Packet.PacketTypeS2C;

namespace GameServer
{
    public partial class Player
    {
        public readonly HashSet<string> giftCodes = new HashSet<string>();
    }

    public partial class GateServer
    {
        // A gift code the player has already used.
        public const int ERR_CODE_USED = 1801;
        // Reward ids: diamonds, gold and tickets (GameDefine.SpecialItems), cards, else items.
        const int ID_RMB = 1, ID_GOLD = 2, ID_TICKET = 3, CARD_MIN = 10001, CARD_MAX = 19999;

        [Request(C2S.C2S_CDKEY_REWARD_INFO)]
        int GiftCode(Session s, byte[] payload)
        {
            string code = new C2S_CommonStrInfo(payload).str;
            JsonElement rewards;
            if (!ServerData.Data.GetProperty("giftCodes").TryGetProperty(code, out rewards))
                return ERR_UNKNOWN;
            if (!s.Player.giftCodes.Add(code))
                return ERR_CODE_USED;
            Player p = s.Player;
            S2C_CdKeyRewardInfo info = new S2C_CdKeyRewardInfo();
            List<DrawReward> list = new List<DrawReward>();
            List<tcgNetwork.CardInfo> cards = new List<tcgNetwork.CardInfo>();
            List<Item> items = new List<Item>();
            foreach (JsonProperty r in rewards.EnumerateObject())
            {
                int id = int.Parse(r.Name), num = r.Value.GetInt32();
                if (id == ID_RMB) p.rmb += num;
                else if (id == ID_GOLD) p.gold += num;
                else if (id == ID_TICKET) p.ticket += num;
                else if (id >= CARD_MIN && id <= CARD_MAX) cards.Add(Card(id, p.cards[id] = p.cards.GetValueOrDefault(id) + num));
                else items.Add(Item(id, p.items[id] = p.items.GetValueOrDefault(id) + num));
                DrawReward d = new DrawReward();
                d.rewardId = id;
                d.rewardNum = num;
                list.Add(d);
            }
            info.rewards = list;
            s.Send(S2C.S2C_LOGIN_CHAR_INFO, CharInfo(p));
            if (cards.Count > 0)
            {
                S2C_OwnCardInfo own = new S2C_OwnCardInfo();
                own.cardList = cards;
                s.Send(S2C.S2C_OWN_CARD_INFO, own);
            }
            if (items.Count > 0)
            {
                S2C_BagInfo bag = new S2C_BagInfo();
                bag.items = items;
                s.Send(S2C.S2C_BAG_INFO, bag);
            }
            s.Send(S2C.S2C_CDKEY_REWARD_INFO, info);
            return 0;
        }
    }
}

// The stand-in game server: top-up rewards. The month card (its end time and the day its reward was
// last taken), whether the player has topped up and taken the first top-up reward (FirstRmb row 1),
// and the VIP points. Payments always answer unpaid, so a player here never tops up: these stay
// as a new player has them. Also the goods a reward gives (Give), used by the other reward files.
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using tcgNetwork;
using C2S = Packet.PacketTypeC2S;
using S2C = Packet.PacketTypeS2C;

namespace GameServer
{
    public partial class Player
    {
        public int monthEnd, monthTakenDay, vipPoint;
        public bool deposited, firstDepositTaken;
    }

    public partial class GateServer
    {
        // No month card running (or its reward taken today); no top-up made yet.
        public const int ERR_NO_MONTH_CARD = 2201, ERR_NO_TOP_UP = 2202;

        [LoginPush(110)]
        void PushTopUp(Session s)
        {
            s.Send(S2C.S2C_MONTH_INFO, MonthInfo(s.Player));
            S2C_VipInfo vip = new S2C_VipInfo();
            vip.vipPoint = s.Player.vipPoint;
            s.Send(S2C.S2C_VIP_INFO, vip);
        }

        static S2C_MonthInfo MonthInfo(Player p)
        {
            S2C_MonthInfo info = new S2C_MonthInfo();
            info.endTime = p.monthEnd;
            info.canGetMonthReward = PlayerStore.Now() < p.monthEnd && p.monthTakenDay != Today() ? 1 : 0;
            info.hasDeposit = p.deposited ? 1 : 0;
            info.hasFirstDeposit = p.firstDepositTaken ? 1 : 0;
            return info;
        }

        static int Today() { return PlayerStore.Now() / (24 * 3600); }

        // The month card's daily diamonds: the RMB of its DepositMonthConfig row.
        [Request(C2S.C2S_MONTH)]
        int MonthReward(Session s, byte[] payload)
        {
            Player p = s.Player;
            JsonElement? card = ServerData.Rows("DepositMonthConfig").Cast<JsonElement?>().FirstOrDefault();
            if (MonthInfo(p).canGetMonthReward == 0 || card == null)
                return ERR_NO_MONTH_CARD;
            p.monthTakenDay = Today();
            Give(s, new[] { new KeyValuePair<int, int>(ID_RMB, ServerData.Int(card.Value, "RMB")) });
            s.Send(S2C.S2C_MONTH_INFO, MonthInfo(p));
            return 0;
        }

        [Request(C2S.C2S_FIRST_DEPOSIT)]
        int FirstDeposit(Session s, byte[] payload)
        {
            Player p = s.Player;
            JsonElement? row = ServerData.Row("FirstRmb", 1);
            if (!p.deposited || row == null)
                return ERR_NO_TOP_UP;
            if (p.firstDepositTaken)
                return ERR_FAILED;
            p.firstDepositTaken = true;
            Give(s, Rewards(row.Value, "Item", "ItemNum", 6));
            s.Send(S2C.S2C_MONTH_INFO, MonthInfo(p));
            return 0;
        }

        // The id/count pairs of a row's reward fields (e.g. Item1/ItemNum1 .. Item6/ItemNum6), id 0 left out.
        public static List<KeyValuePair<int, int>> Rewards(JsonElement row, string id, string num, int n, int first = 1)
        {
            List<KeyValuePair<int, int>> list = new List<KeyValuePair<int, int>>();
            for (int i = first; i < first + n; i++)
                if (ServerData.Int(row, id + i) != 0)
                    list.Add(new KeyValuePair<int, int>(ServerData.Int(row, id + i), ServerData.Int(row, num + i)));
            return list;
        }

        // Adds the goods by reward id (GameDefine.SpecialIconType: 1 diamonds, 2 gold, 3 tickets; a
        // CardConfig id is a card, any other an item) and pushes what changed.
        public static void Give(Session s, IEnumerable<KeyValuePair<int, int>> rewards)
        {
            Player p = s.Player;
            List<tcgNetwork.CardInfo> cards = new List<tcgNetwork.CardInfo>();
            List<Item> items = new List<Item>();
            foreach (KeyValuePair<int, int> r in rewards)
            {
                int id = r.Key, num = r.Value;
                if (id == ID_RMB) p.rmb += num;
                else if (id == ID_GOLD) p.gold += num;
                else if (id == ID_TICKET) p.ticket += num;
                else if (ServerData.Row("CardConfig", id) != null) cards.Add(Card(id, p.cards[id] = p.cards.GetValueOrDefault(id) + num));
                else items.Add(Item(id, p.items[id] = p.items.GetValueOrDefault(id) + num));
            }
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
        }
    }
}

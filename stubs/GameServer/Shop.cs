// The stand-in game server: the shop's goods at the prices of their table rows: shop packs
// (ShopCardConfig, C2S_SHOP_BUY_CARD), items (ShopItemConfig, C2S_SHOP_BUY), stage unlocks
// (StageBuyConfig, C2S_STAGE_BUY) and the limited chest's timer (C2S_LIMIT_CHEST_START).
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using tcgNetwork;
using C2S = Packet.PacketTypeC2S;
using S2C = Packet.PacketTypeS2C;

namespace GameServer
{
    public partial class GateServer
    {
        // Currency types of the price columns, as the client's getCurrency reads them; others are item ids.
        const int RMB = 1, GOLD = 2;

        // A new player is given the data file's limited chest, its timer not started.
        [LoginPush]
        void PushShop(Session s)
        {
            Player p = s.Player;
            if (p.logins == 1)
                p.limitChest = ServerData.Int(ServerData.Data.GetProperty("limitChest"), "id");
            s.Send(S2C.S2C_SHOP_CARD_INFO, ShopCards(p));
            S2C_StageTicketInfo tickets = new S2C_StageTicketInfo();
            tickets.bInit = 1;
            tickets.stageTicketInfo = p.stageTickets.Select(Ticket).ToList();
            s.Send(S2C.S2C_STAGE_TICKET_INFO, tickets);
            s.Send(S2C.S2C_LIMIT_CHEST_INFO, ChestInfo(p));
        }

        // Each pack is bought once; one with a DepositID only through a payment, the limited chest
        // only while its timer runs.
        [Request(C2S.C2S_SHOP_BUY_CARD)]
        int ShopBuyCard(Session s, byte[] payload)
        {
            C2S_ShopBuyCard req = new C2S_ShopBuyCard(payload);
            JsonElement? row = ServerData.Row("ShopCardConfig", req.id);
            if (row == null)
                return ERR_UNKNOWN;
            JsonElement good = row.Value;
            Player p = s.Player;
            if (p.shopCards.Contains(req.id) || ServerData.Int(good, "DepositID") > 0
                || ServerData.Int(good, "BagType") == 2 && (p.limitChest != req.id || p.chestEndTime < PlayerStore.Now()))
                return ERR_FAILED;
            int paid, code = Pay(p, out paid, GOLD, ServerData.Int(good, "Gold"), RMB, ServerData.Int(good, "Rmb"));
            if (code != 0)
                return code;
            List<int> got = new List<int> { paid };
            foreach (string card in ServerData.Str(good, "CardList").Split(',', System.StringSplitOptions.RemoveEmptyEntries))
            {
                Give(p, int.Parse(card), 1);
                got.Add(int.Parse(card));
            }
            for (int i = 1; i <= 4; ++i)
            {
                int item = ServerData.Int(good, "Item" + i), num = ServerData.Int(good, "ItemNum" + i);
                if (item != 0 && num > 0)
                {
                    Give(p, item, num);
                    got.Add(item);
                }
            }
            p.shopCards.Add(req.id);
            PushGoods(s, got);
            s.Send(S2C.S2C_SHOP_CARD_INFO, ShopCards(p));
            return 0;
        }

        [Request(C2S.C2S_SHOP_BUY)]
        int ShopBuy(Session s, byte[] payload)
        {
            C2S_ShopBuyCard req = new C2S_ShopBuyCard(payload);
            JsonElement? row = ServerData.Row("ShopItemConfig", req.id);
            if (row == null)
                return ERR_UNKNOWN;
            int paid, code = Pay(s.Player, out paid, GOLD, ServerData.Int(row.Value, "Gold"), RMB, ServerData.Int(row.Value, "Rmb"));
            if (code != 0)
                return code;
            Give(s.Player, req.id, ServerData.Int(row.Value, "ItemNum"));
            PushGoods(s, new[] { paid, req.id });
            return 0;
        }

        // id: the StageBuyConfig row; num: the currency it is paid with.
        [Request(C2S.C2S_STAGE_BUY)]
        int StageBuy(Session s, byte[] payload)
        {
            C2S_ShopBuyCard req = new C2S_ShopBuyCard(payload);
            JsonElement? row = ServerData.Row("StageBuyConfig", req.id);
            if (row == null || (req.num != GOLD && req.num != RMB))
                return ERR_UNKNOWN;
            Player p = s.Player;
            if (p.stageTickets.Contains(req.id))
                return ERR_FAILED;
            int paid, code = Pay(p, out paid, req.num, ServerData.Int(row.Value, req.num == GOLD ? "MONEY" : "RMB"));
            if (code != 0)
                return code;
            p.stageTickets.Add(req.id);
            S2C_StageTicketInfo tickets = new S2C_StageTicketInfo();
            tickets.stageTicketInfo = new List<StageTicketInfo> { Ticket(req.id) };
            s.Send(S2C.S2C_STAGE_TICKET_INFO, tickets);
            PushGoods(s, new[] { paid });
            return 0;
        }

        // The chest's timer starts at the first look at the shop and runs the data file's seconds.
        [Request(C2S.C2S_LIMIT_CHEST_START)]
        int LimitChestStart(Session s, byte[] payload)
        {
            Player p = s.Player;
            if (p.limitChest == 0 || p.chestEndTime != 0)
                return ERR_FAILED;
            p.chestEndTime = PlayerStore.Now() + ServerData.Int(ServerData.Data.GetProperty("limitChest"), "seconds");
            s.Send(S2C.S2C_LIMIT_CHEST_INFO, ChestInfo(p));
            return 0;
        }

        // Takes the first price (pairs of currency type and amount) the player can pay; paid is its type.
        static int Pay(Player p, out int paid, params int[] prices)
        {
            paid = 0;
            for (int i = 0; i < prices.Length; i += 2)
            {
                int type = prices[i], num = prices[i + 1];
                if (num <= 0 || (type == RMB ? p.rmb : type == GOLD ? p.gold : p.items.GetValueOrDefault(type)) < num)
                    continue;
                if (type == RMB)
                    p.rmb -= num;
                else if (type == GOLD)
                    p.gold -= num;
                else
                    p.items[type] -= num;
                paid = type;
                return 0;
            }
            return prices.Where((n, i) => i % 2 == 1 && n > 0).Any() ? ERR_NOT_ENOUGH : ERR_FAILED;
        }

        // A card if the card table has it, else an item.
        static void Give(Player p, int id, int num)
        {
            Dictionary<int, int> goods = ServerData.Row("CardConfig", id) != null ? p.cards : p.items;
            goods[id] = goods.GetValueOrDefault(id) + num;
        }

        // Pushes the new counts of those cards and items, and the player's gold and diamonds.
        static void PushGoods(Session s, IEnumerable<int> ids)
        {
            Player p = s.Player;
            S2C_OwnCardInfo own = new S2C_OwnCardInfo();
            own.cardList = ids.Distinct().Where(p.cards.ContainsKey).Select(id => Card(id, p.cards[id])).ToList();
            if (own.cardList.Count > 0)
                s.Send(S2C.S2C_OWN_CARD_INFO, own);
            S2C_BagInfo bag = new S2C_BagInfo();
            bag.items = ids.Distinct().Where(p.items.ContainsKey).Select(id => Item(id, p.items[id])).ToList();
            if (bag.items.Count > 0)
                s.Send(S2C.S2C_BAG_INFO, bag);
            s.Send(S2C.S2C_LOGIN_CHAR_INFO, CharInfo(p));
        }

        static S2C_ShopCardInfo ShopCards(Player p)
        {
            S2C_ShopCardInfo info = new S2C_ShopCardInfo();
            info.ids = new List<int>(p.shopCards);
            return info;
        }

        static StageTicketInfo Ticket(int id)
        {
            StageTicketInfo t = new StageTicketInfo();
            t.ticketId = id;
            return t;
        }

        static S2C_LimitChestInfo ChestInfo(Player p)
        {
            S2C_LimitChestInfo info = new S2C_LimitChestInfo();
            info.limitChest = p.limitChest;
            info.chestEndTime = p.chestEndTime;
            return info;
        }
    }
}

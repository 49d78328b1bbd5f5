// The stand-in game server: the team battle and its shop. The team score pays for the rows of
// MultiShopConfig (PriceNum, in tenths by Discount when set), each bought once until a refresh
// (C2S_TEAM_SHOP_REFRESH, its price the MultiRefreshConfig row of the refresh's number, the last
// row's past them) clears the bought list. The event that opens the team battle is the
// ActivityConfig row whose Jump2UI is LayoutTeamBattleUI, pushed as open for its row's times.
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
        [LoginPush(900)]
        void PushTeam(Session s)
        {
            PushTeamState(s);
            S2C_ActivityInfo info = new S2C_ActivityInfo();
            info.activityList = ServerData.Rows("ActivityConfig").Where(r => r.TryGetProperty("Jump2UI", out JsonElement j) && j.GetString() == "LayoutTeamBattleUI")
                .Select(r => new Activity { activityId = ServerData.Int(r, "ID"), startTime = ServerData.Int(r, "StartTime"), endTime = ServerData.Int(r, "EndTime") }).ToList();
            s.Send(S2C.S2C_ACTIVITY_INFO, info);
        }

        void PushTeamState(Session s)
        {
            Player p = s.Player;
            s.Send(S2C.S2C_TEAM_PVP_INFO, new S2C_TeamPvpInfo { todayNum = p.teamKills, score = p.teamScore });
            s.Send(S2C.S2C_TEAM_SHOP_INFO, new S2C_TeamShopInfo { resetCount = p.teamRefreshes, shopIndexList = new List<int>(p.teamBought) });
        }

        [Request(C2S.C2S_TEAM_SHOP_BUY)]
        int TeamShopBuy(Session s, byte[] payload)
        {
            Player p = s.Player;
            int id = new S2C_CommonIdInfo(payload).id;
            JsonElement? row = ServerData.Row("MultiShopConfig", id);
            if (row == null || p.teamBought.Contains(id))
                return ERR_FAILED;
            int discount = ServerData.Int(row.Value, "Discount");
            int price = ServerData.Int(row.Value, "PriceNum") * (discount != 0 ? discount : 10) / 10;
            if (p.teamScore < price)
                return ERR_NOT_ENOUGH;
            int item = ServerData.Int(row.Value, "ItemID"), num;
            p.items.TryGetValue(item, out num);
            p.items[item] = num + ServerData.Int(row.Value, "Number");
            p.teamScore -= price;
            p.teamBought.Add(id);
            s.Send(S2C.S2C_BAG_INFO, new S2C_BagInfo { items = new List<Item> { Item(item, p.items[item]) } });
            PushTeamState(s);
            return 0;
        }

        [Request(C2S.C2S_TEAM_SHOP_REFRESH)]
        int TeamShopRefresh(Session s, byte[] payload)
        {
            Player p = s.Player;
            int last = ServerData.Rows("MultiRefreshConfig").Select(r => ServerData.Int(r, "ID")).DefaultIfEmpty(0).Max();
            JsonElement? row = ServerData.Row("MultiRefreshConfig", System.Math.Min(p.teamRefreshes + 1, last));
            if (row == null)
                return ERR_FAILED;
            int cost = ServerData.Int(row.Value, "Cost");
            if (p.teamScore < cost)
                return ERR_NOT_ENOUGH;
            p.teamScore -= cost;
            p.teamRefreshes++;
            p.teamBought.Clear();
            PushTeamState(s);
            return 0;
        }
    }
}

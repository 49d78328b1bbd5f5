// The stand-in game server: events (ActivityConfig rows running now: StartTime/EndTime 0 is open)
// and the limited exchange (LimitShopItemConfig). An event's progress: 1 for a login event
// (ActivityType 1: the player has logged in), else 0; Var is its goal; a taken reward is sent as -1.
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
        public readonly HashSet<int> activitiesTaken = new HashSet<int>();
        // LimitShopItemConfig ID -> times bought.
        public readonly Dictionary<int, int> limitShopBought = new Dictionary<int, int>();
    }

    public partial class GateServer
    {
        const int ACTIVITY_LOGIN = 1;

        static bool Running(JsonElement row)
        {
            int now = PlayerStore.Now(), start = ServerData.Int(row, "StartTime"), end = ServerData.Int(row, "EndTime");
            return (start == 0 || start <= now) && (end == 0 || now < end);
        }

        static int ActivityNum(Player p, JsonElement row)
        {
            if (p.activitiesTaken.Contains(ServerData.Int(row, "ID")))
                return -1;
            return ServerData.Int(row, "ActivityType") == ACTIVITY_LOGIN ? 1 : 0;
        }

        [LoginPush(130)]
        void PushActivities(Session s)
        {
            S2C_ActivityInfo info = new S2C_ActivityInfo();
            info.bInit = 1;
            info.activityList = ServerData.Rows("ActivityConfig").Where(Running).Select(row =>
            {
                Activity a = new Activity();
                a.activityId = ServerData.Int(row, "ID");
                a.num = ActivityNum(s.Player, row);
                a.maxNum = ServerData.Int(row, "Var");
                a.startTime = ServerData.Int(row, "StartTime");
                a.endTime = ServerData.Int(row, "EndTime");
                return a;
            }).ToList();
            s.Send(S2C.S2C_ACTIVITY_INFO, info);
            s.Send(S2C.S2C_LIMIT_SHOP_INFO, LimitShopInfo(s.Player, ServerData.Rows("LimitShopItemConfig")));
        }

        static S2C_LimitShopInfo LimitShopInfo(Player p, IEnumerable<JsonElement> shopRows)
        {
            S2C_LimitShopInfo info = new S2C_LimitShopInfo();
            info.buyCountInfo = shopRows.Select(row => new { row, act = ServerData.Row("ActivityConfig", ServerData.Int(row, "ActivityID")) })
                .Where(x => x.act != null && Running(x.act.Value)).Select(x =>
                {
                    BuyCountInfo b = new BuyCountInfo();
                    b.shopIndex = ServerData.Int(x.row, "ID");
                    b.buyCount = p.limitShopBought.GetValueOrDefault(b.shopIndex);
                    b.startTime = ServerData.Int(x.act.Value, "StartTime");
                    b.endTime = ServerData.Int(x.act.Value, "EndTime");
                    return b;
                }).ToList();
            return info;
        }

        // A running event whose progress reached its goal, once.
        [Request(C2S.C2S_ACTIVITY_REWARD)]
        int ActivityReward(Session s, byte[] payload)
        {
            int id = new S2C_CommonIdInfo(payload).id;
            JsonElement? row = ServerData.Row("ActivityConfig", id);
            if (row == null || !Running(row.Value))
                return ERR_UNKNOWN;
            int num = ActivityNum(s.Player, row.Value);
            if (num < 0 || num < ServerData.Int(row.Value, "Var"))
                return ERR_FAILED;
            s.Player.activitiesTaken.Add(id);
            Give(s, Rewards(row.Value, "Reward", "RewardNum", 5));
            Var v = new Var();
            v.id = id;
            v.value = -1;
            S2C_Vars vars = new S2C_Vars();
            vars.vars = new List<Var> { v };
            s.Send(S2C.S2C_PLAYER_VAR, vars);
            return 0;
        }

        // Pays the row's use-item, gives its item, at most BuyCount times.
        [Request(C2S.C2S_LIMIT_SHOP_BUY)]
        int LimitShopBuy(Session s, byte[] payload)
        {
            Player p = s.Player;
            int id = new S2C_CommonIdInfo(payload).id;
            JsonElement? row = ServerData.Row("LimitShopItemConfig", id);
            JsonElement? act = row == null ? null : ServerData.Row("ActivityConfig", ServerData.Int(row.Value, "ActivityID"));
            if (act == null || !Running(act.Value))
                return ERR_UNKNOWN;
            if (p.limitShopBought.GetValueOrDefault(id) >= ServerData.Int(row.Value, "BuyCount"))
                return ERR_FAILED;
            int use = ServerData.Int(row.Value, "UseItemID"), useNum = ServerData.Int(row.Value, "UseItemNum");
            int have = use == ID_RMB ? p.rmb : use == ID_GOLD ? p.gold : use == ID_TICKET ? p.ticket : p.items.GetValueOrDefault(use);
            if (have < useNum)
                return ERR_NOT_ENOUGH;
            p.limitShopBought[id] = p.limitShopBought.GetValueOrDefault(id) + 1;
            Give(s, new[] { new KeyValuePair<int, int>(use, -useNum), new KeyValuePair<int, int>(ServerData.Int(row.Value, "ItemID"), ServerData.Int(row.Value, "ItemNum")) });
            s.Send(S2C.S2C_LIMIT_SHOP_INFO, LimitShopInfo(p, new[] { row.Value }));
            return 0;
        }
    }
}

// The stand-in game server: opening card packs (C2S_DRAW_REWARD_INFO) at the prices of their
// DrawPackConfig row, from the cards of their pools (DrawPoolConfig rows), and the packs' draw times.
using System;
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
        // The price columns of a draw of that count (-1: ten at the soul price), in pairs type/num.
        static readonly Dictionary<int, string[]> s_drawPrices = new Dictionary<int, string[]>
        {
            { 1, new[] { "CostType1", "CostNum1", "CostType2", "CostNum2" } },
            { 10, new[] { "Cost10_Type1", "Cost10_Num1", "Cost10_Type2", "Cost10_Num2" } },
            { -1, new[] { "Cost_Soul_Type1", "Cost_Soul_Num1" } },
        };

        [LoginPush]
        void PushDrawTimes(Session s)
        {
            s.Send(S2C.S2C_DRAW_TIME_INFO, DrawTimes(s.Player));
        }

        // A free draw is taken when asked for and its cooldown (GlobalConfig 32 single, 26 ten; 0: never
        // free) has passed since the last free one; else the first price the player can pay.
        [Request(C2S.C2S_DRAW_REWARD_INFO)]
        int DrawReward(Session s, byte[] payload)
        {
            C2S_DrawRewardInfo req = new C2S_DrawRewardInfo(payload);
            JsonElement? pack = ServerData.Row("DrawPackConfig", req.drawId);
            if (pack == null || !s_drawPrices.ContainsKey(req.count))
                return ERR_UNKNOWN;
            int[] pools = { ServerData.Int(pack.Value, "RegularPool"), ServerData.Int(pack.Value, "BetterPool"), ServerData.Int(pack.Value, "BestPool") };
            List<JsonElement> pool = ServerData.Rows("DrawPoolConfig").Where(r => pools.Contains(ServerData.Int(r, "ID")) && ServerData.Int(r, "ID") != 0).ToList();
            if (pool.Count == 0)
                return ERR_FAILED;
            Player p = s.Player;
            int[] times;
            if (!p.drawTimes.TryGetValue(req.drawId, out times))
                p.drawTimes[req.drawId] = times = new int[3];
            int now = PlayerStore.Now(), slot = req.count == 1 ? 0 : 2, cd = GlobalValue(req.count == 1 ? 32 : 26);
            bool free = req.free == 1 && req.count != -1 && cd > 0 && now - times[slot] >= cd;
            int paid = 0, code = free ? 0 : Pay(p, out paid, s_drawPrices[req.count].Select(c => ServerData.Int(pack.Value, c)).ToArray());
            if (code != 0)
                return code;
            if (free)
            {
                times[slot] = now;
                times[1] += slot == 0 ? 1 : 0;
            }
            S2C_DrawCardInfo drawn = new S2C_DrawCardInfo();
            drawn.rewards = Enumerable.Range(0, req.count == 1 ? 1 : 10).Select(i => Draw(p, pool)).ToList();
            s.Send(S2C.S2C_DRAW_REWARD_INFO, drawn);
            PushGoods(s, drawn.rewards.Select(r => r.rewardId).Append(paid));
            s.Send(S2C.S2C_DRAW_TIME_INFO, DrawTimes(p));
            QuestProgress(p, QUEST_DRAW, drawn.rewards.Count);
            return 0;
        }

        // One card (or item) drawn at random from the pool and given to the player: every draw is this call.
        static DrawReward Draw(Player p, List<JsonElement> pool)
        {
            JsonElement row = pool[Random.Shared.Next(pool.Count)];
            DrawReward r = new DrawReward();
            r.rewardId = ServerData.Int(row, "ItemID");
            r.rewardNum = ServerData.Int(row, "Number");
            Give(p, r.rewardId, r.rewardNum);
            return r;
        }

        static S2C_DrawTimeInfo DrawTimes(Player p)
        {
            S2C_DrawTimeInfo info = new S2C_DrawTimeInfo();
            info.times = p.drawTimes.Select(kv =>
            {
                DrawCardTime t = new DrawCardTime();
                t.drawId = kv.Key;
                t.drawTime = kv.Value[0];
                t.drawCount = kv.Value[1];
                t.tenDrawTime = kv.Value[2];
                return t;
            }).ToList();
            return info;
        }

        static int GlobalValue(int id)
        {
            JsonElement? row = ServerData.Row("GlobalConfig", id);
            return row == null ? 0 : ServerData.Int(row.Value, "Value");
        }
    }
}

// The stand-in game server: heroines (affection). A new player has the heroines whose HeroConfig
// row needs no stage (UnlockStage 0) at level 1, and three random action cards (FavorActionConfig)
// in hand. Playing a card on a heroine (C2S_FAVOR_INFO action 1) costs its gold, raises her
// affection by its Favor, gives its reward and uses the card up; her affection reaching the Exp of
// her next FavorHeroConfig row raises her to that level, with the row's rewards. Action 2 deals a
// new random card into a slot, three times a day. A won stage unlocks the heroines whose row names
// it (UnlockStage).
using System;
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
        // Hero id -> level, affection.
        public Dictionary<int, int> favorLv, favorExp;
        // Slot -> FavorActionConfig id.
        public readonly Dictionary<int, int> actionCards = new Dictionary<int, int>();
        public int favorRefreshDay, favorRefreshes;
    }

    public partial class GateServer
    {
        const int FAVOR_USE_CARD = 1, FAVOR_REFRESH_CARD = 2, HAND_SIZE = 3, FAVOR_REFRESHES = 3;

        static void NewFavor(Player p)
        {
            if (p.favorLv != null)
                return;
            p.favorLv = ServerData.Rows("HeroConfig").Where(r => ServerData.Int(r, "UnlockStage") == 0).ToDictionary(r => ServerData.Int(r, "ID"), r => 1);
            p.favorExp = p.favorLv.Keys.ToDictionary(id => id, id => 0);
            for (int slot = 0; slot < HAND_SIZE; slot++)
                Deal(p, slot);
        }

        // The heroines whose unlock stage this is join at level 1.
        static void UnlockHeroines(Player p, int stageId)
        {
            foreach (int id in ServerData.Rows("HeroConfig").Where(r => ServerData.Int(r, "UnlockStage") == stageId).Select(r => ServerData.Int(r, "ID")))
                if (p.favorLv.TryAdd(id, 1))
                    p.favorExp[id] = 0;
        }

        static void Deal(Player p, int slot)
        {
            List<JsonElement> actions = ServerData.Rows("FavorActionConfig").ToList();
            if (actions.Count > 0)
                p.actionCards[slot] = ServerData.Int(actions[Random.Shared.Next(actions.Count)], "ID");
        }

        static S2C_HeroFavorInfo FavorInfo(Player p)
        {
            Func<int, int, Var> var = (id, value) => { Var v = new Var(); v.id = id; v.value = value; return v; };
            S2C_HeroFavorInfo info = new S2C_HeroFavorInfo();
            info.heroLv = p.favorLv.Select(kv => var(kv.Key, kv.Value)).ToList();
            info.heroExp = p.favorExp.Select(kv => var(kv.Key, kv.Value)).ToList();
            info.actionCards = p.actionCards.Select(kv => var(kv.Key, kv.Value)).ToList();
            info.refreshCount = p.favorRefreshDay == Today() ? p.favorRefreshes : 0;
            return info;
        }

        [LoginPush(140)]
        void PushFavor(Session s)
        {
            NewFavor(s.Player);
            s.Send(S2C.S2C_FAVOR_INFO, FavorInfo(s.Player));
        }

        [Request(C2S.C2S_FAVOR_INFO)]
        int Favor(Session s, byte[] payload)
        {
            Player p = s.Player;
            C2S_FavorInfo req = new C2S_FavorInfo(payload);
            int actionId;
            if (!p.actionCards.TryGetValue(req.cardIdx, out actionId) && req.action == FAVOR_USE_CARD)
                return ERR_UNKNOWN;
            if (req.action == FAVOR_REFRESH_CARD)
            {
                if (p.favorRefreshDay != Today())
                {
                    p.favorRefreshDay = Today();
                    p.favorRefreshes = 0;
                }
                if (p.favorRefreshes >= FAVOR_REFRESHES)
                    return ERR_FAILED;
                p.favorRefreshes++;
                Deal(p, req.cardIdx);
            }
            else
            {
                JsonElement? action = ServerData.Row("FavorActionConfig", actionId);
                JsonElement? hero = ServerData.Row("HeroConfig", req.heroId);
                int align = ServerData.Int(action.Value, "Alignment");
                if (hero == null || !p.favorLv.ContainsKey(req.heroId) || p.favorLv[req.heroId] < ServerData.Int(action.Value, "FavorLevel")
                    || (align != 0 && align != ServerData.Int(hero.Value, "Align_Main")))
                    return ERR_FAILED;
                if (p.gold < ServerData.Int(action.Value, "Cost"))
                    return ERR_NOT_ENOUGH;
                p.favorExp[req.heroId] += ServerData.Int(action.Value, "Favor");
                p.actionCards.Remove(req.cardIdx);
                List<KeyValuePair<int, int>> levels = new List<KeyValuePair<int, int>>();
                foreach (JsonElement row in ServerData.Rows("FavorHeroConfig").Where(r => ServerData.Int(r, "ID") == req.heroId).OrderBy(r => ServerData.Int(r, "Lv")))
                    if (ServerData.Int(row, "Lv") > p.favorLv[req.heroId] && ServerData.Int(row, "Exp") <= p.favorExp[req.heroId])
                    {
                        p.favorLv[req.heroId] = ServerData.Int(row, "Lv");
                        levels.AddRange(Rewards(row, "RewardId", "RewardNum", 3));
                    }
                Give(s, new[] { new KeyValuePair<int, int>(ID_GOLD, -ServerData.Int(action.Value, "Cost")),
                    new KeyValuePair<int, int>(ServerData.Int(action.Value, "RewardId"), ServerData.Int(action.Value, "RewardNum")) }.Where(r => r.Key != 0).Concat(levels));
            }
            s.Send(S2C.S2C_FAVOR_INFO, FavorInfo(p));
            return 0;
        }
    }
}

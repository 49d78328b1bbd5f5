// The stand-in game server: the arena (draft). C2S_ARENA_INFO{action, arg}: 1 pays the entry (arg 1
// diamonds, 0 tickets: GlobalConfig 3 and 2), which offers heroes (ArenaHeroConfig); 3 chooses the
// hero (arg: its place in the offer, from 1), then one of two card groups (arg 1 or 2) from six cards
// offered at random, until the deck holds data.json's arena "deck" cards; 2 queues for an arena
// battle with another arena player; 4 gives up; 5 claims the reward of the run (data.json's arena
// "reward" plus "winReward" per win). Status: -1 no run, 1 drafting, 2 ready to fight, 3 run over.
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
        const int ARENA_PAY = 1, ARENA_FIGHT = 2, ARENA_CHOOSE = 3, ARENA_GIVE_UP = 4, ARENA_REWARD = 5;
        readonly Dictionary<int, BattleServer.Side> m_arenaQueue = new Dictionary<int, BattleServer.Side>();
        static readonly System.Random ms_random = new System.Random();

        static JsonElement ArenaRules { get { return ServerData.Data.GetProperty("arena"); } }

        [LoginPush]
        void PushArena(Session s)
        {
            Player p = s.Player;
            S2C_ArenaInfo info = new S2C_ArenaInfo();
            info.status = p.arenaStatus;
            info.heroId = p.arenaHero;
            info.win = p.arenaWin;
            info.fail = p.arenaFail;
            info.bestWin = p.arenaBestWin;
            info.cardList = p.arenaCards.Select(kv => Card(kv.Key, kv.Value)).ToList();
            info.choiceList = p.arenaChoice.ToList();
            s.Send(S2C.S2C_ARENA_INFO, info);
        }

        static List<int> Offer(IEnumerable<JsonElement> rows, int n)
        {
            return rows.Select(r => ServerData.Int(r, "ID")).OrderBy(id => ms_random.Next()).Take(n).ToList();
        }

        [Request(C2S.C2S_ARENA_INFO)]
        int ArenaInfo(Session s, byte[] payload)
        {
            C2S_ArenaInfo req = new C2S_ArenaInfo(payload);
            Player p = s.Player;
            if (req.action == ARENA_PAY && p.arenaStatus == -1)
            {
                int price = ServerData.Int(ServerData.Row("GlobalConfig", req.arg == 1 ? 3 : 2).Value, "Value");
                if ((req.arg == 1 ? p.rmb : p.ticket) < price)
                    return ERR_NOT_ENOUGH;
                if (req.arg == 1)
                    p.rmb -= price;
                else
                    p.ticket -= price;
                p.arenaStatus = 1;
                p.arenaHero = -1;
                p.arenaWin = p.arenaFail = 0;
                p.arenaCards.Clear();
                p.arenaChoice = Offer(ServerData.Rows("ArenaHeroConfig"), 3);
                s.Send(S2C.S2C_LOGIN_CHAR_INFO, CharInfo(p));
            }
            else if (req.action == ARENA_CHOOSE && p.arenaStatus == 1 && req.arg >= 1 && req.arg <= p.arenaChoice.Count)
            {
                if (p.arenaHero == -1)
                    p.arenaHero = p.arenaChoice[req.arg - 1];
                else if (req.arg <= 2 && p.arenaChoice.Count == 6)
                    foreach (int id in new[] { 0, 1, 1, 2, 2 }.Select(i => p.arenaChoice[(req.arg - 1) * 3 + i]))
                        p.arenaCards[id] = p.arenaCards.GetValueOrDefault(id) + 1;
                else
                    return ERR_FAILED;
                bool full = p.arenaCards.Values.Sum() >= ServerData.Int(ArenaRules, "deck");
                p.arenaStatus = full ? 2 : 1;
                p.arenaChoice = full ? new List<int>() : Offer(ServerData.Rows("CardConfig"), 6);
            }
            else if (req.action == ARENA_GIVE_UP && p.arenaStatus >= 1 && p.arenaStatus <= 2)
            {
                p.arenaStatus = 3;
                m_arenaQueue.Remove(p.uid);
            }
            else if (req.action == ARENA_FIGHT && p.arenaStatus == 2)
                return ArenaMatch(s);
            else if (req.action == ARENA_REWARD && p.arenaStatus == 3)
            {
                S2C_ArenaRewardInfo reward = new S2C_ArenaRewardInfo();
                foreach (JsonProperty r in ArenaRules.GetProperty("reward").EnumerateObject().Concat(ArenaRules.GetProperty("winReward").EnumerateObject()
                    .SelectMany(r => Enumerable.Repeat(r, p.arenaWin))))
                {
                    int id = int.Parse(r.Name), n = r.Value.GetInt32();
                    if (id == (int)GameDefine.SpecialIconType.GOLD)
                        p.gold += n;
                    else if (id == (int)GameDefine.SpecialIconType.RMB)
                        p.rmb += n;
                    else
                        Give(p, id, n);
                    reward.rewards_Add(new DrawReward { rewardId = id, rewardNum = n });
                }
                p.arenaBestWin = System.Math.Max(p.arenaBestWin, p.arenaWin);
                p.arenaStatus = -1;
                s.Send(S2C.S2C_ARENA_REWARD_INFO, reward);
                s.Send(S2C.S2C_LOGIN_CHAR_INFO, CharInfo(p));
            }
            else
                return ERR_FAILED;
            PushArena(s);
            return 0;
        }

        // As the ladder pairs players, with the drafted deck and the hero of the ArenaHeroConfig row.
        int ArenaMatch(Session s)
        {
            Player p = s.Player;
            int job = ServerData.Int(ServerData.Row("ArenaHeroConfig", p.arenaHero).Value, "HeroID");
            BattleServer.Side me = BattleServer.NewSide(p.uid, p.name, job, p.arenaCards.SelectMany(kv => Enumerable.Repeat(kv.Key, kv.Value)));
            s.Confirm(0);
            Session other = m_arenaQueue.Keys.Where(uid => uid != p.uid).Select(Online).FirstOrDefault(o => o != null);
            if (other == null)
            {
                m_arenaQueue[p.uid] = me;
                return NO_CONFIRM;
            }
            BattleServer.Room room = Battle.Open((int)BATTLE_TYPE.BATTLE_ARENA, 0, m_arenaQueue[other.Player.uid], me);
            m_arenaQueue.Remove(other.Player.uid);
            SendRoom(other, room);
            SendRoom(s, room);
            return NO_CONFIRM;
        }

        // An arena result: a win or a loss for each side; the run is over at data.json's maxWin or maxFail.
        void ArenaEnded(BattleServer.Room room)
        {
            foreach (BattleServer.Side side in room.Sides)
            {
                Player p = m_players.ByUid(side.uid);
                if (room.Winner == p.uid)
                    p.arenaWin++;
                else
                    p.arenaFail++;
                if (p.arenaWin >= ServerData.Int(ArenaRules, "maxWin") || p.arenaFail >= ServerData.Int(ArenaRules, "maxFail"))
                    p.arenaStatus = 3;
                Session o = Online(p.uid);
                if (o != null)
                    PushArena(o);
            }
        }
    }
}

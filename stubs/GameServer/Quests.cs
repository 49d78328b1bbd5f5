// The stand-in game server: daily and main quests (ChallengeQuestConfig rows; Type 2 is main, in ID
// order). A new player is dealt data.json's quests.daily random daily quests and the first main one;
// QuestProgress counts what the player does; C2S_MAIN_QUEST_REWARD claims a finished quest and deals
// the next, C2S_FLUSH_DAILY_TASK rerolls a daily one. Each change is pushed as S2C_DAILY_QUEST_INFO.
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
        // ChallengeQuestConfig.Condition: what the player does that a quest counts.
        public const int QUEST_WIN = 1, QUEST_DRAW = 2;
        const int QUEST_MAIN = 2;

        static readonly Random s_questRandom = new Random();

        // Deals a quest to the player: the next main quest, or a random daily one he doesn't hold
        // (other than the one replaced); null if none is left.
        static DailyQuestInfo DealQuest(Player p, bool main, int replaced)
        {
            List<JsonElement> rows = ServerData.Rows("ChallengeQuestConfig").Where(r => (ServerData.Int(r, "Type") == QUEST_MAIN) == main).ToList();
            JsonElement[] free = main ? rows.Where(r => ServerData.Int(r, "ID") > p.mainQuestDone).Take(1).ToArray()
                : rows.Where(r => ServerData.Int(r, "ID") != replaced && !p.quests.Any(q => q.QuestId == ServerData.Int(r, "ID"))).ToArray();
            if (free.Length == 0)
                return null;
            DailyQuestInfo quest = new DailyQuestInfo();
            quest.QuestId = ServerData.Int(free[s_questRandom.Next(free.Length)], "ID");
            quest.num = 0;
            quest.time = PlayerStore.Now();
            p.quests.Add(quest);
            return quest;
        }

        static S2C_DailyQuestInfo QuestsMessage(Player p, IEnumerable<DailyQuestInfo> quests, int removed = 0)
        {
            S2C_DailyQuestInfo info = new S2C_DailyQuestInfo();
            info.flushNum = p.flushNum;
            info.dailyQuests = quests.Where(q => q != null).ToList();
            if (removed != 0)
                info.removeQuestList = new List<int> { removed };
            return info;
        }

        [LoginPush(10)]
        void PushQuests(Session s)
        {
            Player p = s.Player;
            if (p.logins == 1)
            {
                JsonElement cfg = ServerData.Data.GetProperty("quests");
                p.flushNum = ServerData.Int(cfg, "flushNum");
                for (int i = ServerData.Int(cfg, "daily"); i > 0; --i)
                    DealQuest(p, false, 0);
                DealQuest(p, true, 0);
            }
            S2C_DailyQuestInfo info = QuestsMessage(p, p.quests);
            info.bInit = 1;
            s.Send(S2C.S2C_DAILY_QUEST_INFO, info);
        }

        // Counts n of what the player did (QUEST_WIN, QUEST_DRAW) towards his quests of that
        // condition, up to each one's ConditionNum, and pushes the change if he is online.
        public void QuestProgress(Player p, int condition, int n)
        {
            List<DailyQuestInfo> changed = new List<DailyQuestInfo>();
            foreach (DailyQuestInfo q in p.quests)
            {
                JsonElement row = ServerData.Row("ChallengeQuestConfig", q.QuestId).Value;
                int need = ServerData.Int(row, "ConditionNum");
                if (ServerData.Int(row, "Condition") == condition && q.num < need)
                {
                    q.num = Math.Min(need, q.num + n);
                    changed.Add(q);
                }
            }
            if (changed.Count > 0)
                Online(p.uid)?.Send(S2C.S2C_DAILY_QUEST_INFO, QuestsMessage(p, changed));
        }

        [Request(C2S.C2S_MAIN_QUEST_REWARD)]
        int MainQuestReward(Session s, byte[] payload)
        {
            Player p = s.Player;
            int id = new S2C_CommonIdInfo(payload).id;
            DailyQuestInfo q = p.quests.FirstOrDefault(x => x.QuestId == id);
            if (q == null)
                return ERR_UNKNOWN;
            JsonElement row = ServerData.Row("ChallengeQuestConfig", id).Value;
            if (q.num < ServerData.Int(row, "ConditionNum"))
                return ERR_FAILED;
            p.quests.Remove(q);
            bool main = ServerData.Int(row, "Type") == QUEST_MAIN;
            if (main)
                p.mainQuestDone = id;
            List<KeyValuePair<int, int>> reward = Enumerable.Range(1, 4).Select(i => KeyValuePair.Create(ServerData.Int(row, "Reward" + i), ServerData.Int(row, "RewardNum" + i)))
                .Where(g => g.Key != 0).ToList();
            Give(s, reward);
            s.Send(S2C.S2C_DAILY_QUEST_INFO, QuestsMessage(p, new[] { DealQuest(p, main, id) }, id));
            S2C_SyncGoods sync = new S2C_SyncGoods();
            sync.flag = 1;
            sync.goods = reward.Select(g => { Goods x = new Goods(); x.id = g.Key; x.num = g.Value; return x; }).ToList();
            s.Send(S2C.S2C_SYNC_GOODS, sync);
            return 0;
        }

        [Request(C2S.C2S_FLUSH_DAILY_TASK)]
        int FlushDailyTask(Session s, byte[] payload)
        {
            Player p = s.Player;
            int id = new S2C_CommonIdInfo(payload).id;
            DailyQuestInfo q = p.quests.FirstOrDefault(x => x.QuestId == id);
            if (q == null || ServerData.Int(ServerData.Row("ChallengeQuestConfig", id).Value, "Type") == QUEST_MAIN)
                return ERR_UNKNOWN;
            if (p.flushNum <= 0)
                return ERR_FAILED;
            p.quests.Remove(q);
            p.flushNum--;
            s.Send(S2C.S2C_DAILY_QUEST_INFO, QuestsMessage(p, new[] { DealQuest(p, false, id) }, id));
            return 0;
        }
    }
}

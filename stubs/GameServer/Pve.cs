// The stand-in game server: PvE stages. C2S_START_PVE opens a battle room against the stage's deck
// (BattleConfig.BossDeck) and sends its address; a win stores the stars, unlocks the heroines of
// the stage and gives its drops (its StageRewardConfig rows, one of each item), which C2S_BALANCE
// sends with the heroines. C2S_SWEEP gives a won stage's drops again; C2S_STAGE_REWARD gives a won
// stage's award once (BattleEntryConfig Reward1/2). Goods: 1 gold, 2 diamonds, else an item. The
// progress is pushed at login and after each.
// An elite stage (Type 2) takes one of its attempts a battle; C2S_BUY_ELITE_COUNT buys them back.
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
        public const int ERR_ELITE_LIMIT = 907;
        BattleServer m_battle;

        public BattleServer Battle
        {
            get { return m_battle; }
            set { m_battle = value; m_battle.OnEnd = BattleEnded; m_battle.OnEnd += PvpEnded; m_battle.OnEnd += DuelEnded; }
        }

        // The highest StageNumber won: the next one is open.
        static int Elite(Player p)
        {
            return p.stageStars.Keys.Select(id => ServerData.Row("BattleEntryConfig", id)).Where(r => r != null)
                .Select(r => ServerData.Int(r.Value, "StageNumber")).DefaultIfEmpty(0).Max();
        }

        static IEnumerable<int> DeckCards(int deckId)
        {
            JsonElement? deck = ServerData.Row("DeckConfig", deckId);
            return deck == null ? Enumerable.Empty<int>() : Enumerable.Range(1, 50).Select(i => ServerData.Int(deck.Value, "Card" + i)).Where(id => id > 0);
        }

        [LoginPush]
        void PushStages(Session s)
        {
            S2C_StageScheduleInfo schedule = new S2C_StageScheduleInfo();
            schedule.elite = Elite(s.Player);
            schedule.stageList = s.Player.stageRewarded.ToList();
            s.Send(S2C.S2C_STAGE_SCHEDULE_INFO, schedule);
            S2C_StageStarInfo stars = new S2C_StageStarInfo();
            stars.bInit = 1;
            stars.stageStarList = s.Player.stageStars.Select(kv => { StageStar st = new StageStar(); st.stageId = kv.Key; st.star = kv.Value; return st; }).ToList();
            s.Send(S2C.S2C_STAGE_STAR_INFO, stars);
            S2C_StageCountInfo counts = new S2C_StageCountInfo();
            counts.bInit = 1;
            counts.stageCountList = ServerData.Rows("BattleEntryConfig").Where(r => ServerData.Int(r, "Type") == (int)CHAPTER_TYPE.Difficult)
                .Select(r => EliteCount(s.Player, ServerData.Int(r, "ID"))).ToList();
            s.Send(S2C.S2C_STAGE_COUNT_INFO, counts);
        }

        // An elite stage's attempts: data.json's battle.eliteAttempts, less its battles since the last purchase.
        static StageCount EliteCount(Player p, int stageId)
        {
            StageCount c = new StageCount();
            c.stageId = stageId;
            c.maxCount = ServerData.Int(ServerData.Data.GetProperty("battle"), "eliteAttempts");
            int n;
            c.remainCount = p.eliteLeft.TryGetValue(stageId, out n) ? n : c.maxCount;
            p.eliteBought.TryGetValue(stageId, out n);
            c.buyCount = n;
            return c;
        }

        void PushEliteCount(Session s, int stageId)
        {
            S2C_StageCountInfo counts = new S2C_StageCountInfo();
            counts.stageCountList = new List<StageCount> { EliteCount(s.Player, stageId) };
            s.Send(S2C.S2C_STAGE_COUNT_INFO, counts);
        }

        // Buys an elite stage's attempts back: the price is the BuyEliteStageConfig row of the purchase's
        // number (its Cost in diamonds), as many purchases as the VIP level's Stage_Refresh.
        [Request(C2S.C2S_BUY_ELITE_COUNT)]
        int BuyEliteCount(Session s, byte[] payload)
        {
            Player p = s.Player;
            int stageId = new S2C_CommonIdInfo(payload).id;
            JsonElement? entry = ServerData.Row("BattleEntryConfig", stageId);
            if (entry == null || ServerData.Int(entry.Value, "Type") != (int)CHAPTER_TYPE.Difficult)
                return ERR_UNKNOWN;
            StageCount c = EliteCount(p, stageId);
            JsonElement vip = ServerData.Rows("VIPConfig").Where(r => ServerData.Int(r, "VipPoint") <= p.vipPoint).OrderBy(r => ServerData.Int(r, "ID")).Last();
            JsonElement? price = ServerData.Row("BuyEliteStageConfig", c.buyCount + 1);
            if (price == null || c.buyCount >= ServerData.Int(vip, "Stage_Refresh"))
                return ERR_ELITE_LIMIT;
            if (p.rmb < ServerData.Int(price.Value, "Cost"))
                return ERR_NOT_ENOUGH;
            p.rmb -= ServerData.Int(price.Value, "Cost");
            p.eliteBought[stageId] = c.buyCount + 1;
            p.eliteLeft[stageId] = c.maxCount;
            s.Send(S2C.S2C_LOGIN_CHAR_INFO, CharInfo(p));
            PushEliteCount(s, stageId);
            return 0;
        }

        [Request(C2S.C2S_START_PVE)]
        int StartPve(Session s, byte[] payload)
        {
            C2S_StartPve req = new C2S_StartPve(payload);
            Player p = s.Player;
            JsonElement? entry = ServerData.Row("BattleEntryConfig", req.stageId), stage = ServerData.Row("BattleConfig", req.stageId);
            tcgNetwork.GroupCardInfo deck;
            IEnumerable<int> cards;
            if (entry == null || stage == null)
                return ERR_UNKNOWN;
            if (req.cardIndex == -1)
                cards = DeckCards(ServerData.Int(stage.Value, "PresetDeck"));
            else if (p.decks.TryGetValue(req.cardIndex, out deck))
                cards = deck.cardList.SelectMany(c => Enumerable.Repeat(c.cardId, c.num));
            else
                return ERR_UNKNOWN;
            bool elite = ServerData.Int(entry.Value, "Type") == (int)CHAPTER_TYPE.Difficult;
            if (ServerData.Int(entry.Value, "UnlockLv") > p.lv || ServerData.Int(entry.Value, "StageNumber") > Elite(p) + 1 || elite && EliteCount(p, req.stageId).remainCount <= 0)
                return ERR_FAILED;
            if (elite)
            {
                p.eliteLeft[req.stageId] = EliteCount(p, req.stageId).remainCount - 1;
                PushEliteCount(s, req.stageId);
            }
            BattleServer.Side boss = BattleServer.NewSide(req.stageId, ServerData.Str(stage.Value, "BossName"), 0, DeckCards(ServerData.Int(stage.Value, "BossDeck")));
            boss.stage = true;
            BattleServer.Room room = Battle.Open((int)BATTLE_TYPE.BATTLE_PVE, req.stageId, BattleServer.NewSide(p.uid, p.name, 0, cards), boss);
            s.Confirm(0);
            S2C_BattleRoomInfo info = new S2C_BattleRoomInfo();
            info.ip = Program.HOST;
            info.port = Battle.Port.ToString();
            info.roomId = ((int)BATTLE_TYPE.BATTLE_PVE).ToString();
            info.roomKey = room.Key;
            s.Send(S2C.S2C_BATTLE_INFO, info);
            return NO_CONFIRM;
        }

        // A PvE win stores the stars and gives the stage's reward; a loss gives nothing.
        void BattleEnded(BattleServer.Room room, int star)
        {
            if (room.Type != (int)BATTLE_TYPE.BATTLE_PVE)
                return;
            lock (m_players)
            {
                Player p = m_players.ByUid(room.Sides[0].uid);
                p.pveReward = new S2C_StageBattleEndReward();
                if (room.Winner != p.uid)
                    return;
                QuestProgress(p, QUEST_WIN, 1);
                int had;
                p.stageStars.TryGetValue(room.StageId, out had);
                p.stageStars[room.StageId] = System.Math.Max(had, star);
                UnlockHeroines(p, room.StageId);
                p.pveReward.rewards = Drops(p, room.StageId);
                p.pveReward.gold = p.pveReward.rewards.Where(a => a.key == (int)GameDefine.SpecialIconType.GOLD).Sum(a => a.value);
            }
        }

        // Gives the player n of that good; returns it as the client's reward entry.
        static Arg Gain(Player p, int id, int n)
        {
            if (id == (int)GameDefine.SpecialIconType.GOLD)
                p.gold += n;
            else if (id == (int)GameDefine.SpecialIconType.RMB)
                p.rmb += n;
            else
            {
                int had;
                p.items.TryGetValue(id, out had);
                p.items[id] = had + n;
            }
            Arg a = new Arg();
            a.key = id;
            a.value = n;
            return a;
        }

        // The stage's drops: one of each item of its StageRewardConfig rows.
        static List<Arg> Drops(Player p, int stageId)
        {
            return ServerData.Rows("StageRewardConfig").Where(r => ServerData.Int(r, "ID") == stageId).Select(r => Gain(p, ServerData.Int(r, "ItemID"), 1)).ToList();
        }

        // The goods and the progress after a result or a sweep.
        void PushGains(Session s, IEnumerable<Arg> rewards)
        {
            s.Send(S2C.S2C_LOGIN_CHAR_INFO, CharInfo(s.Player));
            S2C_BagInfo bag = new S2C_BagInfo();
            bag.items = rewards.Where(a => a.key > 2).Select(a => a.key).Distinct().Select(id => Item(id, s.Player.items[id])).ToList();
            if (bag.items.Count > 0)
                s.Send(S2C.S2C_BAG_INFO, bag);
            PushStages(s);
        }

        [Request(C2S.C2S_BALANCE)]
        int Balance(Session s, byte[] payload)
        {
            S2C_StageBattleEndReward reward = s.Player.pveReward;
            s.Player.pveReward = null;
            s.Confirm(0);
            if (reward != null)
            {
                s.Send(S2C.S2C_STAGE_BATTLE_END_REWARD, reward);
                PushGains(s, reward.rewards);
                PushFavor(s);
            }
            return NO_CONFIRM;
        }

        // count 0 sweeps once, 1 sweeps many times; only a stage already won.
        [Request(C2S.C2S_SWEEP)]
        int Sweep(Session s, byte[] payload)
        {
            C2S_Sweep req = new C2S_Sweep(payload);
            if (!s.Player.stageStars.ContainsKey(req.stageId))
                return ERR_FAILED;
            S2C_StageSweepReward reply = new S2C_StageSweepReward();
            List<SweepReward> each = new List<SweepReward>();
            List<Arg> all = new List<Arg>();
            int times = req.count == 0 ? 1 : ServerData.Int(ServerData.Data.GetProperty("battle"), "sweepMany");
            for (int i = 0; i < times; i++)
            {
                SweepReward one = new SweepReward();
                one.rewards = Drops(s.Player, req.stageId);
                each.Add(one);
                all.AddRange(one.rewards);
            }
            reply.rewards = each;
            reply.gold = all.Where(a => a.key == (int)GameDefine.SpecialIconType.GOLD).Sum(a => a.value);
            s.Send(S2C.S2C_STAGE_SWEEP_REWARD, reply);
            PushGains(s, all);
            return 0;
        }
    
        // A won stage's award, once: its BattleEntryConfig Reward1/2.
        [Request(C2S.C2S_STAGE_REWARD)]
        int StageReward(Session s, byte[] payload)
        {
            int stageId = new S2C_CommonIdInfo(payload).id;
            JsonElement? entry = ServerData.Row("BattleEntryConfig", stageId);
            if (entry == null || !s.Player.stageStars.ContainsKey(stageId) || !s.Player.stageRewarded.Add(stageId))
                return ERR_FAILED;
            List<Arg> award = new List<Arg>();
            for (int i = 1; i <= 2; i++)
                if (ServerData.Int(entry.Value, "Reward" + i) > 0)
                    award.Add(Gain(s.Player, ServerData.Int(entry.Value, "Reward" + i), ServerData.Int(entry.Value, "RewardNum" + i)));
            PushGains(s, award);
            return 0;
        }
    }
}

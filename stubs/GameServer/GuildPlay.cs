// The stand-in game server: what guild members do together in the guild's chat: a shared deck (a
// copy, read back by its entry index), the soul trade (GUILD_TRADE_SOUL_AMOUNT_MAX shards times the
// multiple go in, counted in lots of GUILD_TRADE_SOUL_AMOUNT_ONCE; one trade a member, and the lots
// left come back when it is called off), the duel (a member posts it with his deck; a member who
// takes it on fights him in a battle room and the result is posted), the guild boss (the first
// GuildBossIdConfig row; the n-th fight is GuildPveConfig row n: it costs Need1, takes BossHp off the
// boss, pays its rewards and adds RewardNum1 to the fighter's guild score; it is settled at once) and
// the guild shop (GuildShopItemConfig rows, paid in guild coins, from the row's guild level on).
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
        // The guild currency (the guild shop's coin, item 711003).
        const int GUILD_COIN = 711003;

        [Request(C2S.C2S_GUILD_SHOW_GROUP_CARD)]
        int GuildShareDeck(Session s, byte[] payload)
        {
            Guild guild;
            tcgNetwork.GroupCardInfo deck;
            if (!m_guilds.TryGetValue(s.Player.guildId, out guild))
                return ERR_FAILED;
            if (!s.Player.decks.TryGetValue(new S2C_CommonIdInfo(payload).id, out deck))
                return ERR_UNKNOWN;
            GuildInteractiveInfo chat = Post(guild, s.Player, MsgType.MessageTypeLike);
            chat.groupCardName = deck.name;
            chat.heroId = deck.jobId;
            guild.decks[chat.guildInfoIndex] = new tcgNetwork.GroupCardInfo(deck.Serialize());
            PushChat(guild, chat);
            return 0;
        }

        [Request(C2S.C2S_GUILD_VIEW_GROUP_CARD)]
        int GuildViewDeck(Session s, byte[] payload)
        {
            Guild guild;
            tcgNetwork.GroupCardInfo deck;
            if (!m_guilds.TryGetValue(s.Player.guildId, out guild) || !guild.decks.TryGetValue(new S2C_CommonIdInfo(payload).id, out deck))
                return ERR_UNKNOWN;
            S2C_GuildViewGroupCardInfo info = new S2C_GuildViewGroupCardInfo();
            info.groupCardName = deck.name;
            info.heroId = deck.jobId;
            info.equips = deck.equipList;
            info.cardList = deck.cardList;
            s.Send(S2C.S2C_VIEW_GROUP_CARD, info);
            return 0;
        }

        [Request(C2S.C2S_GUILD_START_CHANGE_SOUL)]
        int GuildStartTrade(Session s, byte[] payload)
        {
            C2S_GuildChangeSoul req = new C2S_GuildChangeSoul(payload);
            Player p = s.Player;
            Guild guild;
            int amount = GlobalValue(GlobalInfo.GLOBAL_TYPE.GUILD_TRADE_SOUL_AMOUNT_MAX) * req.multiple, once = GlobalValue(GlobalInfo.GLOBAL_TYPE.GUILD_TRADE_SOUL_AMOUNT_ONCE);
            if (!m_guilds.TryGetValue(p.guildId, out guild) || guild.trades.Any(t => t.uid == p.uid) || amount <= 0 || once <= 0 || req.fromKind == req.toKind)
                return ERR_FAILED;
            if (ServerData.Row("ItemConfig", req.fromKind) == null || ServerData.Row("ItemConfig", req.toKind) == null)
                return ERR_UNKNOWN;
            if (p.items.GetValueOrDefault(req.fromKind) < amount)
                return ERR_NOT_ENOUGH;
            Give(s, new[] { new KeyValuePair<int, int>(req.fromKind, -amount) });
            ChangeSoulInfo trade = new ChangeSoulInfo { uid = p.uid, username = p.name, fromKind = req.fromKind, toKind = req.toKind, startTime = PlayerStore.Now() };
            trade.totalCount = trade.remainCount = amount / once;
            guild.trades.Add(trade);
            PushTrade(guild, trade);
            return 0;
        }

        [Request(C2S.C2S_GUILD_CANCEL_CHANGE_SOUL)]
        int GuildCancelTrade(Session s, byte[] payload)
        {
            Guild guild;
            ChangeSoulInfo trade = m_guilds.TryGetValue(s.Player.guildId, out guild) ? guild.trades.Find(t => t.uid == s.Player.uid) : null;
            if (trade == null)
                return ERR_FAILED;
            guild.trades.Remove(trade);
            Give(s, new[] { new KeyValuePair<int, int>(trade.fromKind, trade.remainCount * GlobalValue(GlobalInfo.GLOBAL_TYPE.GUILD_TRADE_SOUL_AMOUNT_ONCE)) });
            trade.remainCount = 0;
            PushTrade(guild, trade);
            return 0;
        }

        // A trade to the members online; remainCount 0 takes it down.
        void PushTrade(Guild guild, ChangeSoulInfo trade)
        {
            S2C_ChangeSoulInfo info = new S2C_ChangeSoulInfo();
            info.changeSoulList = new List<ChangeSoulInfo> { trade };
            foreach (int uid in guild.members)
                Online(uid)?.Send(S2C.S2C_CHANG_SOUL_INFO, info);
        }

        [Request(C2S.C2S_GUILD_START_CHALLENGE)]
        int GuildStartDuel(Session s, byte[] payload)
        {
            int deck = new S2C_CommonIdInfo(payload).id;
            Guild guild;
            if (!m_guilds.TryGetValue(s.Player.guildId, out guild) || guild.duels.ContainsKey(s.Player.uid))
                return ERR_FAILED;
            if (!s.Player.decks.ContainsKey(deck))
                return ERR_UNKNOWN;
            guild.duels[s.Player.uid] = deck;
            PushChat(guild, Post(guild, s.Player, MsgType.MessageTypeCompetition));
            return 0;
        }

        [Request(C2S.C2S_GUILD_CANCEL_CHALLENGE)]
        int GuildCancelDuel(Session s, byte[] payload)
        {
            Guild guild;
            return m_guilds.TryGetValue(s.Player.guildId, out guild) && EndDuel(guild, s.Player.uid) ? 0 : ERR_FAILED;
        }

        // The member who posted the duel must be online; both fight with their decks.
        [Request(C2S.C2S_GUILD_CHALLENGE)]
        int GuildDuel(Session s, byte[] payload)
        {
            C2S_GuildChallenge req = new C2S_GuildChallenge(payload);
            Player p = s.Player;
            Session o = Online(req.uid);
            Guild guild;
            int index;
            tcgNetwork.GroupCardInfo mine, theirs = null;
            if (!m_guilds.TryGetValue(p.guildId, out guild) || req.uid == p.uid || o == null || !guild.duels.TryGetValue(req.uid, out index)
                || !o.Player.decks.TryGetValue(index, out theirs))
                return ERR_FAILED;
            if (!p.decks.TryGetValue(req.groupCardId, out mine))
                return ERR_UNKNOWN;
            EndDuel(guild, req.uid);
            BattleServer.Room room = Battle.Open((int)BATTLE_TYPE.BATTLE_FRIEND, 0, DeckSide(o.Player, theirs), DeckSide(p, mine));
            s.Confirm(0);
            SendRoom(o, room);
            SendRoom(s, room);
            return NO_CONFIRM;
        }

        static BattleServer.Side DeckSide(Player p, tcgNetwork.GroupCardInfo deck)
        {
            return BattleServer.NewSide(p.uid, p.name, deck.jobId, deck.cardList.SelectMany(c => Enumerable.Repeat(c.cardId, c.num)));
        }

        bool EndDuel(Guild guild, int uid)
        {
            if (!guild.duels.Remove(uid))
                return false;
            guild.chats.RemoveAll(c => c.rtype == (int)MsgType.MessageTypeCompetition && c.uid == uid);
            PushChat(guild, null, uid);
            return true;
        }

        // The duel's result goes to the guild of the member who posted it.
        void DuelEnded(BattleServer.Room room, int star)
        {
            if (room.Type != (int)BATTLE_TYPE.BATTLE_FRIEND)
                return;
            lock (m_players)
            {
                Player p = m_players.ByUid(room.Sides[0].uid), opp = m_players.ByUid(room.Sides[1].uid);
                Guild guild;
                if (!m_guilds.TryGetValue(p.guildId, out guild))
                    return;
                GuildInteractiveInfo chat = Post(guild, p, MsgType.MessageTypeCompResult);
                chat.oppUid = opp.uid;
                chat.oppUsername = opp.name;
                chat.winner = room.Winner;
                PushChat(guild, chat);
            }
        }

        static void NewBoss(Guild guild)
        {
            foreach (JsonElement row in ServerData.Rows("GuildBossIdConfig").Take(1))
            {
                guild.bossId = ServerData.Int(row, "BossId");
                guild.bossHp = ServerData.Int(row, "BossHp");
            }
        }

        [Request(C2S.C2S_GUILD_PVE_INFO)]
        int GuildPveInfo(Session s, byte[] payload)
        {
            Guild guild;
            S2C_GuildPveBossInfo info = new S2C_GuildPveBossInfo();
            info.bossId = 0;
            if (m_guilds.TryGetValue(s.Player.guildId, out guild))
            {
                info.bossId = guild.bossId;
                info.bossHp = guild.bossHp;
                info.bossCount = guild.bossCount;
            }
            s.Send(S2C.S2C_GUILD_PVE_INFO, info);
            return 0;
        }

        [Request(C2S.C2S_GUILD_START_PVE)]
        int GuildBossFight(Session s, byte[] payload)
        {
            Player p = s.Player;
            Guild guild;
            if (!m_guilds.TryGetValue(p.guildId, out guild) || !p.decks.ContainsKey(new S2C_CommonIdInfo(payload).id))
                return ERR_UNKNOWN;
            JsonElement? row = ServerData.Row("GuildPveConfig", guild.bossCount + 1);
            if (row == null || guild.bossHp <= 0)
                return ERR_FAILED;
            int need = ServerData.Int(row.Value, "Need1"), needNum = ServerData.Int(row.Value, "NeedNum1");
            if (needNum > (need == ID_RMB ? p.rmb : need == ID_GOLD ? p.gold : need == ID_TICKET ? p.ticket : p.items.GetValueOrDefault(need)))
                return ERR_NOT_ENOUGH;
            List<KeyValuePair<int, int>> goods = new List<KeyValuePair<int, int>> { new KeyValuePair<int, int>(need, -needNum) };
            for (int i = 1; i <= 3; i++)
                if (ServerData.Int(row.Value, "Reward" + i) > 0)
                    goods.Add(new KeyValuePair<int, int>(ServerData.Int(row.Value, "Reward" + i), ServerData.Int(row.Value, "RewardNum" + i)));
            Give(s, goods);
            guild.bossCount++;
            guild.bossHp = System.Math.Max(0, guild.bossHp - ServerData.Int(row.Value, "BossHp"));
            p.guildScore += ServerData.Int(row.Value, "RewardNum1");
            return 0;
        }

        [Request(C2S.C2S_GUILD_SHOP_BUY)]
        int GuildShopBuy(Session s, byte[] payload)
        {
            Player p = s.Player;
            Guild guild;
            JsonElement? row = ServerData.Row("GuildShopItemConfig", new S2C_CommonIdInfo(payload).id);
            if (row == null)
                return ERR_UNKNOWN;
            if (!m_guilds.TryGetValue(p.guildId, out guild) || guild.lv < ServerData.Int(row.Value, "GuildLv"))
                return ERR_FAILED;
            int cost = ServerData.Int(row.Value, "CostNum");
            if (p.items.GetValueOrDefault(GUILD_COIN) < cost)
                return ERR_NOT_ENOUGH;
            Give(s, new[] { new KeyValuePair<int, int>(GUILD_COIN, -cost), new KeyValuePair<int, int>(ServerData.Int(row.Value, "ItemID"), ServerData.Int(row.Value, "ItemNum")) });
            return 0;
        }
    }
}

// The stand-in game server: guilds, in memory: the recommended list and the search, create (its
// price is GlobalConfig GUILD_CREATE_CONSUME, in diamonds; the creator leads it), view, join (up to
// GUILD_MEMBER_MAX, from the rank the guild asks; with recruiting closed a join waits for a manager
// to take it), leave, the chat that goes to every member online and the guild at login. A member's
// rank (GuildDetailModule.Authority) decides what he may do, as the guild screens show it: the
// leader promotes, demotes and hands over the lead; managers and the leader kick plain members,
// take newcomers and set the notice, the rank asked and the icon.
using System.Collections.Generic;
using System.Linq;
using tcgNetwork;
using C2S = Packet.PacketTypeC2S;
using S2C = Packet.PacketTypeS2C;

namespace GameServer
{
    public class Guild
    {
        public int id, icon, lv = 1, exp, qq, needStair, autoJoin = 1, leader;
        public string name, notice = string.Empty;
        // Uids of the members (the managers among them), and of the players asking to join.
        public readonly List<int> members = new List<int>(), managers = new List<int>(), applies = new List<int>();
        public readonly List<GuildInteractiveInfo> chats = new List<GuildInteractiveInfo>();
        // GuildPlay.cs: the chat's last entry index, the decks shared by entry index, the open duels
        // (uid -> deck index), the soul trades, the boss (a GuildBossIdConfig row), its life left
        // and the fights made against it.
        public int lastIndex, bossId, bossHp, bossCount;
        public readonly Dictionary<int, tcgNetwork.GroupCardInfo> decks = new Dictionary<int, tcgNetwork.GroupCardInfo>();
        public readonly Dictionary<int, int> duels = new Dictionary<int, int>();
        public readonly List<ChangeSoulInfo> trades = new List<ChangeSoulInfo>();
    }

    public partial class GateServer
    {
        // A request the member's rank in his guild does not allow.
        public const int ERR_RANK = 5;
        const int MEMBER = (int)TCG.GuildDetailModule.Authority.Member, MANAGER = (int)TCG.GuildDetailModule.Authority.Manager,
            MASTER = (int)TCG.GuildDetailModule.Authority.Master;

        readonly Dictionary<int, Guild> m_guilds = new Dictionary<int, Guild>();

        public Dictionary<int, Guild> Guilds { get { return m_guilds; } }

        [Request(C2S.C2S_GUILD_RECOMMEND)]
        int GuildRecommend(Session s, byte[] payload)
        {
            return SendGuilds(s, m_guilds.Values.Where(g => g.id != s.Player.guildId));
        }

        [Request(C2S.C2S_GUILD_SEARCH)]
        int GuildSearch(Session s, byte[] payload)
        {
            string str = new C2S_CommonStrInfo(payload).str;
            return SendGuilds(s, m_guilds.Values.Where(g => g.name.Contains(str)));
        }

        int SendGuilds(Session s, IEnumerable<Guild> guilds)
        {
            S2C_SearchGuildInfo info = new S2C_SearchGuildInfo();
            info.guilds = guilds.Select(g =>
            {
                GuildBaseInfo b = new GuildBaseInfo();
                b.guildId = g.id;
                b.guildName = g.name;
                b.lv = g.lv;
                b.memberCount = g.members.Count;
                b.guildImage = g.icon;
                return b;
            }).ToList();
            s.Send(S2C.S2C_SEARCH_GUILD_INFO, info);
            return 0;
        }

        [Request(C2S.C2S_GUILD_CREATE)]
        int GuildCreate(Session s, byte[] payload)
        {
            C2S_GuildCreate req = new C2S_GuildCreate(payload);
            Player p = s.Player;
            int price = GlobalValue(GlobalInfo.GLOBAL_TYPE.GUILD_CREATE_CONSUME);
            if (p.guildId != 0 || string.IsNullOrEmpty(req.guildName))
                return ERR_FAILED;
            if (m_guilds.Values.Any(g => g.name == req.guildName))
                return ERR_NAME_USED;
            if (p.rmb < price)
                return ERR_NOT_ENOUGH;
            p.rmb -= price;
            s.Send(S2C.S2C_LOGIN_CHAR_INFO, CharInfo(p));
            Guild guild = new Guild { id = m_guilds.Keys.DefaultIfEmpty(0).Max() + 1, name = req.guildName, icon = req.icon, leader = p.uid, needStair = MinStair() };
            NewBoss(guild);
            int.TryParse(req.qq, out guild.qq);
            m_guilds[guild.id] = guild;
            return Join(s.Player, guild);
        }

        [Request(C2S.C2S_GUILD_JOIN)]
        int GuildJoin(Session s, byte[] payload)
        {
            Guild guild;
            if (!m_guilds.TryGetValue(new S2C_CommonIdInfo(payload).id, out guild))
                return ERR_UNKNOWN;
            if (s.Player.guildId != 0 || guild.members.Count >= GlobalValue(GlobalInfo.GLOBAL_TYPE.GUILD_MEMBER_MAX))
                return ERR_FAILED;
            if (System.Math.Max(s.Player.stair, MinStair()) < guild.needStair)
                return ERR_RANK;
            if (guild.autoJoin != 0)
                return Join(s.Player, guild);
            if (!guild.applies.Contains(s.Player.uid))
                guild.applies.Add(s.Player.uid);
            foreach (int uid in guild.members.Where(uid => Power(guild, uid) >= MANAGER))
                Online(uid)?.Send(S2C.S2C_APPLY_INFO, new S2C_BlankInfo());
            return 0;
        }

        [Request(C2S.C2S_GUILD_VIEW_APPLY)]
        int GuildViewApply(Session s, byte[] payload)
        {
            Guild guild = Ranked(s, MANAGER);
            if (guild == null)
                return ERR_RANK;
            S2C_GuildViewApply info = new S2C_GuildViewApply();
            info.applyList = guild.applies.Select(uid =>
            {
                Player p = m_players.ByUid(uid);
                return new GuildApply { uid = p.uid, username = p.name, lv = p.lv, stair = p.stair, stairScore = p.stairScore, star = p.star };
            }).ToList();
            s.Send(S2C.S2C_GUILD_VIEW_APPLY, info);
            return 0;
        }

        // agree 1 takes the player in (if he has no guild by now), 0 turns him away.
        [Request(C2S.C2S_GUILD_JOIN_APPLY)]
        int GuildJoinApply(Session s, byte[] payload)
        {
            C2S_GuildJoinApply req = new C2S_GuildJoinApply(payload);
            Guild guild = Ranked(s, MANAGER);
            if (guild == null)
                return ERR_RANK;
            if (!guild.applies.Remove(req.uid))
                return ERR_UNKNOWN;
            Player p = m_players.ByUid(req.uid);
            return req.agree == 0 || p.guildId != 0 ? 0 : Join(p, guild);
        }

        [Request(C2S.C2S_GUILD_EXIT)]
        int GuildExit(Session s, byte[] payload)
        {
            Guild guild;
            if (!m_guilds.TryGetValue(s.Player.guildId, out guild))
                return ERR_FAILED;
            Leave(guild, s.Player);
            return 0;
        }

        // A plain member only; he is told he has no guild.
        [Request(C2S.C2S_GUILD_DELETE)]
        int GuildKick(Session s, byte[] payload)
        {
            int uid = new S2C_CommonIdInfo(payload).id;
            Guild guild = Ranked(s, MANAGER);
            if (guild == null || !guild.members.Contains(uid) || Power(guild, uid) != MEMBER)
                return ERR_RANK;
            Leave(guild, m_players.ByUid(uid));
            Online(uid)?.Send(S2C.S2C_GUILD_INFO, new S2C_GuildInfo { guildId = 0, guildName = string.Empty });
            return 0;
        }

        // The old leader becomes a plain member.
        [Request(C2S.C2S_GUILD_GIVE_CHAIRMAN)]
        int GuildGiveChairman(Session s, byte[] payload)
        {
            int uid = new S2C_CommonIdInfo(payload).id;
            Guild guild = Ranked(s, MASTER);
            if (guild == null || !guild.members.Contains(uid) || uid == s.Player.uid)
                return ERR_RANK;
            guild.leader = uid;
            guild.managers.Remove(uid);
            PushMembers(guild);
            return 0;
        }

        // Up to GuildDetailModule.MAX_MANAGER_NUM managers.
        [Request(C2S.C2S_GUILD_UPGRADE)]
        int GuildUpgrade(Session s, byte[] payload)
        {
            int uid = new S2C_CommonIdInfo(payload).id;
            Guild guild = Ranked(s, MASTER);
            if (guild == null || !guild.members.Contains(uid) || Power(guild, uid) != MEMBER || guild.managers.Count >= TCG.GuildDetailModule.MAX_MANAGER_NUM)
                return ERR_RANK;
            guild.managers.Add(uid);
            PushMembers(guild);
            return 0;
        }

        [Request(C2S.C2S_GUILD_DOWNGRADE)]
        int GuildDowngrade(Session s, byte[] payload)
        {
            Guild guild = Ranked(s, MASTER);
            if (guild == null || !guild.managers.Remove(new S2C_CommonIdInfo(payload).id))
                return ERR_RANK;
            PushMembers(guild);
            return 0;
        }

        // qq is the number typed, empty for none.
        [Request(C2S.C2S_GUILD_CHANGE_QQ_NOTICE)]
        int GuildNotice(Session s, byte[] payload)
        {
            C2S_GuildQqNotice req = new C2S_GuildQqNotice(payload);
            Guild guild = Ranked(s, MANAGER);
            if (guild == null)
                return ERR_RANK;
            guild.notice = req.notice;
            int.TryParse(req.qq, out guild.qq);
            PushMembers(guild);
            return 0;
        }

        [Request(C2S.C2S_GUILD_CHANGE_NEED_STAIR)]
        int GuildNeedStair(Session s, byte[] payload)
        {
            C2S_GuildJoinCondition req = new C2S_GuildJoinCondition(payload);
            Guild guild = Ranked(s, MANAGER);
            if (guild == null)
                return ERR_RANK;
            guild.needStair = req.stair;
            guild.autoJoin = req.canAutoJoin;
            PushMembers(guild);
            return 0;
        }

        // A GuildIconConfig row, or 0 for the first letter of the name.
        [Request(C2S.C2S_GUILD_CHANGE_IMAGE)]
        int GuildImage(Session s, byte[] payload)
        {
            int id = new S2C_CommonIdInfo(payload).id;
            Guild guild = Ranked(s, MANAGER);
            if (guild == null)
                return ERR_RANK;
            if (id != 0 && ServerData.Row("GuildIconConfig", id) == null)
                return ERR_UNKNOWN;
            guild.icon = id;
            PushMembers(guild);
            return 0;
        }

        // The player's guild when his rank there is at least that one, else null.
        Guild Ranked(Session s, int power)
        {
            Guild guild;
            return m_guilds.TryGetValue(s.Player.guildId, out guild) && Power(guild, s.Player.uid) >= power ? guild : null;
        }

        static int Power(Guild guild, int uid)
        {
            return uid == guild.leader ? MASTER : guild.managers.Contains(uid) ? MANAGER : MEMBER;
        }

        // The lead goes to the longest-standing member; the last one out closes the guild.
        void Leave(Guild guild, Player p)
        {
            guild.members.Remove(p.uid);
            guild.managers.Remove(p.uid);
            p.guildId = 0;
            if (guild.leader == p.uid)
            {
                guild.leader = guild.members.FirstOrDefault();
                guild.managers.Remove(guild.leader);
            }
            if (guild.members.Count == 0)
                m_guilds.Remove(guild.id);
            PushMembers(guild);
        }

        // The members online see the guild as it is now.
        void PushMembers(Guild guild)
        {
            foreach (int uid in guild.members)
                Online(uid)?.Send(S2C.S2C_WATCH_GUILD_INFO, WatchGuild(guild));
        }

        // The members online already see the newcomer in the member list.
        int Join(Player p, Guild guild)
        {
            guild.members.Add(p.uid);
            p.guildId = guild.id;
            Session s = Online(p.uid);
            if (s != null)
                PushGuild(s);
            foreach (int uid in guild.members.Where(uid => uid != p.uid))
                Online(uid)?.Send(S2C.S2C_WATCH_GUILD_INFO, WatchGuild(guild));
            return 0;
        }

        [Request(C2S.C2S_GUILD_WATCH)]
        int GuildWatch(Session s, byte[] payload)
        {
            Guild guild;
            if (!m_guilds.TryGetValue(new S2C_CommonIdInfo(payload).id, out guild))
                return ERR_UNKNOWN;
            s.Send(S2C.S2C_WATCH_GUILD_INFO, WatchGuild(guild));
            return 0;
        }

        S2C_WatchGuildInfo WatchGuild(Guild guild)
        {
            S2C_WatchGuildInfo info = new S2C_WatchGuildInfo();
            info.guildId = guild.id;
            info.guildName = guild.name;
            info.guildImage = guild.icon;
            info.lv = guild.lv;
            info.qq = guild.qq;
            info.notice = guild.notice;
            info.exp = guild.exp;
            info.needStair = guild.needStair;
            info.canAutoJoin = guild.autoJoin;
            info.members = guild.members.Select(uid =>
            {
                Player p = m_players.ByUid(uid);
                GuildMemberInfo m = new GuildMemberInfo();
                m.uid = p.uid;
                m.username = p.name;
                m.icon = p.icon;
                m.lv = p.lv;
                m.stair = p.stair;
                m.stairScore = p.stairScore;
                m.power = Power(guild, uid);
                m.guildScore = p.guildScore;
                return m;
            }).ToList();
            return info;
        }

        [Request(C2S.C2S_GUILD_CHAT)]
        int GuildChat(Session s, byte[] payload)
        {
            Guild guild;
            if (!m_guilds.TryGetValue(s.Player.guildId, out guild))
                return ERR_FAILED;
            GuildInteractiveInfo chat = Post(guild, s.Player, MsgType.MessageTypeText);
            chat.chat = new C2S_CommonStrInfo(payload).str;
            PushChat(guild, chat);
            return 0;
        }

        // A new entry of the player's in the guild's chat.
        static GuildInteractiveInfo Post(Guild guild, Player p, MsgType type)
        {
            GuildInteractiveInfo chat = new GuildInteractiveInfo();
            chat.guildInfoIndex = ++guild.lastIndex;
            chat.rtype = (int)type;
            chat.uid = p.uid;
            chat.username = p.name;
            chat.icon = p.icon;
            chat.stair = p.stair;
            chat.stairScore = p.stairScore;
            chat.chatTime = PlayerStore.Now();
            guild.chats.Add(chat);
            return chat;
        }

        // The new entry, or the duel of that uid taken down, to the members online.
        void PushChat(Guild guild, GuildInteractiveInfo chat, int removed = 0)
        {
            S2C_GuildInteractiveInfo info = new S2C_GuildInteractiveInfo();
            if (chat != null)
                info.info = new List<GuildInteractiveInfo> { chat };
            if (removed != 0)
                info.removeList = new List<int> { removed };
            foreach (int uid in guild.members)
                Online(uid)?.Send(S2C.S2C_GUILD_INTERACTIVE_INFO, info);
        }

        // The player's guild and its chat so far.
        [LoginPush]
        void PushGuild(Session s)
        {
            Guild guild;
            if (!m_guilds.TryGetValue(s.Player.guildId, out guild))
                return;
            S2C_GuildInfo info = new S2C_GuildInfo();
            info.guildId = guild.id;
            info.guildName = guild.name;
            s.Send(S2C.S2C_GUILD_INFO, info);
            S2C_GuildInteractiveInfo chats = new S2C_GuildInteractiveInfo();
            chats.info = guild.chats;
            s.Send(S2C.S2C_GUILD_INTERACTIVE_INFO, chats);
            S2C_ChangeSoulInfo trades = new S2C_ChangeSoulInfo();
            trades.changeSoulList = guild.trades;
            s.Send(S2C.S2C_CHANG_SOUL_INFO, trades);
        }

        static int GlobalValue(GlobalInfo.GLOBAL_TYPE type)
        {
            return ServerData.Row("GlobalConfig", (int)type) is System.Text.Json.JsonElement row ? ServerData.Int(row, "Value") : 0;
        }
    }
}

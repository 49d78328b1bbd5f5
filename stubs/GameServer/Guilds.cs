// The stand-in game server: guilds, in memory: the recommended list and the search, create (its
// price is GlobalConfig GUILD_CREATE_CONSUME, in diamonds), view, join (up to GUILD_MEMBER_MAX),
// the chat that goes to every member online, the guild boss (none) and the guild at login.
using System.Collections.Generic;
using System.Linq;
using tcgNetwork;
using C2S = Packet.PacketTypeC2S;
using S2C = Packet.PacketTypeS2C;

namespace GameServer
{
    public class Guild
    {
        public int id, icon, lv = 1, qq;
        public string name, notice = string.Empty;
        public readonly List<int> members = new List<int>();
        public readonly List<GuildInteractiveInfo> chats = new List<GuildInteractiveInfo>();
    }

    public partial class GateServer
    {
        readonly Dictionary<int, Guild> m_guilds = new Dictionary<int, Guild>();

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
            Guild guild = new Guild { id = m_guilds.Count + 1, name = req.guildName, icon = req.icon };
            int.TryParse(req.qq, out guild.qq);
            m_guilds[guild.id] = guild;
            return Join(s, guild);
        }

        [Request(C2S.C2S_GUILD_JOIN)]
        int GuildJoin(Session s, byte[] payload)
        {
            Guild guild;
            if (!m_guilds.TryGetValue(new S2C_CommonIdInfo(payload).id, out guild))
                return ERR_UNKNOWN;
            if (s.Player.guildId != 0 || guild.members.Count >= GlobalValue(GlobalInfo.GLOBAL_TYPE.GUILD_MEMBER_MAX))
                return ERR_FAILED;
            return Join(s, guild);
        }

        // The members online already see the newcomer in the member list.
        int Join(Session s, Guild guild)
        {
            guild.members.Add(s.Player.uid);
            s.Player.guildId = guild.id;
            PushGuild(s);
            foreach (int uid in guild.members.Where(uid => uid != s.Player.uid))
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
            GuildInteractiveInfo chat = new GuildInteractiveInfo();
            chat.guildInfoIndex = guild.chats.Count + 1;
            chat.rtype = (int)MsgType.MessageTypeText;
            chat.uid = s.Player.uid;
            chat.username = s.Player.name;
            chat.icon = s.Player.icon;
            chat.stair = s.Player.stair;
            chat.stairScore = s.Player.stairScore;
            chat.chat = new C2S_CommonStrInfo(payload).str;
            chat.chatTime = PlayerStore.Now();
            guild.chats.Add(chat);
            S2C_GuildInteractiveInfo info = new S2C_GuildInteractiveInfo();
            info.info = new List<GuildInteractiveInfo> { chat };
            foreach (int uid in guild.members)
                Online(uid)?.Send(S2C.S2C_GUILD_INTERACTIVE_INFO, info);
            return 0;
        }

        // No guild boss is up.
        [Request(C2S.C2S_GUILD_PVE_INFO)]
        int GuildPveInfo(Session s, byte[] payload)
        {
            S2C_GuildPveBossInfo info = new S2C_GuildPveBossInfo();
            info.bossId = 0;
            s.Send(S2C.S2C_GUILD_PVE_INFO, info);
            return 0;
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
        }

        static int GlobalValue(GlobalInfo.GLOBAL_TYPE type)
        {
            return ServerData.Row("GlobalConfig", (int)type) is System.Text.Json.JsonElement row ? ServerData.Int(row, "Value") : 0;
        }
    }
}

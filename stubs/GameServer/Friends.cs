// The stand-in game server: C2S_FRIEND_INFO, by its action (NetSender.FRIEND_ACTION), the friend
// list at login and C2S_WATCH_FRIEND (a player's ladder place, best arena run, heroes and guild).
using System.Collections.Generic;
using System.Linq;
using tcgNetwork;
using C2S = Packet.PacketTypeC2S;
using S2C = Packet.PacketTypeS2C;

namespace GameServer
{
    public partial class GateServer
    {
        [Request(C2S.C2S_FRIEND_INFO)]
        int FriendInfo(Session s, byte[] payload)
        {
            C2S_FriendInfo req = new C2S_FriendInfo(payload);
            Player p = s.Player, other = m_players.ByUid(req.uid);
            switch ((NetSender.FRIEND_ACTION)req.action)
            {
                // The server already knows a player online; the status the client sends is stored.
                case NetSender.FRIEND_ACTION.CHANGE_STATUS:
                    s.Player.status = req.status;
                    return 0;
                // The name is in chat; the named player gets the request.
                case NetSender.FRIEND_ACTION.ADD:
                    other = string.IsNullOrEmpty(req.chat) ? null : m_players.ByName(req.chat);
                    if (other == null || other == p)
                        return ERR_UNKNOWN;
                    if (p.friends.Contains(other.uid))
                        return ERR_FAILED;
                    if (!other.applies.Contains(p.uid))
                        other.applies.Add(p.uid);
                    S2C_FriendInfo apply = new S2C_FriendInfo();
                    apply.applyList = new List<Apply> { Apply(p) };
                    Online(other.uid)?.Send(S2C.S2C_FRIEND_INFO, apply);
                    return 0;
                // Status 1 accepts, else the request is refused.
                case NetSender.FRIEND_ACTION.ACCEPT:
                    if (other == null || !p.applies.Remove(other.uid))
                        return ERR_UNKNOWN;
                    if (req.status == 1 && !p.friends.Contains(other.uid))
                    {
                        p.friends.Add(other.uid);
                        other.friends.Add(p.uid);
                        PushFriends(p, other);
                        PushFriends(other, p);
                    }
                    return 0;
                case NetSender.FRIEND_ACTION.DELETE:
                    if (other == null || !p.friends.Remove(other.uid))
                        return ERR_UNKNOWN;
                    other.friends.Remove(p.uid);
                    PushRemove(p, other.uid);
                    PushRemove(other, p.uid);
                    return 0;
                case NetSender.FRIEND_ACTION.CHAT:
                    if (other == null || !p.friends.Contains(other.uid) || Online(other.uid) == null)
                        return ERR_UNKNOWN;
                    S2C_ChatInfo chat = new S2C_ChatInfo();
                    chat.fromUid = p.uid;
                    chat.name = p.name;
                    chat.message = req.chat;
                    Online(other.uid).Send(S2C.S2C_CHAT_INFO, chat);
                    return 0;
                case NetSender.FRIEND_ACTION.GET_STATUS:
                    foreach (int uid in p.friends)
                    {
                        FriendStatus st = new FriendStatus();
                        st.uid = uid;
                        st.status = Status(m_players.ByUid(uid));
                        s.Send(S2C.S2C_FRIEND_STATUE, st);
                    }
                    return 0;
                default:
                    return ERR_FAILED;
            }
        }
    
        // The player is online from the login; the friends and requests come as the whole list.
        [LoginPush]
        void PushFriendList(Session s)
        {
            s.Player.status = (int)GameDefine.UserStatus.ONLINE;
            S2C_FriendInfo info = new S2C_FriendInfo();
            info.bInit = 1;
            info.friends = s.Player.friends.Select(uid => Friend(m_players.ByUid(uid))).ToList();
            info.applyList = s.Player.applies.Select(uid => Apply(m_players.ByUid(uid))).ToList();
            s.Send(S2C.S2C_FRIEND_INFO, info);
        }

        [Request(C2S.C2S_WATCH_FRIEND)]
        int WatchFriend(Session s, byte[] payload)
        {
            Player p = m_players.ByUid(new S2C_CommonIdInfo(payload).id);
            if (p == null)
                return ERR_UNKNOWN;
            S2C_WatchInfo info = new S2C_WatchInfo();
            info.stair = p.stair;
            info.star = p.star;
            info.stairScore = p.stairScore;
            info.bestWin = p.arenaBestWin;
            // The heroes he plays: those of his decks.
            info.heroIdList = p.decks.Values.Select(d => d.jobId).Distinct().ToList();
            Guild g;
            info.guildName = m_guilds.TryGetValue(p.guildId, out g) ? g.name : string.Empty;
            s.Send(S2C.S2C_WATCH_FRIEND, info);
            return 0;
        }

        int Status(Player p)
        {
            return Online(p.uid) == null ? (int)GameDefine.UserStatus.OFFLINE : p.status;
        }

        void PushFriends(Player to, Player friend)
        {
            S2C_FriendInfo info = new S2C_FriendInfo();
            info.friends = new List<Friend> { Friend(friend) };
            Online(to.uid)?.Send(S2C.S2C_FRIEND_INFO, info);
        }

        void PushRemove(Player to, int uid)
        {
            S2C_FriendInfo info = new S2C_FriendInfo();
            info.removeList = new List<int> { uid };
            Online(to.uid)?.Send(S2C.S2C_FRIEND_INFO, info);
        }

        Friend Friend(Player p)
        {
            Friend f = new Friend();
            f.uid = p.uid;
            f.username = p.name;
            f.lv = p.lv;
            f.status = Status(p);
            f.icon = p.icon;
            f.stair = p.stair;
            f.stairScore = p.stairScore;
            return f;
        }

        static Apply Apply(Player p)
        {
            Apply a = new Apply();
            a.uid = p.uid;
            a.username = p.name;
            a.stair = p.stair;
            a.stairScore = p.stairScore;
            return a;
        }
    }
}

// The stand-in game server: the gate TCP port. It checks C2S_LOGIN against the key /login issued,
// pushes the player's state ([LoginPush] methods) and S2C_LOGIN_END, then serves each request by the
// [Request] method of its C2S code, which changes the player's state and pushes what the client's
// handlers read; the code it returns goes back as S2C_CONFIRM{msgHead, code}.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading.Tasks;
using tcgNetwork;
using C2S = Packet.PacketTypeC2S;
using S2C = Packet.PacketTypeS2C;

namespace GameServer
{
    // Marks a GateServer method (int M(Session s, byte[] payload)) that serves one C2S code.
    [AttributeUsage(AttributeTargets.Method)]
    public class RequestAttribute : Attribute
    {
        public readonly C2S Type;
        public RequestAttribute(C2S type) { Type = type; }
    }

    // Marks a GateServer method (void M(Session s)) that pushes part of the player's state at login,
    // in the order of Order, before S2C_LOGIN_END.
    [AttributeUsage(AttributeTargets.Method)]
    public class LoginPushAttribute : Attribute
    {
        public readonly int Order;
        public LoginPushAttribute(int order = 100) { Order = order; }
    }

    // One logged-in client: its socket, its player and the request being served.
    public class Session
    {
        public PacketConnection Conn;
        public Player Player;
        public int Request;

        public void Send(S2C type, IProto message) { Conn.Send((int)type, Request, message); }

        public void Confirm(int code) { Send(S2C.S2C_CONFIRM, GateServer.Confirm(Request, code)); }
    }

    public partial class GateServer
    {
        // A [Request] method returns this when it has sent its own S2C_CONFIRM (or none is due).
        public const int NO_CONFIRM = int.MinValue;
        // Codes with an ErrorConfig row: a request the stand-in can't meet, an unknown id or name,
        // too little of a currency or material.
        public const int ERR_FAILED = 1, ERR_UNKNOWN = 2, ERR_NOT_ENOUGH = 3, ERR_NAME_USED = 4;
        // The client's PlayerNet.CONNET_STATE.
        const int ERROR_NONE = 0, ERROR_TOKEN = 2, ERROR_VERSION = 3;

        delegate int Handler(Session s, byte[] payload);

        readonly PlayerStore m_players;
        readonly TcpListener m_listener;
        readonly Dictionary<C2S, Handler> m_handlers = new Dictionary<C2S, Handler>();
        readonly List<Action<Session>> m_loginPushes = new List<Action<Session>>();
        // The sessions of the players online, by uid: pushes to another player go through it.
        readonly ConcurrentDictionary<int, Session> m_online = new ConcurrentDictionary<int, Session>();

        public GateServer(PlayerStore players, int port)
        {
            m_players = players;
            m_listener = new TcpListener(IPAddress.Parse(Program.HOST), port);
            const BindingFlags all = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
            foreach (MethodInfo m in GetType().GetMethods(all))
            {
                RequestAttribute req = m.GetCustomAttribute<RequestAttribute>();
                if (req != null)
                    m_handlers[req.Type] = (Handler)m.CreateDelegate(typeof(Handler), m.IsStatic ? null : this);
            }
            foreach (MethodInfo m in GetType().GetMethods(all).Where(m => m.GetCustomAttribute<LoginPushAttribute>() != null)
                .OrderBy(m => m.GetCustomAttribute<LoginPushAttribute>().Order).ThenBy(m => m.Name))
                m_loginPushes.Add((Action<Session>)m.CreateDelegate(typeof(Action<Session>), m.IsStatic ? null : this));
        }

        public PlayerStore Players { get { return m_players; } }

        public void Start()
        {
            m_listener.Start();
            Task.Run(async () =>
            {
                while (true)
                {
                    TcpClient client = await m_listener.AcceptTcpClientAsync();
                    _ = Task.Run(() => Serve(new PacketConnection(client)));
                }
            });
        }

        // The session of that player if online, else null.
        public Session Online(int uid)
        {
            Session s;
            return m_online.TryGetValue(uid, out s) ? s : null;
        }

        void Serve(PacketConnection conn)
        {
            string name = conn.Name;
            Program.Log("gate: " + name + " connected");
            Session s = new Session { Conn = conn };
            try
            {
                int type, counter;
                byte[] payload;
                while (conn.Read(out type, out counter, out payload))
                {
                    s.Request = type;
                    Handler handler;
                    if (type == (int)C2S.C2S_LOGIN)
                        s.Player = Login(s, new PlatformUser(payload));
                    else if (type == (int)C2S.C2S_SERVER_TIME || type == (int)C2S.C2S_HEART_INFO)
                    {
                        s.Send(S2C.S2C_SERVER_TIME, ServerTime());
                        s.Confirm(0);
                    }
                    else if (s.Player == null)
                        Program.Log("gate: request " + type + " before login");
                    else if (!m_handlers.TryGetValue((C2S)type, out handler))
                        Program.Log("gate: request " + type + " not served by this stand-in");
                    else
                    {
                        int code;
                        lock (m_players)
                            code = handler(s, payload);
                        Program.Log("gate: uid " + s.Player.uid + " " + (C2S)type + " -> " + (code == NO_CONFIRM ? "sent" : code.ToString()));
                        if (code != NO_CONFIRM)
                            s.Confirm(code);
                    }
                }
            }
            catch (Exception e)
            {
                Program.Log("gate: " + name + " " + e.GetType().Name + ": " + e.Message);
            }
            if (s.Player != null)
                m_online.TryRemove(new KeyValuePair<int, Session>(s.Player.uid, s));
            Program.Log("gate: " + name + " closed");
            conn.Dispose();
        }

        // The uid and key must be the pair /login issued; the client's version must be the served one or newer.
        Player Login(Session s, PlatformUser user)
        {
            LoginReturn ret = new LoginReturn();
            ret.serverTime = PlayerStore.Now();
            Player p = m_players.Check(user.platformUid, user.key);
            if (p == null)
                ret.errCode = ERROR_TOKEN;
            else if (user.version < m_players.VersionCode)
                ret.errCode = ERROR_VERSION;
            if (ret.errCode != ERROR_NONE)
            {
                Program.Log("gate: login uid " + user.platformUid + " refused, errCode " + ret.errCode);
                s.Send(S2C.S2C_LOGIN_END, ret);
                return null;
            }

            s.Player = p;
            lock (m_players)
            {
                p.logins++;
                foreach (Action<Session> push in m_loginPushes)
                    push(s);
            }
            m_online[p.uid] = s;
            ret.errCode = ERROR_NONE;
            ret.bFirst = p.logins == 1 ? 1 : 0;
            s.Send(S2C.S2C_LOGIN_END, ret);
            Program.Log("gate: uid " + p.uid + " logged in");
            return p;
        }

        [LoginPush(0)]
        void PushCharInfo(Session s)
        {
            s.Send(S2C.S2C_LOGIN_CHAR_INFO, CharInfo(s.Player));
            s.Send(S2C.S2C_SERVER_TIME, ServerTime());
        }

        // bInit 1: the client starts the collection from the free cards of its card table, then the owned ones.
        [LoginPush(1)]
        void PushGoods(Session s)
        {
            S2C_OwnCardInfo own = new S2C_OwnCardInfo();
            own.bInit = 1;
            own.cardList = s.Player.cards.Select(kv => Card(kv.Key, kv.Value)).ToList();
            s.Send(S2C.S2C_OWN_CARD_INFO, own);
            S2C_BagInfo bag = new S2C_BagInfo();
            bag.isInit = 1;
            bag.items = s.Player.items.Select(kv => Item(kv.Key, kv.Value)).ToList();
            s.Send(S2C.S2C_BAG_INFO, bag);
        }

        // The stored key/values (C2S_SET_COMMON_PAIR) come back at login.
        [LoginPush]
        void PushCommonPairs(Session s)
        {
            S2C_SetCommonPair pairs = new S2C_SetCommonPair();
            pairs.pairs = s.Player.pairs.Select(kv => { KeyVal k = new KeyVal(); k.key = kv.Key; k.value = kv.Value; return k; }).ToList();
            s.Send(S2C.S2C_COMMON_PAIR, pairs);
        }

        [Request(C2S.C2S_SET_COMMON_PAIR)]
        int SetCommonPair(Session s, byte[] payload)
        {
            KeyVal kv = new KeyVal(payload);
            s.Player.pairs[kv.key] = kv.value;
            return 0;
        }

        public static S2C_LoginChar CharInfo(Player p)
        {
            S2C_LoginChar info = new S2C_LoginChar();
            info.uid = p.uid;
            info.username = p.name;
            info.lv = p.lv;
            info.exp = p.exp;
            info.gold = p.gold;
            info.rmb = p.rmb;
            info.ticket = p.ticket;
            info.icon = p.icon;
            info.registTime = p.registTime;
            return info;
        }

        public static tcgNetwork.CardInfo Card(int id, int num)
        {
            tcgNetwork.CardInfo c = new tcgNetwork.CardInfo();
            c.cardId = id;
            c.num = num;
            return c;
        }

        public static Item Item(int id, int num)
        {
            Item i = new Item();
            i.itemId = id;
            i.itemNum = num;
            return i;
        }

        // Unix seconds and the zone in hours, as TimeUtility.TimeStamp2DateTime reads them.
        static S2C_ServerTime ServerTime()
        {
            S2C_ServerTime t = new S2C_ServerTime();
            t.serverTime = PlayerStore.Now();
            t.timezone = (int)TimeZoneInfo.Local.GetUtcOffset(DateTime.UtcNow).TotalHours;
            return t;
        }

        public static S2C_ConfirmInfo Confirm(int msgHead, int code)
        {
            S2C_ConfirmInfo c = new S2C_ConfirmInfo();
            c.msgHead = msgHead;
            c.code = code;
            return c;
        }
    }
}

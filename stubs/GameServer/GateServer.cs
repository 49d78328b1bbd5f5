// The stand-in game server: the gate TCP port. It checks C2S_LOGIN against the key /login issued,
// then pushes the player's state and S2C_LOGIN_END; it answers server-time requests and heartbeats.
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using tcgNetwork;

namespace GameServer
{
    public class GateServer
    {
        // Wire codes of the client's Packet.PacketTypeC2S and PacketTypeS2C.
        public const int C2S_LOGIN = 1, C2S_SERVER_TIME = 8, C2S_HEART_INFO = 0xfe;
        public const int S2C_CONFIRM = 1, S2C_LOGIN_END = 2, S2C_LOGIN_CHAR_INFO = 3, S2C_GROUP_CARD_INFO = 4,
            S2C_OWN_CARD_INFO = 5, S2C_SERVER_TIME = 7, S2C_BAG_INFO = 21;
        // The client's PlayerNet.CONNET_STATE.
        const int ERROR_NONE = 0, ERROR_TOKEN = 2, ERROR_VERSION = 3;

        readonly PlayerStore m_players;
        readonly TcpListener m_listener;

        public GateServer(PlayerStore players, int port)
        {
            m_players = players;
            m_listener = new TcpListener(IPAddress.Parse(Program.HOST), port);
        }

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

        void Serve(PacketConnection conn)
        {
            string name = conn.Name;
            Program.Log("gate: " + name + " connected");
            Player player = null;
            try
            {
                int type, counter;
                byte[] payload;
                while (conn.Read(out type, out counter, out payload))
                {
                    if (type == C2S_LOGIN)
                        player = Login(conn, new PlatformUser(payload));
                    else if (type == C2S_SERVER_TIME || type == C2S_HEART_INFO)
                    {
                        conn.Send(S2C_SERVER_TIME, type, ServerTime());
                        conn.Send(S2C_CONFIRM, type, Confirm(type, 0));
                    }
                    else
                        Program.Log("gate: request " + type + (player == null ? " before login" : " not served by this stand-in yet"));
                }
            }
            catch (Exception e)
            {
                Program.Log("gate: " + name + " " + e.GetType().Name + ": " + e.Message);
            }
            Program.Log("gate: " + name + " closed");
            conn.Dispose();
        }

        // The uid and key must be the pair /login issued; the client's version must be the served one or newer.
        Player Login(PacketConnection conn, PlatformUser user)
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
                conn.Send(S2C_LOGIN_END, C2S_LOGIN, ret);
                return null;
            }

            p.logins++;
            conn.Send(S2C_LOGIN_CHAR_INFO, C2S_LOGIN, CharInfo(p));
            conn.Send(S2C_SERVER_TIME, C2S_LOGIN, ServerTime());
            // bInit 1: the client starts the collection from the free cards of its card table.
            S2C_OwnCardInfo own = new S2C_OwnCardInfo();
            own.bInit = 1;
            conn.Send(S2C_OWN_CARD_INFO, C2S_LOGIN, own);
            conn.Send(S2C_GROUP_CARD_INFO, C2S_LOGIN, new S2C_GroupCardInfo());
            S2C_BagInfo bag = new S2C_BagInfo();
            bag.isInit = 1;
            conn.Send(S2C_BAG_INFO, C2S_LOGIN, bag);
            ret.errCode = ERROR_NONE;
            ret.bFirst = p.logins == 1 ? 1 : 0;
            conn.Send(S2C_LOGIN_END, C2S_LOGIN, ret);
            Program.Log("gate: uid " + p.uid + " logged in");
            return p;
        }

        static S2C_LoginChar CharInfo(Player p)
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

// The stand-in game server: the HTTP web API the client calls at start and sign-in (url list,
// version file, resource list, notice, server list, token verify, /login).
using System;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using tcgNetwork;

namespace GameServer
{
    public class WebApi
    {
        // Login results other than 0; the client shows its error 1082 for any of them.
        const int LOGIN_BAD_REQUEST = 1, LOGIN_STALE = 2, LOGIN_SIGN_USED = 3;
        const int SIGN_MAX_AGE = 24 * 3600;

        readonly PlayerStore m_players;
        readonly int m_port, m_gatePort;
        readonly HttpListener m_listener = new HttpListener();

        public WebApi(PlayerStore players, int port, int gatePort)
        {
            m_players = players;
            m_port = port;
            m_gatePort = gatePort;
            m_listener.Prefixes.Add("http://" + Program.HOST + ":" + port + "/");
        }

        string Base { get { return "http://" + Program.HOST + ":" + m_port; } }

        public void Start()
        {
            m_listener.Start();
            Task.Run(async () =>
            {
                while (true)
                {
                    HttpListenerContext ctx = await m_listener.GetContextAsync();
                    _ = Task.Run(() => Serve(ctx));
                }
            });
        }

        void Serve(HttpListenerContext ctx)
        {
            string path = ctx.Request.Url.AbsolutePath;
            NameValueCollection q = ctx.Request.QueryString;
            int status = 200;
            byte[] body;
            try
            {
                switch (path)
                {
                    // Startup.GetUrls: "Name=value" lines split on CRLF; values must hold no '='.
                    case "/urls":
                        body = Text(string.Join("\r\n",
                            "ServersUrl=" + Base + "/servers",
                            "NoticeUrl=" + Base + "/notice",
                            "ClientUpdateUrl=" + Base + "/client/",
                            "RecordListURL=" + Base + "/record/list/",
                            "RecordInfoURL=" + Base + "/record/info/") + "\r\n");
                        break;
                    // GameVersionSystem: ClientUpdateUrl + file, or its fallback urls.pack1 + "download.do?file=".
                    case "/client/v.txt":
                    case "/client/i.lst":
                        body = ClientFile(path.Substring("/client/".Length));
                        break;
                    case "/clientDownload/download.do":
                        body = ClientFile(q["file"]);
                        break;
                    case "/notice":
                        body = Json(Notice());
                        break;
                    case "/servers":
                        body = Json(ServerData.Data.GetProperty("servers").EnumerateArray().Select(s => new { serverWeight = ServerData.Int(s, "serverWeight"),
                            serverPort = m_port, serverId = ServerData.Int(s, "serverId"), serverName = ServerData.Str(s, "serverName"),
                            serverHost = Program.HOST, serverPlayerNum = m_players.Count }));
                        break;
                    // Startup.VerifyToken: result 0 only for a key this server issued to that account.
                    case "/webapi_verify":
                        int accountId;
                        bool known = int.TryParse(q["accountId"], out accountId) && m_players.Check(accountId, q["token"]) != null;
                        body = Json(new { result = known ? 0 : 1 });
                        break;
                    case "/login":
                        body = Login(q).Serialize();
                        break;
                    default:
                        body = Replays.Http(path);
                        break;
                }
            }
            catch (FileNotFoundException)
            {
                status = 404;
                body = Text("not found");
            }
            catch (Exception e)
            {
                status = 500;
                body = Text(e.Message);
            }
            Program.Log("http " + path + " -> " + status);
            ctx.Response.StatusCode = status;
            ctx.Response.ContentLength64 = body.Length;
            ctx.Response.OutputStream.Write(body, 0, body.Length);
            ctx.Response.Close();
        }

        // v.txt: the same version as the client's own, so it needs no patch; i.lst: the resource
        // list behind that version, with no patched resources. Other files are not served.
        byte[] ClientFile(string name)
        {
            if (name == "v.txt")
                return Text(m_players.Version);
            if (name == "i.lst")
                return Text(string.Empty);
            throw new FileNotFoundException(name);
        }

        // GameVersionSystem.NoticeJson: "title|body" from TCG_NOTICE, else the data file; result 1 with
        // a notice makes the login screen show it once (bIsShow is the client's own mark).
        object Notice()
        {
            string notice = Environment.GetEnvironmentVariable("TCG_NOTICE") ?? ServerData.Str(ServerData.Data, "notice");
            return new { result = notice.Length > 0 ? 1 : 0, notice = notice, bIsShow = false };
        }

        // LayoutLoginMenu.Do37Login: the 37 sign-in fields; the reply is a protobuf UserLoginResult.
        UserLoginResult Login(NameValueCollection q)
        {
            UserLoginResult res = new UserLoginResult();
            string[] needed = { "userType", "userId", "sign", "timeStamp", "dev", "gameCode", "channelId" };
            long stamp;
            foreach (string name in needed)
            {
                if (string.IsNullOrEmpty(q[name]))
                    return Refuse(res, LOGIN_BAD_REQUEST, "missing " + name);
            }
            if (q["platform"] != "37")
                return Refuse(res, LOGIN_BAD_REQUEST, "unknown platform");
            if (!long.TryParse(q["timeStamp"], out stamp) || Math.Abs(PlayerStore.Now() - stamp) > SIGN_MAX_AGE)
                return Refuse(res, LOGIN_STALE, "sign expired");
            if (!m_players.UseSign(q["sign"]))
                return Refuse(res, LOGIN_SIGN_USED, "sign already used");

            Player p = m_players.SignIn(q["userId"]);
            res.result = 0;
            res.uid = (uint)p.uid;
            res.key = p.key;
            res.gateAddr = Program.HOST + ":" + m_gatePort;
            Program.Log("login " + q["userId"] + " -> uid " + p.uid);
            return res;
        }

        static UserLoginResult Refuse(UserLoginResult res, int code, string msg)
        {
            res.result = code;
            res.msg = msg;
            Program.Log("login refused: " + msg);
            return res;
        }

        static byte[] Text(string s) { return Encoding.UTF8.GetBytes(s); }

        static byte[] Json(object o) { return JsonSerializer.SerializeToUtf8Bytes(o); }
    }
}

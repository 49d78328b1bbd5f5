// The stand-in game server: starts the HTTP web API, the gate and the battle listener on 127.0.0.1.
// Ports come from --http/--gate/--battle N or TCG_HTTP_PORT/TCG_GATE_PORT/TCG_BATTLE_PORT; the
// version it serves from --version or TCG_SERVER_VERSION (default: the client's own v.txt).
using System;
using System.IO;
using System.Threading;

namespace GameServer
{
    public static class Program
    {
        public const string HOST = "127.0.0.1";

        public static int Main(string[] args)
        {
            int httpPort = Port(args, "--http", "TCG_HTTP_PORT", 18080);
            int gatePort = Port(args, "--gate", "TCG_GATE_PORT", 18081);
            int battlePort = Port(args, "--battle", "TCG_BATTLE_PORT", 18082);
            // The version it serves: --version or TCG_SERVER_VERSION, else the client's own v.txt.
            string version = Arg(args, "--version", "TCG_SERVER_VERSION") ?? File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "v.txt")).Trim();

            PlayerStore players = new PlayerStore(version);
            WebApi web = new WebApi(players, httpPort, gatePort);
            GateServer gate = new GateServer(players, gatePort);
            BattleServer battle = new BattleServer(battlePort);
            gate.Battle = battle;
            web.Start();
            gate.Start();
            battle.Start();
            Console.WriteLine("GameServer (version {0}) on {1}: http {2} (url list http://{1}:{2}/urls), gate {3}, battle {4}",
                version, HOST, httpPort, gatePort, battlePort);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }

        static string Arg(string[] args, string flag, string env)
        {
            int at = Array.IndexOf(args, flag);
            string value = at >= 0 && at + 1 < args.Length ? args[at + 1] : Environment.GetEnvironmentVariable(env);
            return string.IsNullOrEmpty(value) ? null : value;
        }

        static int Port(string[] args, string flag, string env, int fallback)
        {
            string value = Arg(args, flag, env);
            int port;
            return int.TryParse(value, out port) && port > 0 && port < 65536 ? port : fallback;
        }

        public static void Log(string text)
        {
            Console.WriteLine(DateTime.Now.ToString("HH:mm:ss") + " " + text);
        }
    }
}

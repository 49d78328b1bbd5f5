using System;
using System.Collections;
using System.Net;
using System.Net.Sockets;
using BindingFlags = System.Reflection.BindingFlags;
using GameServer;
using UnityEngine;
using Xunit;

namespace TCG.Tests
{
    // The stand-in game server run in-process, and the client logged in to it as the program does
    // it: the platform SDK signs in, the version is pulled, /login issues the session key, and
    // NetManager/NetSender log in to the gate until S2C_LOGIN_END.
    public static class TestGame
    {
        public static readonly int ms_httpPort = FreePort(), ms_gatePort = FreePort(), ms_battlePort = FreePort();
        public static readonly GateServer ms_gate;

        static TestGame()
        {
            // The servers' sessions block a pool thread each; the client's socket callbacks must not wait behind them.
            System.Threading.ThreadPool.SetMinThreads(64, 64);
            PlayerStore players = new PlayerStore("1.0.0");
            new WebApi(players, ms_httpPort, ms_gatePort).Start();
            ms_gate = new GateServer(players, ms_gatePort);
            ms_gate.Start();
            BattleServer battle = new BattleServer(ms_battlePort);
            battle.Start();
            ms_gate.Battle = battle;
        }

        static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public static void Run(Func<bool> done)
        {
            for (int i = 0; i < 600 && !done(); ++i)
            {
                Engine.Frame(1f / 30);
                System.Threading.Thread.Sleep(5);
            }
        }

        // Leaves the battle and logs in again as a client started again: the gate sends the room still
        // open and the client joins it (the battle start of the reconnect).
        public static void Rejoin()
        {
            bool started = false;
            System.Action<object[]> onStart = args => started = true;
            EventManager.RegisterEvent(GameEvent.EventType.BATTLE_START, onStart);
            NetManager.Instance.CloseBattleSer();
            Globals.Instance.m_userData.m_bIsLoginEnd = false;
            LogIn();
            Run(() => started);
            EventManager.UnRegisterEvent(GameEvent.EventType.BATTLE_START, onStart);
            Assert.True(BattleData.Instance.m_bIsReConnect);
            // The battle start takes the client to the loading screen; it goes before it loads the battle scene.
            Singleton<SceneManager>.Instance.ChangeScene(SceneManager.SCENE_TYPE.SCENE_TYPE_NONE);
        }

        static void Client()
        {
            if (Globals.Instance == null)
            {
                new GameObject("GlobalObject").AddComponent<Globals>();
            }
            var routes = (IDictionary)typeof(NetManager).GetField("routerMap", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(NetManager.Instance);
            if (routes.Count == 0)
            {
                NetManager.Instance.Initialize();
            }
            Globals.Instance.m_gameStatus = GameDefine.GAME_STATUS.GAME_STA_LOGIN;
            NetManager.Instance.m_state = NetManager.ConnectionState.NotConnect;
        }

        // Signs in and logs in to the gate with the key /login gave (or with keyOverride);
        // returns the LOGIN_END error code.
        public static int LogIn(string keyOverride = null)
        {
            Client();
            urls.VersionURL = string.Format("http://127.0.0.1:{0}/client/", ms_httpPort);
            IEnumerator pull = GameVersionSystem.Instance.PullVersionInfo();
            Globals.Instance.StartCoroutine(pull);
            Run(() => GameVersionSystem.Instance.ClientVersion != null);

            Platform37SDK.Login();
            string[] pp = Globals.Instance.m_37LoginParam.Split('#');
            var w = new WWW(string.Format("http://127.0.0.1:{0}/login?userType={1}&userId={2}&sign={3}&timeStamp={4}&dev={5}&gameCode={6}&channelId={7}&platform=37",
                ms_httpPort, pp[0], pp[1], Uri.EscapeDataString(pp[2]), pp[3], pp[4], pp[5], pp[6]));
            Run(() => w.isDone);
            var result = new tcgNetwork.UserLoginResult();
            result.Deserialize(w.bytes);
            Assert.Equal(0, result.result);

            Singleton<PlayerPrefsManager>.Instance.TokenUid = result.uid;
            Singleton<PlayerPrefsManager>.Instance.TokenKey = keyOverride ?? result.key;
            int? errCode = null;
            Action<object[]> onConnect = args => Singleton<PlatformManager>.Instance.LoginServer();
            Action<object[]> onLoginEnd = args => errCode = (int)args[0];
            EventManager.RegisterEvent(GameEvent.EventType.NETWORK_CONNECT_OK, onConnect);
            EventManager.RegisterEvent(GameEvent.EventType.NETWORK_LOGIN_END, onLoginEnd);
            string[] gate = result.gateAddr.Split(':');
            NetManager.Instance.BeginConnect(gate[0], int.Parse(gate[1]));
            Run(() => errCode.HasValue);
            EventManager.UnRegisterEvent(GameEvent.EventType.NETWORK_CONNECT_OK, onConnect);
            EventManager.UnRegisterEvent(GameEvent.EventType.NETWORK_LOGIN_END, onLoginEnd);
            Assert.True(errCode.HasValue, "no S2C_LOGIN_END");
            return errCode.Value;
        }

        // Sends a request through NetSender with a confirm callback and lets the client run until
        // the server's S2C_CONFIRM arrives; returns its code.
        public static int Confirmed(Action<Action<int>> send)
        {
            int? code = null;
            send(c => code = c);
            Run(() => code.HasValue);
            Assert.True(code.HasValue, "no S2C_CONFIRM");
            return code.Value;
        }
    }
}

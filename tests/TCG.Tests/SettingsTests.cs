/*
 * Each test logs the client in to the test server through TestGame, drives one request the
 * settings or login path makes, and checks what comes back in the client's Globals state or the
 * server's player records. Answers are awaited by pumping the client with TestGame.Run until a
 * condition holds. Handlers registered on EventManager are removed again within the test. The
 * logout test also changes the process environment, the scene hook and the language, and it undoes
 * each of these in a finally block. The "Client state" collection keeps these tests from running
 * in parallel with the other test classes that share it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

namespace TCG.Tests
{
    // The login notice and the settings window's requests (icon, name, gift code, log out) against
    // the stand-in server.
    [Collection("Client state")]
    public class SettingsTests
    {
        [Fact]
        public void LoginNoticeComesUnshownWithItsTitleAndBody()
        {
            TestGame.LogIn();
            urls.NoticeURL = string.Format("http://127.0.0.1:{0}/notice", TestGame.ms_httpPort);
            // Cleared first, so the wait below ends only on this request's parsed answer and not
            // on a notice left by an earlier test.
            GameVersionSystem.Instance.noticeJson = null;
            // GetNotice is non-public, so it is found by reflection and invoked on
            // Startup.Instance; the IEnumerator it returns is the coroutine, and Globals starts
            // it.
            var get = (IEnumerator)typeof(Startup).GetMethod("GetNotice", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Startup.Instance, null);
            Globals.Instance.StartCoroutine(get);
            TestGame.Run(() => GameVersionSystem.Instance.noticeJson != null);

            Assert.Equal(1, GameVersionSystem.Instance.noticeJson.result);
            Assert.False(GameVersionSystem.Instance.noticeJson.bIsShow);
            // Splitting on '|' must give exactly two parts, the title and the body.
            Assert.Equal(2, GameVersionSystem.Instance.noticeJson.notice.Split('|').Length);
        }

        [Fact]
        public void ChosenIconIsKeptAndAnUnknownOneRefused()
        {
            TestGame.LogIn();
            // TestGame.Confirmed returns the confirm code; a code of 0 means the server accepted
            // icon 2, and the client stores it.
            Assert.Equal(0, TestGame.Confirmed(cb => Singleton<NetSender>.Instance.C2S_SET_PLAYER_ICON(2, cb)));
            Assert.Equal(2, Globals.Instance.m_userData.m_iconId);
            // A refused icon must leave the stored one as it was, so it is still 2.
            Assert.Equal(GameServer.GateServer.ERR_UNKNOWN, TestGame.Confirmed(cb => Singleton<NetSender>.Instance.C2S_SET_PLAYER_ICON(99, cb)));
            Assert.Equal(2, Globals.Instance.m_userData.m_iconId);
        }

        [Fact]
        public void NameIsSetWhenFreeAndRefusedWhenTaken()
        {
            TestGame.LogIn();
            GameServer.Player other = TestGame.ms_gate.Players.SignIn("other");
            // The uid suffix keeps the taken name apart from every other player's name.
            other.name = "Taken" + other.uid;
            // The tick count gives a name no earlier run against the same server has claimed.
            string name = "Brave" + Environment.TickCount;
            Assert.Equal(GameServer.GateServer.ERR_NAME_USED, TestGame.Confirmed(cb => Singleton<NetSender>.Instance.C2S_SET_USERNAME(other.name, cb)));
            Assert.Equal(0, TestGame.Confirmed(cb => Singleton<NetSender>.Instance.C2S_SET_USERNAME(name, cb)));
            Assert.Equal(name, Globals.Instance.m_userData.realName);
        }

        [Fact]
        public void GiftCodeGivesItsRewardsOnce()
        {
            TestGame.LogIn();
            // A code of -1 means no confirm has arrived yet; each wait ends on the first confirm
            // whose code is zero or more.
            int gold = Globals.Instance.m_userData.m_nGold, code = -1;
            List<RewardObjectData> shown = null;
            // For UI_SHOW_EXCHANGE_REWARD, args[0] is the reward list; for NETWORK_CONFIRM,
            // args[1] is the code.
            Action<object[]> onShow = args => shown = (List<RewardObjectData>)args[0];
            Action<object[]> onConfirm = args => code = (int)args[1];
            EventManager.RegisterEvent(GameEvent.EventType.UI_SHOW_EXCHANGE_REWARD, onShow);
            EventManager.RegisterEvent(GameEvent.EventType.NETWORK_CONFIRM, onConfirm);
            Singleton<NetSender>.Instance.C2S_EXCHANGE_REWARD("WELCOME1");
            TestGame.Run(() => code >= 0);
            Assert.Equal(0, code);
            Assert.Equal(2, shown.Count);
            Assert.Equal(gold + 500, Globals.Instance.m_userData.m_nGold);
            // Reset, so the second wait needs a new confirm.
            code = -1;
            Singleton<NetSender>.Instance.C2S_EXCHANGE_REWARD("WELCOME1");
            TestGame.Run(() => code >= 0);
            // The handlers are removed before the last assert, so a failure there leaves no
            // handler registered.
            EventManager.UnRegisterEvent(GameEvent.EventType.UI_SHOW_EXCHANGE_REWARD, onShow);
            EventManager.UnRegisterEvent(GameEvent.EventType.NETWORK_CONFIRM, onConfirm);
            Assert.Equal(GameServer.GateServer.ERR_CODE_USED, code);
        }

        // The language choice's logout: the startup scene comes back as the host builds it, runs
        // the whole start again against the server and reaches the main scene, in French.
        [Fact]
        public void LogoutRestartsTheStartAndLogsInAgain()
        {
            TestGame.LogIn();
            // The old instance is kept so the wait can tell when the logout has put a new Globals
            // in its place.
            Globals old = Globals.Instance;
            // Points the restarted start at the test server's URL list; it is cleared in finally.
            Environment.SetEnvironmentVariable("TCG_URLS", string.Format("http://127.0.0.1:{0}/urls", TestGame.ms_httpPort));
            Engine.sceneLoaded += global::Program.SceneLoaded;
            try
            {
                // Set before the logout, so the new session loads French messages; message 3403 is
                // checked afterwards.
                Globals.Instance.SetLanguage("FR");
                Globals.Instance.Logout(false);
                TestGame.Run(() => Globals.Instance != old && Globals.Instance.m_gameStatus == GameDefine.GAME_STATUS.GAME_STA_GAME);
                Assert.True(Globals.Instance.m_userData.IsLogin);
                Assert.NotNull(DataRepository.GlobalRepo.FetchDataModule<RedPointModule>());
                Assert.Equal("Langue", MessageManager.Instance.GetMessageInfo(3403));
                // The shop's handlers are the new session's alone: a change refreshes the shop once.
                int refreshes = 0;
                Action<object[]> onRefresh = args => ++refreshes;
                EventManager.RegisterEvent(GameEvent.EventType.UI_UPDATE_SHOP_LIST, onRefresh);
                EventManager.SendEvent(GameEvent.EventType.UI_CHAR_INFO_CHANGED);
                EventManager.UnRegisterEvent(GameEvent.EventType.UI_UPDATE_SHOP_LIST, onRefresh);
                Assert.Equal(1, refreshes);
            }
            finally
            {
                Engine.sceneLoaded -= global::Program.SceneLoaded;
                Environment.SetEnvironmentVariable("TCG_URLS", null);
                // English is restored because later tests look for English labels.
                Globals.Instance.SetLanguage("EN");
            }
        }
    }
}

/*
 * Drives the main menu's buttons, the server's announcements and the reward requests (month card,
 * daily sign, events, limited exchange, affection cards) against the test server, then checks
 * client state, screens and captured standard-error output. MainMenu is the shared entry point: it
 * loads the static tables once per process, logs in, builds the UI root and waits for the main
 * scene's buttons. Each test measures values before its request and compares them after, so it
 * holds whatever earlier tests left. Tests that redirect Console.Error or set environment
 * variables restore them in finally, because every class in the "Client state" collection shares
 * this process state.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

namespace TCG.Tests
{
    // The main menu's reward, event and link buttons and the server's pushes, against the stand-in server.
    [Collection("Client state")]
    public class RewardTests
    {
        /// <summary>
        /// Path prefix of the main menu's small buttons; MainMenu also waits for FaceBookLink under
        /// it as the sign that the main scene is up.
        /// </summary>
        const string MENU = "UI Root/LayoutPvPMenu/MainWidget/SmallBtnWidget/";

        /// <summary>
        /// Static, so the tables load once for all tests in the process, and the reflection step in
        /// MainMenu runs only that first time.
        /// </summary>
        static bool ms_loaded;

        /// <summary>
        /// Coroutine run on Globals so StaticData.Initialize advances with the engine's frames; the
        /// flag is set only after the table coroutine has finished.
        /// </summary>
        static System.Collections.IEnumerator Load()
        {
            yield return Globals.Instance.StartCoroutine(StaticData.Initialize());
            ms_loaded = true;
        }

        // Logs in and lets the client reach the main menu as the program does.
        internal static void MainMenu()
        {
            if (!ms_loaded)
            {
                // The first caller may find no Globals yet; it is created in the login status
                // before any coroutine is started on it.
                if (Globals.Instance == null)
                    new GameObject("GlobalObject").AddComponent<Globals>().m_gameStatus = GameDefine.GAME_STATUS.GAME_STA_LOGIN;
                Globals.Instance.StartCoroutine(Load());
                // Steps the engine until Load has set the flag; StartCoroutine alone does not
                // finish the loading.
                TestGame.Run(() => ms_loaded);
                // The program loads the tables before the login: drop a month map built without them.
                typeof(AdvanceRewardMgr).GetField("_MonthSignInfos", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(Globals.Instance.m_AdvanceRewardMgr, null);
            }
            // A login result of 0 is required before any screen is touched.
            Assert.Equal(0, TestGame.LogIn());
            // The UI root is given a camera child, which the main scene's UI is laid out under.
            if (GameObject.Find("/UI Root") == null)
                new GameObject("Camera0").AddComponent<Camera>().transform.parent = new GameObject("UI Root").transform;
            // Switches to the main scene only when its menu isn't already there, so repeated calls
            // within one process don't rebuild it.
            if (UIScreen.Find(MENU + "FaceBookLink") == null)
                Singleton<SceneManager>.Instance.ChangeScene(SceneManager.SCENE_TYPE.SCENE_TYPE_MAIN);
            TestGame.Run(() => UIScreen.Find(MENU + "FaceBookLink") != null);
            // The game status and the finished main-menu animation flag are set after the menu
            // appears, as the test's starting point for input.
            Globals.Instance.m_gameStatus = GameDefine.GAME_STATUS.GAME_STA_GAME;
            Globals.Instance.m_bIsPlayMainUIAniEnd = true;
        }

        [Fact]
        public void FacebookLinkTellsTheServerAndOpensThePage()
        {
            MainMenu();
            bool confirmed = false;
            // Only the NETWORK_CONFIRM whose first argument is C2S_JUMP_FACEBOOK sets the flag;
            // the |= keeps it true once other confirmations arrive.
            Action<object[]> onConfirm = args => confirmed |= (Packet.PacketTypeC2S)args[0] == Packet.PacketTypeC2S.C2S_JUMP_FACEBOOK;
            EventManager.RegisterEvent(GameEvent.EventType.NETWORK_CONFIRM, onConfirm);
            TextWriter err = Console.Error;
            StringWriter log = new StringWriter();
            // The engine's OpenURL is observed through what it writes to standard error, so that
            // stream is captured for the click.
            Console.SetError(log);
            try
            {
                Assert.True(UIScreen.Click(MENU + "FaceBookLink"));
                TestGame.Run(() => confirmed);
            }
            finally
            {
                Console.SetError(err);
                // Restoring the stream and removing the handler in finally keeps a failed wait
                // from leaking either into later tests.
                EventManager.UnRegisterEvent(GameEvent.EventType.NETWORK_CONFIRM, onConfirm);
            }
            Assert.True(confirmed);
            Assert.Contains("OpenURL https://www.facebook.com/", log.ToString());
        }

        [Fact]
        public void ServerAnnouncementScrollsInTheNotice()
        {
            // The announcement variable has to be set before MainMenu logs in and cleared right
            // after, so only this login sees it.
            Environment.SetEnvironmentVariable("TCG_ANNOUNCE", "Maintenance at noon");
            try
            {
                MainMenu();
            }
            finally
            {
                Environment.SetEnvironmentVariable("TCG_ANNOUNCE", null);
            }
            const string LAB = "UI Root/TemplateNoticeUI(Clone)/MainWidget/NoticeLab";
            // The wait checks only the end of the label's text; the assertion that follows then
            // requires the printed label to be exactly the announcement.
            TestGame.Run(() => UIScreen.Find(LAB) != null && UIScreen.Find(LAB).GetComponent<UILabel>().text.EndsWith("Maintenance at noon"));
            Assert.Contains(LAB + ": label \"Maintenance at noon\"", UIScreen.Print());
        }

        [Fact]
        public void AnnouncementOfAContentRowShowsItsText()
        {
            // The announcement names a content row instead of giving text, and the label must end
            // up with that row's text, not with "#1".
            Environment.SetEnvironmentVariable("TCG_ANNOUNCE", "#1");
            try
            {
                MainMenu();
            }
            finally
            {
                Environment.SetEnvironmentVariable("TCG_ANNOUNCE", null);
            }
            const string LAB = "UI Root/TemplateNoticeUI(Clone)/MainWidget/NoticeLab";
            const string TEXT = "New season: ladder rewards are doubled this week.";
            TestGame.Run(() => UIScreen.Find(LAB) != null && UIScreen.Find(LAB).GetComponent<UILabel>().text.EndsWith(TEXT));
            Assert.Contains(LAB + ": label \"" + TEXT + "\"", UIScreen.Print());
        }

        [Fact]
        public void MonthRewardWithoutAMonthCardIsRefusedWithItsError()
        {
            MainMenu();
            // Precondition: the client believes no month reward is due, so the refusal below comes
            // from the server, not from a client check.
            Assert.False(Globals.Instance.m_AdvanceRewardMgr.FirstTopUpModule.canGetMonthReward.Value);

            // Confirmed sends the request and returns the code the server answered with; here that
            // is ERR_NO_MONTH_CARD rather than 0.
            Assert.Equal(GameServer.GateServer.ERR_NO_MONTH_CARD, TestGame.Confirmed(cb => Singleton<NetSender>.Instance.C2S_MONTH(cb)));
            TestGame.Run(() => UIScreen.Find("UI Root/TemplateConfirmUI(Clone)") != null);
            Assert.Contains("You have no month card running", UIScreen.Print());
            // Pressing OK removes the error box, so later tests that wait for a confirm box don't
            // find this one.
            UIScreen.Click("UI Root/TemplateConfirmUI(Clone)/MainWidget/OKBtn");
        }

        [Fact]
        public void SigningTodayGivesTheDaysItemOnce()
        {
            MainMenu();
            AdvanceRewardMgr rewards = Globals.Instance.m_AdvanceRewardMgr;
            Assert.False(rewards.IsSignedToday);
            TCG.MonthSignInfo day = rewards.AdvanceRewardMdule.FirstUnsigned;
            // In the test data the first unsigned day is the row with id 2.
            Assert.Equal(2, day.Id.Value);
            int gold = Globals.Instance.m_userData.m_nGold;

            Assert.Equal(0, TestGame.Confirmed(cb => rewards.Sign(cb)));
            Assert.True(rewards.IsSignedToday);
            Assert.True(day.IsSigned.Value);
            // Worked: with gold G before and a day worth Num, gold must be exactly G + Num after
            // one sign, so a double payout would fail here.
            Assert.Equal(gold + day.Num.Value, Globals.Instance.m_userData.m_nGold);
            // Signed today: a second sign sends nothing.
            bool answered = false;
            rewards.Sign(code => answered = true);
            // Run is left to give up: the callback must never fire, since a sign on an
            // already-signed day sends nothing.
            TestGame.Run(() => answered);
            Assert.False(answered);
        }

        // The login event's reward: the event is marked taken, and its row keeps its goal.
        [Fact]
        public void EventRewardTakenIsMarkedTakenAndItsGoalKept()
        {
            MainMenu();
            ActivityMgr.ActivityData login = Globals.Instance.m_ActivityMgr.mActivityClasses.GetActiveActivityByID(101);
            // The goal is read before the request so the comparison below holds whatever the row's
            // value is.
            int goal = login.Activity.Var;

            Assert.Equal(0, TestGame.Confirmed(cb => Singleton<NetSender>.Instance.C2S_ACTIVITY_REWARD(101, cb)));
            // A Num of -1 is how the taken reward shows on the event's data.
            Assert.Equal(-1, login.Num);
            Assert.Equal(goal, login.Activity.Var);
        }

        [Fact]
        public void LimitedExchangeTakesItsPriceAndLowersItsCount()
        {
            MainMenu();
            ActivityMgr.ActivityData exchange = Globals.Instance.m_ActivityMgr.mActivityClasses.GetActiveActivityByID(102);
            int left = exchange.LimitShopBuyCountLeft, gold = Globals.Instance.m_userData.m_nGold;

            // Buys the exchange's item 1; the server must lower the remaining count by one and
            // take 100 gold.
            Assert.Equal(0, TestGame.Confirmed(cb => Singleton<NetSender>.Instance.C2S_LIMIT_SHOP_BUY(1, cb)));
            Assert.Equal(left - 1, exchange.LimitShopBuyCountLeft);
            Assert.Equal(gold - 100, Globals.Instance.m_userData.m_nGold);
        }

        [Fact]
        public void ActionCardPlayedOnAHeroineRaisesHerAffectionAndIsUsedUp()
        {
            MainMenu();
            FavorData favor = Globals.Instance.m_favorInfo;
            FavorData.FavorHeroData aria = favor.CurrentFavorHero.Find(h => h.curFavorHero.ID == 1);
            FavorData.FavorActionData card = favor.ActionCards[0];
            int exp = aria.Exp, gold = Globals.Instance.m_userData.m_nGold;

            // Plays the first action card on the heroine with id 1 and waits for the server's
            // answer code.
            Assert.Equal(0, TestGame.Confirmed(cb => favor.UseActionCardWithIdx(card.CardIdx, 1, cb)));
            Assert.Equal(exp + card.favorAction.Favor, aria.Exp);
            Assert.Equal(gold - card.favorAction.Cost, Globals.Instance.m_userData.m_nGold);
            // The card's index must be gone from the client's list, not merely marked.
            Assert.DoesNotContain(favor.ActionCards, c => c.CardIdx == card.CardIdx);
        }

        [Fact]
        public void AffectionReachingTheNextLevelRaisesTheHeroineWithItsReward()
        {
            MainMenu();
            FavorData favor = Globals.Instance.m_favorInfo;
            // Arthur a point short of his level 2 row (100 affection, 20 diamonds).
            GameServer.Player p = TestGame.ms_gate.Players.ByUid(Globals.Instance.m_userData.m_nUserID);
            // Levels and experience are set on the server's player, so the next card's answer
            // carries the level-up.
            p.favorLv[1] = 1;
            p.favorExp[1] = 99;
            int rmb = Globals.Instance.m_userData.m_nRmb;

            Assert.Equal(0, TestGame.Confirmed(cb => favor.UseActionCardWithIdx(favor.ActionCards[0].CardIdx, 1, cb)));
            Assert.Equal(2, favor.CurrentFavorHero.Find(h => h.curFavorHero.ID == 1).Lv);
            // The level reward is paid in diamonds, read from m_nRmb before the card is played.
            Assert.Equal(rmb + 20, Globals.Instance.m_userData.m_nRmb);
        }

        [Fact]
        public void PauseSchedulesTheRemindersAndResumeCancelsThem()
        {
            MainMenu();
            TextWriter err = Console.Error;
            StringWriter log = new StringWriter();
            Console.SetError(log);
            try
            {
                // A pause then an immediate resume: the schedule lines and the cancel line must
                // both be written to the captured stream.
                Engine.ApplicationPause(true);
                Engine.ApplicationPause(false);
            }
            finally
            {
                Console.SetError(err);
            }
            // 86400 and 604800 seconds are one day and one week; notification 2 is not checked,
            // but its id must be among those cancelled.
            Assert.Contains("Notification 1 scheduled in 86400s: Your cards are waiting | A day has passed: new daily quests are waiting for you.", log.ToString());
            Assert.Contains("Notification 3 scheduled in 604800s: Your cards are waiting | A week away: your heroines miss you.", log.ToString());
            Assert.Contains("Notifications cancelled: 1, 2, 3", log.ToString());
        }
    }
}

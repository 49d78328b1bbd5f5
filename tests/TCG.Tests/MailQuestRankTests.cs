/*
 * Covers mail, challenge quests and the rank lists by calling the client's managers and NetSender.
 * It then checks both the client state and the player records kept by the gate server in
 * TestGame.ms_gate. Tests set up cases by changing those records directly, such as stairScore or
 * friends, and restore them in finally, because the login and server outlive each test in the
 * collection. TapTopRankRow drives the real rank screen and returns its printed text along with
 * the profile it opened.
 */
using System;
using System.Linq;
using GameServer;
using UnityEngine;
using Xunit;

namespace TCG.Tests
{
    using Player = GameServer.Player;

    // Mail, quests and the rank lists, through the client's managers against the stand-in server.
    [Collection("Client state")]
    public class MailQuestRankTests
    {
        // Logs in with the tables loaded (the quest list reads ChallengeQuestConfig).
        internal static void LogIn()
        {
            // The login comes first. When the quest table is still empty it is loaded and the
            // player logs in again, so the quest list is read against it.
            TestGame.LogIn();
            if (StaticData.ms_challengeQuestInfoDic.Count == 0)
            {
                System.Collections.IEnumerator load = StaticData.Initialize();
                Globals.Instance.StartCoroutine(load);
                TestGame.Run(() => StaticData.ms_challengeQuestInfoDic.Count > 0);
                TestGame.LogIn();
            }
        }

        /// <summary>
        /// The server's record for the uid the client is logged in as.
        /// </summary>
        static GameServer.Player Me { get { return TestGame.ms_gate.Players.ByUid(Globals.Instance.m_userData.m_nUserID); } }

        [Fact]
        public void MailIsWrittenClaimedAndDeleted()
        {
            TestGame.LogIn();
            // A second player is signed in to receive the mail; FriendInfo needs only the uid.
            GameServer.Player friend = TestGame.ms_gate.Players.SignIn("mailfriend");
            var to = new SocialMgr.FriendInfo { uid = friend.uid };
            Assert.Equal(0, TestGame.Confirmed(cb => MailMgr.Instance.SendMail(to, "Hi", "See you", cb)));
            Assert.Contains(friend.mails, m => m.head == "Hi" && m.message == "See you" && m.fromUid == Me.uid);

            // Relies on the login's mailbox holding a mail with a reward.
            MailInfo gift = MailMgr.Instance.AllMail.First(m => m.HasRewardToGet);
            int gold = Globals.Instance.m_userData.m_nGold;
            Assert.Equal(0, TestGame.Confirmed(cb => MailMgr.Instance.GetMailAttach(gift, cb)));
            Assert.False(gift.HasRewardToGet);
            Assert.True(Globals.Instance.m_userData.m_nGold > gold);
            // A second claim of the same attachment is expected to fail with a non-zero result.
            Assert.NotEqual(0, TestGame.Confirmed(cb => MailMgr.Instance.GetMailAttach(gift, cb)));

            Assert.Equal(0, TestGame.Confirmed(cb => MailMgr.Instance.DeleteMail(gift, cb)));
            Assert.DoesNotContain(gift, MailMgr.Instance.AllMail);
        }

        [Fact]
        public void WonBattleFinishesMainQuestWhichIsClaimedAndDailyRerolled()
        {
            LogIn();
            var quests = Globals.Instance.m_questInfo.CurrentChallengeChangeQuest;
            // The main quest is the one of Type 2. While it is incomplete, claiming it must fail.
            var main = quests.First(q => q.QuestInfo.Type == 2);
            // Battles won by other tests of this server count too.
            if (!main.IsComplete)
                Assert.NotEqual(0, TestGame.Confirmed(cb => Singleton<NetSender>.Instance.CS_DAILY_QUESTION_REWARD(main.QuestInfo.ID, cb)));
            // Adding ConditionNum wins completes the quest even from no progress.
            TestGame.ms_gate.QuestProgress(Me, GateServer.QUEST_WIN, main.QuestInfo.ConditionNum);
            TestGame.Run(() => main.IsComplete);
            int gold = Globals.Instance.m_userData.m_nGold;
            Assert.Equal(0, TestGame.Confirmed(cb => Singleton<NetSender>.Instance.CS_DAILY_QUESTION_REWARD(main.QuestInfo.ID, cb)));
            Assert.DoesNotContain(main, quests);
            // Gold must rise unless none of the quest's rewards has RewardID 2.
            Assert.True(Globals.Instance.m_userData.m_nGold > gold || main.QuestInfo.AllRewards.All(r => r.RewardID != 2));

            var daily = quests.First(q => q.QuestInfo.Type != 2);
            int flushNum = Globals.Instance.m_questInfo.flushNum;
            // A reroll succeeds only while flushNum is above zero, otherwise it fails with
            // ERR_FAILED. A success removes that daily quest and uses up one reroll.
            Assert.Equal(flushNum > 0 ? 0 : GateServer.ERR_FAILED, TestGame.Confirmed(cb => Singleton<NetSender>.Instance.C2S_FLUSH_DAILY_TASK(daily.QuestInfo.ID, cb)));
            if (flushNum > 0)
            {
                Assert.DoesNotContain(daily, quests);
                Assert.Equal(flushNum - 1, Globals.Instance.m_questInfo.flushNum);
            }
        }

        [Fact]
        public void LadderListsPlayersByScore()
        {
            TestGame.LogIn();
            GameServer.Player me = Me;
            // A score of 1000 on the server puts this player's row into the type 3 ladder with a
            // known score. It is reset in finally so later tests rank from zero.
            me.stairScore = 1000;
            var ranks = Globals.Instance.m_RankMgr.RankInfos;
            try
            {
                Globals.Instance.m_RankMgr.NetRequireRankInfo(3);
                TestGame.Run(() => ranks.RankInfosHandler.Value.Any(r => r.IsSelf && r.StairScore.Value == 1000));
            }
            finally { me.stairScore = 0; }
            var rows = ranks.RankInfosHandler.Value.Where(r => r.TypeId.Value == 3).ToList();
            // One row per server player, this player first, ranked 1 to n with no gaps.
            Assert.Equal(TestGame.ms_gate.Players.Count, rows.Count);
            Assert.Equal(me.uid, rows[0].PlayerId.Value);
            Assert.Equal(Enumerable.Range(1, rows.Count), rows.Select(r => r.Rank.Value));
        }

        [Fact]
        public void FriendsRankListsThePlayerAndHisFriends()
        {
            TestGame.LogIn();
            // A random name signs in a new player on each run. The expected list is that friend
            // plus the existing friends and the player, sorted by uid.
            GameServer.Player me = Me, friend = TestGame.ms_gate.Players.SignIn("K" + Guid.NewGuid().ToString("N").Substring(0, 8));
            me.friends.Add(friend.uid);
            var friends = me.friends.Append(me.uid).OrderBy(uid => uid).ToList();
            var ranks = Globals.Instance.m_RankMgr.RankInfos;
            try
            {
                Globals.Instance.m_RankMgr.NetRequireRankInfo(5);
                TestGame.Run(() => ranks.RankInfosHandler.Value.Any(r => r.TypeId.Value == 5 && r.PlayerId.Value == friend.uid));
            }
            finally { me.friends.Remove(friend.uid); }
            // Both sides are sorted by uid, so the check ignores the rank order of type 5 rows.
            Assert.Equal(friends, ranks.RankInfosHandler.Value.Where(r => r.TypeId.Value == 5).Select(r => r.PlayerId.Value).OrderBy(uid => uid));
        }

        const string ROW = "UI Root/LayoutRankUI/MainWidget/Content/RankList(Clone)/Scroll View/Grid/TemplateRankPlayer(Clone)";
        const string PROFILE = "UI Root/TemplateFriendViewUI(Clone)/MainWidget/";

        // Opens the rank screen through UIManager with p at the top of the ladder, taps the first
        // row and returns the screen with the profile it opens (logged in with the tables).
        static string TapTopRankRow(GameServer.Player p)
        {
            // Creates a UI root only when none exists, so an earlier root is reused.
            if (GameObject.Find("/UI Root") == null)
                new GameObject("UI Root");
            // A score of 1000000 puts p at rank 1, so the first row is p's.
            p.stairScore = 1000000;
            try
            {
                Singleton<UIManager>.Instance.OpenLayout(UIDefine.LAYOUT_TYPE.LayoutRankUI);
                // Waits for the rank data, then for the first row to become clickable, before
                // clicking it.
                TestGame.Run(() => Globals.Instance.m_RankMgr.RankInfos.RankInfosHandler.Value.Any(r => r.TypeId.Value == 3 && r.Rank.Value == 1 && r.PlayerId.Value == p.uid));
                TestGame.Run(() => UIScreen.Print().Contains(ROW + ": click"));
                Assert.True(UIScreen.Click(ROW));
                TestGame.Run(() => UIScreen.Find(PROFILE + "PlayerName") != null);
                return UIScreen.Print();
            }
            finally
            {
                // The score, the rank layout and the profile are all undone here, even after a
                // failed assert, so the next call starts fresh.
                p.stairScore = 0;
                Singleton<UIManager>.Instance.DestroyUI(UIDefine.LAYOUT_TYPE.LayoutRankUI);
                GameObject profile = UIScreen.Find("UI Root/TemplateFriendViewUI(Clone)");
                if (profile != null)
                    UnityEngine.Object.DestroyImmediate(profile);
            }
        }

        [Fact]
        public void RankRowOpensThePlayersProfile()
        {
            LogIn();
            string screen = TapTopRankRow(Me);
            Assert.Contains(PROFILE + "PlayerName: label", screen);
            // The player's own profile offers no guild or friend action.
            Assert.DoesNotContain(PROFILE + "GuildTransferMasterButton", screen);
            Assert.DoesNotContain(PROFILE + "AddFriendButton", screen);
        }

        [Fact]
        public void ProfileOfAnotherPlayerOffersToAddHim()
        {
            LogIn();
            GameServer.Player other = TestGame.ms_gate.Players.SignIn("R" + Guid.NewGuid().ToString("N").Substring(0, 8));
            other.name = other.userId;
            // For another player the profile offers Add friend, which the player's own profile
            // does not.
            Assert.Contains(PROFILE + "AddFriendButton/Label: label \"Add friend\"", TapTopRankRow(other));
        }
    }
}

using System.Linq;
using GameServer;
using Xunit;

namespace TCG.Tests
{
    using Player = GameServer.Player;

    // Mail, quests and the ladder list, through the client's managers against the stand-in server.
    [Collection("Client state")]
    public class MailQuestRankTests
    {
        // Logs in with the tables loaded (the quest list reads ChallengeQuestConfig).
        internal static void LogIn()
        {
            TestGame.LogIn();
            if (StaticData.ms_challengeQuestInfoDic.Count == 0)
            {
                System.Collections.IEnumerator load = StaticData.Initialize();
                Globals.Instance.StartCoroutine(load);
                TestGame.Run(() => StaticData.ms_challengeQuestInfoDic.Count > 0);
                TestGame.LogIn();
            }
        }

        static GameServer.Player Me { get { return TestGame.ms_gate.Players.ByUid(Globals.Instance.m_userData.m_nUserID); } }

        [Fact]
        public void MailIsWrittenClaimedAndDeleted()
        {
            TestGame.LogIn();
            GameServer.Player friend = TestGame.ms_gate.Players.SignIn("mailfriend");
            var to = new SocialMgr.FriendInfo { uid = friend.uid };
            Assert.Equal(0, TestGame.Confirmed(cb => MailMgr.Instance.SendMail(to, "Hi", "See you", cb)));
            Assert.Contains(friend.mails, m => m.head == "Hi" && m.message == "See you" && m.fromUid == Me.uid);

            MailInfo gift = MailMgr.Instance.AllMail.First(m => m.HasRewardToGet);
            int gold = Globals.Instance.m_userData.m_nGold;
            Assert.Equal(0, TestGame.Confirmed(cb => MailMgr.Instance.GetMailAttach(gift, cb)));
            Assert.False(gift.HasRewardToGet);
            Assert.True(Globals.Instance.m_userData.m_nGold > gold);
            Assert.NotEqual(0, TestGame.Confirmed(cb => MailMgr.Instance.GetMailAttach(gift, cb)));

            Assert.Equal(0, TestGame.Confirmed(cb => MailMgr.Instance.DeleteMail(gift, cb)));
            Assert.DoesNotContain(gift, MailMgr.Instance.AllMail);
        }

        [Fact]
        public void WonBattleFinishesMainQuestWhichIsClaimedAndDailyRerolled()
        {
            LogIn();
            var quests = Globals.Instance.m_questInfo.CurrentChallengeChangeQuest;
            var main = quests.First(q => q.QuestInfo.Type == 2);
            // Battles won by other tests of this server count too.
            if (!main.IsComplete)
                Assert.NotEqual(0, TestGame.Confirmed(cb => Singleton<NetSender>.Instance.CS_DAILY_QUESTION_REWARD(main.QuestInfo.ID, cb)));
            TestGame.ms_gate.QuestProgress(Me, GateServer.QUEST_WIN, main.QuestInfo.ConditionNum);
            TestGame.Run(() => main.IsComplete);
            int gold = Globals.Instance.m_userData.m_nGold;
            Assert.Equal(0, TestGame.Confirmed(cb => Singleton<NetSender>.Instance.CS_DAILY_QUESTION_REWARD(main.QuestInfo.ID, cb)));
            Assert.DoesNotContain(main, quests);
            Assert.True(Globals.Instance.m_userData.m_nGold > gold || main.QuestInfo.AllRewards.All(r => r.RewardID != 2));

            var daily = quests.First(q => q.QuestInfo.Type != 2);
            int flushNum = Globals.Instance.m_questInfo.flushNum;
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
            me.stairScore = 1000;
            var ranks = Globals.Instance.m_RankMgr.RankInfos;
            try
            {
                Globals.Instance.m_RankMgr.NetRequireRankInfo(3);
                TestGame.Run(() => ranks.RankInfosHandler.Value.Any(r => r.IsSelf && r.StairScore.Value == 1000));
            }
            finally { me.stairScore = 0; }
            var rows = ranks.RankInfosHandler.Value.Where(r => r.TypeId.Value == 3).ToList();
            Assert.Equal(TestGame.ms_gate.Players.Count, rows.Count);
            Assert.Equal(me.uid, rows[0].PlayerId.Value);
            Assert.Equal(Enumerable.Range(1, rows.Count), rows.Select(r => r.Rank.Value));
        }
    }
}

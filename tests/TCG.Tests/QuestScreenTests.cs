/*
 * Opens the quest layout for a logged-in player, checks that the tile of the first quest whose
 * type isn't 2 shows its progress as current/goal, then has the server push progress so the quest
 * finishes, and clicks the tile to claim it. The claimed quest must leave both the client's list
 * and the screen, and the layout is destroyed at the end so later tests in the collection don't
 * find it open.
 */
using System.Linq;
using GameServer;
using UnityEngine;
using Xunit;

namespace TCG.Tests
{
    [Collection("Client state")]
    public class QuestScreenTests
    {
        [Fact]
        public void QuestScreenListsTheQuestsAndClaimsAFinishedOne()
        {
            MailQuestRankTests.LogIn();
            if (GameObject.Find("/UI Root") == null)
                new GameObject("UI Root");
            var quest = Globals.Instance.m_questInfo.CurrentChallengeChangeQuest.First(q => q.QuestInfo.Type != 2);
            Singleton<UIManager>.Instance.OpenLayout(UIDefine.LAYOUT_TYPE.LayoutQuestUI);
            string tile = "UI Root/LayoutQuestUI/MainWidget/DaylyScrollView/DaylyGrid/Quest" + quest.QuestInfo.ID + "/MainWidget";
            TestGame.Run(() => UIScreen.Find(tile) != null);
            Assert.Contains(tile + "/Slider/Label: label \"" + quest.currentProgress + "/" + quest.QuestInfo.ConditionNum + "\"", UIScreen.Print());

            // Reports progress equal to the quest's whole ConditionNum on its condition, so the
            // quest reaches its goal.
            TestGame.ms_gate.QuestProgress(TestGame.ms_gate.Players.ByUid(Globals.Instance.m_userData.m_nUserID), quest.QuestInfo.Condition, quest.QuestInfo.ConditionNum);
            TestGame.Run(() => quest.IsComplete);
            Assert.True(UIScreen.Click(tile));
            TestGame.Run(() => UIScreen.Find(tile) == null);
            Assert.DoesNotContain(quest, Globals.Instance.m_questInfo.CurrentChallengeChangeQuest);
            Assert.Null(UIScreen.Find(tile));
            Singleton<UIManager>.Instance.DestroyUI(UIDefine.LAYOUT_TYPE.LayoutQuestUI);
        }
    }
}

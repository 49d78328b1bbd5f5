using System.Collections;
using UnityEngine;
using Xunit;

namespace TCG.Tests
{
    // J33: the new/old choice of a player without one, the guided group it starts, its progress
    // kept by the server; an old player's welcome talk.
    [Collection("Client state")]
    public class TutorialTests
    {
        static IEnumerator Load(System.Action onDone)
        {
            yield return Globals.Instance.StartCoroutine(StaticData.Initialize());
            onDone();
        }

        // The shipped tables, read as the start reads them.
        internal static void LoadTables()
        {
            bool loaded = false;
            Globals.Instance.StartCoroutine(Load(() => loaded = true));
            TestGame.Run(() => loaded);
        }

        [Fact]
        public void NewPlayerIsAskedAndFinishesTheGuidedGroup()
        {
            TestGame.LogIn();
            LoadTables();
            GameServer.Player p = TestGame.ms_gate.Players.ByUid(Globals.Instance.m_userData.m_nUserID);
            p.pairs.Clear();
            Globals.Instance.m_userData.m_dicCommonPairData.Clear();
            TeachManager teach = Singleton<TeachManager>.Instance;
            teach.Clear();
            teach.SetMainTeachData();
            const string newBtn = "TemplateNewOldHandChoose(Clone)/MainWidget/NewHandBtn";
            TestGame.Run(() => UIScreen.Click(newBtn) || UIScreen.Click("UI Root/" + newBtn));
            TestGame.Run(() => p.pairs.ContainsKey("PLAYER_NEW_HAND_STATE"));
            Assert.Equal("1", p.pairs["PLAYER_NEW_HAND_STATE"]);
            Assert.True(teach.IsHaveTeach(TeachManager.TEACH_TYPE.MAIN_TEACH, 11, true));

            // What the guide mask's click reports, for the group's two steps.
            teach.m_bIsStart = true;
            for (int i = 0; i < 2; i++)
            {
                EventManager.SendEvent(GameEvent.EventType.TEACH_UPDATE_MAIN_STATE_DATA, TeachManager.MAIN_STATE_TYPE.ON_TARGET_UI_CLICK);
                Engine.Frame(1f / 30);
            }
            TestGame.Run(() => p.pairs.ContainsKey("PAIR_TEACH_COMPLETE"));
            Assert.Equal("11#", p.pairs["PAIR_TEACH_COMPLETE"]);

            // The next login reads the stored pairs: no choice, group 11 done.
            teach.Clear();
            TestGame.LogIn();
            teach.SetMainTeachData();
            Assert.False(teach.IsHaveTeach(TeachManager.TEACH_TYPE.MAIN_TEACH, 11, false));
            Assert.True(teach.IsHaveTeach(TeachManager.TEACH_TYPE.MAIN_TEACH, 32, true));
            Engine.Frame(1f / 30);
            Assert.Null(UIScreen.Find(newBtn) ?? UIScreen.Find("UI Root/" + newBtn));
        }

        [Fact]
        public void OldPlayerIsWelcomedBackAndGetsNoNewPlayersGroup()
        {
            TestGame.LogIn();
            LoadTables();
            if (GameObject.Find("/UI Root") == null)
                new GameObject("UI Root");
            GameServer.Player p = TestGame.ms_gate.Players.ByUid(Globals.Instance.m_userData.m_nUserID);
            p.pairs.Clear();
            Globals.Instance.m_userData.m_dicCommonPairData.Clear();
            TeachManager teach = Singleton<TeachManager>.Instance;
            teach.Clear();
            teach.SetMainTeachData();
            teach.m_bIsStart = true;
            const string choose = "UI Root/TemplateNewOldHandChoose(Clone)/";
            TestGame.Run(() => UIScreen.Click(choose + "MainWidget/OldHandBtn"));
            Assert.True(UIScreen.Click(choose + "CheckWidget/YesBtn"));

            // Group 30's step is a talk: its text shows until it is tapped.
            const string talk = "UI Root/TeachGuide/TemplateTalkUI";
            TestGame.Run(() => UIScreen.Find(talk) != null);
            Assert.Contains(talk + "/MainWidget/TalkLab: label \"Welcome back.\"", UIScreen.Print());
            Assert.True(UIScreen.Click(talk));
            TestGame.Run(() => p.pairs.ContainsKey("PAIR_TEACH_COMPLETE"));
            Assert.Equal("30#", p.pairs["PAIR_TEACH_COMPLETE"]);
            Engine.Frame(1f / 30);
            Assert.Null(UIScreen.Find(talk));

            // Group 32 is for new players: nothing current, and a collection card's tap is not taken.
            Assert.False(teach.IsHaveTeach(TeachManager.TEACH_TYPE.MAIN_TEACH));
            Assert.False(teach.IsHaveTeach(TeachManager.TEACH_TYPE.MAIN_TEACH, 32, false));
        }
    }
}

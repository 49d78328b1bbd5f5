using System.Collections;
using UnityEngine;
using Xunit;

namespace TCG.Tests
{
    // The new/old choice of a player without one: the old player's welcome talk, its progress
    // kept by the server, and no group of the new player's.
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

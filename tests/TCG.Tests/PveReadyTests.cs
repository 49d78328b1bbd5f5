/*
 * Logs in, loads static data once per process and gives stage 20101 three stars on both the gate's
 * player and the client's PVE data. It then opens the stage and checks the ready panel's title.
 * Next it clears the client's star, presses the single sweep button and waits for the server's
 * pushes to bring it back. It ends by checking the reward list and undoing every change.
 */
using UnityEngine;
using Xunit;

namespace TCG.Tests
{
    // A stage opens its ready panel, whose sweep of a 3-star stage shows the stage's reward.
    [Collection("Client state")]
    public class PveReadyTests
    {
        const string READY = "UI Root/TemplatePVEReady(Clone)";
        /// <summary>
        /// Static, so StaticData.Initialize runs only once across the tests of this process.
        /// </summary>
        static bool ms_loaded;

        /// <summary>
        /// The wrapper sets the flag only after Initialize's own coroutine has finished.
        /// </summary>
        static System.Collections.IEnumerator Load()
        {
            yield return Globals.Instance.StartCoroutine(StaticData.Initialize());
            ms_loaded = true;
        }

        [Fact]
        public void StageOpensItsReadyPanelWhoseSweepShowsTheReward()
        {
            TestGame.LogIn();
            if (!ms_loaded)
            {
                Globals.Instance.StartCoroutine(Load());
                TestGame.Run(() => ms_loaded);
            }
            // Panels are put under "/UI Root", which is created here if no earlier test made it.
            if (GameObject.Find("/UI Root") == null)
                new GameObject("UI Root");
            var stars = TestGame.ms_gate.Players.ByUid(Globals.Instance.m_userData.m_nUserID).stageStars;
            // The gate's record and the client's copy both get 3 stars, so the two sides agree
            // when the panel opens.
            stars[20101] = 3;
            ModuleGIMainMenu.Instance.m_pveData.m_dicStageStar[20101] = 3;
            LayoutBattlePVE.StageInterface(20101);
            Assert.Contains(READY + "/MainWidget/ViewWidget/StageTitle/StageTitleLabel: label \"Bandit Camp\"", UIScreen.Print());
            // The sweep's pushes bring the stars back; the stage is left unwon for the other tests.
            ModuleGIMainMenu.Instance.m_pveData.m_dicStageStar.Remove(20101);
            Assert.True(UIScreen.Click(READY + "/MainWidget/PressWidget/CleanWidget/CleanOneBtn"));
            // The star reappearing in the client's data is how the test knows the sweep's response
            // has been handled.
            TestGame.Run(() => ModuleGIMainMenu.Instance.m_pveData.m_dicStageStar.ContainsKey(20101));
            Assert.Contains("Item0/MainWidget/NameLab: label \"Bandit Token\"", UIScreen.Print());
            // The sweep closes the ready panel.
            Assert.Null(UIScreen.Find(READY));
            // The reward window is destroyed so later UIScreen searches don't find it.
            Object.DestroyImmediate(GameObject.Find("/UI Root/TemplatePVEOtherWindow"));
            ModuleGIMainMenu.Instance.m_pveData.m_dicStageStar.Remove(20101);
            stars.Remove(20101);
        }
    }
}

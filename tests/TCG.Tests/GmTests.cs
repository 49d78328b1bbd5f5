/*
 * Types an additem command into the GM panel's text field, clicks its send button and waits until
 * the item count rises. The gate server's GM switch stays on only for the test. The finally block
 * turns it off and destroys the panel even when an assertion fails, so later tests in the shared
 * collection see neither.
 */
using UnityEngine;
using Xunit;

namespace TCG.Tests
{
    // The GM panel's command typed and sent to a debug server, which gives the item.
    [Collection("Client state")]
    public class GmTests
    {
        [Fact]
        public void GmPanelAddsAnItem()
        {
            TestGame.LogIn();
            TutorialTests.LoadTables();
            GameServer.GateServer.ms_gm = true;
            GMGUI panel = Globals.Instance.gameObject.AddComponent<GMGUI>();
            try
            {
                int before = Globals.Instance.m_Items.getItemNum(710002);
                TestGame.Run(() => UIScreen.Type("GUI/TextField", "additem 710002"));
                TestGame.Run(() => UIScreen.Click("GUI/GM命令"));
                TestGame.Run(() => Globals.Instance.m_Items.getItemNum(710002) > before);
                Assert.Equal(before + 1, Globals.Instance.m_Items.getItemNum(710002));

                // Hide GM destroys the panel. After one more frame, the printed screen holds no
                // GUI paths at all.
                Assert.True(UIScreen.Click("GUI/Hide GM"));
                TestGame.Run(() => panel == null);
                Engine.Frame(1f / 30);
                Assert.DoesNotContain("GUI/", UIScreen.Print());
            }
            finally
            {
                GameServer.GateServer.ms_gm = false;
                Object.Destroy(panel);
            }
        }
    }
}

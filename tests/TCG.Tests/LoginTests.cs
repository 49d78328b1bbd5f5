using Xunit;

namespace TCG.Tests
{
    // The login as the program runs it against the stand-in game server.
    [Collection("Client state")]
    public class LoginTests
    {
        [Fact]
        public void SignedInPlayerLogsInToTheGate()
        {
            Assert.Equal((int)PlayerNet.CONNET_STATE.ERROR_NONE, TestGame.LogIn());

            Assert.True(Globals.Instance.m_userData.m_bIsLoginEnd);
            // The name is the server's (empty for a new player until the name window sets it).
            Assert.Equal(TestGame.ms_gate.Players.ByUid(Globals.Instance.m_userData.m_nUserID).name, Globals.Instance.m_userData.realName);
        }

        [Fact]
        public void GateRefusesAKeyItDidNotIssue()
        {
            Assert.Equal((int)PlayerNet.CONNET_STATE.ERROR_TOKEN, TestGame.LogIn("forged"));

            Assert.Equal(NetManager.ConnectionState.NotConnect, NetManager.Instance.m_state);
        }

        // The gate closing the link is a lost connection: the client closes its side too.
        [Fact]
        public void GateClosingTheLinkIsALostConnection()
        {
            TestGame.LogIn();
            TestGame.ms_gate.Online(Globals.Instance.m_userData.m_nUserID).Conn.Dispose();

            TestGame.Run(() => NetManager.Instance.m_state == NetManager.ConnectionState.NotConnect);
            Assert.Equal(NetManager.ConnectionState.NotConnect, NetManager.Instance.m_state);
        }
    }
}

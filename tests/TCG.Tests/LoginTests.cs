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
            Assert.Equal("local", Globals.Instance.m_userData.strUserName);
        }

        [Fact]
        public void GateRefusesAKeyItDidNotIssue()
        {
            Assert.Equal((int)PlayerNet.CONNET_STATE.ERROR_TOKEN, TestGame.LogIn("forged"));

            Assert.Equal(NetManager.ConnectionState.NotConnect, NetManager.Instance.m_state);
        }
    }
}

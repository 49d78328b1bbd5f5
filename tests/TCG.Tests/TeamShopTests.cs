/*
 * Logs in, loads tables and seeds the server-side player with a score of 100 and no bought items,
 * then buys item 1 and refreshes the shop. It checks the client's team data after each server
 * reply.
 */
using Xunit;

namespace TCG.Tests
{
    // The team shop's buy and refresh, paid with the team score the server pushes.
    [Collection("Client state")]
    public class TeamShopTests
    {
        [Fact]
        public void BuyTakesTheScoreAndRefreshClearsTheBoughtList()
        {
            TestGame.LogIn();
            TutorialTests.LoadTables();
            TeamBattleData team = ModuleGIMainMenu.Instance.m_teamBattleData;
            GameServer.Player p = TestGame.ms_gate.Players.ByUid(Globals.Instance.m_userData.m_nUserID);
            // Setting the server player directly gives a known start, so buying item 1 should
            // leave exactly 50.
            p.teamScore = 100;
            p.teamBought.Clear();
            int dust = Globals.Instance.m_Items.getItemNum(710002), refreshes = p.teamRefreshes;

            Singleton<NetSender>.Instance.C2S_TEAM_SHOP_BUY(1);
            // The asserts run only after the client's bought list contains item 1.
            TestGame.Run(() => team.m_listAlreadyBuyItem.Contains(1));
            Assert.Equal(50, team.m_nCurScore);
            Assert.Equal(dust + 5, Globals.Instance.m_Items.getItemNum(710002));

            Singleton<NetSender>.Instance.C2S_TEAM_SHOP_REFRESH();
            TestGame.Run(() => team.m_listAlreadyBuyItem.Count == 0);
            Assert.Equal(refreshes + 1, team.m_nRefreshShopCount);
            // Refreshing lowers the score, but only "below 50" is checked, not an exact amount.
            Assert.True(team.m_nCurScore < 50);
        }
    }
}

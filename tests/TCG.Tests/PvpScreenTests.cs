using System.Linq;
using GameServer;
using UnityEngine;
using Xunit;

namespace TCG.Tests
{
    // The battle menu's ladder, arena and replay screens, on the main menu logged in to the stand-in
    // server.
    [Collection("Client state")]
    public class PvpScreenTests
    {
        const string HUB = "UI Root/LayoutPvPMenu/MainWidget/";
        const string ARENA = "UI Root/LayoutArenaUI/";

        // The client on the main menu, logged in again after the server's player was set as given.
        static GameServer.Player MainMenu(System.Action<GameServer.Player> set)
        {
            RewardTests.MainMenu();
            set(TestGame.ms_gate.Players.ByUid(Globals.Instance.m_userData.m_nUserID));
            RewardTests.MainMenu();
            return TestGame.ms_gate.Players.ByUid(Globals.Instance.m_userData.m_nUserID);
        }

        // Sets the server's arena run of the player: drafting (six cards offered), drafted or over,
        // with Arthur and one win.
        static void Run(GameServer.Player p, int status)
        {
            p.arenaStatus = status;
            p.arenaHero = 1;
            p.arenaWin = 1;
            p.arenaCards.Clear();
            p.arenaCards[101] = status == 1 ? 5 : 15;
            p.arenaChoice = status == 1 ? new[] { 101, 102, 103, 104, 105, 106 }.ToList() : new System.Collections.Generic.List<int>();
        }

        // The arena opened from the battle menu.
        static void OpenArena()
        {
            Assert.True(UIScreen.Click(HUB + "ButtonDownUpPanel/ChildArena/ActiveBtn"));
            TestGame.Run(() => UIScreen.Find(ARENA + "MainWidget/BtnPanel/BackBtn") != null);
        }

        // A season ended since the last login: the next login shows its review with the place the
        // player ended it on, and closing it tells the server the review was seen.
        [Fact]
        public void EndedSeasonIsReviewedAtTheNextLogin()
        {
            const string SEASON = "UI Root/TemplatePVPSeason(Clone)/MainWidget/";
            GameServer.Player me = MainMenu(p =>
            {
                p.name = "Season player";
                p.stair = 2;
                p.season = 1;
                p.pairs["PLAYER_NEW_HAND_STATE"] = "0";
                p.pairs["PAIR_TEACH_COMPLETE"] = "30#";
            });
            // As a client started again (Globals.Reset): no pop-up queued or held back by an earlier
            // battle, the tutorial read again; the main scene loads after the login.
            Singleton<UIManager>.Instance.Clear(true);
            Singleton<TeachManager>.Instance.Clear();
            Globals.Instance.m_dicTypeDelay.Clear();
            Singleton<SceneManager>.Instance.ChangeScene(SceneManager.SCENE_TYPE.SCENE_TYPE_MAIN);
            TestGame.Run(() => UIScreen.Find(SEASON + "StairName") != null);
            Assert.Contains(SEASON + "StairName: label \"Silver\"", UIScreen.Print());
            Assert.True(UIScreen.Click(SEASON + "CloseBtn"));
            TestGame.Run(() => !me.seasonReview);
            Assert.False(me.seasonReview);
        }

        // Picking a group of the arena's draft deals the next two groups face up.
        [Fact]
        public void ArenaDraftShowsTheOfferedCards()
        {
            MainMenu(p => Run(p, 1));
            OpenArena();
            Assert.True(UIScreen.Click(ARENA + "MainWidget/CardChoseGroupGrid/TemplateChoseCardGroup0/ChoseBtn"));
            TestGame.Run(() => Globals.Instance.m_arenaData.m_listBaseCard.Sum(c => c.m_nCardNum) == 10);
            TestGame.Run(() => UIScreen.Print().Contains("TemplateChoseCardGroup1/CardGrid/Card4/Front/NameLab"));
            Assert.Contains(ARENA + "MainWidget/CardChoseGroupGrid/TemplateChoseCardGroup1/CardGrid/Card4/Front/NameLab", UIScreen.Print());
        }

        // The drafted deck is shown with the arena hero's four pieces of equipment.
        [Fact]
        public void ArenaDeckIsShownWithTheHerosEquipment()
        {
            MainMenu(p => Run(p, 2));
            OpenArena();
            Assert.True(UIScreen.Click(ARENA + "MainWidget/LookCardBtn"));
            TestGame.Run(() => UIScreen.Print().Contains("DeckNumFram"));
            string shown = UIScreen.Print();
            Assert.Contains("TemplateCardGroupShow(Clone)/RightWidget/GroupTitle/EquipGrid/equip3/MainWidget/RewardIcon: sprite e4", shown);
            Assert.Contains("TemplateCardGroupShow(Clone)/RightWidget/DeckNumFram/Name: label \"15/", shown);
        }

        // A finished run's rewards are listed, each with its count.
        [Fact]
        public void ArenaRewardsAreListedWithTheirCounts()
        {
            const string REWARD = ARENA + "TemplateMatcingArena/TemplateArenaDrawUI/MainWidget/ArenaRewardWidget/";
            MainMenu(p => Run(p, 3));
            OpenArena();
            Assert.True(UIScreen.Click(ARENA + "TemplateMatcingArena/OKBtn"));
            TestGame.Run(() => UIScreen.Find(REWARD + "02/TemplateDrawItemUI/MainWidget/ItemNum") != null);
            string shown = UIScreen.Print();
            Assert.Contains(REWARD + "01/TemplateDrawItemUI/MainWidget/ItemNum: label \"x10\"", shown);
            Assert.Contains(REWARD + "02/TemplateDrawItemUI/MainWidget/ItemName: label \"Gold\"", shown);
            Assert.Contains(REWARD + "02/TemplateDrawItemUI/MainWidget/ItemNum: label \"x20\"", shown);
        }

        // The battle menu names its ladder and arena buttons, and the arena its buttons and panels.
        [Fact]
        public void LadderAndArenaButtonsAreLabelled()
        {
            MainMenu(p => Run(p, 2));
            string shown = UIScreen.Print();
            Assert.Contains(HUB + "ButtonDownUpPanel/ChildPVP/ActiveBtn/Label: label \"Ladder\"", shown);
            Assert.Contains(HUB + "ButtonDownUpPanel/ChildArena/ActiveBtn/Label: label \"Arena\"", shown);
            OpenArena();
            shown = UIScreen.Print();
            Assert.Contains(ARENA + "MainWidget/GiveupBtn/Label: label \"Give up\"", shown);
            Assert.Contains(ARENA + "MainWidget/LookCardBtn/LookLab: label \"View deck\"", shown);
            Assert.Contains(ARENA + "TemplateMatcingArena/OKBtn/BeginLab: label \"Find a match\"", shown);
            Assert.Contains(ARENA + "TemplateMatcingArena/TitleSprite/Label: label \"Arena\"", shown);
        }

        // A ladder battle of the player against that rival, as the server keeps it for its replay.
        static void Battle(string rival)
        {
            GameServer.Player me = TestGame.ms_gate.Players.ByUid(Globals.Instance.m_userData.m_nUserID);
            var room = new BattleServer.Room { Sides = new[] { BattleServer.NewSide(me.uid, me.name, 1, new[] { 101 }), BattleServer.NewSide(0, rival, 1, new[] { 102 }) } };
            Replays.Add(room, new[] { me, me }, new[] { new[] { 101 }, new[] { 102 } });
        }

        // The replay list opened again holds the battle the server kept since it was first opened.
        [Fact]
        public void ReplayListOpenedAgainHoldsTheLatestBattle()
        {
            const string REPLAYS = HUB + "SmallBtnWidget/Videotape/ActiveBtn";
            urls.RecordListURL = string.Format("http://127.0.0.1:{0}/record/list/", TestGame.ms_httpPort);
            RewardTests.MainMenu();
            Battle("Earlier rival");
            Assert.True(UIScreen.Click(REPLAYS));
            TestGame.Run(() => UIScreen.Print().Contains("label \"Earlier rival\""));
            Battle("Latest rival");
            Assert.True(UIScreen.Click("UI Root/LayoutMainMenu/MainWidget/ButtonWidget/ButtonDownPanel/ChildBattle/ActiveBtn"));
            TestGame.Run(() => UIScreen.Find(HUB + "SmallBtnWidget/FaceBookLink") != null);
            Assert.True(UIScreen.Click(REPLAYS));
            TestGame.Run(() => UIScreen.Print().Contains("label \"Latest rival\""));
            Assert.Contains("/Hero02Icon/playerNameLabel: label \"Latest rival\"", UIScreen.Print());
        }
    }
}

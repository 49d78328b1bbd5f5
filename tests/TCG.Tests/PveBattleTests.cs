using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace TCG.Tests
{
    // A PvE stage battle as the client plays it against the stand-in gate and battle
    // server: the start through the gate and the battle socket, the mulligan, the rounds, the result;
    // a heroine's unlock stage won.
    [Collection("Client state")]
    public class PveBattleTests : System.IDisposable
    {
        // A test run from the main scene loads the battle scene; it goes with the test.
        public void Dispose()
        {
            UnityEngine.Object.DestroyImmediate(UnityEngine.GameObject.Find("BattleMain"));
            UnityEngine.Object.DestroyImmediate(UnityEngine.GameObject.Find("/UI Root/LayoutBattleMainUI"));
            Singleton<SceneManager>.Instance.ChangeScene(SceneManager.SCENE_TYPE.SCENE_TYPE_NONE);
        }

        const int STAGE = 20101, HEROINE_STAGE = 1002;

        // Logs in with a deck of these cards (id, count), starts the stage, keeps the hand.
        static void StartStage(int stage, params int[] cards)
        {
            EnterStage(stage, cards);
            Assert.Equal(0, TestGame.Confirmed(cb => NetSender.Instance.CS_ReqChangeCard(new List<CardDataVo>(), cb)));
            TestGame.Run(() => BattleData.Instance.m_nBigRound == 1);
        }

        // Logs in with a deck of these cards (id, count) and starts the stage: the opening hand.
        static void EnterStage(int stage, params int[] cards)
        {
            TestGame.LogIn();
            MainScene();
            GameServer.Player p = TestGame.ms_gate.Players.ByUid(Globals.Instance.m_userData.m_nUserID);
            var deck = new tcgNetwork.GroupCardInfo { cardIndex = 1, name = "test" };
            deck.cardList = Enumerable.Range(0, cards.Length / 2).Select(i => GameServer.GateServer.Card(cards[2 * i], cards[2 * i + 1])).ToList();
            p.decks[1] = deck;
            BattleData.Instance.ReInit();
            NetManager.Instance.CloseBattleSer();
            NetSender.Instance.CS_ReqPVE(1, stage);
            TestGame.Run(() => BattleData.Instance.m_battleStatus == GameDefine.BATTLE_STATUS.BAT_STA_INTO);
            Assert.Equal(stage, BattleData.Instance.m_enemyData.m_nNetId);
            Assert.Equal(4, BattleData.Instance.m_heroData.m_listHandCards.Count);
        }

        // The main scene (its menu taken away), which a battle start leaves for the battle scene and
        // its screen, reading the tables.
        internal static void MainScene()
        {
            if (StaticData.ms_cardConfigDic.Count == 0)
                TutorialTests.LoadTables();
            Singleton<SceneManager>.Instance.ChangeScene(SceneManager.SCENE_TYPE.SCENE_TYPE_MAIN);
            TestGame.Run(() => UnityEngine.GameObject.Find("/UI Root/MainUI") != null);
            UnityEngine.Object.DestroyImmediate(UnityEngine.GameObject.Find("/UI Root/MainUI"));
        }

        // A hand card's object on the battle board, named after the card.
        static string CardObj(CardDataVo c)
        {
            return "Card" + c.m_nCardIndex + " " + c.m_cardInfo.strName;
        }

        // One round: places what the magic pays for (dearest first), ends the placement, plays the events.
        static void PlayRound(List<CardDataVo> hand, HashSet<int> board)
        {
            CliBatPlayerData me = BattleData.Instance.m_heroData;
            while (me.m_queueNewHandCards.Count > 0)
                hand.Add(me.m_queueNewHandCards.Dequeue());
            int round = BattleData.Instance.m_nBigRound, magic = me.m_nCurMana;
            foreach (CardDataVo c in hand.OrderByDescending(c => c.m_nCurCost).ToList())
            {
                int pos = Enumerable.Range(1, 6).FirstOrDefault(i => !board.Contains(i));
                if (c.m_nCurCost > magic || pos == 0)
                    continue;
                Assert.Equal(0, TestGame.Confirmed(cb => NetSender.Instance.CS_ReqEmbattle(round, c.m_nCardIndex, pos, 0, 0, 0, cb)));
                magic -= c.m_nCurCost;
                board.Add(pos);
                hand.Remove(c);
            }
            BattleData.Instance.m_queBattleEventShow.Clear();
            NetSender.Instance.CS_ReqEmbattleEnd(round);
            TestGame.Run(() => BattleData.Instance.m_queBattleEventShow.Count > 0);
            BattleData.Instance.m_queBattleEventShow.Clear();
            NetSender.Instance.CS_ReqPlayEnd(round);
        }

        // Gives the battle up and waits until its room is gone.
        static void Surrender()
        {
            NetSender.Instance.C2S_BATTLE_FAIL();
            TestGame.Run(() => TestGame.ms_gate.Battle.RoomOf(Globals.Instance.m_userData.m_nUserID) == null);
        }

        // Adventure as the main menu opens it: its story tab lists the stages.
        [Fact]
        public void AdventureOpensOnItsStageList()
        {
            TestGame.LogIn();
            if (StaticData.ms_cardConfigDic.Count == 0)
                TutorialTests.LoadTables();
            Singleton<SceneManager>.Instance.ChangeScene(SceneManager.SCENE_TYPE.SCENE_TYPE_MAIN);
            TestGame.Run(() => UIScreen.Click("UI Root/LayoutMainMenu/MainWidget/ButtonWidget/ButtonDownPanel/ChildFuBen/ActiveBtn"));
            const string stage = "UI Root/LayoutBattlePVE/MainWidget/Frames/Scenario/TemplateScenario(Clone)/MainWidget/ScrollRect/ScrollView/Container/Grid/0/MainWidget/NameTxt";
            TestGame.Run(() => UIScreen.Find(stage) != null);

            Assert.Contains(stage + ": label \"Bandit Camp\"", UIScreen.Print());
        }

        // A stage ended and the client back on the main scene: the next stage's battle connects.
        [Fact]
        public void NextBattleAfterAnEndedOneConnects()
        {
            StartStage(STAGE, 101, 20);
            Surrender();
            MainScene();
            bool connected = false;
            System.Action<object[]> onConnect = args => connected = true;
            EventManager.RegisterEvent(GameEvent.EventType.NETWORK_CONNECT_BATTLE_OK, onConnect);
            NetSender.Instance.CS_ReqPVE(1, STAGE);
            TestGame.Run(() => connected);
            EventManager.UnRegisterEvent(GameEvent.EventType.NETWORK_CONNECT_BATTLE_OK, onConnect);

            Assert.True(connected);
            Surrender();
        }

        [Fact]
        public void CardPlacedBeforeLeavingComesBackOnceAsItsPlacement()
        {
            StartStage(STAGE, 101, 20);
            int card = BattleData.Instance.m_heroData.m_listHandCards[0].m_nCardIndex;
            Assert.Equal(0, TestGame.Confirmed(cb => NetSender.Instance.CS_ReqEmbattle(1, card, 1, 0, 0, 0, cb)));
            TestGame.Rejoin();
            Assert.Empty(BattleData.Instance.m_queBattleIniHeroMonData);
            Assert.Equal(card, Assert.Single(BattleData.Instance.m_listReCoCardEmbattleRecord).layoutCard.cardIndex);
            Surrender();
        }

        [Fact]
        public void LeftDuringTheRoundsPlayRejoinsAtTheNextRound()
        {
            StartStage(STAGE, 101, 20);
            NetSender.Instance.CS_ReqEmbattleEnd(1);
            TestGame.Run(() => BattleData.Instance.m_queBattleEventShow.Count > 0);
            TestGame.Rejoin();
            TestGame.Run(() => BattleData.Instance.m_nBigRound == 2);
            Assert.Equal(2, BattleData.Instance.m_nBigRound);
            Assert.Equal(GameDefine.BATTLE_STATUS.BAT_STA_EMBATTLE, BattleData.Instance.m_battleStatus);
            Surrender();
        }

        [Fact]
        public void RejoinedBattleScreenShowsTheRound()
        {
            StartStage(STAGE, 101, 20);
            TestGame.Rejoin();
            // The battle scene's screen, opened once the rejoined battle has loaded.
            Singleton<UIManager>.Instance.DestroyUI(UIDefine.LAYOUT_TYPE.LayoutBattleMainUI);
            UnityEngine.Component screen = Singleton<UIManager>.Instance.CreatUI(UIDefine.LAYOUT_TYPE.LayoutBattleMainUI);
            Assert.Equal("Round 1", screen.transform.Find("Center/Center/RoundNumBg/RoundNum").GetComponent<UILabel>().text);
            Surrender();
        }

        [Fact]
        public void EliteStageBattleTakesAnAttemptThatDiamondsBuyBack()
        {
            const int ELITE = 20103;
            StartStage(STAGE, 101, 20);
            Surrender();
            GameServer.Player p = TestGame.ms_gate.Players.ByUid(Globals.Instance.m_userData.m_nUserID);
            p.stageStars[STAGE] = 1;
            p.eliteLeft[ELITE] = 1;
            p.eliteBought.Remove(ELITE);
            p.rmb = 0;
            TestGame.LogIn();
            Assert.Equal(1, ModuleGIMainMenu.Instance.m_pveData.m_dicStageCount[ELITE].m_nRemainCount);
            BattleData.Instance.ReInit();
            NetManager.Instance.CloseBattleSer();
            NetSender.Instance.CS_ReqPVE(1, ELITE);
            TestGame.Run(() => BattleData.Instance.m_battleStatus == GameDefine.BATTLE_STATUS.BAT_STA_INTO);
            Assert.Equal(0, ModuleGIMainMenu.Instance.m_pveData.m_dicStageCount[ELITE].m_nRemainCount);
            Surrender();

            // The first purchase costs its BuyEliteStageConfig row's 20 diamonds; VIP 0 allows one a day.
            System.Func<int> buy = () =>
            {
                int? code = null;
                System.Action<object[]> onConfirm = args => { if ((Packet.PacketTypeC2S)args[0] == Packet.PacketTypeC2S.C2S_BUY_ELITE_COUNT) code = (int)args[1]; };
                EventManager.RegisterEvent(GameEvent.EventType.NETWORK_CONFIRM, onConfirm);
                NetSender.Instance.C2S_BUY_ELITE_COUNT(ELITE);
                TestGame.Run(() => code.HasValue);
                EventManager.UnRegisterEvent(GameEvent.EventType.NETWORK_CONFIRM, onConfirm);
                return code.Value;
            };
            Assert.Equal(GameServer.GateServer.ERR_NOT_ENOUGH, buy());
            p.rmb = 30;
            Assert.Equal(0, buy());
            Assert.Equal(new[] { 3, 1, 10 }, new[] { ModuleGIMainMenu.Instance.m_pveData.m_dicStageCount[ELITE].m_nRemainCount,
                ModuleGIMainMenu.Instance.m_pveData.m_dicStageCount[ELITE].m_nBuyCount, Globals.Instance.m_userData.m_nRmb });
            p.rmb = 100;
            Assert.Equal(GameServer.GateServer.ERR_ELITE_LIMIT, buy());
            p.stageStars.Remove(STAGE);
        }

        // The opening hand shown: a click marks a card for the swap (its mark shows), a second click
        // unmarks it; "Done" sends the marked card, which the server swaps for one of the deck.
        [Fact]
        public void MarkedOpeningCardIsSwapped()
        {
            EnterStage(STAGE, 101, 10, 102, 10);
            List<CardDataVo> hand = BattleData.Instance.m_heroData.m_listHandCards;
            CardDataVo kick = hand[2], keep = hand[3];
            TestGame.Run(() => UIScreen.Find(CardObj(keep)) != null && UIScreen.Find("UI Root/LayoutBattleMainUI/Top-Center/Finish") != null);
            Assert.True(UIScreen.Click(CardObj(kick)));
            Assert.True(UIScreen.Click(CardObj(keep)));
            Assert.True(UIScreen.Click(CardObj(keep)));
            Assert.NotNull(UIScreen.Find("UI Root/LayoutBattleMainUI/ChangeCard/ChangeCard2"));
            Assert.Null(UIScreen.Find("UI Root/LayoutBattleMainUI/ChangeCard/ChangeCard3"));

            Assert.True(UIScreen.Click("UI Root/LayoutBattleMainUI/Top-Center/Finish"));
            TestGame.Run(() => BattleData.Instance.m_nBigRound == 1 && UIScreen.Find(CardObj(kick)) == null);
            Assert.Single(BattleData.Instance.m_listChangeNewCards);
            Assert.Null(UIScreen.Find(CardObj(kick)));
            Assert.NotNull(UIScreen.Find(CardObj(keep)));
            Surrender();
        }

        // A card placed in a stage's round can be taken back: the undo button shows.
        [Fact]
        public void PlacedCardInAStageCanBeUndone()
        {
            EnterStage(STAGE, 101, 20);
            string card = CardObj(BattleData.Instance.m_heroData.m_listHandCards[0]);
            TestGame.Run(() => UIScreen.Find(card) != null);
            Assert.True(UIScreen.Click("UI Root/LayoutBattleMainUI/Top-Center/Finish"));
            TestGame.Run(() => UIScreen.Click(card) && BaseCard.ms_selected != null);
            Assert.True(UIScreen.Click("BattleGrid/Grid1"));
            TestGame.Run(() => UIScreen.Find("UI Root/LayoutBattleMainUI/Center-Left/StartRollBack") != null);
            Assert.NotNull(UIScreen.Find("UI Root/LayoutBattleMainUI/Center-Left/StartRollBack"));
            Surrender();
        }

        // Plays rounds until the battle ends; its result.
        static int? PlayToTheEnd()
        {
            int? result = null;
            System.Action<object[]> onEnd = args => result = (int)args[0];
            EventManager.RegisterEvent(GameEvent.EventType.BATTLE_BAT_END, onEnd);
            var hand = new List<CardDataVo>(BattleData.Instance.m_heroData.m_listHandCards);
            var board = new HashSet<int>();
            for (int round = 1; result == null && round < 12; round++)
            {
                PlayRound(hand, board);
                TestGame.Run(() => result != null || BattleData.Instance.m_nBigRound > round);
            }
            EventManager.UnRegisterEvent(GameEvent.EventType.BATTLE_BAT_END, onEnd);
            return result;
        }

        [Fact]
        public void StageBattleIsWonRewardedAndSwept()
        {
            StartStage(STAGE, 101, 10, 102, 10);
            Assert.Equal(1, PlayToTheEnd());

            // The stage's drop (a Bandit Token), the stage won and the next one open, its award once.
            NetSender.Instance.CS_BALANCE();
            TestGame.Run(() => ModuleGIMainMenu.Instance.m_pveData.m_dicStageStar.ContainsKey(STAGE));
            Assert.Equal(3001, Assert.Single(ModuleGIMainMenu.Instance.m_pveData.m_listBattleReward).m_nRewardId);
            Assert.True(ModuleGIMainMenu.Instance.m_pveData.m_dicStageStar[STAGE] > 0);
            Assert.Equal(1, ModuleGIMainMenu.Instance.m_pveData.m_nEliteStage);
            int gold = Globals.Instance.m_userData.m_nGold;
            Assert.Equal(0, TestGame.Confirmed(cb => NetSender.Instance.C2S_STAGE_REWARD(STAGE, cb)));
            TestGame.Run(() => Globals.Instance.m_userData.m_nGold > gold);
            Assert.Equal(gold + 50, Globals.Instance.m_userData.m_nGold);
            Assert.NotEqual(0, TestGame.Confirmed(cb => NetSender.Instance.C2S_STAGE_REWARD(STAGE, cb)));

            ModuleGIMainMenu.Instance.m_pveData.m_listSweepRewards.Clear();
            NetSender.Instance.CS_Sweep(STAGE, 0);
            TestGame.Run(() => ModuleGIMainMenu.Instance.m_pveData.m_listSweepRewards.Count > 0);
            Assert.Equal(3001, Assert.Single(Assert.Single(ModuleGIMainMenu.Instance.m_pveData.m_listSweepRewards).m_listSweepReward).m_nRewardId);
        }

        [Fact]
        public void HeroineStageWonUnlocksHerForActionCards()
        {
            TutorialTests.LoadTables();
            StartStage(HEROINE_STAGE, 101, 10, 102, 10);
            FavorData favor = Globals.Instance.m_favorInfo;
            Assert.DoesNotContain(2, favor.AllHeroId);
            Assert.Equal(1, PlayToTheEnd());

            // Morgana's HeroConfig row names the stage: the result's balance brings her, and she takes a card.
            NetSender.Instance.CS_BALANCE();
            TestGame.Run(() => favor.AllHeroId.Contains(2));
            Assert.Contains(2, favor.AllHeroId);
            Assert.Equal(0, TestGame.Confirmed(cb => favor.UseActionCardWithIdx(favor.ActionCards[0].CardIdx, 2, cb)));
        }

        [Fact]
        public void RoundsOfPlayThenSurrender()
        {
            StartStage(STAGE, 102, 20);
            CliBatPlayerData me = BattleData.Instance.m_heroData, enemy = BattleData.Instance.m_enemyData;
            var hand = new List<CardDataVo>(me.m_listHandCards);
            var board = new HashSet<int>();
            // An Archer costs 2: with 1 magic it is refused and stays in the hand.
            Assert.Equal(1, me.m_nCurMana);
            Assert.Equal(GameServer.GateServer.ERR_NOT_ENOUGH, TestGame.Confirmed(cb => NetSender.Instance.CS_ReqEmbattle(1, hand[0].m_nCardIndex, 1, 0, 0, 0, cb)));
            PlayRound(hand, board);
            TestGame.Run(() => BattleData.Instance.m_nBigRound == 2);
            Assert.Equal(new[] { 29, 30 }, new[] { me.m_nCurHp, enemy.m_nCurHp });
            // Placed, then undone: the card and its magic come back, so the round can place it again.
            Assert.Equal(0, TestGame.Confirmed(cb => NetSender.Instance.CS_ReqEmbattle(2, hand[0].m_nCardIndex, 1, 0, 0, 0, cb)));
            Assert.Equal(0, TestGame.Confirmed(cb => NetSender.Instance.C2S_BATTLE_ROLL_BACK(2, cb)));
            PlayRound(hand, board);
            TestGame.Run(() => BattleData.Instance.m_nBigRound == 3);
            Assert.Equal(new[] { 28, 28 }, new[] { me.m_nCurHp, enemy.m_nCurHp });
            Assert.Single(BattleData.Instance.m_queueSyncBatMon, m => m.m_nUserID == me.m_nNetId && m.m_nCardId == 102);

            int? result = null;
            System.Action<object[]> onEnd = args => result = (int)args[0];
            EventManager.RegisterEvent(GameEvent.EventType.BATTLE_BAT_END, onEnd);
            NetSender.Instance.C2S_BATTLE_FAIL();
            TestGame.Run(() => result != null);
            EventManager.UnRegisterEvent(GameEvent.EventType.BATTLE_BAT_END, onEnd);
            Assert.Equal(0, result);
        }
    }
}

/*
 * These tests drive the client's deck, crafting and deck-sharing requests through NetSender and
 * check what lands in Globals and the data repository. LogInWithTables loads the static tables
 * once, then logs in; the static ms_loggedIn and the loaded tables persist across tests in the
 * process. Most tests save a deck under their own index (9, 8, 7, 6) and delete it at the end. The
 * UI tests open the LayoutArrayCard screen through UIManager, find, click and drag objects by path
 * with UIScreen, and close it with CloseDeckScreen so the next test starts without that screen.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

namespace TCG.Tests
{
    // Decks, crafting and the deck store through NetSender against the stand-in server.
    [Collection("Client state")]
    public class DeckTests
    {
        /// <summary>
        /// StaticData.Initialize runs as a nested coroutine on Globals, which LogInWithTables
        /// starts and TestGame.Run then pumps until the tables are read.
        /// </summary>
        static IEnumerator Load()
        {
            yield return Globals.Instance.StartCoroutine(StaticData.Initialize());
        }

        // The login's goods and decks are read against the tables, so they load first; one login
        // serves these tests while it lasts.
        static void LogInWithTables()
        {
            // An empty hero table means the tables were never loaded in this process; once loaded
            // they are kept, so later calls skip straight to the login check.
            if (StaticData.ms_heroDic.Count == 0)
            {
                // Globals is created only when no instance exists yet, so several tests reuse one.
                if (Globals.Instance == null)
                    new UnityEngine.GameObject("GlobalObject").AddComponent<Globals>();
                Globals.Instance.m_gameStatus = GameDefine.GAME_STATUS.GAME_STA_GAME;
                Globals.Instance.StartCoroutine(Load());
                // Waits on two tables: the hero table and the global row CARD_GROUP_MAX_NUM, which
                // must read above zero before decks are checked against it.
                TestGame.Run(() => StaticData.ms_heroDic.Count > 0 && GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.CARD_GROUP_MAX_NUM) > 0);
            }
            // Logs in again if this class has not logged in yet or the link to the game server is
            // gone, since other tests in the collection can leave it closed.
            if (!ms_loggedIn || NetManager.Instance.m_state != NetManager.ConnectionState.ConnectedToGS)
                Assert.Equal(0, TestGame.LogIn());
            ms_loggedIn = true;
        }

        /// <summary>
        /// Set after the first successful login here; it is static, so it lasts for every later
        /// test of this class.
        /// </summary>
        static bool ms_loggedIn;

        /// <summary>
        /// Saves deck `index` holding cardNum copies of card 101 and returns the server's
        /// confirmation code, which the tests expect to be 0. For example, SaveDeck(9, 3) gives
        /// deck 9 with three copies of 101.
        /// </summary>
        static int SaveDeck(int index, int cardNum)
        {
            var cards = new List<DeckCardData> { new DeckCardData(101, cardNum, true) };
            return TestGame.Confirmed(cb => NetSender.Instance.C2S_GROUPCARD_INFO(index, 1, cards, "Test deck", new List<int> { -1, -1, -1, -1 }, cb));
        }

        /// <summary>
        /// Returns null when no deck has that index, which is how a deletion is checked.
        /// </summary>
        static GroupListData Deck(int index)
        {
            return Globals.Instance.m_userCardGroupData.grouplistinfo.Find(g => g.m_nCardIndex == index);
        }

        [Fact]
        public void SavedDeckIsListedUntilDeleted()
        {
            LogInWithTables();
            Assert.Equal(0, SaveDeck(9, 3));
            Assert.Equal("Test deck", Deck(9).m_strGroupName);
            Assert.Equal(3, Deck(9).m_listCardInfo[101]);

            Assert.Equal(0, TestGame.Confirmed(cb => NetSender.Instance.C2S_GROUP_CARD_DELETE(9, cb)));
            Assert.Null(Deck(9));
        }

        /// <summary>
        /// Path prefixes for the deck screen; INFO lies under ARRAY, below the deck template.
        /// </summary>
        const string ARRAY = "UI Root/LayoutArrayCard/", INFO = ARRAY + "TemplateGroupCardUI/TemplateDeckInfo/";
        /// <summary>
        /// Row objects are this prefix plus their position, so the first row is
        /// TemplateCardInGroup0.
        /// </summary>
        const string ROWS = INFO + "CardInGroupList/ScrollViewCard/GridCard/TemplateCardInGroup";

        // The deck screen as the main menu's Deck button opens it, on a UI root whose camera takes
        // the drags.
        static void OpenDeckScreen()
        {
            LogInWithTables();
            // The battle tests' decks have no hero, which no deck list shows; the login then reads
            // the decks left with the tables.
            GameServer.Player player = TestGame.ms_gate.Players.ByUid(Globals.Instance.m_userData.m_nUserID);
            // The matching keys are copied with ToList before removal, because removing from a
            // Dictionary while it is being enumerated throws.
            foreach (int index in player.decks.Keys.Where(i => !StaticData.ms_heroDic.ContainsKey(player.decks[i].jobId)).ToList())
                player.decks.Remove(index);
            // A second login makes the client read the pruned deck list.
            Assert.Equal(0, TestGame.LogIn());
            GameObject root = GameObject.Find("/UI Root") ?? new GameObject("UI Root");
            // A camera is added only when no UICamera exists, so repeated opens do not stack
            // cameras.
            if (UICamera.list.Count == 0)
            {
                GameObject cam = new GameObject("Camera0");
                cam.transform.parent = root.transform;
                cam.AddComponent<Camera>();
                cam.AddComponent<UICamera>();
            }
            Singleton<UIManager>.Instance.OpenLayout(UIDefine.LAYOUT_TYPE.LayoutArrayCard, true);
            TestGame.Run(() => UIScreen.Find(ARRAY + "TemplateAllCardViewUI/DecksBtn") != null);
        }

        // A saved deck opened from the deck list, as its row's click opens it.
        static void OpenSavedDeck(int index)
        {
            OpenDeckScreen();
            // For index 8 this is .../groupCardHero_8/Group, the clickable part of that deck's
            // row.
            string deck = ARRAY + "TemplateAllCardViewUI/MainWidget/ScrollViewGroup/Table/GridGroup/groupCardHero_" + index + "/Group";
            TestGame.Run(() => UIScreen.Find(deck) != null);
            Assert.True(UIScreen.Click(deck));
            // FinishBtn appears only once the deck editor has opened.
            TestGame.Run(() => UIScreen.Find(INFO + "FinishBtn") != null);
        }

        static void CloseDeckScreen()
        {
            Singleton<UIManager>.Instance.DestroyUI(UIDefine.LAYOUT_TYPE.LayoutArrayCard);
            // Waits until nothing under ARRAY remains, so the next test reopens the screen from
            // scratch.
            TestGame.Run(() => UIScreen.Find(ARRAY) == null);
        }

        // New deck, a hero, then a collection card dragged onto the deck.
        [Fact]
        public void CardDraggedOntoANewDeckJoinsIt()
        {
            OpenDeckScreen();
            Assert.True(UIScreen.Click(ARRAY + "TemplateAllCardViewUI/MainWidget/ScrollViewGroup/Table/NewBtn"));
            string hero = ARRAY + "TemplateChoseBuildHeroGroup(Clone)/MainWidget/Scroll View/Grid/1";
            TestGame.Run(() => UIScreen.Find(hero) != null);
            Assert.True(UIScreen.Click(hero));
            string card = ARRAY + "TemplateGroupCardUI/CardBgList/Grid/pageCard/Grid/101";
            TestGame.Run(() => UIScreen.Find(card) != null);

            // The card is dropped onto the deck info panel; the deck being edited lives in
            // DeckDetailData, which should now count one card.
            Assert.True(UIScreen.Drag(card, INFO));
            Assert.Equal(1, DataRepository.GlobalRepo.FetchDataModule<DeckDetailData>().GetCardNum());
            CloseDeckScreen();
        }

        // A saved deck opened for editing shows a row per card, its count and the filters.
        [Fact]
        public void OpenedDeckListsItsCards()
        {
            LogInWithTables();
            Assert.Equal(0, SaveDeck(8, 2));
            // Deck 8 holds two copies of one card, so it shows a single row (index 0) with count
            // "2", and the total also reads 2.
            OpenSavedDeck(8);

            string screen = UIScreen.Print();
            Assert.Contains(ROWS + "0/CardNum: label \"2\"", screen);
            Assert.Contains(INFO + "DeckNum/num: label \"2/50\"", screen);
            // The filter buttons' captions come from the message table.
            Assert.Contains(ARRAY + "TemplateFilterUI/FilterSelPanel/CostSelect/CostLabel: label \"Cost\"", screen);
            CloseDeckScreen();
            Assert.Equal(0, TestGame.Confirmed(cb => NetSender.Instance.C2S_GROUP_CARD_DELETE(8, cb)));
        }

        // Cards sort by cost even where two of them share a base card.
        [Fact]
        public void CardsSortByCostWhereTwoShareTheirBaseCard()
        {
            CardInfo cheap = new CardInfo { nID = 1, nBaseCardID = 1, mainType = GameDefine.CARD_MAIN_TYPE.BASE_FLICKER, nCost = 1 };
            CardInfo dear = new CardInfo { nID = 2, nBaseCardID = 1, mainType = GameDefine.CARD_MAIN_TYPE.BASE, nCost = 5 };
            CardInfo middle = new CardInfo { nID = 3, nBaseCardID = 3, nCost = 3 };
            var cards = new List<CardInfo> { middle, cheap, dear };

            // Cost decides the order: cheap (1) and dear (5) share base card 1 and have different
            // main types, yet middle (3) falls between them.
            cards.Sort(new AllCardsComparer());

            Assert.Equal(new[] { cheap, middle, dear }, cards);
        }

        // A deck's row dragged onto the drag-out area that shows once the drag starts.
        [Fact]
        public void RowDraggedOutOfTheDeckLeavesIt()
        {
            LogInWithTables();
            Assert.Equal(0, SaveDeck(6, 2));
            OpenSavedDeck(6);

            // The row stands for two copies; one drag removes one copy, leaving a count of 1.
            Assert.True(UIScreen.Drag(ROWS + "0", ARRAY + "DragCardPanel/DragWidget"));
            Assert.Equal(1, DataRepository.GlobalRepo.FetchDataModule<DeckDetailData>().GetCardNum());
            CloseDeckScreen();
            Assert.Equal(0, TestGame.Confirmed(cb => NetSender.Instance.C2S_GROUP_CARD_DELETE(6, cb)));
        }

        [Fact]
        public void CraftTakesTheMaterialsOfTheCardsRow()
        {
            LogInWithTables();
            CardInfo card = StaticData.ms_cardConfigDic[111];
            // The card count and the material stock are read before the request so the changes can
            // be measured afterwards.
            int had = Globals.Instance.m_userCardGroupData.GetCardNum(111);
            int material = Globals.Instance.m_Items.getItemNum(card.nBuild_Resource1);
            Assert.Equal(0, TestGame.Confirmed(cb => NetSender.Instance.CS_MAKE_CARD_INFO(111, 1, cb)));

            Assert.Equal(had + 1, Globals.Instance.m_userCardGroupData.GetCardNum(111));
            // One craft uses nBuild_Resource1_Num units of the card's first material.
            Assert.Equal(material - card.nBuild_Resource1_Num, Globals.Instance.m_Items.getItemNum(card.nBuild_Resource1));
        }

        [Fact]
        public void SharedDeckIsListedWithItsCards()
        {
            LogInWithTables();
            Assert.Equal(0, SaveDeck(7, 2));
            // Deck 7 is shared and then read back from the recommend-deck store; the deck itself
            // is not deleted by this test.
            Assert.Equal(0, TestGame.Confirmed(cb => NetSender.Instance.C2S_START_SHOW_CARD(7, cb)));
            RecommendDeckModule store = DataRepository.GlobalRepo.FetchDataModule<RecommendDeckModule>();
            Assert.Equal(0, TestGame.Confirmed(cb => NetSender.Instance.C2S_SHOW_CARD_INFO(1, cb)));
            // Last picks the most recent entry by this player when the list holds several.
            ServerRecommendDeckData shared = store.serverRecommendList.Value.Last(d => d.playerName.Value == Globals.Instance.m_userData.strUserName);
            Assert.Equal(4, shared.equips.Value.Count);

            Assert.Equal(0, TestGame.Confirmed(cb => NetSender.Instance.C2S_SHOW_CARD_DETAIL_INFO(shared.showCardIndex.Value, cb)));
            DeckDetailData detail = DataRepository.GlobalRepo.FetchDataModule<DeckDetailData>();
            Assert.Equal(2, detail.GetCardNum());
            // Removes the shared entry by its show index.
            Assert.Equal(0, TestGame.Confirmed(cb => NetSender.Instance.C2S_SHOW_CARD_DELETE(shared.showCardIndex.Value, cb)));
        }
    }
}

/*
 * The tests log in, load the static tables through StaticData.Initialize, and then send shop
 * requests through the same objects the screens use: the pack's CallOnce, a stage's ConsumeGold
 * and the purchase modules. After each request they compare the client's UserData with the
 * server's player record. Confirm registers a NETWORK_CONFIRM handler for a single request type,
 * runs the send and waits for the code that answers it. The screen tests open LayoutShopUI or
 * LayoutPurchase, click by UIScreen paths and wait with TestGame.Run between steps. Some tests
 * change the server player's gold, diamonds or items, and only some of them put the values back.
 */
using System;
using System.Collections;
using System.Linq;
using Xunit;

namespace TCG.Tests
{
    // The shop's requests as its screens send them, against the stand-in server: the prices come
    // from the shipped tables the client and the server both read.
    [Collection("Client state")]
    public class ShopTests
    {
        /// <summary>
        /// Read through Globals.Instance on each use, so it follows the current login.
        /// </summary>
        static UserData User { get { return Globals.Instance.m_userData; } }

        static IEnumerator Load(Action onDone)
        {
            // Yields on the table load's coroutine, so onDone runs only after
            // StaticData.Initialize has finished.
            yield return Globals.Instance.StartCoroutine(StaticData.Initialize());
            onDone();
        }

        static void LogInWithTables()
        {
            // The login must succeed with code 0 before the tables are loaded.
            Assert.Equal(0, TestGame.LogIn());
            bool done = false;
            Globals.Instance.StartCoroutine(Load(() => done = true));
            TestGame.Run(() => done);
            // The assert catches a wait that ended before the tables finished loading.
            Assert.True(done);
        }

        // Runs the client until the S2C_CONFIRM of that request, which send sends; returns its code.
        static int Confirm(Packet.PacketTypeC2S type, Action send)
        {
            int? code = null;
            // A confirm for any other request type keeps the current value; for example, if
            // another request's confirm arrives first, code stays null and the wait goes on.
            Action<object[]> onConfirm = args => code = (Packet.PacketTypeC2S)args[0] == type ? (int)args[1] : code;
            EventManager.RegisterEvent(GameEvent.EventType.NETWORK_CONFIRM, onConfirm);
            send();
            TestGame.Run(() => code.HasValue);
            EventManager.UnRegisterEvent(GameEvent.EventType.NETWORK_CONFIRM, onConfirm);
            // This assert reports a wait that ended with no matching confirm.
            Assert.True(code.HasValue, "no S2C_CONFIRM");
            return code.Value;
        }

        [Fact]
        public void DrawingOneCardTakesThePackPriceAndGivesTheCard()
        {
            LogInWithTables();
            // The first pack in the card shop table; its CallOnce sends C2S_DRAW_REWARD_INFO as
            // the pack's single draw does.
            CardShopInfo pack = StaticData.GetDataList<CardShopInfo>(StaticData.DataType.DT_CardShop_Config)[0];
            int gold = User.m_nGold;
            CardShopData.DrawCardData drawn = null;
            Action<object[]> onDraw = args => drawn = (CardShopData.DrawCardData)args[0];
            EventManager.RegisterEvent(GameEvent.EventType.UI_DRAWCARD_GET_REWARD, onDraw);
            Assert.Equal(0, Confirm(Packet.PacketTypeC2S.C2S_DRAW_REWARD_INFO, pack.CallOnce));
            EventManager.UnRegisterEvent(GameEvent.EventType.UI_DRAWCARD_GET_REWARD, onDraw);

            Assert.Single(drawn.rewards);
            Assert.Equal(gold - pack.CostNum1, User.m_nGold);
            // The card drawn must now appear in the player's owned cards with a count above zero.
            Assert.True(Globals.Instance.m_userCardGroupData.owncardinfo[drawn.rewards[0].rewardId] > 0);
        }

        [Fact]
        public void BuyingAStageUnlockWithGoldOwnsIt()
        {
            LogInWithTables();
            ShopStageUnlock stage = StaticData.ms_shopStageUnlock[0];
            int gold = User.m_nGold;
            // ConsumeGold is reached through the IStageUnlockable cast and run with true.
            Assert.Equal(0, Confirm(Packet.PacketTypeC2S.C2S_STAGE_BUY, () => ((IStageUnlockable)stage).ConsumeGold.Execute(true)));

            Assert.Contains(stage.ID, Globals.Instance.m_ShopMgr.OwnedStagePackage);
            Assert.Equal(gold - stage.MONEY, User.m_nGold);
            // A bought stage must also leave the list of stages the shop still offers.
            Assert.DoesNotContain(stage, Globals.Instance.m_ShopMgr.ShopStageUnlock);
        }

        [Fact]
        public void PaymentGetsAnOrderAndStaysUnpaid()
        {
            LogInWithTables();
            int rmb = User.m_nRmb;
            GameServer.Player player = TestGame.ms_gate.Players.ByUid(User.m_nUserID);
            // The server's order count before the payment; it must grow by exactly one.
            int orders = player.orders.Count;
            // The pay call names the server picked from the list, which this login skipped.
            LoginServerData servers = DataRepository.GlobalRepo.FetchDataModule<LoginServerData>();
            // The list is set to empty only when it is null, so a list left by an earlier login is
            // kept.
            servers.serverList.Value = servers.serverList.Value ?? new System.Collections.Generic.List<ServerInfoData>();
            // The platform SDK's "unpaid" answer comes back within the confirm's handling.
            Assert.Equal(0, Confirm(Packet.PacketTypeC2S.C2S_WX_CREATE_DEPOSIT,
                () => Singleton<PurchaseMgr>.Instance.purchaseModule.diamonPurchaseModules.Value[0].Purchase(PurchaseMgr.ChannelType.DEPOSIT_CHANNEL_37)));

            Assert.Equal(orders + 1, player.orders.Count);
            // No diamonds are credited, because the order is never paid.
            Assert.Equal(rmb, User.m_nRmb);
        }

        [Fact]
        public void GoldIsBoughtWithDiamondsOnlyWhenThereAreEnough()
        {
            LogInWithTables();
            GoldPurchaseModule offer = Singleton<PurchaseMgr>.Instance.purchaseModule.goldPurchaseModules.Value[0];
            int gold = User.m_nGold, rmb = User.m_nRmb;
            // The first gold offer is bought through its own Purchase, as its button does.
            Assert.Equal(0, Confirm(Packet.PacketTypeC2S.C2S_BUY_GOLD, offer.Purchase));

            Assert.Equal(gold + offer.Gold.Value, User.m_nGold);
            Assert.Equal(rmb - offer.RMB.Value, User.m_nRmb);

            GameServer.Player player = TestGame.ms_gate.Players.ByUid(User.m_nUserID);
            // One diamond short of the price; for example, a price of 100 leaves the player with
            // 99, and the server answers ERR_NOT_ENOUGH.
            player.rmb = offer.RMB.Value - 1;
            // Sent straight through NetSender with the offer's ID, so the answer comes from the
            // server's own check.
            Assert.Equal(GameServer.GateServer.ERR_NOT_ENOUGH, TestGame.Confirmed(cb => NetSender.Instance.C2S_BUY_GOLD(offer.ID.Value, cb)));
            // The server's gold still equals what the first purchase left.
            Assert.Equal(gold + offer.Gold.Value, player.gold);
            // Restores the diamonds the first purchase left.
            player.rmb = rmb - offer.RMB.Value;
        }

        /// <summary>
        /// PACKS ends in an underscore; the tests append a pack number, "1" or "2", to name a
        /// pack's widget.
        /// </summary>
        const string SHOP = "UI Root/LayoutShopUI/", PACKS = SHOP + "MainWidget/Content/TemplateShopSection(Clone)/Grid/TemplateCardBagUI_";
        const string RESULT = SHOP + "TemplateDrawBagUI(Clone)/MainWidget/";

        // The shop as the main menu opens it, with its pack list built from the tables; the
        // player holds gold, diamonds and crafting dust enough for the draws.
        static void OpenShop()
        {
            LogInWithTables();
            Assert.Equal(0, TestGame.LogIn()); // again, so the login's pack list is built with the tables
            GameServer.Player player = TestGame.ms_gate.Players.ByUid(User.m_nUserID);
            // Client and server get the same gold, so the two agree from the start.
            User.m_nGold = player.gold = 5000;
            player.items[710002] = 500;
            // Item 710002 is set to 500 on both sides; the soul draw test expects 400 afterwards.
            Globals.Instance.m_Items.setItemNum(710002, 500);
            // The root and its camera are created only when no earlier test has left a "/UI Root".
            if (UnityEngine.GameObject.Find("/UI Root") == null)
                new UnityEngine.GameObject("Camera0").AddComponent<UnityEngine.Camera>().transform.parent = new UnityEngine.GameObject("UI Root").transform;
            Singleton<UIManager>.Instance.OpenLayout(UIDefine.LAYOUT_TYPE.LayoutShopUI, true);
            TestGame.Run(() => UIScreen.Find(PACKS + "1") != null);
        }

        static void CloseShop()
        {
            Singleton<UIManager>.Instance.DestroyUI(UIDefine.LAYOUT_TYPE.LayoutShopUI);
            // Waits until the layout is gone, so the next test starts with no shop open.
            TestGame.Run(() => UIScreen.Find(SHOP) == null);
        }

        // A single draw, back, then a ten draw: the ten draw's result offers ten more.
        [Fact]
        public void TenDrawAfterASingleDrawOffersItsOwnRepeat()
        {
            OpenShop();
            Assert.True(UIScreen.Click(PACKS + "1/MainWidget/DrawOneBtnPanel/DrawOneBtn"));
            // The wait needs both a clickable back button and the result on screen.
            TestGame.Run(() => UIScreen.Print().Contains(SHOP + "BackBtnPanel/BackBtn: sprite - | click") && UIScreen.Find(RESULT) != null);
            Assert.True(UIScreen.Click(SHOP + "BackBtnPanel/BackBtn"));
            TestGame.Run(() => UIScreen.Print().Contains(SHOP + "BackBtnPanel/BackBtn: sprite - | click") && UIScreen.Find(RESULT) == null);
            Assert.True(UIScreen.Click(PACKS + "1/MainWidget/DrawTenBtn"));
            TestGame.Run(() => UIScreen.Find(RESULT + "DrawTenWidget/10/Card") != null);
            float shown = UnityEngine.Time.time;
            // The label is read only after more than a second of game time has passed since the
            // tenth card appeared.
            TestGame.Run(() => UnityEngine.Time.time > shown + 1);

            // The result's own ten-draw button must show a price of 900.
            Assert.Contains(RESULT + "DrawTenBtn/NeedNum: label \"900\"", UIScreen.Print());
            CloseShop();
        }

        // The soul pack's button draws ten cards at its price in crafting dust.
        [Fact]
        public void SoulDrawTakesCraftingDust()
        {
            OpenShop();
            Assert.True(UIScreen.Click(PACKS + "2/MainWidget/DrawSoulBtn"));
            // The wait also needs item 710002 to change, so the count check below sees the
            // server's answer.
            TestGame.Run(() => UIScreen.Find(RESULT + "DrawTenWidget/10/Card") != null && Globals.Instance.m_Items.getItemNum(710002) != 500);

            Assert.NotNull(UIScreen.Find(RESULT + "DrawTenWidget/10/Card"));
            // 500 less 100 for the soul draw.
            Assert.Equal(400, Globals.Instance.m_Items.getItemNum(710002));
            CloseShop();
        }

        // The shop opens on its card pack tab: the other tabs' sections stay hidden; a tab chosen
        // turns the others off and shows its own section alone.
        [Fact]
        public void OnlyTheOnTabsSectionShows()
        {
            OpenShop();
            float opened = UnityEngine.Time.time;
            // More than a second of game time passes after opening before the tabs are checked.
            TestGame.Run(() => UnityEngine.Time.time > opened + 1);

            Assert.DoesNotContain("Dragon Bundle", UIScreen.Print());
            Assert.True(UIScreen.Click(SHOP + "MainWidget/ShopTitleWidget/BtnGrid/TemplateShopTab(Clone)[2]"));
            Assert.Contains("Dragon Bundle", UIScreen.Print());
            // After the switch, the card pack section is gone.
            Assert.Null(UIScreen.Find(PACKS + "1"));
            CloseShop();
        }

        // The gold product opens its detail, whose buy button tells of too few diamonds.
        [Fact]
        public void GoldDetailTellsOfTooFewDiamonds()
        {
            LogInWithTables();
            GameServer.Player player = TestGame.ms_gate.Players.ByUid(User.m_nUserID);
            int rmb = User.m_nRmb;
            // Both sides are set to zero diamonds; both are restored at the end.
            User.m_nRmb = player.rmb = 0;
            if (UnityEngine.GameObject.Find("/UI Root") == null)
                new UnityEngine.GameObject("UI Root");
            // A confirm box left by an earlier request is dropped, so that the detail's shows.
            UnityEngine.GameObject old = UnityEngine.GameObject.Find("TemplateConfirmUI(Clone)");
            if (old != null)
                UnityEngine.Object.DestroyImmediate(old);
            // Clears the UIManager before the purchase screen is opened by quick entrance.
            Singleton<UIManager>.Instance.Clear(true);
            Singleton<UIManager>.Instance.QuickEntrance(UIDefine.LAYOUT_TYPE.LayoutPurchase, 1);
            const string PRODUCT = "UI Root/LayoutPurchase/MainWidget/ContentGold/Scroll View/Grid/TemplateProduct(Clone)/Fram";
            const string BUY = "UI Root/TemplateProductDetail(Clone)/MainWidget/BtnGridNormal/BuyByRMB";
            TestGame.Run(() => UIScreen.Find(PRODUCT) != null);
            Assert.True(UIScreen.Click(PRODUCT));
            TestGame.Run(() => UIScreen.Find(BUY) != null);
            Assert.True(UIScreen.Click(BUY));
            TestGame.Run(() => UIScreen.Find("UI Root/TemplateConfirmUI(Clone)") != null);

            // The confirm box's text must tell of too few diamonds.
            Assert.Contains("Not enough diamonds. Buy some?", UIScreen.Print());
            Assert.True(UIScreen.Click("UI Root/TemplateConfirmUI(Clone)/MainWidget/CancelBtn"));
            Singleton<UIManager>.Instance.DestroyUI(UIDefine.LAYOUT_TYPE.LayoutPurchase);
            User.m_nRmb = player.rmb = rmb;
        }

        // The draw's result closes with the shop's back button, which then works again.
        [Fact]
        public void BackClosesTheDrawResult()
        {
            LogInWithTables();
            Assert.Equal(0, TestGame.LogIn()); // again, so the login's pack list is built with the tables
            if (UnityEngine.GameObject.Find("/UI Root") == null)
                new UnityEngine.GameObject("Camera0").AddComponent<UnityEngine.Camera>().transform.parent = new UnityEngine.GameObject("UI Root").transform;
            Singleton<UIManager>.Instance.OpenLayout(UIDefine.LAYOUT_TYPE.LayoutShopUI, true);
            // These local SHOP and RESULT hide the class constants; this RESULT is the result's
            // root, without "/MainWidget/".
            const string SHOP = "UI Root/LayoutShopUI/", BACK = SHOP + "BackBtnPanel/BackBtn", RESULT = SHOP + "TemplateDrawBagUI(Clone)";
            string draw = SHOP + "MainWidget/Content/TemplateShopSection(Clone)/Grid/TemplateCardBagUI_1/MainWidget/DrawOneBtnPanel/DrawOneBtn";
            TestGame.Run(() => UIScreen.Find(draw) != null);
            Assert.True(UIScreen.Click(draw));
            // Waits until the draw result is up and the back button is clickable again.
            TestGame.Run(() => UIScreen.Print().Contains(BACK + ": sprite - | click") && UIScreen.Find(RESULT) != null);
            Assert.True(UIScreen.Click(BACK));
            // The first back press removes only the result, and the button stays clickable.
            TestGame.Run(() => !UIScreen.Print().Contains(RESULT));
            Assert.Contains(BACK + ": sprite - | click", UIScreen.Print());
            // A second press closes the shop itself.
            Assert.True(UIScreen.Click(BACK));
            TestGame.Run(() => UIScreen.Find(SHOP + "MainWidget") == null);
            Assert.DoesNotContain(SHOP, UIScreen.Print());
        }
    }
}

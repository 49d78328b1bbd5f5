/*
 * Drives the client's guild and friend features end to end against the game server that TestGame
 * runs in-process. Each test logs in and sets up state directly on the server's records
 * (TestGame.ms_gate players and guilds). It then sends requests through NetSender, wrapped in
 * TestGame.Confirmed to get the server's code, and checks the client's data modules or the UI tree
 * that UIScreen prints. NewGuild and OnFriendsScreen are the shared setup, and the logged-in
 * player carries over from test to test. So NewGuild first leaves any guild an earlier test made,
 * and OnFriendsScreen clears the friend list in its finally block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GameServer;
using UnityEngine;
using Xunit;

namespace TCG.Tests
{
    using Player = GameServer.Player;

    // Friends and guilds against the stand-in server; the other player is one the server
    // knows, offline.
    [Collection("Client state")]
    public class SocialTests
    {
        /// <summary>
        /// The OK button of the confirm dialog that the detail's Leave button opens.
        /// </summary>
        const string CONFIRM = "UI Root/TemplateConfirmUI(Clone)/MainWidget/OKBtn";

        // Logs in with the tables, out of any guild the test player is in, and creates a guild,
        // paying its price; returns the player on the server.
        static Player NewGuild()
        {
            TestGame.LogIn();
            TutorialTests.LoadTables();
            ScreenTests.FreshUI();
            Player me = TestGame.ms_gate.Players.ByUid(Globals.Instance.m_userData.m_nUserID);
            // The server player outlives each test, so a guild left by an earlier test must be
            // exited first; the exit has to confirm with code 0.
            if (me.guildId != 0)
                Assert.Equal(0, TestGame.Confirmed(cb => NetSender.Instance.C2S_GUILD_EXIT(cb)));
            // The create price is the Value column of the server's GlobalConfig row
            // GUILD_CREATE_CONSUME.
            int price = GameServer.ServerData.Int(GameServer.ServerData.Row("GlobalConfig", (int)GlobalInfo.GLOBAL_TYPE.GUILD_CREATE_CONSUME).Value, "Value");
            // Topping up by the price keeps creation from failing for lack of funds. The balance
            // is read after the top-up so the later check is exact: with 50 and a price of 100,
            // rmb becomes 150, and the client must then show 50.
            me.rmb += price;
            int rmb = me.rmb;
            // Eight random hex digits keep guild names from clashing across tests and runs.
            string name = "G" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Assert.Equal(0, TestGame.Confirmed(cb => NetSender.Instance.C2S_GUILD_CREATE(name, 1, "", cb)));
            Assert.Equal(name, DataRepository.GlobalRepo.FetchDataModule<PlayerGuildModule>().guildName.Value);
            // The client's own balance, not the server's, proves the deduction reached the client.
            Assert.Equal(rmb - price, Globals.Instance.m_userData.m_nRmb);
            return me;
        }

        [Fact]
        public void GuildCreatedPaidViewedAndChattedIn()
        {
            Player me = NewGuild();
            PlayerGuildModule guild = DataRepository.GlobalRepo.FetchDataModule<PlayerGuildModule>();
            // Watching the guild fills guild.members; the confirm code is not checked here.
            TestGame.Confirmed(cb => NetSender.Instance.C2S_GUILD_WATCH(guild.guildId.Value, cb));
            // A new guild holds exactly one member, its creator.
            Assert.Equal(me.name, Assert.Single(guild.members.Value).username.Value);
            TestGame.Confirmed(cb => NetSender.Instance.C2S_GUILD_CHAT("hello", cb));
            // chatList holds mixed entries; the cast with ?. skips the ones that are not
            // GuildInteractiveData.
            Assert.Contains(guild.chatList.Value, c => (c as GuildInteractiveData)?.chat.Value == "hello");
        }

        // The guild detail as LayoutGuild's detail button opens it: the creator leads, so his
        // buttons show; Leave and its OK take him out.
        [Fact]
        public void GuildDetailShowsTheLeaderHisButtonsAndLeaves()
        {
            Player me = NewGuild();
            PlayerGuildModule guild = DataRepository.GlobalRepo.FetchDataModule<PlayerGuildModule>();
            TestGame.Confirmed(cb => NetSender.Instance.C2S_GUILD_WATCH(guild.guildId.Value, cb));
            // The detail template shows GuildDetailModule, so the player's own guild is copied in
            // before the template is created and injected.
            DataRepository.GlobalRepo.FetchDataModule<GuildDetailModule>().CopyFrom(guild);
            GameObject detail = UIManager.Instance.CreateObject(TemplateGuildDetail.RES_PATH, GameObject.Find("/UI Root"));
            DataInjector.Instance.Inject(detail);
            const string TOP = "UI Root/TemplateGuildDetail(Clone)/Container/ConntentWidget/Top/";
            // Waits until the type label is drawn, which means the injected data has reached the
            // view.
            TestGame.Run(() => UIScreen.Print().Contains("TypeText: label"));

            string screen = UIScreen.Print();
            Assert.Contains(TOP + "ManageRecruitButton: click", screen);
            Assert.Contains(TOP + "ManageNoticetButton: click", screen);
            Assert.Contains(TOP + "ChangeIconButton: click", screen);
            Assert.Contains("TextWidget/TypeText: label \"" + MessageManager.Instance.GetMessageInfo(800) + "\"", screen);
            // A freshly created guild has no experience, so the bar is empty.
            Assert.Contains(TOP + "ExpProgressBar: progress 0.00", screen);

            Assert.True(UIScreen.Click(TOP + "QuitButton"));
            // Clicking OK is retried each frame until the confirm dialog exists.
            TestGame.Run(() => UIScreen.Click(CONFIRM));
            // Waits for the client module to clear its guild id, then checks that the server
            // record and the closed detail agree.
            TestGame.Run(() => guild.guildId.Value == 0);
            Assert.Equal(0, me.guildId);
            Assert.Null(UIScreen.Find("UI Root/TemplateGuildDetail(Clone)"));
        }

        // The leader takes a player in, promotes, demotes and kicks him (a manager can't be
        // kicked), and hands him the lead, after which the notice and promotions are refused.
        [Fact]
        public void GuildRanksDecideWhatAMemberMayDo()
        {
            Player me = NewGuild();
            // The server-side Guild record lets the test add applications without a second client.
            Guild g = TestGame.ms_gate.Guilds[me.guildId];
            PlayerGuildModule guild = DataRepository.GlobalRepo.FetchDataModule<PlayerGuildModule>();
            // The second player exists on the server only and never connects.
            Player other = TestGame.ms_gate.Players.SignIn("M" + Guid.NewGuid().ToString("N").Substring(0, 8));
            other.name = other.userId;
            // Watches again before each lookup so the member list is current. Once he is kicked
            // the lookup yields null, as the Assert.Null below checks.
            Func<GuildMember> member = () =>
            {
                TestGame.Confirmed(cb => NetSender.Instance.C2S_GUILD_WATCH(g.id, cb));
                return guild.FindMember(other.uid);
            };

            // This change to the guild's join condition must succeed before the application is
            // added.
            Assert.Equal(0, TestGame.Confirmed(cb => NetSender.Instance.C2S_GUILD_CHANGE_NEED_STAIR(false, 0, cb)));
            // The application is injected on the server, as if the other player had sent it.
            g.applies.Add(other.uid);
            TestGame.Confirmed(cb => NetSender.Instance.C2S_GUILD_VIEW_APPLY(cb));
            Assert.Equal(other.uid, Assert.Single(guild.applyList.Value).uid.Value);
            // Answering his application with 1 makes him a Member, which the next line checks.
            Assert.Equal(0, TestGame.Confirmed(cb => NetSender.Instance.C2S_GUILD_JOIN_APPLY(other.uid, 1, cb)));
            Assert.Equal((int)GuildDetailModule.Authority.Member, member().power.Value);

            Assert.Equal(0, TestGame.Confirmed(cb => NetSender.Instance.C2S_GUILD_UPGRADE(other.uid, cb)));
            Assert.Equal((int)GuildDetailModule.Authority.Manager, member().power.Value);
            // Once promoted to Manager he can no longer be kicked, and the server answers
            // ERR_RANK.
            Assert.Equal(GateServer.ERR_RANK, TestGame.Confirmed(cb => NetSender.Instance.C2S_GUILD_DELETE(other.uid, cb)));
            // The client must have an error text for ERR_RANK, or the refusal would show nothing.
            Assert.True(StaticData.ms_dicErrorInfo.ContainsKey(GateServer.ERR_RANK));
            // Demoting him back to Member is what makes the next kick succeed.
            Assert.Equal(0, TestGame.Confirmed(cb => NetSender.Instance.C2S_GUILD_DOWNGRADE(other.uid, cb)));
            Assert.Equal(0, TestGame.Confirmed(cb => NetSender.Instance.C2S_GUILD_DELETE(other.uid, cb)));
            Assert.Null(member());
            // The kick also clears the guild id on his server record.
            Assert.Equal(0, other.guildId);

            // The kick consumed his application, so a new one is needed to take him back in.
            g.applies.Add(other.uid);
            Assert.Equal(0, TestGame.Confirmed(cb => NetSender.Instance.C2S_GUILD_JOIN_APPLY(other.uid, 1, cb)));
            // The notice is set while the creator still leads, so the value after the handover can
            // be told apart.
            Assert.Equal(0, TestGame.Confirmed(cb => NetSender.Instance.C2S_GUILD_CHANGE_QQ_NOTICE(0, "be kind", cb)));
            Assert.Equal(0, TestGame.Confirmed(cb => NetSender.Instance.C2S_GUILD_GIVE_CHAIRMAN(other.uid, cb)));
            // After the handover he is Master; the notice set earlier survives it.
            Assert.Equal((int)GuildDetailModule.Authority.Master, member().power.Value);
            Assert.Equal("be kind", guild.notice.Value);
            // The test player, no longer leader, is refused both a notice change and a promotion.
            Assert.Equal(GateServer.ERR_RANK, TestGame.Confirmed(cb => NetSender.Instance.C2S_GUILD_CHANGE_QQ_NOTICE(0, "mine now", cb)));
            Assert.Equal(GateServer.ERR_RANK, TestGame.Confirmed(cb => NetSender.Instance.C2S_GUILD_UPGRADE(other.uid, cb)));
        }

        // A boss fight pays guild coins, and the shop tab lists the goods of the guild's level and
        // takes the coins for one.
        [Fact]
        public void GuildBossFightPaysCoinsThatTheShopTakes()
        {
            Player me = NewGuild();
            // Deck 90 exists only on the server player, so START_PVE(90) has a deck to fight with.
            me.decks[90] = new tcgNetwork.GroupCardInfo { cardIndex = 90, name = "boss deck" };
            GuildBossInfoModule boss = DataRepository.GlobalRepo.FetchDataModule<GuildBossInfoModule>();
            // GetValueOrDefault gives 0 for items not held, so the baselines work for a player who
            // has neither coins nor shards.
            int coins = me.items.GetValueOrDefault(711003), shards = me.items.GetValueOrDefault(710011);

            TestGame.Confirmed(cb => NetSender.Instance.C2S_GUILD_BOSS_INFO(cb));
            Assert.Equal(1000, boss.bossHp.Value);
            // One fight takes the boss from 1000 to 800 hp, counts one fight and pays 20 coins of
            // item 711003.
            Assert.Equal(0, TestGame.Confirmed(cb => NetSender.Instance.C2S_GUILD_START_PVE(90, cb)));
            TestGame.Confirmed(cb => NetSender.Instance.C2S_GUILD_BOSS_INFO(cb));
            Assert.Equal(1, boss.bossId.Value);
            Assert.Equal(800, boss.bossHp.Value);
            Assert.Equal(1, boss.bossCount.Value);
            Assert.Equal(coins + 20, Globals.Instance.m_Items.getItemNum(711003));

            // Watching first gives the guild layout its data before it opens.
            TestGame.Confirmed(cb => NetSender.Instance.C2S_GUILD_WATCH(me.guildId, cb));
            UIManager.Instance.OpenLayout(UIDefine.LAYOUT_TYPE.LayoutGuild);
            DataInjector.Instance.Inject(UIManager.Instance.FindUI<LayoutGuild>().gameObject);
            const string SHOP = "UI Root/LayoutGuild/Container/ShopGuildPage/";
            // The chat tab is on by default; waiting for it means the layout has finished its
            // first draw.
            TestGame.Run(() => UIScreen.Print().Contains("ChatGuildTab: toggle on"));
            Assert.True(UIScreen.Click("UI Root/LayoutGuild/Container/ShopGuildTab"));
            TestGame.Run(() => UIScreen.Find(SHOP + "list/ItemGrid/1") != null);
            string screen = UIScreen.Print();
            Assert.Contains(SHOP + "list/ItemGrid/1/NameLab: label \"Fire shard\"", screen);
            // Only the goods for a new guild's level are listed, so there is no third row.
            Assert.DoesNotContain(SHOP + "list/ItemGrid/3", screen);
            Assert.Contains(SHOP + "CoinIcon/Num: label \"" + (coins + 20) + "\"", screen);
            // Buying row 1 costs the 20 coins the fight paid (back to the baseline) and gives 10
            // shards of 710011.
            Assert.True(UIScreen.Click(SHOP + "list/ItemGrid/1"));
            TestGame.Run(() => Globals.Instance.m_Items.getItemNum(711003) == coins);
            Assert.Equal(shards + 10, Globals.Instance.m_Items.getItemNum(710011));
            // Destroys the layout so later tests start without it.
            UIManager.Instance.DestroyUI(UIDefine.LAYOUT_TYPE.LayoutGuild);
        }

        // Shared decks and duels go up in the chat; a soul trade takes the shards and calling it
        // off gives them back.
        [Fact]
        public void GuildChatCarriesDecksDuelsAndTrades()
        {
            Player me = NewGuild();
            me.decks[91] = new tcgNetwork.GroupCardInfo { cardIndex = 91, name = "shown deck" };
            PlayerGuildModule guild = DataRepository.GlobalRepo.FetchDataModule<PlayerGuildModule>();

            // Sharing a deck posts a Like-type chat entry; Last picks the newest one, the share
            // just made.
            Assert.Equal(0, TestGame.Confirmed(cb => NetSender.Instance.C2S_GUILD_SHOW_GROUP_CARD(91, cb)));
            GuildInteractiveData shared = guild.chatList.Value.OfType<GuildInteractiveData>().Last(c => c.rtype.Value == (int)MsgType.MessageTypeLike);
            // Viewing by that entry's index loads the shared deck into DeckDetailData.
            Assert.Equal(0, TestGame.Confirmed(cb => NetSender.Instance.C2S_GUILD_VIEW_GROUP_CARD(shared.guildInfoIndex.Value, cb)));
            Assert.Equal("shown deck", DataRepository.GlobalRepo.FetchDataModule<DeckDetailData>().groupCardName.Value);

            Assert.Equal(0, TestGame.Confirmed(cb => NetSender.Instance.C2S_GUILD_START_CHALLENGE(91, cb)));
            // Starting a duel sets the player's own challenge status to 1.
            Assert.Equal(1, guild.selfChallengeStatus.Value);
            // Another member's duel, posted and taken down, leaves this player's own standing.
            TestGame.ms_gate.Online(me.uid).Send(Packet.PacketTypeS2C.S2C_GUILD_INTERACTIVE_INFO, new tcgNetwork.S2C_GuildInteractiveInfo
            {
                info = new List<tcgNetwork.GuildInteractiveInfo> { new tcgNetwork.GuildInteractiveInfo { rtype = (int)MsgType.MessageTypeCompetition, uid = me.uid + 1, guildInfoIndex = ++TestGame.ms_gate.Guilds[me.guildId].lastIndex } },
                removeList = new List<int> { me.uid + 1 },
            });
            // Any confirmed round trip ensures the pushed packet has been handled before the
            // status is checked.
            TestGame.Confirmed(cb => NetSender.Instance.C2S_GUILD_BOSS_INFO(cb));
            Assert.Equal(1, guild.selfChallengeStatus.Value);
            // Taking up one's own duel is refused with ERR_FAILED.
            Assert.Equal(GateServer.ERR_FAILED, TestGame.Confirmed(cb => NetSender.Instance.C2S_GUILD_CHALLENGE(91, me.uid, cb)));
            Assert.Equal(0, TestGame.Confirmed(cb => NetSender.Instance.C2S_GUILD_CANCEL_CHALLENGE(cb)));
            Assert.Equal(0, guild.selfChallengeStatus.Value);

            // Gives ten 710015 shards on the server and pushes them to the client; the wait below
            // lasts until both counts agree.
            GateServer.Give(TestGame.ms_gate.Online(me.uid), new[] { new KeyValuePair<int, int>(710015, 10) });
            TestGame.Run(() => Globals.Instance.m_Items.getItemNum(710015) == me.items[710015]);
            int shards = me.items[710015];
            // Offering 710015 for 710012 takes 10 shards and sets the remaining trade count to 2.
            Assert.Equal(0, TestGame.Confirmed(cb => NetSender.Instance.C2S_GUILD_START_CHANGE_SOUL(710015, 710012, 1, cb)));
            Assert.Equal(2, guild.selfTradeRemainCout.Value);
            Assert.Equal(shards - 10, Globals.Instance.m_Items.getItemNum(710015));
            // Calling the trade off zeroes the count and returns the full 10 shards.
            Assert.Equal(0, TestGame.Confirmed(cb => NetSender.Instance.C2S_GUILD_CANCEL_CHANGE_SOUL(cb)));
            Assert.Equal(0, guild.selfTradeRemainCout.Value);
            Assert.Equal(shards, Globals.Instance.m_Items.getItemNum(710015));
        }

        [Fact]
        public void FriendAskedAcceptedViewedAndDeleted()
        {
            TestGame.LogIn();
            SocialMgr social = Globals.Instance.m_socialMgr;
            GameServer.Player me = TestGame.ms_gate.Players.ByUid(Globals.Instance.m_userData.m_nUserID);
            GameServer.Player other = TestGame.ms_gate.Players.SignIn("F" + Guid.NewGuid().ToString("N").Substring(0, 8));
            other.name = other.userId;
            // Stair 2 is what the friend detail must show later.
            other.stair = 2;

            // An unknown name fails with ERR_UNKNOWN before the real request is sent.
            Assert.Equal(GateServer.ERR_UNKNOWN, TestGame.Confirmed(cb => NetSender.Instance.C2S_FRIEND_INFO_AddFriend(other.name + "x", cb)));
            Assert.Equal(0, TestGame.Confirmed(cb => NetSender.Instance.C2S_FRIEND_INFO_AddFriend(other.name, cb)));
            Assert.Contains(me.uid, other.applies);
            // A server-side application from him to the test player gives the accept something to
            // act on.
            me.applies.Add(other.uid);
            // The accept has no callback, so the test polls the client's friend list instead.
            social.Net_AcceptFriend(other.uid, true);
            TestGame.Run(() => social.GetFriend(other.uid) != null);
            // Accepting also adds the test player to his friend list on the server.
            Assert.Contains(me.uid, other.friends);
            // The detail arrives asynchronously; isDetailInited marks its arrival.
            social.Net_GetFriendDetail(other.uid);
            TestGame.Run(() => social.GetFriend(other.uid).Detail.isDetailInited);
            Assert.Equal(2, social.GetFriend(other.uid).Detail.stair);
            // The delete has no callback either, so the test polls until the friend is gone on the
            // client, then checks the server side.
            NetSender.Instance.C2S_FRIEND_INFO_DeleteFriend(other.uid);
            TestGame.Run(() => social.GetFriend(other.uid) == null);
            Assert.DoesNotContain(me.uid, other.friends);
        }
        /// <summary>
        /// The first friend row in the friends screen's grid.
        /// </summary>
        const string ROW = "UI Root/LayoutFriend/MainWidget/FriendScrollView/FriendTable/FriendInfoGrid/TemplateFriendInfoUI(Clone)/";

        // Opens the friends screen through UIManager, the player's one friend an offline player
        // (set up by setup), and runs run on it before it is closed.
        static void OnFriendsScreen(Action<GameServer.Player> setup, Action run)
        {
            MailQuestRankTests.LogIn();
            // The screens are created under UI Root, so one is made if none exists.
            if (GameObject.Find("/UI Root") == null)
                new GameObject("UI Root");
            GameServer.Player me = TestGame.ms_gate.Players.ByUid(Globals.Instance.m_userData.m_nUserID);
            GameServer.Player friend = TestGame.ms_gate.Players.SignIn("F" + Guid.NewGuid().ToString("N").Substring(0, 8));
            friend.name = friend.userId;
            setup(friend);
            // The friend list is replaced so the screen shows exactly this one friend.
            me.friends.Clear();
            me.friends.Add(friend.uid);
            try
            {
                // The login's friend list brings him.
                TestGame.LogIn();
                Singleton<UIManager>.Instance.OpenLayout(UIDefine.LAYOUT_TYPE.LayoutFriend);
                // The row carrying his name shows that the list has been drawn.
                TestGame.Run(() => UIScreen.Print().Contains(ROW + "PlayerName: label \"" + friend.name + "\""));
                run();
            }
            finally
            {
                me.friends.Clear();
                Singleton<UIManager>.Instance.DestroyUI(UIDefine.LAYOUT_TYPE.LayoutFriend);
                GameObject profile = UIScreen.Find("UI Root/TemplateFriendViewUI(Clone)");
                if (profile != null)
                    UnityEngine.Object.DestroyImmediate(profile);
            }
        }

        [Fact]
        public void FriendRowShowsHisStatus()
        {
            // The friend never connects, so his row reads Offline.
            OnFriendsScreen(friend => { }, () => Assert.Contains(ROW + "PlayerState: label \"Offline\"", UIScreen.Print()));
        }

        [Fact]
        public void FriendRowShowsItsOwnButtonsOnly()
        {
            OnFriendsScreen(friend => { }, () =>
            {
                string screen = UIScreen.Print();
                Assert.Contains(ROW + "ViewBtn/Label: label \"Profile\"", screen);
                // A friend's row shows its Profile button but no accept button or frame label.
                Assert.DoesNotContain(ROW + "YesBtn", screen);
                Assert.DoesNotContain(ROW + "FramWidget/Label", screen);
            });
        }

        [Fact]
        public void FriendProfileShowsHisStarsBestRunAndHeroes()
        {
            OnFriendsScreen(friend =>
            {
                // Setup gives him 2 stars, a best run of 4 and one deck with job 1, all of which
                // the profile must show.
                friend.star = 2;
                friend.arenaBestWin = 4;
                friend.decks[1] = new tcgNetwork.GroupCardInfo { cardIndex = 1, name = "mine", jobId = 1 };
            }, () =>
            {
                const string PROFILE = "UI Root/TemplateFriendViewUI(Clone)/MainWidget/";
                // The lit stars are his, not the player's.
                Globals.Instance.m_userData.m_star = 0;
                // ViewBtn opens the profile, which is drawn once his arena number appears.
                Assert.True(UIScreen.Click(ROW + "ViewBtn"));
                TestGame.Run(() => UIScreen.Print().Contains(PROFILE + "ArenaWidget/ArenaNum: label \"4\""));
                string screen = UIScreen.Print();
                // With 2 stars, star 2 is lit and star 3 shows the unlit sprite.
                Assert.Contains(PROFILE + "RankWidget/Grid/Star2: sprite xingxing", screen);
                Assert.Contains(PROFILE + "RankWidget/Grid/Star3: sprite xingdi", screen);
                Assert.Contains(PROFILE + "ArenaWidget/ArenaNum: label \"4\"", screen);
                // His deck's job gives the first hero slot a texture, so it is not shown as
                // transparent.
                Assert.DoesNotContain(PROFILE + "UseHeroWidget/Hero1: texture - (transparent)", screen);
            });
        }
    }
}

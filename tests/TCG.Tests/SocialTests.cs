using System;
using GameServer;
using UnityEngine;
using Xunit;

namespace TCG.Tests
{
    using Player = GameServer.Player;

    // J22, J23: friends and guilds against the stand-in server; the other player is one the server
    // knows, offline.
    [Collection("Client state")]
    public class SocialTests
    {
        [Fact]
        public void GuildCreatedPaidViewedAndChattedIn()
        {
            TestGame.LogIn();
            GameServer.Player me = TestGame.ms_gate.Players.ByUid(Globals.Instance.m_userData.m_nUserID);
            int price = GameServer.ServerData.Int(GameServer.ServerData.Row("GlobalConfig", (int)GlobalInfo.GLOBAL_TYPE.GUILD_CREATE_CONSUME).Value, "Value");
            me.rmb += price;
            int rmb = me.rmb;
            string name = "G" + Guid.NewGuid().ToString("N").Substring(0, 8);
            PlayerGuildModule guild = DataRepository.GlobalRepo.FetchDataModule<PlayerGuildModule>();

            Assert.Equal(0, TestGame.Confirmed(cb => NetSender.Instance.C2S_GUILD_CREATE(name, 1, "", cb)));
            Assert.Equal(name, guild.guildName.Value);
            Assert.Equal(rmb - price, Globals.Instance.m_userData.m_nRmb);
            TestGame.Confirmed(cb => NetSender.Instance.C2S_GUILD_WATCH(guild.guildId.Value, cb));
            Assert.Equal(me.name, Assert.Single(guild.members.Value).username.Value);
            TestGame.Confirmed(cb => NetSender.Instance.C2S_GUILD_CHAT("hello", cb));
            Assert.Contains(guild.chatList.Value, c => (c as GuildInteractiveData)?.chat.Value == "hello");
        }

        [Fact]
        public void FriendAskedAcceptedViewedAndDeleted()
        {
            TestGame.LogIn();
            SocialMgr social = Globals.Instance.m_socialMgr;
            GameServer.Player me = TestGame.ms_gate.Players.ByUid(Globals.Instance.m_userData.m_nUserID);
            GameServer.Player other = TestGame.ms_gate.Players.SignIn("F" + Guid.NewGuid().ToString("N").Substring(0, 8));
            other.name = other.userId;
            other.stair = 2;

            Assert.Equal(GateServer.ERR_UNKNOWN, TestGame.Confirmed(cb => NetSender.Instance.C2S_FRIEND_INFO_AddFriend(other.name + "x", cb)));
            Assert.Equal(0, TestGame.Confirmed(cb => NetSender.Instance.C2S_FRIEND_INFO_AddFriend(other.name, cb)));
            Assert.Contains(me.uid, other.applies);
            me.applies.Add(other.uid);
            social.Net_AcceptFriend(other.uid, true);
            TestGame.Run(() => social.GetFriend(other.uid) != null);
            Assert.Contains(me.uid, other.friends);
            social.Net_GetFriendDetail(other.uid);
            TestGame.Run(() => social.GetFriend(other.uid).Detail.isDetailInited);
            Assert.Equal(2, social.GetFriend(other.uid).Detail.stair);
            NetSender.Instance.C2S_FRIEND_INFO_DeleteFriend(other.uid);
            TestGame.Run(() => social.GetFriend(other.uid) == null);
            Assert.DoesNotContain(me.uid, other.friends);
        }
        const string ROW = "UI Root/LayoutFriend/MainWidget/FriendScrollView/FriendTable/FriendInfoGrid/TemplateFriendInfoUI(Clone)/";

        // Opens the friends screen through UIManager, the player's one friend an offline player
        // (set up by setup), and runs run on it before it is closed.
        static void OnFriendsScreen(Action<GameServer.Player> setup, Action run)
        {
            MailQuestRankTests.LogIn();
            if (GameObject.Find("/UI Root") == null)
                new GameObject("UI Root");
            GameServer.Player me = TestGame.ms_gate.Players.ByUid(Globals.Instance.m_userData.m_nUserID);
            GameServer.Player friend = TestGame.ms_gate.Players.SignIn("F" + Guid.NewGuid().ToString("N").Substring(0, 8));
            friend.name = friend.userId;
            setup(friend);
            me.friends.Clear();
            me.friends.Add(friend.uid);
            try
            {
                // The login's friend list brings him.
                TestGame.LogIn();
                Singleton<UIManager>.Instance.OpenLayout(UIDefine.LAYOUT_TYPE.LayoutFriend);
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
            OnFriendsScreen(friend => { }, () => Assert.Contains(ROW + "PlayerState: label \"Offline\"", UIScreen.Print()));
        }

        [Fact]
        public void FriendRowShowsItsOwnButtonsOnly()
        {
            OnFriendsScreen(friend => { }, () =>
            {
                string screen = UIScreen.Print();
                Assert.Contains(ROW + "ViewBtn/Label: label \"Profile\"", screen);
                Assert.DoesNotContain(ROW + "YesBtn", screen);
                Assert.DoesNotContain(ROW + "FramWidget/Label", screen);
            });
        }

        [Fact]
        public void FriendProfileShowsHisStarsBestRunAndHeroes()
        {
            OnFriendsScreen(friend =>
            {
                friend.star = 2;
                friend.arenaBestWin = 4;
                friend.decks[1] = new tcgNetwork.GroupCardInfo { cardIndex = 1, name = "mine", jobId = 1 };
            }, () =>
            {
                const string PROFILE = "UI Root/TemplateFriendViewUI(Clone)/MainWidget/";
                // The lit stars are his, not the player's.
                Globals.Instance.m_userData.m_star = 0;
                Assert.True(UIScreen.Click(ROW + "ViewBtn"));
                TestGame.Run(() => UIScreen.Print().Contains(PROFILE + "ArenaWidget/ArenaNum: label \"4\""));
                string screen = UIScreen.Print();
                Assert.Contains(PROFILE + "RankWidget/Grid/Star2: sprite xingxing", screen);
                Assert.Contains(PROFILE + "RankWidget/Grid/Star3: sprite xingdi", screen);
                Assert.Contains(PROFILE + "ArenaWidget/ArenaNum: label \"4\"", screen);
                Assert.DoesNotContain(PROFILE + "UseHeroWidget/Hero1: texture - (transparent)", screen);
            });
        }
    }
}

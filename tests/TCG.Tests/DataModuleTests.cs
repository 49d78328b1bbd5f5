/*
 * Feeds server messages into the client the way they arrive and reads the modules the screens
 * read. Route serializes each S2C message, parses it into a Packet and hands it to NetManager's
 * own routing. The routed handlers fill modules in DataRepository.GlobalRepo, which the tests then
 * fetch. Route creates Globals and NetManager's routes on first use, and the modules outlive each
 * test within the shared collection, which is why the guild chat test first quits the guild. The
 * deck and red-point tests build their modules directly and check their rules without any message.
 */
using System.Collections;
using System.Collections.Generic;
using BindingFlags = System.Reflection.BindingFlags;
using tcgNetwork;
using UnityEngine;
using Xunit;

namespace TCG.Tests
{
    // The data modules the screens read, filled by NetManager's own handlers from the server's
    // messages, and the rules of those modules.
    [Collection("Client state")]
    public class DataModuleTests
    {
        /// <summary>
        /// Globals is created only when absent, with a game status set. The private routerMap is
        /// read by reflection, and Initialize runs only while that map is empty, so repeated calls
        /// do not set the routes up twice.
        /// </summary>
        static void Route(Packet.PacketTypeS2C type, IProto info)
        {
            if (Globals.Instance == null)
            {
                new GameObject("GlobalObject").AddComponent<Globals>();
                Globals.Instance.m_gameStatus = GameDefine.GAME_STATUS.GAME_STA_GAME;
            }
            var routes = (IDictionary)typeof(NetManager).GetField("routerMap", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(NetManager.Instance);
            if (routes.Count == 0)
            {
                NetManager.Instance.Initialize();
            }
            // The message goes through Serialize and Packet.Parse, so the handler sees the bytes
            // the server would send, not the object built here.
            NetManager.Instance.OnPacketRoute(Packet.Parse(type, info.Serialize(), 0, 0));
        }

        /// <summary>
        /// lv and stair are fixed, so members differ only in uid, name, power and lastTime. Here
        /// power carries the rank: 3 for the master, 2 for the manager, 1 for plain members, as the
        /// authority asserts below show.
        /// </summary>
        static GuildMemberInfo Member(int uid, string name, int power, int lastTime)
        {
            return new GuildMemberInfo { uid = uid, username = name, power = power, lv = 10, stair = 5, lastTime = lastTime };
        }

        [Fact]
        public void GuildDetailIsFilledFromTheWatchedGuild()
        {
            // canAutoJoin of 1 is what the detail exposes as isRecruitOpen being true.
            var watch = new S2C_WatchGuildInfo
            {
                guildId = 41,
                guildName = "Dawn",
                notice = "be nice",
                lv = 3,
                needStair = 12,
                canAutoJoin = 1,
                members = new List<GuildMemberInfo>
                {
                    Member(3, "member", 1, 100),
                    Member(1, "master", 3, 50),
                    Member(2, "manager", 2, 0),
                    Member(4, "late", 1, 300),
                },
            };
            // Ordering example: master (power 3) and manager (power 2) come first. Of the two
            // power-1 members, late (lastTime 300) precedes member (lastTime 100).
            Route(Packet.PacketTypeS2C.S2C_WATCH_GUILD_INFO, watch);

            // As TemplateGuildDetail and TemplateFriendViewUI read it.
            GuildDetailModule detail = DataRepository.GlobalRepo.FetchDataModule<GuildDetailModule>();
            Assert.Equal(41, detail.guildId.Value);
            Assert.Equal("Dawn", detail.guildName.Value);
            Assert.Equal("be nice", detail.notice.Value);
            Assert.True(detail.isRecruitOpen.Value);
            // Rank first, then the most recent; a lastTime of 0 counts as online now.
            Assert.Equal(new[] { "master", "manager", "late", "member" }, detail.members.Value.ConvertAll(m => m.username.Value).ToArray());

            // uid 1, the master, also passes the manager check. uid 3 is only a member, and uid
            // 99, who is not in the guild, has no authority at all.
            Assert.True(detail.IsGuildMaster(1));
            Assert.False(detail.IsGuildMaster(2));
            Assert.True(detail.IsGuildManager(1));
            Assert.True(detail.IsGuildManager(2));
            Assert.False(detail.IsGuildManager(3));
            Assert.True(detail.IsGuildAuthority(3, GuildDetailModule.Authority.Member));
            Assert.False(detail.IsGuildAuthority(99, GuildDetailModule.Authority.Member));
            // With one master and one manager the manager slots are not reported as full.
            Assert.False(detail.IsFullGuildManagerNum());
        }

        [Fact]
        public void GuildChatTakesPostsAndDropsTheChallengeTheServerRemoves()
        {
            // Quitting first clears chat left by earlier tests, so the list starts empty and the
            // counts below are exact.
            PlayerGuildModule guild = DataRepository.GlobalRepo.FetchDataModule<PlayerGuildModule>();
            guild.QuitGuild();
            var chat = new S2C_GuildInteractiveInfo
            {
                info = new List<GuildInteractiveInfo>
                {
                    new GuildInteractiveInfo { guildInfoIndex = 1, rtype = (int)MsgType.MessageTypeText, uid = 5, username = "ann", chat = "hi", chatTime = 10, stair = 4 },
                    new GuildInteractiveInfo { guildInfoIndex = 2, rtype = (int)MsgType.MessageTypeCompetition, uid = 5, username = "ann", chatTime = 20, stair = 4 },
                },
            };
            // Both entries come from uid 5: one text post and one challenge.
            Route(Packet.PacketTypeS2C.S2C_GUILD_INTERACTIVE_INFO, chat);

            // As GuildChatListControl reads it.
            Assert.Equal(2, guild.chatList.Value.Count);
            var first = (GuildInteractiveData)guild.chatList.Value[0];
            Assert.Equal("hi", first.chat.Value);
            Assert.Equal(5, first.uid.Value);

            // removeList carries 5, the poster's uid, with no new entries. The text post of that
            // uid stays, so only the challenge entry is dropped.
            var remove = new S2C_GuildInteractiveInfo { info = new List<GuildInteractiveInfo>(), removeList = new List<int> { 5 } };
            Route(Packet.PacketTypeS2C.S2C_GUILD_INTERACTIVE_INFO, remove);

            Assert.Single(guild.chatList.Value);
            Assert.Equal((int)MsgType.MessageTypeText, ((GuildInteractiveData)guild.chatList.Value[0]).rtype.Value);

            // A soul trade replaces the earlier one of the same member, and goes when it is done.
            var trade = new ChangeSoulInfo { uid = 5, username = "ann", fromKind = 1, toKind = 2, remainCount = 3, totalCount = 5, startTime = 30 };
            Route(Packet.PacketTypeS2C.S2C_CHANG_SOUL_INFO, new S2C_ChangeSoulInfo { changeSoulList = new List<ChangeSoulInfo> { trade } });
            trade.remainCount = 2;
            // The second message for the same member replaces the first trade instead of adding
            // one. The list stays at two (text plus trade) and the trade shows remainCount 2.
            Route(Packet.PacketTypeS2C.S2C_CHANG_SOUL_INFO, new S2C_ChangeSoulInfo { changeSoulList = new List<ChangeSoulInfo> { trade } });
            Assert.Equal(2, guild.chatList.Value.Count);
            Assert.Equal(2, ((ChangeSoulInfoData)guild.chatList.Value[1]).remainCount.Value);

            trade.remainCount = 0;
            // A remainCount of 0 removes the trade, leaving only the text post.
            Route(Packet.PacketTypeS2C.S2C_CHANG_SOUL_INFO, new S2C_ChangeSoulInfo { changeSoulList = new List<ChangeSoulInfo> { trade } });
            Assert.Single(guild.chatList.Value);
        }

        [Fact]
        public void DeckKeepsOwnedAndMissingCopiesApart()
        {
            var deck = new DeckDetailData();

            // Two of three copies are owned; one more owned copy is then added.
            deck.AddCard(101, 2, 3);
            // Card 101 holds three copies, two owned and one missing. One owned copy of 102 is
            // then added, so GetCardNum counts 2 + 1 + 1 = 4.
            deck.AddCard(102, true, 1);
            Assert.Equal(4, deck.GetCardNum());
            Assert.Equal(2, deck.GetDeckCardData(101, true).num.Value);
            Assert.Equal(1, deck.GetDeckCardData(101, false).num.Value);

            // Card 0 asks for the next copy to replace: one not owned.
            DeckCardData missing = deck.GetDeckCardData(0);
            // The copy to replace is the missing copy of 101.
            Assert.Equal(101, missing.cardId.Value);
            Assert.False(missing.isHave.Value);

            // One owned copy of 101 is removed, leaving one. RemoveCard without a count then drops
            // the missing entry, so nothing is left to replace and the total is 1 owned 101 plus 1
            // of 102, which is 2.
            deck.RemoveCard(101, true, 1);
            Assert.Equal(1, deck.GetDeckCardData(101, true).num.Value);
            deck.RemoveCard(101, false);
            Assert.Null(deck.GetDeckCardData(0));
            Assert.Equal(2, deck.GetCardNum());

            // Clear empties the cards and the equips alike.
            deck.Clear();
            Assert.Equal(0, deck.GetCardNum());
            Assert.Empty(deck.equips.Value);
        }

        [Fact]
        public void SummaryRedPointFollowsItsTargets()
        {
            var redPoint = new RedPointModule();
            var targets = new[] { RedPointData.Type.City_Gal, RedPointData.Type.City_Mail };
            int state;

            // None of the targets has a count yet, so the summary has nothing to change.
            Assert.False(redPoint.IsChangeShowStatus(RedPointData.Type.QuickBar_Pvp, targets, out state));

            // City_Mail is given num 2 and state 1. The summary is then reported as needing to
            // change, to state 1.
            redPoint.UpdateRedPointData(new RedPointData(RedPointData.Type.City_Mail, 2, 1));
            Assert.True(redPoint.IsChangeShowStatus(RedPointData.Type.QuickBar_Pvp, targets, out state));
            Assert.Equal(1, state);

            // Once the summary is written back with the reported state, it matches its targets and
            // no change is reported.
            redPoint.UpdateRedPointData(new RedPointData(RedPointData.Type.QuickBar_Pvp, 0, state));
            Assert.False(redPoint.IsChangeShowStatus(RedPointData.Type.QuickBar_Pvp, targets, out state));
            // The shop badge sits at its number in the list, where the main menu reads it.
            Assert.Equal((int)RedPointData.Type.QuickBar_Shop, redPoint.redPointList.Value[6].type.Value);
            // The list is indexed by type value, so City_Mail's entry sits at its own enum value
            // with num 2.
            Assert.Equal(2, redPoint.redPointList.Value[(int)RedPointData.Type.City_Mail].num.Value);
        }
    }
}

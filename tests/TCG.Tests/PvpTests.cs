/*
 * Runs ladder and arena flows against the in-process gate held by TestGame. Rival signs a second
 * player in on his own PacketConnection and queues him for PvP. Match then queues the client,
 * waits for its battle to start, joins the rival to the room the gate announced and passes his
 * card change, ending at round 1. Each battle test gives up with C2S_BATTLE_FAIL, so no room is
 * left over for later tests. Sent turns the asynchronous confirm event into a return code.
 * ms_rivalBattle carries the rival's battle socket from Match to the emote test.
 */
using System.Linq;
using System.Net.Sockets;
using GameServer;
using tcgNetwork;
using UnityEngine;
using Xunit;
using C2S = Packet.PacketTypeC2S;

namespace TCG.Tests
{
    // The ladder between the client and a second player logged in to the gate on his own socket.
    [Collection("Client state")]
    public class PvpTests
    {
        static tcgNetwork.GroupCardInfo Deck(int cardIndex)
        {
            // Both players are given this same deck in slot 1, the slot the PvP requests name.
            var deck = new tcgNetwork.GroupCardInfo { cardIndex = cardIndex, name = "pvp", jobId = 1 };
            deck.cardList = new[] { GateServer.Card(101, 10), GateServer.Card(102, 10) }.ToList();
            return deck;
        }

        // The rival's battle socket in the last match.
        static PacketConnection ms_rivalBattle;

        // Sends a request that takes no callback; returns the code of its S2C_CONFIRM.
        static int Sent(C2S type, System.Action send)
        {
            int? code = null;
            // Confirms of every request arrive through the same event, so only the one whose
            // args[0] matches the request type sets the code, taken from args[1].
            System.Action<object[]> onConfirm = args => { if ((C2S)args[0] == type) code = (int)args[1]; };
            // The handler is registered before the request goes out, so a confirm that comes back
            // at once is not missed.
            EventManager.RegisterEvent(GameEvent.EventType.NETWORK_CONFIRM, onConfirm);
            send();
            TestGame.Run(() => code.HasValue);
            // It is removed again so later confirms can't write into this closure.
            EventManager.UnRegisterEvent(GameEvent.EventType.NETWORK_CONFIRM, onConfirm);
            return code.Value;
        }

        // A second player, logged in and waiting for a match with his deck 1.
        static GameServer.Player Rival(string userId, out PacketConnection conn)
        {
            // SignIn creates the player on the gate. His uid and key are what the login below
            // presents.
            GameServer.Player p = TestGame.ms_gate.Players.SignIn(userId);
            p.decks[1] = Deck(1);
            conn = new PacketConnection(new TcpClient("127.0.0.1", TestGame.ms_gatePort));
            // The login must carry the gate's VersionCode to be accepted.
            conn.Send((int)C2S.C2S_LOGIN, 0, new PlatformUser { platformUid = p.uid, key = p.key, version = TestGame.ms_gate.Players.VersionCode });
            int type, counter;
            byte[] payload;
            // Everything up to S2C_LOGIN_END is discarded. The loop also ends if Read returns
            // false.
            while (conn.Read(out type, out counter, out payload) && type != (int)Packet.PacketTypeS2C.S2C_LOGIN_END) { }
            conn.Send((int)C2S.C2S_START_PVP, 0, new S2C_CommonIdInfo { id = 1 });
            // Waiting for the confirm makes sure the rival is queued before the client asks for a
            // match.
            while (conn.Read(out type, out counter, out payload) && type != (int)Packet.PacketTypeS2C.S2C_CONFIRM) { }
            return p;
        }

        // The client's own match: its deck 1 against the rival waiting, who joins the room and keeps
        // his hand; returns when the first round has started.
        static GameServer.Player Match(string rivalId)
        {
            TestGame.LogIn();
            TestGame.ms_gate.Players.ByUid(Globals.Instance.m_userData.m_nUserID).decks[1] = Deck(1);
            PacketConnection gate;
            GameServer.Player rival = Rival(rivalId, out gate);
            // The last battle's data and battle socket are cleared, so the waits below see only
            // this match.
            BattleData.Instance.ReInit();
            NetManager.Instance.CloseBattleSer();
            Assert.Equal(0, Sent(C2S.C2S_START_PVP, () => NetSender.Instance.C2S_START_PVP(1)));
            TestGame.Run(() => BattleData.Instance.m_battleStatus == GameDefine.BATTLE_STATUS.BAT_STA_INTO);
            // The enemy's net id equals the rival's uid, which shows that matchmaking paired the
            // two.
            Assert.Equal(rival.uid, BattleData.Instance.m_enemyData.m_nNetId);
            int type, counter;
            byte[] payload;
            // The rival's gate socket is read until the room notice, which carries the room's
            // port, key and id.
            while (gate.Read(out type, out counter, out payload) && type != (int)Packet.PacketTypeS2C.S2C_BATTLE_INFO) { }
            var room = new S2C_BattleRoomInfo(payload);
            // The port comes as a string and is parsed.
            var battle = ms_rivalBattle = new PacketConnection(new TcpClient("127.0.0.1", int.Parse(room.port)));
            battle.Send((int)C2S.C2S_START_GAME, 0, new C2S_StartGame { roomKey = room.roomKey, roomId = room.roomId, uid = rival.uid });
            // An empty change message keeps the rival's hand.
            battle.Send((int)C2S.C2S_BATTLE_CHANGE_CARD, 0, new C2S_BattleChangeInfo());
            // The client also changes no cards. Once both sides are done, the first round can
            // start.
            Assert.Equal(0, TestGame.Confirmed(cb => NetSender.Instance.CS_ReqChangeCard(new System.Collections.Generic.List<CardDataVo>(), cb)));
            TestGame.Run(() => BattleData.Instance.m_nBigRound == 1);
            return rival;
        }

        [Fact]
        public void LadderMatchIsLostAndTheWinnerClimbs()
        {
            // Waiting, then giving up: nobody is matched with the player who left.
            TestGame.LogIn();
            TestGame.ms_gate.Players.ByUid(Globals.Instance.m_userData.m_nUserID).decks[1] = Deck(1);
            // The client is queued and stops at once. No rival exists yet, so both requests just
            // return 0.
            Assert.Equal(0, Sent(C2S.C2S_START_PVP, () => NetSender.Instance.C2S_START_PVP(1)));
            Assert.Equal(0, Sent(C2S.C2S_STOP_PVP, NetSender.Instance.CS_ReqStopPVP));

            GameServer.Player rival = Match("pvp-rival");
            // The rival's star count before the match, to compare after the client concedes.
            int star = rival.star;
            bool stairs = false;
            System.Action<object[]> onStair = args => stairs = true;
            EventManager.RegisterEvent(GameEvent.EventType.STAIR_IN_BATTLE, onStair);
            // The client concedes. The STAIR_IN_BATTLE event shows that the ladder result has
            // reached the client.
            NetSender.Instance.C2S_BATTLE_FAIL();
            TestGame.Run(() => stairs);
            EventManager.UnRegisterEvent(GameEvent.EventType.STAIR_IN_BATTLE, onStair);
            // The winner gains one star, and the client's stair reads 1.
            Assert.Equal(star + 1, rival.star);
            Assert.Equal(1, Globals.Instance.m_userData.m_stair);
        }
        // Emotes: the six choices carry their labels; the line clicked shows in the player's bubble,
        // and the line the other side chooses shows in the bubble over the other side.
        [Fact]
        public void ChosenLinesShowInTheBubbles()
        {
            // CHOICE is the first emote entry under the hero's talk menu. BUBBLE takes a side
            // number: 20 for the player, 21 for the other side.
            const string MAIN = "UI Root/LayoutBattleMainUI/", CHOICE = MAIN + "HeroIcon/SelfSpine/TemplatePVPTalkAreaUI/MainWidget/02/TemplateTalkUI(Clone)/MainWidget/";
            const string BUBBLE = MAIN + "TemplateTalkAreaUI/MainWidget/{0}/TemplateTalkUI(Clone)/MainWidget/TalkLab";
            TestGame.LogIn();
            PveBattleTests.MainScene();
            // The deck's hero, as the deck choice keeps it for the matching screen.
            ModuleGIMainMenu.Instance.m_nChoseCardGroupID = 1;
            Match("say-rival");
            // Run repeats the click until the hero icon exists and the click succeeds.
            TestGame.Run(() => UIScreen.Click(MAIN + "HeroIcon/SelfSpine/Mask/Icon/ClickIcon"));
            Assert.Equal("Well played", UIScreen.Find(CHOICE + "TalkLab").GetComponent<UILabel>().text);
            Assert.True(UIScreen.Click(CHOICE + "TalkFram"));
            // The menu shows a short label, and the bubble shows the full line.
            Assert.Equal("Well played!", UIScreen.Find(string.Format(BUBBLE, 20)).GetComponent<UILabel>().text);

            // The rival sends emote 0 on his battle socket, and its line must appear over the
            // other side.
            ms_rivalBattle.Send((int)C2S.C2S_BATTLE_SAY, 0, new S2C_CommonIdInfo { id = 0 });
            TestGame.Run(() => UIScreen.Find(string.Format(BUBBLE, 21)) != null);
            Assert.Equal("Hello, friend.", UIScreen.Find(string.Format(BUBBLE, 21)).GetComponent<UILabel>().text);
            NetSender.Instance.C2S_BATTLE_FAIL();
            // The match ends only when the gate has closed the room, so the next test finds none.
            TestGame.Run(() => TestGame.ms_gate.Battle.RoomOf(BattleData.Instance.m_heroData.m_nNetId) == null);
            // The battle objects, the deck choice and the scene are reset, so other tests start
            // with no scene.
            Object.DestroyImmediate(GameObject.Find("BattleMain"));
            Object.DestroyImmediate(GameObject.Find("/UI Root/LayoutBattleMainUI"));
            ModuleGIMainMenu.Instance.m_nChoseCardGroupID = 0;
            Singleton<SceneManager>.Instance.ChangeScene(SceneManager.SCENE_TYPE.SCENE_TYPE_NONE);
        }
        // The ladder battle is listed with both names and its record replays from its start.
        [Fact]
        public void LadderBattleIsListedAndItsRecordFetched()
        {
            GameServer.Player rival = Match("replay-rival");
            NetSender.Instance.C2S_BATTLE_FAIL();
            // Both the client's result and the rival's new star must be in before the record is
            // looked for.
            TestGame.Run(() => BattleData.Instance.m_nBatResult == 0 && rival.star > 0);
            // The record URLs point at the local HTTP server that TestGame runs.
            urls.RecordListURL = string.Format("http://127.0.0.1:{0}/record/list/", TestGame.ms_httpPort);
            urls.RecordInfoURL = string.Format("http://127.0.0.1:{0}/record/info/", TestGame.ms_httpPort);
            var list = new WWW(urls.getRecordListURL());
            TestGame.Run(() => list.isDone);
            // Card config is loaded before the list is added to the replay manager, if no earlier
            // test loaded it.
            if (StaticData.ms_cardConfigDic.Count == 0)
            {
                Globals.Instance.StartCoroutine(StaticData.Initialize());
                TestGame.Run(() => StaticData.ms_cardConfigDic.Count > 0);
            }
            Globals.Instance.m_BattleReplayMgr.AddReplayList(LitJson.JsonMapper.ToObject(list.text));
            System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<int, BattleReplayMgr.BattleReplayInfo>> replays;
            Assert.True(Globals.Instance.m_BattleReplayMgr.GetBattleReplayList(out replays));
            // The battle is found by the rival's name on either side of the entry.
            BattleReplayMgr.BattleReplayInfo info = replays.First(r => r.Value.name1 == rival.name || r.Value.name2 == rival.name).Value;
            var record = new WWW(urls.getRecordInfoURL(info.recordName, false));
            TestGame.Run(() => record.isDone);
            Assert.True(record.bytes.Length >= 200);
            // A record begins like a wire frame: two size bytes, then the code at byte 2, which
            // must be the battle start.
            Assert.Equal(Packet.PacketTypeS2C.S2C_BATTLE_START, (Packet.PacketTypeS2C)record.bytes[2]);
        }
        // The client leaves a ladder battle and logs in again: the gate sends the room still open
        // before the login's end, the client joins it again and the board comes back as it stood.
        [Fact]
        public void LeftLadderBattleIsRejoinedAtLogin()
        {
            Match("reconnect-rival");
            CliBatPlayerData me = BattleData.Instance.m_heroData;
            // Hand size and HP are saved to compare after the rejoin.
            int hand = me.m_listHandCards.Count, hp = me.m_nCurHp;
            TestGame.Rejoin();
            // After the rejoin, the battle is still in round 1 and back in the embattle status.
            Assert.Equal(1, BattleData.Instance.m_nBigRound);
            Assert.Equal(GameDefine.BATTLE_STATUS.BAT_STA_EMBATTLE, BattleData.Instance.m_battleStatus);
            Assert.Equal(new[] { hand, hp }, new[] { BattleData.Instance.m_heroData.m_listHandCards.Count, BattleData.Instance.m_heroData.m_nCurHp });
            NetSender.Instance.C2S_BATTLE_FAIL();
            TestGame.Run(() => TestGame.ms_gate.Battle.RoomOf(me.m_nNetId) == null);
        }
        // An arena run paid (too few tickets first), drafted until its deck is full, given up, rewarded.
        [Fact]
        public void ArenaRunIsDraftedGivenUpAndRewarded()
        {
            TestGame.LogIn();
            GameServer.Player me = TestGame.ms_gate.Players.ByUid(Globals.Instance.m_userData.m_nUserID);
            ArenaData arena = Globals.Instance.m_arenaData;
            // The player has no tickets. rmb is set from GlobalConfig row 3's Value, and the
            // assert after paying expects rmb 0, so this is exactly one run's price.
            me.ticket = 0;
            me.rmb = GameServer.ServerData.Int(GameServer.ServerData.Row("GlobalConfig", 3).Value, "Value");
            // With no tickets, the first request fails with ERR_NOT_ENOUGH. The second request,
            // with 1 as its second argument, succeeds.
            Assert.Equal(GateServer.ERR_NOT_ENOUGH, Sent(C2S.C2S_ARENA_INFO, () => NetSender.Instance.CS_ARENA_INFO(1, 0)));
            Assert.Equal(0, Sent(C2S.C2S_ARENA_INFO, () => NetSender.Instance.CS_ARENA_INFO(1, 1)));
            // The run is now in status 1 with two heroes offered, and rmb is spent.
            Assert.Equal(new[] { 1, 2, 0 }, new[] { arena.m_nStatus, arena.m_listHeroID.Count, me.rmb });
            Assert.Equal(0, Sent(C2S.C2S_ARENA_INFO, () => NetSender.Instance.CS_ARENA_INFO(3, 2)));
            // After the first pick, the chosen hero is the second one offered.
            Assert.Equal(arena.m_listHeroID[1], arena.m_nHeroId);
            // The same pick request is repeated while the run is in status 1. Status 2 then shows
            // a full deck of 15 cards.
            while (arena.m_nStatus == 1)
                Assert.Equal(0, Sent(C2S.C2S_ARENA_INFO, () => NetSender.Instance.CS_ARENA_INFO(3, 2)));
            Assert.Equal(new[] { 2, 15 }, new[] { arena.m_nStatus, arena.m_listBaseCard.Sum(c => c.m_nCardNum) });
            // Action 4 gives the run up.
            Assert.Equal(0, Sent(C2S.C2S_ARENA_INFO, () => NetSender.Instance.CS_ARENA_INFO(4)));
            int gold = me.gold;
            Assert.Equal(0, Sent(C2S.C2S_ARENA_INFO, () => NetSender.Instance.CS_ARENA_INFO((int)CS_ARENA_INFO_Action.GET_REWARD)));
            // Collecting the reward ends the run at status -1, adds 10 gold on the gate, and gives
            // the client a single gold reward entry.
            Assert.Equal(new[] { -1, gold + 10 }, new[] { arena.m_nStatus, me.gold });
            Assert.Equal((int)GameDefine.SpecialIconType.GOLD, arena.m_listReward.Single().m_nRewardId);
        }
    }
}

/*
 * Tests drive the client's battle code with server messages built in memory. Route serializes each
 * message, parses the bytes back into a Packet and hands it to NetManager's router, creating the
 * Globals object and the routes on first use. StartBattle opens a PvP battle between the hero (uid
 * 7) and the enemy (uid 9), each with 30 hp and 1 magic, and every test begins with it. BattleData
 * is shared between tests, so each test reads what its own packets left there.
 */
using System.Collections;
using System.Collections.Generic;
using BindingFlags = System.Reflection.BindingFlags;
using tcgNetwork;
using UnityEngine;
using Xunit;

namespace TCG.Tests
{
    // The battle as the server drives it: its packets go through NetManager's own routing into
    // BattleData, and the client's battle code plays them on the board and the players.
    [Collection("Client state")]
    public class BattleTests
    {
        const int HERO_UID = 7;
        const int ENEMY_UID = 9;

        static void Route(Packet.PacketTypeS2C type, IProto info)
        {
            // The first call makes the GlobalObject with its Globals component and sets the game
            // status to in-game; later calls and later tests reuse that object.
            if (Globals.Instance == null)
            {
                new GameObject("GlobalObject").AddComponent<Globals>();
                Globals.Instance.m_gameStatus = GameDefine.GAME_STATUS.GAME_STA_GAME;
            }
            // The routes are registered once, by the first Initialize.
            var routes = (IDictionary)typeof(NetManager).GetField("routerMap", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(NetManager.Instance);
            // routerMap is private, so it is read by reflection; a map that already holds routes
            // means Initialize has run in an earlier test and must not run again.
            if (routes.Count == 0)
            {
                NetManager.Instance.Initialize();
            }
            // The message goes through Serialize and then Packet.Parse, so the router receives the
            // same kind of parsed packet that bytes from a server would give.
            NetManager.Instance.OnPacketRoute(Packet.Parse(type, info.Serialize(), 0, 0));
        }

        static void StartBattle()
        {
            var start = new S2C_BattleStartInfo
            {
                battleType = (int)BATTLE_TYPE.BATTLE_PVP,
                fighter = new Fighter { uid = HERO_UID, name = "hero", hp = 30, magic = 1 },
                oppFighter = new Fighter { uid = ENEMY_UID, name = "enemy", hp = 30, magic = 1 },
            };
            Route(Packet.PacketTypeS2C.S2C_BATTLE_START, start);
        }

        [Fact]
        public void EnemyCardPlayedGoesFaceDownToItsGrid()
        {
            StartBattle();
            // One enemy layout event is sent: card index 3 placed at position 2.
            var layout = new S2C_BattleLayoutEvent { events = new List<LayoutCard> { new LayoutCard { cardIndex = 3, position = 2 } } };
            Route(Packet.PacketTypeS2C.S2C_BATTLE_LAYOUT_EVENT, layout);

            // The layout event puts the battle into record playback, which the board's replay
            // depends on.
            Assert.Equal(GameDefine.BATTLE_STATUS.BAT_STA_PLAY_RECORD, BattleData.Instance.m_battleStatus);
            var board = new MonsterManager();
            board.Init();
            MonsterObjData.InitTransformData();
            // The first call plays the one queued enemy layout and returns true; the second call
            // finds nothing left and returns false.
            Assert.True(board.PlayEnemyEmbattleRecord());
            Assert.False(board.PlayEnemyEmbattleRecord());

            // Position 2 is the second grid; the card is the enemy's and still shows its back.
            MonsterObjData mon = board.GetMonData(GRID_INDEX.GRID_2, false);
            Assert.NotNull(mon);
            Assert.Equal(ENEMY_UID, mon.m_nUserID);
            Assert.Equal(BATTLE_FIGHT_POS.FIGHT_POS_2, mon.m_bfPos);
            Assert.NotNull(mon.m_objCardMonBack);
            Assert.Null(board.GetMonData(GRID_INDEX.GRID_2, true));
            // The board is torn down so that later tests start without its objects.
            board.OnDestroy();
        }

        [Fact]
        public void HitOnThePlayerSetsTheHerosLife()
        {
            StartBattle();
            Assert.Equal(30, BattleData.Instance.m_heroData.m_nCurHp);

            // ENEMY_UID + "_1" gives the attacker id "9_1", which is checked after routing.
            var hit = new SmallEventInfo { attacker = ENEMY_UID + "_1", effectType = (int)GameDefine.BATTLE_EFFECT_TYPE.EFFECT_LOST_HP };
            // The battle card carries the hero's life after the hit, 25, which is 30 minus the 5
            // damage.
            hit.battleCards_Add(new BattleCard { position = (int)BATTLE_FIGHT_POS.FIGHT_POS_PLAYER, uid = HERO_UID, hp = 25, damage = -5 });
            var attack = new EventInfo { eventType = (int)GameDefine.BATTLE_EVENT_TYPE.BATTLE_EVENT_ATTACK };
            attack.smallEvents_Add(hit);
            var events = new S2C_BattleEvents { events = new List<EventInfo> { attack } };
            Route(Packet.PacketTypeS2C.S2C_BATTLE_EVENT, events);

            // The routed attack lands in the show queue as exactly one event, and Dequeue takes it
            // off so the test can play it by hand.
            Assert.Single(BattleData.Instance.m_queBattleEventShow);
            CliBattleEventData battleEvent = BattleData.Instance.m_queBattleEventShow.Dequeue();
            Assert.Equal("9_1", battleEvent.m_listBatSmallEventInfo[0].m_strAttacker);

            // The battle scene's camera and its layer for the hit numbers, as the scene holds them.
            GameObject layer = new GameObject("FightNumUILayer");
            new GameObject("Camera").AddComponent<Camera>().transform.parent = layer.transform;
            new GameObject("HurtNumPanel").transform.parent = layer.transform;
            // Camera.main later finds this camera by its MainCamera tag, which lets the test
            // destroy it after the hit.
            new GameObject("Main Camera").AddComponent<Camera>().tag = "MainCamera";
            BattleRecord.Instance.OnHit(battleEvent);
            // Both scene objects are destroyed so that other tests in the same collection do not
            // reach them through Camera.main.
            Object.Destroy(layer);
            Object.Destroy(Camera.main.gameObject);

            Assert.Equal(25, BattleData.Instance.m_heroData.m_nCurHp);
            // The enemy's life stays at 30, because the only battle card in the hit is the hero's.
            Assert.Equal(30, BattleData.Instance.m_enemyData.m_nCurHp);
        }
    }
}

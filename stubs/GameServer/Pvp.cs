// The stand-in game server: the PvP ladder. C2S_START_PVP queues the player with the chosen deck; the
// next player online who asks is paired with him in a PvP room, and both get its address.
// C2S_STOP_PVP leaves the queue (or the arena's). The result moves the winner's stars up and the
// loser's down by the StairConfig row of his stair (AddStar, LostStar, Star: the stars a stair holds)
// and pushes S2C_STAIR_INFO to both. Seasons last data.json's season "seconds", one after another
// from the Unix epoch: a player's place when his season ended is his last season's, which
// S2C_STAIR_INFO carries (oldStair, oldStairScore) until C2S_SEASON_WATCH says he saw its review.
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using tcgNetwork;
using C2S = Packet.PacketTypeC2S;
using S2C = Packet.PacketTypeS2C;

namespace GameServer
{
    public partial class GateServer
    {
        // The players waiting for a match, by uid: the side built from the chosen deck.
        readonly Dictionary<int, BattleServer.Side> m_pvpQueue = new Dictionary<int, BattleServer.Side>();
        // The card ids of each side's deck, by room key, for its replay.
        readonly Dictionary<string, IEnumerable<int>[]> m_pvpDecks = new Dictionary<string, IEnumerable<int>[]>();

        [LoginPush]
        void PushStair(Session s)
        {
            EndSeason(s.Player);
            s.Send(S2C.S2C_STAIR_INFO, Stair(s.Player));
        }

        static S2C_StairInfo Stair(Player p)
        {
            S2C_StairInfo info = new S2C_StairInfo();
            info.stair = System.Math.Max(p.stair, MinStair());
            info.star = p.star;
            info.stairScore = p.stairScore;
            if (p.seasonReview)
            {
                info.oldStair = p.lastStair;
                info.oldStairScore = p.lastStairScore;
            }
            return info;
        }

        // A season that ended since the player was last seen leaves his place as his last season's.
        static void EndSeason(Player p)
        {
            int season = PlayerStore.Now() / ServerData.Int(ServerData.Data.GetProperty("season"), "seconds");
            if (p.season != 0 && p.season != season)
            {
                p.lastStair = System.Math.Max(p.stair, MinStair());
                p.lastStairScore = p.stairScore;
                p.seasonReview = true;
            }
            p.season = season;
        }

        [Request(C2S.C2S_SEASON_WATCH)]
        int SeasonWatch(Session s, byte[] payload)
        {
            s.Player.seasonReview = false;
            return 0;
        }

        // GlobalConfig STAIR_MINI_LEVEL: the lowest stair (a stored 0).
        static int MinStair()
        {
            return ServerData.Int(ServerData.Row("GlobalConfig", 60).Value, "Value");
        }

        // The address of a room, as S2C_BATTLE_INFO gives it; roomId is the battle type.
        void SendRoom(Session s, BattleServer.Room room)
        {
            S2C_BattleRoomInfo info = new S2C_BattleRoomInfo();
            info.ip = Program.HOST;
            info.port = Battle.Port.ToString();
            info.roomId = room.Type.ToString();
            info.roomKey = room.Key;
            s.Send(S2C.S2C_BATTLE_INFO, info);
        }

        [Request(C2S.C2S_START_PVP)]
        int StartPvp(Session s, byte[] payload)
        {
            Player p = s.Player;
            tcgNetwork.GroupCardInfo deck;
            if (!p.decks.TryGetValue(new S2C_CommonIdInfo(payload).id, out deck))
                return ERR_UNKNOWN;
            BattleServer.Side me = BattleServer.NewSide(p.uid, p.name, deck.jobId, deck.cardList.SelectMany(c => Enumerable.Repeat(c.cardId, c.num)));
            s.Confirm(0);
            Session other = m_pvpQueue.Keys.Where(uid => uid != p.uid).Select(Online).FirstOrDefault(o => o != null);
            if (other == null)
            {
                m_pvpQueue[p.uid] = me;
                return NO_CONFIRM;
            }
            BattleServer.Side them = m_pvpQueue[other.Player.uid];
            IEnumerable<int>[] decks = { them.library.Select(c => c.cardId).ToList(), me.library.Select(c => c.cardId).ToList() };
            BattleServer.Room room = Battle.Open((int)BATTLE_TYPE.BATTLE_PVP, 0, them, me);
            m_pvpDecks[room.Key] = decks;
            m_pvpQueue.Remove(other.Player.uid);
            m_pvpQueue.Remove(p.uid);
            SendRoom(other, room);
            SendRoom(s, room);
            return NO_CONFIRM;
        }

        [Request(C2S.C2S_STOP_PVP)]
        int StopPvp(Session s, byte[] payload)
        {
            return m_pvpQueue.Remove(s.Player.uid) | m_arenaQueue.Remove(s.Player.uid) ? 0 : ERR_FAILED;
        }

        // A PvP result: each side's stars move by his stair's row; past its stars he goes up a stair
        // (when there is one), below none down a stair.
        void PvpEnded(BattleServer.Room room, int star)
        {
            if (room.Type == (int)BATTLE_TYPE.BATTLE_ARENA)
                lock (m_players)
                    ArenaEnded(room);
            if (room.Type != (int)BATTLE_TYPE.BATTLE_PVP)
                return;
            lock (m_players)
            {
                Replays.Add(room, room.Sides.Select(x => m_players.ByUid(x.uid)).ToArray(), m_pvpDecks[room.Key]);
                m_pvpDecks.Remove(room.Key);
                foreach (BattleServer.Side side in room.Sides)
                {
                    Player p = m_players.ByUid(side.uid);
                    EndSeason(p);
                    p.stair = System.Math.Max(p.stair, MinStair());
                    JsonElement row = ServerData.Row("StairConfig", p.stair).Value;
                    p.star += room.Winner == p.uid ? ServerData.Int(row, "AddStar") : -ServerData.Int(row, "LostStar");
                    JsonElement? up = ServerData.Row("StairConfig", p.stair + 1), down = ServerData.Row("StairConfig", p.stair - 1);
                    if (p.star > ServerData.Int(row, "Star") && up != null)
                    {
                        p.star -= ServerData.Int(row, "Star");
                        p.stair++;
                    }
                    else if (p.star < 0 && down != null)
                    {
                        p.stair--;
                        p.star += ServerData.Int(down.Value, "Star");
                    }
                    p.star = System.Math.Max(0, System.Math.Min(p.star, ServerData.Int(ServerData.Row("StairConfig", p.stair).Value, "Star")));
                    Session o = Online(p.uid);
                    if (o != null)
                        o.Send(S2C.S2C_STAIR_INFO, Stair(p));
                }
            }
        }
    }
}

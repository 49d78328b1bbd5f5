// The stand-in game server: battle reconnect. A room stays open after a side's socket drops; at
// login the gate sends the address of a room the player is still in (before S2C_LOGIN_END), and
// C2S_BATTLE_RECONNECT{id = uid} on a new battle socket gives that side the board as it stands.
// A room that is gone (or a battle that ends with that side's play) answers -1.
using System.Collections.Generic;
using System.Linq;
using tcgNetwork;
using C2S = Packet.PacketTypeC2S;
using S2C = Packet.PacketTypeS2C;

namespace GameServer
{
    public partial class BattleServer
    {
        // The open room where that player has a side, or null.
        public Room RoomOf(int uid)
        {
            return m_rooms.Values.FirstOrDefault(r => r.Sides.Any(s => s.uid == uid && !s.stage));
        }

        // Stage 0 the swap, 1 the placement, 2 the round's play; before the fight the hand holds the cards placed this round.
        Side Reconnect(PacketConnection conn, int type, byte[] payload, out Room room)
        {
            int uid = new S2C_CommonIdInfo(payload).id;
            room = RoomOf(uid);
            if (room == null)
            {
                conn.Send((int)S2C.S2C_CONFIRM, type, GateServer.Confirm(type, -1));
                return null;
            }
            lock (room)
            {
                Side me = room.Sides.First(s => s.uid == uid), opp = Other(room, me);
                // A side back after its round's fight had that round's play sent: it counts as played, so the next round (or the end) comes.
                if (me.layoutDone && opp.layoutDone && !me.playDone)
                    Handle(room, me, (int)C2S.C2S_BATTLE_PLAY_END, null);
                if (room.Winner != 0)
                {
                    conn.Send((int)S2C.S2C_CONFIRM, type, GateServer.Confirm(type, -1));
                    return null;
                }
                me.Conn = conn;
                bool fought = me.layoutDone && opp.layoutDone;
                S2C_BattleReconnectInfo info = new S2C_BattleReconnectInfo();
                info.battleType = room.Type;
                info.bigRound = room.Round;
                info.stage = room.Round == 0 ? 0 : me.layoutDone ? 2 : 1;
                info.stageTime = PlayerStore.Now();
                info.layoutEnd = me.layoutDone ? 1 : 0;
                info.fighter = Fighter(me);
                info.oppFighter = Fighter(opp);
                // Before the fight this round's placements are not on the board: this side gets its own as placements, the other's come with the fight.
                List<LayoutCard> placed = fought ? new List<LayoutCard>() : me.placed.ToList();
                if (!fought)
                {
                    info.fighter.battleCards = info.fighter.battleCards.Where(b => !me.placed.Any(l => l.position == b.position)).ToList();
                    info.oppFighter.battleCards = info.oppFighter.battleCards.Where(b => !opp.placed.Any(l => l.position == b.position)).ToList();
                }
                info.handCards = me.hand.Concat(placed.Select(l => Hand(me.board[l.position]))).ToList();
                info.layoutList = placed;
                Send(room, me, S2C.S2C_BATTLE_RECONNECT, type, info);
                Confirm(room, me, type, 0);
                return me;
            }
        }
    }

    public partial class GateServer
    {
        [LoginPush(200)]
        void PushOpenRoom(Session s)
        {
            BattleServer.Room room = Battle.RoomOf(s.Player.uid);
            if (room != null)
                SendRoom(s, room);
        }
    }
}

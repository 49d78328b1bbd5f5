// The stand-in game server: battle reconnect. A room stays open after a side's socket drops; at
// login the gate sends the address of a room the player is still in (before S2C_LOGIN_END), and
// C2S_BATTLE_RECONNECT{id = uid} on a new battle socket gives that side the board as it stands.
// A room that is gone answers -1.
using System.Linq;
using tcgNetwork;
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

        // Stage 0 the swap, 1 the placement, 2 the round's play; the hand holds the cards placed this round.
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
                Side me = room.Sides.First(s => s.uid == uid);
                me.Conn = conn;
                S2C_BattleReconnectInfo info = new S2C_BattleReconnectInfo();
                info.battleType = room.Type;
                info.bigRound = room.Round;
                info.stage = room.Round == 0 ? 0 : me.layoutDone ? 2 : 1;
                info.stageTime = PlayerStore.Now();
                info.layoutEnd = me.layoutDone ? 1 : 0;
                info.fighter = Fighter(me);
                info.oppFighter = Fighter(Other(room, me));
                info.handCards = me.hand.Concat(me.placed.Select(l => Hand(me.board[l.position]))).ToList();
                info.layoutList = me.placed.ToList();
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

// The stand-in game server: C2S_FRIEND_INFO, by its action (NetSender.FRIEND_ACTION).
using tcgNetwork;
using C2S = Packet.PacketTypeC2S;

namespace GameServer
{
    public partial class GateServer
    {
        [Request(C2S.C2S_FRIEND_INFO)]
        int FriendInfo(Session s, byte[] payload)
        {
            C2S_FriendInfo req = new C2S_FriendInfo(payload);
            switch ((NetSender.FRIEND_ACTION)req.action)
            {
                // The server already knows a player online; the status the client sends is stored.
                case NetSender.FRIEND_ACTION.CHANGE_STATUS:
                    s.Player.status = req.status;
                    return 0;
                default:
                    return ERR_FAILED;
            }
        }
    }
}

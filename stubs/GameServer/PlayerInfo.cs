// The stand-in game server: the player's own settings: the icon (a PlayerIconConfig row) and the
// name, asked once of a new player; each change comes back as S2C_LOGIN_CHAR_INFO.
using tcgNetwork;
using C2S = Packet.PacketTypeC2S;
using S2C = Packet.PacketTypeS2C;

namespace GameServer
{
    public partial class GateServer
    {
        [Request(C2S.C2S_SET_ICON)]
        int SetIcon(Session s, byte[] payload)
        {
            int id = new S2C_CommonIdInfo(payload).id;
            if (ServerData.Row("PlayerIconConfig", id) == null)
                return ERR_UNKNOWN;
            s.Player.icon = id;
            s.Send(S2C.S2C_LOGIN_CHAR_INFO, CharInfo(s.Player));
            return 0;
        }

        [Request(C2S.C2S_SET_USERNAME)]
        int SetUserName(Session s, byte[] payload)
        {
            string name = new C2S_CommonStrInfo(payload).str.Trim();
            if (name.Length == 0)
                return ERR_FAILED;
            Player other = m_players.ByName(name);
            if (other != null && other != s.Player)
                return ERR_NAME_USED;
            s.Player.name = name;
            s.Send(S2C.S2C_LOGIN_CHAR_INFO, CharInfo(s.Player));
            return 0;
        }
    }
}

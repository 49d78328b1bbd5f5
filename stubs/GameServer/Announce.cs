// The stand-in game server: the announcement pushed at login when its setting holds one
// (TCG_ANNOUNCE: its own text, sent as id -1; or "#<id>": a ContentConfig row of the client),
// shown from now for an hour, looping every TCG_ANNOUNCE_LOOP seconds (default 0: once).
// The Facebook page jump, which the server only confirms.
using System;
using tcgNetwork;
using C2S = Packet.PacketTypeC2S;
using S2C = Packet.PacketTypeS2C;

namespace GameServer
{
    public partial class GateServer
    {
        [LoginPush(200)]
        void PushAnnounce(Session s)
        {
            string text = Environment.GetEnvironmentVariable("TCG_ANNOUNCE");
            if (string.IsNullOrEmpty(text))
                return;
            int loop;
            int.TryParse(Environment.GetEnvironmentVariable("TCG_ANNOUNCE_LOOP"), out loop);
            S2C_AnnounceInfo info = new S2C_AnnounceInfo();
            int id;
            if (text.StartsWith("#") && int.TryParse(text.Substring(1), out id))
                info.announceId = id;
            else
            {
                info.announceId = -1;
                info.message = text;
            }
            info.startTime = PlayerStore.Now();
            info.endTime = info.startTime + 3600;
            info.loopTime = loop;
            s.Send(S2C.S2C_ANNOUNCE_INFO, info);
        }

        [Request(C2S.C2S_JUMP_FACEBOOK)]
        int JumpFacebook(Session s, byte[] payload)
        {
            return 0;
        }
    }
}

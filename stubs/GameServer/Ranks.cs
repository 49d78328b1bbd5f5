// The stand-in game server: C2S_RANK_INFO. The ladder list (type 3) is every stored player ordered
// by his ladder place: legend score, then stair, then stars.
using System.Linq;
using tcgNetwork;
using C2S = Packet.PacketTypeC2S;
using S2C = Packet.PacketTypeS2C;

namespace GameServer
{
    public partial class GateServer
    {
        const int RANK_LADDER = 3;

        [Request(C2S.C2S_RANK_INFO)]
        int RankInfo(Session s, byte[] payload)
        {
            int type = new S2C_CommonIdInfo(payload).id;
            if (type != RANK_LADDER)
                return ERR_FAILED;
            S2C_RankInfo info = new S2C_RankInfo();
            info.typeId = type;
            info.ranks = m_players.All().OrderByDescending(p => p.stairScore).ThenByDescending(p => p.stair).ThenByDescending(p => p.star).ThenBy(p => p.uid)
                .Select((p, i) => new RankPlayer { rank = i + 1, playerId = p.uid, name = p.name, num = p.stair, stairScore = p.stairScore, star = p.star }).ToList();
            s.Send(S2C.S2C_RANK_INFO, info);
            return 0;
        }
    }
}

// The stand-in game server: C2S_RANK_INFO, the rank screen's two tabs. The ladder list (type 3) is
// every stored player, the friends' list (type 5) the player and his friends, each ordered by ladder
// place: legend score, then stair, then stars.
using System.Collections.Generic;
using System.Linq;
using tcgNetwork;
using C2S = Packet.PacketTypeC2S;
using S2C = Packet.PacketTypeS2C;

namespace GameServer
{
    public partial class GateServer
    {
        const int RANK_LADDER = 3, RANK_FRIENDS = 5;

        [Request(C2S.C2S_RANK_INFO)]
        int RankInfo(Session s, byte[] payload)
        {
            int type = new S2C_CommonIdInfo(payload).id;
            IEnumerable<Player> players;
            if (type == RANK_LADDER)
                players = m_players.All();
            else if (type == RANK_FRIENDS)
                players = s.Player.friends.Select(uid => m_players.ByUid(uid)).Append(s.Player);
            else
                return ERR_FAILED;
            S2C_RankInfo info = new S2C_RankInfo();
            info.typeId = type;
            info.ranks = players.OrderByDescending(p => p.stairScore).ThenByDescending(p => p.stair).ThenByDescending(p => p.star).ThenBy(p => p.uid)
                .Select((p, i) => new RankPlayer { rank = i + 1, playerId = p.uid, name = p.name, num = p.stair, stairScore = p.stairScore, star = p.star }).ToList();
            s.Send(S2C.S2C_RANK_INFO, info);
            return 0;
        }
    }
}

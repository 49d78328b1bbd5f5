// The stand-in game server: gift codes (C2S_CDKEY_REWARD_INFO). The codes and their rewards are the
// "giftCodes" section of its data file (code -> reward id -> count); each player may use a code once.
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using tcgNetwork;
using C2S = Packet.PacketTypeC2S;
using S2C = Packet.PacketTypeS2C;

namespace GameServer
{
    public partial class Player
    {
        public readonly HashSet<string> giftCodes = new HashSet<string>();
    }

    public partial class GateServer
    {
        // A gift code the player has already used.
        public const int ERR_CODE_USED = 1801;
        // Reward ids: diamonds, gold and tickets (GameDefine.SpecialIconType); cards and items go by id.
        const int ID_RMB = 1, ID_GOLD = 2, ID_TICKET = 3;

        [Request(C2S.C2S_CDKEY_REWARD_INFO)]
        int GiftCode(Session s, byte[] payload)
        {
            string code = new C2S_CommonStrInfo(payload).str;
            JsonElement rewards;
            if (!ServerData.Data.GetProperty("giftCodes").TryGetProperty(code, out rewards))
                return ERR_UNKNOWN;
            if (!s.Player.giftCodes.Add(code))
                return ERR_CODE_USED;
            S2C_CdKeyRewardInfo info = new S2C_CdKeyRewardInfo();
            List<KeyValuePair<int, int>> goods = rewards.EnumerateObject().Select(r => new KeyValuePair<int, int>(int.Parse(r.Name), r.Value.GetInt32())).ToList();
            info.rewards = goods.Select(g => { DrawReward d = new DrawReward(); d.rewardId = g.Key; d.rewardNum = g.Value; return d; }).ToList();
            Give(s, goods);
            s.Send(S2C.S2C_CDKEY_REWARD_INFO, info);
            return 0;
        }
    }
}

// The stand-in game server: C2S_GM_CMD{msg, args}, served only by a debug server (--gm or
// TCG_SERVER_GM=1). The commands are those of data.json's "gm" section: each gives that many of the
// item (an ItemConfig row) its argument names ("additem 710002").
using System;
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
        public static bool ms_gm = Environment.GetCommandLineArgs().Contains("--gm") || Environment.GetEnvironmentVariable("TCG_SERVER_GM") == "1";

        [Request(C2S.C2S_GM_CMD)]
        int GmCmd(Session s, byte[] payload)
        {
            C2S_GMCmd cmd = new C2S_GMCmd(payload);
            JsonElement count;
            int id;
            if (!ms_gm)
                return ERR_FAILED;
            if (!ServerData.Data.GetProperty("gm").TryGetProperty(cmd.msg, out count) || !int.TryParse(cmd.args, out id)
                || ServerData.Row("ItemConfig", id) == null)
                return ERR_UNKNOWN;
            int num;
            s.Player.items.TryGetValue(id, out num);
            s.Player.items[id] = num + count.GetInt32();
            S2C_BagInfo bag = new S2C_BagInfo();
            bag.items = new List<Item> { Item(id, s.Player.items[id]) };
            s.Send(S2C.S2C_BAG_INFO, bag);
            return 0;
        }
    }
}

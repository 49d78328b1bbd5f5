// The stand-in game server: payments (C2S_WX_CREATE_DEPOSIT) get an order number and stay unpaid;
// gold is bought with diamonds at the BuyGoldConfig row's rate (C2S_BUY_GOLD).
using System.Text.Json;
using tcgNetwork;
using C2S = Packet.PacketTypeC2S;
using S2C = Packet.PacketTypeS2C;

namespace GameServer
{
    public partial class GateServer
    {
        // type: the DepositConfig row; money: its price, which must match.
        [Request(C2S.C2S_WX_CREATE_DEPOSIT)]
        int CreateDeposit(Session s, byte[] payload)
        {
            C2S_WxCreateDeposit req = new C2S_WxCreateDeposit(payload);
            JsonElement? row = ServerData.Row("DepositConfig", req.type);
            if (row == null || ServerData.Int(row.Value, "Money") != req.money)
                return ERR_UNKNOWN;
            S2C_DepositInfo order = new S2C_DepositInfo();
            order.depositId = s.Player.uid + "-" + (s.Player.orders.Count + 1) + "-" + req.type;
            s.Player.orders.Add(order.depositId);
            s.Send(S2C.S2C_DEPOSIT_INFO, order);
            return 0;
        }

        [Request(C2S.C2S_BUY_GOLD)]
        int BuyGold(Session s, byte[] payload)
        {
            JsonElement? row = ServerData.Row("BuyGoldConfig", new S2C_CommonIdInfo(payload).id);
            if (row == null)
                return ERR_UNKNOWN;
            int paid, code = Pay(s.Player, out paid, RMB, ServerData.Int(row.Value, "Rmb"));
            if (code != 0)
                return code;
            s.Player.gold += ServerData.Int(row.Value, "Gold");
            PushGoods(s, new int[0]);
            return 0;
        }
    }
}

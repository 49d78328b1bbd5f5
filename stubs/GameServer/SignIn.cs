// The stand-in game server: the monthly sign-in (one day a day, the day's MonthSignInConfig row of
// this month, else of the last month the table holds, as the client falls back), the seven-day
// login bags (SevenLoginConfig, the bag of login day N from day N) and the level rewards
// (LvRewardConfig in row order, each once the player's level reaches it).
using System;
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
        public string signMonth;
        public int signCount, signDay, sevenTaken, lvRewardTaken;
    }

    public partial class GateServer
    {
        [LoginPush(120)]
        void PushSignIn(Session s)
        {
            s.Send(S2C.S2C_SIGN_INFO, SignInfo(s.Player));
            s.Send(S2C.S2C_LV_REWARD_INFO, LvRewardInfo(s.Player));
        }

        static S2C_SignInfo SignInfo(Player p)
        {
            string month = DateTime.Now.ToString("yyyyMM");
            if (p.signMonth != month)
            {
                p.signMonth = month;
                p.signCount = 0;
            }
            S2C_SignInfo info = new S2C_SignInfo();
            info.signMonth = month;
            info.signCount = p.signCount;
            info.canSign = p.signDay != Today() && SignRow(p) != null ? 1 : 0;
            return info;
        }

        // The row of the next day to sign, or null when the month's rows are all signed.
        static JsonElement? SignRow(Player p)
        {
            List<JsonElement> rows = ServerData.Rows("MonthSignInConfig").ToList();
            int month = int.Parse(p.signMonth);
            if (!rows.Any(r => ServerData.Int(r, "Month") == month))
                month = rows.Count == 0 ? 0 : rows.Max(r => ServerData.Int(r, "Month"));
            return rows.Cast<JsonElement?>().FirstOrDefault(r => ServerData.Int(r.Value, "Month") == month && ServerData.Int(r.Value, "Day") == p.signCount + 1);
        }

        static S2C_LvRewardInfo LvRewardInfo(Player p)
        {
            S2C_LvRewardInfo info = new S2C_LvRewardInfo();
            info.rewardIndex = p.lvRewardTaken;
            info.sevenIndex = p.sevenTaken;
            return info;
        }

        [Request(C2S.C2S_SIGN)]
        int Sign(Session s, byte[] payload)
        {
            Player p = s.Player;
            if (SignInfo(p).canSign == 0)
                return ERR_FAILED;
            JsonElement row = SignRow(p).Value;
            Give(s, new[] { new KeyValuePair<int, int>(ServerData.Int(row, "ItemId"), ServerData.Int(row, "ItemNum")) });
            p.signCount++;
            p.signDay = Today();
            s.Send(S2C.S2C_SIGN_INFO, SignInfo(p));
            return 0;
        }

        [Request(C2S.C2S_GET_SEVEN_LOGIN_REWARD)]
        int SevenLoginReward(Session s, byte[] payload)
        {
            Player p = s.Player;
            int loginDay = (PlayerStore.Now() - p.registTime) / (24 * 3600) + 1;
            JsonElement? row = ServerData.Row("SevenLoginConfig", p.sevenTaken + 1);
            if (row == null || p.sevenTaken + 1 > loginDay)
                return ERR_FAILED;
            Give(s, Rewards(row.Value, "ItemId", "ItemNum", 4));
            p.sevenTaken++;
            s.Send(S2C.S2C_LV_REWARD_INFO, LvRewardInfo(p));
            return 0;
        }

        [Request(C2S.C2S_LV_REWARD)]
        int LevelReward(Session s, byte[] payload)
        {
            Player p = s.Player;
            JsonElement? row = ServerData.Rows("LvRewardConfig").Cast<JsonElement?>().ElementAtOrDefault(p.lvRewardTaken);
            if (row == null || ServerData.Int(row.Value, "Lv") > p.lv)
                return ERR_FAILED;
            Give(s, Rewards(row.Value, "ItemId", "ItemNum", 4));
            p.lvRewardTaken++;
            s.Send(S2C.S2C_LV_REWARD_INFO, LvRewardInfo(p));
            return 0;
        }
    }
}

// The stand-in game server: one in-memory player: what the char-info push tells the client, and
// what the player owns and has stored. Each area's file adds its own part (partial).
using System.Collections.Generic;

namespace GameServer
{
    public partial class Player
    {
        public int uid;
        public string userId;
        public string name;
        public int lv = 1, exp, gold, rmb, ticket, icon;
        public int registTime;
        public string key;
        public int logins;
        // Owned cards and items: id -> count.
        public readonly Dictionary<int, int> cards = new Dictionary<int, int>();
        public readonly Dictionary<int, int> items = new Dictionary<int, int>();
        // The common key/values (C2S_SET_COMMON_PAIR).
        public readonly Dictionary<string, string> pairs = new Dictionary<string, string>();
        // The friend status the client last sent (GameDefine.UserStatus).
        public int status;
    }
}

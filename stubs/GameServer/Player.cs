// The stand-in game server: one in-memory player, what the char-info push tells the client.
namespace GameServer
{
    public class Player
    {
        public int uid;
        public string userId;
        public string name;
        public int lv = 1, exp, gold, rmb, ticket, icon;
        public int registTime;
        public string key;
        public int logins;
    }
}

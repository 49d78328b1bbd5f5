// The stand-in game server: the in-memory players, keyed by the 37 account id, and the session keys
// this server issued at /login. Nothing persists; a restart forgets every player and key.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text.Json;

namespace GameServer
{
    public class PlayerStore
    {
        readonly object m_lock = new object();
        readonly Dictionary<string, Player> m_byUserId = new Dictionary<string, Player>();
        readonly Dictionary<int, Player> m_byUid = new Dictionary<int, Player>();
        readonly HashSet<string> m_usedSigns = new HashSet<string>();
        int m_nextUid = 10001;

        public PlayerStore(string version)
        {
            Version = version;
            // Packed as the client packs it: X<<20 | Y<<12 | Z.
            string[] v = version.Split('.');
            VersionCode = (int.Parse(v[0]) & 0xFF) << 20 | (int.Parse(v[1]) & 0xFF) << 12 | (int.Parse(v[2]) & 0xFFF);
        }

        public string Version { get; private set; }
        public int VersionCode { get; private set; }

        public int Count { get { lock (m_lock) return m_byUid.Count; } }

        // A sign is accepted once; a replayed sign-in is refused.
        public bool UseSign(string sign)
        {
            lock (m_lock) return m_usedSigns.Add(sign);
        }

        // Signs the account in: makes its player on first sight and issues a fresh key.
        public Player SignIn(string userId)
        {
            lock (m_lock)
            {
                Player p;
                if (!m_byUserId.TryGetValue(userId, out p))
                {
                    p = new Player { uid = m_nextUid++, userId = userId, name = string.Empty, registTime = Now() };
                    NewPlayer(p);
                    m_byUserId[userId] = p;
                    m_byUid[p.uid] = p;
                }
                p.key = Convert.ToHexString(RandomNumberGenerator.GetBytes(16)).ToLowerInvariant();
                return p;
            }
        }

        // A new player starts with the goods of the new-player part of the data file.
        static void NewPlayer(Player p)
        {
            JsonElement np = ServerData.Data.GetProperty("newPlayer");
            p.gold = ServerData.Int(np, "gold");
            p.rmb = ServerData.Int(np, "rmb");
            foreach (JsonProperty c in np.GetProperty("cards").EnumerateObject())
                p.cards[int.Parse(c.Name)] = c.Value.GetInt32();
            foreach (JsonProperty i in np.GetProperty("items").EnumerateObject())
                p.items[int.Parse(i.Name)] = i.Value.GetInt32();
        }

        // Every player, for the lists that show other players (ranks, friends by name).
        public List<Player> All() { lock (m_lock) return new List<Player>(m_byUid.Values); }

        public Player ByUid(int uid) { lock (m_lock) { Player p; return m_byUid.TryGetValue(uid, out p) ? p : null; } }

        public Player ByName(string name) { lock (m_lock) return m_byUid.Values.FirstOrDefault(p => p.name == name); }

        // The player whose issued key this is, or null.
        public Player Check(int uid, string key)
        {
            lock (m_lock)
            {
                Player p;
                if (string.IsNullOrEmpty(key) || !m_byUid.TryGetValue(uid, out p) || p.key == null)
                    return null;
                return CryptographicOperations.FixedTimeEquals(System.Text.Encoding.UTF8.GetBytes(p.key), System.Text.Encoding.UTF8.GetBytes(key)) ? p : null;
            }
        }

        public static int Now()
        {
            return (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        }
    }
}

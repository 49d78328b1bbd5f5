// The stand-in game server: the replays of the PvP battles it has run, on the HTTP port:
// /record/list/Pvp/ lists them (JSON, as BattleReplayMgr reads it; /record/list/Fvf/ is empty) and
// /record/info/Pvp/<recordName> is one battle as the replay reads it: frames of
// [u16 length with the header][u8 S2C type][u8 index][u8 flags][i32 time][payload]. A frame both
// sides got (start, swap, round) is written for the first side, then for the second (the placements
// the second side got, the first side's, go first: the replay plays the hero's placements first);
// the events and the result once, as the first side got them.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using S2C = Packet.PacketTypeS2C;

namespace GameServer
{
    public static class Replays
    {
        static readonly List<Dictionary<string, object>> ms_list = new List<Dictionary<string, object>>();
        static readonly Dictionary<string, byte[]> ms_records = new Dictionary<string, byte[]>();
        static readonly S2C[] BOTH = { S2C.S2C_BATTLE_START, S2C.S2C_BATTLE_CHANGE_CARD, S2C.S2C_START_LAYOUT, S2C.S2C_BATTLE_LAYOUT_EVENT };
        static readonly S2C[] FIRST = { S2C.S2C_BATTLE_EVENT, S2C.S2C_BATTLE_END };

        // Keeps a finished room: its sides as players (stair, legend score) and the card ids of their decks.
        public static void Add(BattleServer.Room room, Player[] players, IEnumerable<int>[] decks)
        {
            BattleServer.Side a = room.Sides[0], b = room.Sides[1];
            MemoryStream record = new MemoryStream();
            BinaryWriter w = new BinaryWriter(record);
            Dictionary<int, Queue<byte[]>> waiting = BOTH.ToDictionary(t => (int)t, t => new Queue<byte[]>());
            Dictionary<int, int> sentA = new Dictionary<int, int>(), sentB = new Dictionary<int, int>();
            foreach (System.Tuple<int, int, byte[]> f in room.Frames.ToList())
            {
                if (BOTH.Contains((S2C)f.Item2))
                {
                    // The k-th frame of a type to each side goes out as a pair, the first side's first.
                    Dictionary<int, int> mine = f.Item1 == a.uid ? sentA : sentB, other = f.Item1 == a.uid ? sentB : sentA;
                    int k, o;
                    mine.TryGetValue(f.Item2, out k);
                    other.TryGetValue(f.Item2, out o);
                    mine[f.Item2] = k + 1;
                    if (k >= o)
                        waiting[f.Item2].Enqueue(f.Item3);
                    else
                    {
                        byte[] first = waiting[f.Item2].Dequeue();
                        bool aFirst = (f.Item1 == a.uid) != (f.Item2 == (int)S2C.S2C_BATTLE_LAYOUT_EVENT);
                        Frame(w, f.Item2, aFirst ? f.Item3 : first);
                        Frame(w, f.Item2, aFirst ? first : f.Item3);
                    }
                }
                else if (FIRST.Contains((S2C)f.Item2) && f.Item1 == a.uid)
                    Frame(w, f.Item2, f.Item3);
            }
            lock (ms_list)
            {
                string name = (ms_list.Count + 1).ToString();
                ms_records[name] = record.ToArray();
                ms_list.Add(new Dictionary<string, object> {
                    { "recordIndex", ms_list.Count + 1 }, { "recordName", name }, { "watchCount", 0 },
                    { "name1", a.name }, { "name2", b.name }, { "heroId1", a.job.ToString() }, { "heroId2", b.job.ToString() },
                    { "score1", players[0].stairScore }, { "score2", players[1].stairScore }, { "stair1", players[0].stair }, { "stair2", players[1].stair },
                    { "equipList1", "[]" }, { "equipList2", "[]" },
                    { "cardList1", "[" + string.Join(",", decks[0]) + "]" }, { "cardList2", "[" + string.Join(",", decks[1]) + "]" } });
            }
        }

        static void Frame(BinaryWriter w, int type, byte[] payload)
        {
            w.Write((ushort)(payload.Length + 7));
            w.Write((byte)type);
            w.Write((byte)0);
            w.Write((byte)0);
            w.Write(PlayerStore.Now());
            w.Write(payload);
        }

        // The list or a record by its path; an unknown one is not found.
        public static byte[] Http(string path)
        {
            lock (ms_list)
            {
                byte[] record;
                if (path == "/record/list/Pvp/" || path == "/record/list/Fvf/")
                    return System.Text.Json.JsonSerializer.SerializeToUtf8Bytes(path.EndsWith("Pvp/") ? ms_list : new List<Dictionary<string, object>>());
                if (path.StartsWith("/record/info/Pvp/") && ms_records.TryGetValue(path.Substring("/record/info/Pvp/".Length), out record))
                {
                    Dictionary<string, object> entry = ms_list.First(e => (string)e["recordName"] == path.Substring("/record/info/Pvp/".Length));
                    entry["watchCount"] = (int)entry["watchCount"] + 1;
                    return record;
                }
            }
            throw new FileNotFoundException(path);
        }
    }
}

// The stand-in game server: the battle TCP port. A room (opened by the gate) holds both sides:
// their decks, hands, placements, life and magic. A side with no client (a PvE stage) places from
// its own deck at once. Each round the cards on the board attack: a card's attack lowers the other
// side's life; life 0 ends the battle. Every frame sent is kept per room (for replays).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using tcgNetwork;
using C2S = Packet.PacketTypeC2S;
using S2C = Packet.PacketTypeS2C;

namespace GameServer
{
    public partial class BattleServer
    {
        readonly TcpListener m_listener;
        readonly ConcurrentDictionary<string, Room> m_rooms = new ConcurrentDictionary<string, Room>();
        // Each player's connection of his last ended battle, until his next battle opens.
        readonly ConcurrentDictionary<int, PacketConnection> m_ended = new ConcurrentDictionary<int, PacketConnection>();
        // Called once a room's battle has ended (its Winner set): the room and the winner's stars.
        public Action<Room, int> OnEnd;

        public BattleServer(int port)
        {
            Port = port;
            m_listener = new TcpListener(IPAddress.Parse(Program.HOST), port);
        }

        public int Port { get; private set; }

        public class Side
        {
            public int uid, job, hp, maxHp, magic, maxMagic;
            public string name;
            public PacketConnection Conn;
            public List<HandCard> library = new List<HandCard>(), hand = new List<HandCard>(), drawn = new List<HandCard>();
            public BattleCard[] board = new BattleCard[7];
            public List<LayoutCard> placed = new List<LayoutCard>();
            // stage: a side with no client, which places from its deck at once.
            public bool stage, changed, layoutDone, playDone;
        }

        public class Room
        {
            public string Key;
            public int Type, StageId, Round, Winner, NextFighter = 1;
            public Side[] Sides;
            // What was sent in this room, in order: to whom, the S2C type and the payload.
            public readonly List<Tuple<int, int, byte[]>> Frames = new List<Tuple<int, int, byte[]>>();
        }

        // Opens a room of that battle type for two sides (a stage's side has uid = stageId, no client).
        // A side's connection of its last ended battle is reset first: the client sees its battle
        // link go (a drop seen on the battle screen would be a lost connection) and connects again.
        public Room Open(int type, int stageId, Side a, Side b)
        {
            Room room = new Room { Key = Guid.NewGuid().ToString("N"), Type = type, StageId = stageId, Sides = new[] { a, b } };
            foreach (Side s in room.Sides)
            {
                PacketConnection ended;
                if (m_ended.TryRemove(s.uid, out ended))
                    ended.Reset();
                JsonElement rules = ServerData.Data.GetProperty("battle");
                s.hp = s.maxHp = ServerData.Int(rules, "hp");
                s.library = s.library.OrderBy(c => Guid.NewGuid()).ToList();
                Draw(s, ServerData.Int(rules, "hand"));
                s.drawn.Clear();
            }
            m_rooms[room.Key] = room;
            return room;
        }

        // A side built from a list of card ids: each card gets its own index, its table cost, attack, defence.
        public static Side NewSide(int uid, string name, int job, IEnumerable<int> cardIds)
        {
            Side s = new Side { uid = uid, name = name, job = job };
            foreach (int id in cardIds)
            {
                JsonElement? row = ServerData.Row("CardConfig", id);
                if (row == null)
                    continue;
                HandCard c = new HandCard();
                c.cardId = id;
                c.cardIndex = s.library.Count + 1;
                c.Atk = ServerData.Int(row.Value, "Atk");
                c.Def = ServerData.Int(row.Value, "Def");
                c.cost = ServerData.Int(row.Value, "Cost");
                c.bHero = 0;
                s.library.Add(c);
            }
            return s;
        }

        static void Draw(Side s, int n)
        {
            int max = ServerData.Int(ServerData.Data.GetProperty("battle"), "handMax");
            for (; n > 0 && s.library.Count > 0 && s.hand.Count < max; n--)
            {
                s.hand.Add(s.library[0]);
                s.drawn.Add(s.library[0]);
                s.library.RemoveAt(0);
            }
        }

        public void Start()
        {
            m_listener.Start();
            Task.Run(async () =>
            {
                while (true)
                {
                    TcpClient client = await m_listener.AcceptTcpClientAsync();
                    new Thread(() => Serve(new PacketConnection(client))) { IsBackground = true }.Start();
                }
            });
        }

        void Serve(PacketConnection conn)
        {
            string name = conn.Name;
            Program.Log("battle: " + name + " connected");
            Room room = null;
            Side me = null;
            try
            {
                int type, counter;
                byte[] payload;
                while (conn.Read(out type, out counter, out payload))
                {
                    if (type == (int)C2S.C2S_SERVER_TIME)
                    {
                        S2C_ServerTime t = new S2C_ServerTime();
                        t.serverTime = PlayerStore.Now();
                        t.timezone = (int)TimeZoneInfo.Local.GetUtcOffset(DateTime.UtcNow).TotalHours;
                        t.clientNo = new S2C_CommonIdInfo(payload).id;
                        conn.Send((int)S2C.S2C_BATTLE_SERVER_TIME, type, t);
                        continue;
                    }
                    if (type == (int)C2S.C2S_HEART_INFO)
                        continue;
                    if (type == (int)C2S.C2S_START_GAME)
                    {
                        C2S_StartGame req = new C2S_StartGame(payload);
                        m_rooms.TryGetValue(req.roomKey ?? "", out room);
                        me = room == null ? null : room.Sides.FirstOrDefault(x => x.uid == req.uid);
                        if (me == null)
                        {
                            conn.Send((int)S2C.S2C_CONFIRM, type, GateServer.Confirm(type, GateServer.ERR_UNKNOWN));
                            continue;
                        }
                        me.Conn = conn;
                    }
                    if (type == (int)C2S.C2S_BATTLE_RECONNECT)
                    {
                        me = Reconnect(conn, type, payload, out room);
                        continue;
                    }
                    if (me == null)
                    {
                        Program.Log("battle: request " + type + " before C2S_START_GAME");
                        continue;
                    }
                    int code;
                    lock (room)
                        code = Handle(room, me, type, payload);
                    Program.Log("battle: uid " + me.uid + " " + (C2S)type + " -> " + code);
                }
            }
            catch (Exception e)
            {
                Program.Log("battle: " + name + " " + e.GetType().Name + ": " + e.Message);
            }
            if (me != null && me.Conn == conn)
                me.Conn = null;
            Program.Log("battle: " + name + " closed");
            conn.Dispose();
        }

        static Side Other(Room room, Side me) { return room.Sides[0] == me ? room.Sides[1] : room.Sides[0]; }

        static void Send(Room room, Side to, S2C type, int request, IProto message)
        {
            room.Frames.Add(Tuple.Create(to.uid, (int)type, message.Serialize()));
            if (to.Conn != null)
                to.Conn.Send((int)type, request, message);
        }

        static void Confirm(Room room, Side to, int request, int code)
        {
            Send(room, to, S2C.S2C_CONFIRM, request, GateServer.Confirm(request, code));
        }

        // Serves one request of that side; returns the confirm code sent (or -1 if none).
        int Handle(Room room, Side me, int type, byte[] payload)
        {
            Side opp = Other(room, me);
            int code = 0;
            switch ((C2S)type)
            {
                case C2S.C2S_START_GAME:
                    Confirm(room, me, type, 0);
                    S2C_BattleStartInfo start = new S2C_BattleStartInfo();
                    start.battleType = room.Type;
                    start.fighter = Fighter(me);
                    start.oppFighter = Fighter(opp);
                    start.handCards = me.hand.ToList();
                    start.noChange = 0;
                    Send(room, me, S2C.S2C_BATTLE_START, type, start);
                    return 0;
                case C2S.C2S_BATTLE_CHANGE_CARD:
                    // Once, before the first round: the chosen cards go back into the library; as many are drawn from its top.
                    if (me.changed)
                        break;
                    List<int> kick = new C2S_BattleChangeInfo(payload).cards;
                    List<HandCard> back = me.hand.Where(c => kick.Contains(c.cardIndex)).ToList();
                    me.hand.RemoveAll(back.Contains);
                    me.drawn.Clear();
                    Draw(me, back.Count);
                    me.library.AddRange(back);
                    S2C_BattleChangeInfo change = new S2C_BattleChangeInfo();
                    change.handCards = me.drawn.ToList();
                    me.drawn.Clear();
                    Send(room, me, S2C.S2C_BATTLE_CHANGE_CARD, type, change);
                    Confirm(room, me, type, 0);
                    me.changed = true;
                    if (room.Round == 0 && room.Sides.All(x => x.changed || x.stage))
                        NextRound(room, type);
                    return 0;
                case C2S.C2S_LAYOUT_CARD:
                    code = Place(room, me, new C2S_LayoutCard(payload));
                    break;
                case C2S.C2S_BATTLE_ROLL_BACK:
                    foreach (LayoutCard l in me.placed)
                    {
                        BattleCard b = me.board[l.position];
                        me.board[l.position] = null;
                        me.magic += b.cost;
                        me.hand.Add(Hand(b));
                    }
                    me.placed.Clear();
                    break;
                case C2S.C2S_BATTLE_LAYOUT_END:
                    Confirm(room, me, type, 0);
                    if (me.layoutDone || room.Round == 0)
                        return 0;
                    me.layoutDone = true;
                    if (opp.stage)
                        StagePlaces(room, opp);
                    if (opp.layoutDone)
                        Fight(room, type);
                    return 0;
                case C2S.C2S_BATTLE_PLAY_END:
                    Confirm(room, me, type, 0);
                    if (!me.layoutDone || me.playDone)
                        return 0;
                    me.playDone = true;
                    if (opp.stage || opp.playDone)
                    {
                        if (room.Winner != 0)
                            End(room, type);
                        else
                            NextRound(room, type);
                    }
                    return 0;
                case C2S.C2S_BATTLE_FAIL:
                    Confirm(room, me, type, 0);
                    room.Winner = opp.uid;
                    End(room, type);
                    return 0;
                case C2S.C2S_BATTLE_SAY:
                    // The other side reads the chosen line's index where the message has its uid.
                    FriendStatus say = new FriendStatus();
                    say.uid = new S2C_CommonIdInfo(payload).id;
                    Send(room, opp, S2C.S2C_BATTLE_SAY, type, say);
                    return -1;
                default:
                    code = GateServer.ERR_FAILED;
                    break;
            }
            Confirm(room, me, type, code);
            return code;
        }

        int Place(Room room, Side me, C2S_LayoutCard req)
        {
            HandCard card = me.hand.FirstOrDefault(c => c.cardIndex == req.cardIndex);
            if (card == null || req.bigRound != room.Round || req.position < 1 || req.position > 6 || me.board[req.position] != null || me.layoutDone)
                return GateServer.ERR_FAILED;
            if (card.cost > me.magic)
                return GateServer.ERR_NOT_ENOUGH;
            me.magic -= card.cost;
            me.hand.Remove(card);
            BattleCard b = new BattleCard();
            b.cardId = card.cardId;
            b.cardIndex = card.cardIndex;
            b.fighterId = room.NextFighter++;
            b.position = req.position;
            b.uid = me.uid;
            b.atk = card.Atk;
            b.def = b.hp = b.maxHp = card.Def;
            b.cost = card.cost;
            b.bHero = 0;
            me.board[req.position] = b;
            LayoutCard l = new LayoutCard();
            l.cardIndex = req.cardIndex;
            l.position = req.position;
            l.side = req.side;
            l.targetId = req.targetId;
            me.placed.Add(l);
            return 0;
        }

        static HandCard Hand(BattleCard b)
        {
            HandCard c = new HandCard();
            c.cardId = b.cardId;
            c.cardIndex = b.cardIndex;
            c.Atk = b.atk;
            c.Def = b.def;
            c.cost = b.cost;
            c.bHero = 0;
            return c;
        }

        // The stage's side places the cards of its hand it can pay for, cheapest first, on free positions.
        void StagePlaces(Room room, Side stage)
        {
            foreach (HandCard c in stage.hand.OrderBy(c => c.cost).ToList())
            {
                C2S_LayoutCard req = new C2S_LayoutCard();
                req.bigRound = room.Round;
                req.cardIndex = c.cardIndex;
                req.position = Enumerable.Range(1, 6).FirstOrDefault(p => stage.board[p] == null);
                req.side = 0;
                req.targetId = 0;
                Place(room, stage, req);
            }
            stage.layoutDone = true;
        }

        void NextRound(Room room, int request)
        {
            room.Round++;
            JsonElement rules = ServerData.Data.GetProperty("battle");
            foreach (Side s in room.Sides)
            {
                s.maxMagic = s.magic = Math.Min(room.Round, ServerData.Int(rules, "maxMagic"));
                s.layoutDone = s.playDone = false;
                s.placed.Clear();
                s.drawn.Clear();
                if (room.Round > 1)
                    Draw(s, 1);
            }
            foreach (Side s in room.Sides)
            {
                S2C_StartLayout l = new S2C_StartLayout();
                l.bigRound = room.Round;
                l.fighter = Fighter(s);
                l.oppFighter = Fighter(Other(room, s));
                l.handCards = s.drawn.ToList();
                l.surplusCards = new List<HandCard>();
                l.battleCards = Board(room);
                l.startTime = PlayerStore.Now();
                Send(room, s, S2C.S2C_START_LAYOUT, request, l);
            }
        }

        // Both sides have placed: each sees the other's placements, the cards placed this round open, then every card on the board hits the other side.
        void Fight(Room room, int request)
        {
            foreach (Side s in room.Sides)
            {
                S2C_BattleLayoutEvent le = new S2C_BattleLayoutEvent();
                le.events = Other(room, s).placed.ToList();
                le.battleCards = Other(room, s).board.Where(b => b != null).ToList();
                Send(room, s, S2C.S2C_BATTLE_LAYOUT_EVENT, request, le);
            }
            List<EventInfo> events = new List<EventInfo>();
            EventInfo open = new EventInfo();
            open.eventType = (int)GameDefine.BATTLE_EVENT_TYPE.BATTLE_EVENT_OPEN;
            open.smallEvents_Add(new SmallEventInfo());
            foreach (Side s in room.Sides)
                foreach (LayoutCard l in s.placed)
                    open.smallEvents[0].battleCards_Add(s.board[l.position]);
            if (open.smallEvents[0].battleCards.Count > 0)
                events.Add(open);
            foreach (Side s in room.Sides)
            {
                Side opp = Other(room, s);
                EventInfo e = new EventInfo();
                e.eventType = (int)GameDefine.BATTLE_EVENT_TYPE.BATTLE_EVENT_ATTACK;
                foreach (BattleCard b in s.board.Where(b => b != null && room.Winner == 0))
                {
                    opp.hp = Math.Max(0, opp.hp - b.atk);
                    SmallEventInfo se = new SmallEventInfo();
                    se.smallIndex = e.smallEvents.Count;
                    se.attacker = s.uid + "_" + b.position;
                    se.canAtk = 1;
                    se.effectType = (int)GameDefine.BATTLE_EFFECT_TYPE.EFFECT_LOST_HP;
                    se.effectSuc = 1;
                    se.playerHp = opp.hp;
                    BattleCard hit = new BattleCard();
                    hit.position = (int)BATTLE_FIGHT_POS.FIGHT_POS_PLAYER;
                    hit.uid = opp.uid;
                    hit.hp = opp.hp;
                    hit.maxHp = opp.maxHp;
                    hit.damage = -b.atk;
                    se.battleCards_Add(hit);
                    e.smallEvents_Add(se);
                    if (opp.hp == 0)
                        room.Winner = s.uid;
                }
                if (e.smallEvents.Count > 0)
                    events.Add(e);
            }
            S2C_BattleEvents ev = new S2C_BattleEvents();
            ev.events = events;
            foreach (Side s in room.Sides)
                Send(room, s, S2C.S2C_BATTLE_EVENT, request, ev);
        }

        void End(Room room, int request)
        {
            Side won = room.Sides.First(s => s.uid == room.Winner);
            S2C_BattleEnd end = new S2C_BattleEnd();
            end.winner = room.Winner;
            end.star = won.hp * 3 > won.maxHp * 2 ? 3 : won.hp * 3 > won.maxHp ? 2 : 1;
            foreach (Side s in room.Sides)
                Send(room, s, S2C.S2C_BATTLE_END, request, end);
            foreach (Side s in room.Sides)
                if (s.Conn != null)
                    m_ended[s.uid] = s.Conn;
            Room gone;
            m_rooms.TryRemove(room.Key, out gone);
            if (OnEnd != null)
                OnEnd(room, end.star);
        }

        static Fighter Fighter(Side s)
        {
            Fighter f = new Fighter();
            f.uid = s.uid;
            f.name = s.name;
            f.job = s.job;
            f.hp = s.hp;
            f.maxHp = s.maxHp;
            f.magic = s.magic;
            f.maxMagic = s.maxMagic;
            f.cardNum = s.hand.Count;
            f.cardLibrary = s.library.Count;
            f.battleCards = s.board.Where(b => b != null).ToList();
            return f;
        }

        static List<BattleCard> Board(Room room)
        {
            return room.Sides.SelectMany(s => s.board.Where(b => b != null)).ToList();
        }
    }
}

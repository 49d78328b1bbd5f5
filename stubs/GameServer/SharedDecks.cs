// The stand-in game server: the deck store: decks players shared (C2S_START_SHOW_CARD), listed by
// hero (C2S_SHOW_CARD_INFO), read (C2S_SHOW_CARD_DETAIL_INFO) and taken back (C2S_SHOW_CARD_DELETE).
using System.Collections.Generic;
using System.Linq;
using tcgNetwork;
using C2S = Packet.PacketTypeC2S;
using S2C = Packet.PacketTypeS2C;

namespace GameServer
{
    public partial class GateServer
    {
        // A copy of the deck as shared, by its show index, with the sharer's uid.
        class SharedDeck { public int index, uid; public tcgNetwork.GroupCardInfo deck; }

        readonly List<SharedDeck> m_shared = new List<SharedDeck>();
        int m_sharedCount;

        [Request(C2S.C2S_START_SHOW_CARD)]
        int ShareDeck(Session s, byte[] payload)
        {
            tcgNetwork.GroupCardInfo deck;
            if (!s.Player.decks.TryGetValue(new S2C_CommonIdInfo(payload).id, out deck))
                return ERR_UNKNOWN;
            m_shared.Add(new SharedDeck { index = ++m_sharedCount, uid = s.Player.uid, deck = new tcgNetwork.GroupCardInfo(deck.Serialize()) });
            return 0;
        }

        // id: a hero, 0 for all. The sharer's name and ladder place; four equipment slots, -1 for none.
        [Request(C2S.C2S_SHOW_CARD_INFO)]
        int ListSharedDecks(Session s, byte[] payload)
        {
            int job = new S2C_CommonIdInfo(payload).id;
            S2C_ShowCardInfo info = new S2C_ShowCardInfo();
            info.showCardList = m_shared.Where(d => job == 0 || d.deck.jobId == job).Select(d =>
            {
                Player p = m_players.ByUid(d.uid);
                ShowCard c = new ShowCard();
                c.showCardIndex = d.index;
                c.showCardName = d.deck.name;
                c.playerName = p.name;
                c.stair = p.stair;
                c.stairScore = p.stairScore;
                c.jobId = d.deck.jobId;
                c.equipList = d.deck.equipList.Concat(Enumerable.Repeat(-1, 4)).Take(4).ToList();
                return c;
            }).ToList();
            s.Send(S2C.S2C_SHOW_CARD_INFO, info);
            return 0;
        }

        [Request(C2S.C2S_SHOW_CARD_DETAIL_INFO)]
        int SharedDeckDetail(Session s, byte[] payload)
        {
            int index = new S2C_CommonIdInfo(payload).id;
            SharedDeck d = m_shared.Find(x => x.index == index);
            if (d == null)
                return ERR_UNKNOWN;
            S2C_ShowCardDetailInfo info = new S2C_ShowCardDetailInfo();
            info.groupCardInfo = d.deck;
            s.Send(S2C.S2C_SHOW_CARD_DETAIL_INFO, info);
            return 0;
        }

        // Only the sharer takes a shared deck back.
        [Request(C2S.C2S_SHOW_CARD_DELETE)]
        int DeleteSharedDeck(Session s, byte[] payload)
        {
            int index = new S2C_CommonIdInfo(payload).id;
            return m_shared.RemoveAll(d => d.index == index && d.uid == s.Player.uid) > 0 ? 0 : ERR_UNKNOWN;
        }
    }
}

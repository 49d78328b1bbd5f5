// The stand-in game server: the player's decks (C2S_GROUP_CARD_INFO), by deck index.
using System.Collections.Generic;

namespace GameServer
{
    public partial class Player
    {
        public readonly SortedDictionary<int, tcgNetwork.GroupCardInfo> decks = new SortedDictionary<int, tcgNetwork.GroupCardInfo>();
    }
}

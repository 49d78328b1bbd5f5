// The stand-in game server: a player's mails (the part of Player that Mail.cs serves).
using System.Collections.Generic;
using tcgNetwork;

namespace GameServer
{
    public partial class Player
    {
        public readonly List<Mail> mails = new List<Mail>();
        public int nextMailIndex = 1;
    }
}

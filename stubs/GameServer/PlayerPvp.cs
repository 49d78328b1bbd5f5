// The stand-in game server: a player's place on the ladder (Pvp.cs moves it).
namespace GameServer
{
    public partial class Player
    {
        // Stair 0 is the lowest (GlobalConfig STAIR_MINI_LEVEL); stairScore is the legend score.
        public int stair, star, stairScore;
    }
}

/// <summary>
/// Position of a card in the fight as the server numbers it: 0 is the player (the hero head),
/// 1 to 6 the board grids (grid index plus 1), 7 the giant monster's place.
/// </summary>
public enum BATTLE_FIGHT_POS
{
    FIGHT_POS_NONE = -1,
    FIGHT_POS_PLAYER = 0,   // 玩家本身
    FIGHT_POS_1 = 1,
    FIGHT_POS_2 = 2,
    FIGHT_POS_3 = 3,
    FIGHT_POS_4 = 4,
    FIGHT_POS_5 = 5,
    FIGHT_POS_6 = 6,
    FIGHT_POS_7 = 7,        // 巨型怪
}

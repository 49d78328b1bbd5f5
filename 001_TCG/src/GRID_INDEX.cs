/// <summary>
/// Board grid, zero-based: the server's one-based position is the grid plus 1, and so is the
/// BATTLE_FIGHT_POS of a monster standing on it. GRID_1 and GRID_2 also name the two players'
/// sides (hero and enemy) in the hurt and mana UI events.
/// </summary>
public enum GRID_INDEX
{
    GRID_NONE = -1,
    GRID_1 = 0,
    GRID_2 = 1,
    GRID_3 = 2,
    GRID_4 = 3,
    GRID_5 = 4,
    GRID_6 = 5,
    GRID_7 = 6,
}

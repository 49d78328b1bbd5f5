/// <summary>
/// How a monster is shown when it is created: face down (just played), face up, or face up with
/// its appear show (summoned during the fight).
/// </summary>
public enum MONSTER_SHOW_STATE
{
    OPEN_STATE_CLOSE = 0,   // 背面
    OPEN_STATE_OPEN = 1,    // 正面
    OPEN_STATE_SHOW = 2,    // 正面并播放出场
}

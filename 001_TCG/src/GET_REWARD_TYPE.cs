/// <summary>
/// Whether the arena reward being claimed ends the run (OVER) or comes mid-run (PLAY).
/// </summary>
public enum GET_REWARD_TYPE
{
    OVER = 0,       // 结束领取
    PLAY = 1,       // 继续游戏
}

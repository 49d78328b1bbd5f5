/// <summary>
/// Arena status as the match panel gets it (m_arenaData.m_nStatus): 2 while the run goes on and a
/// match can start, 3 when the run is over and the reward waits.
/// </summary>
public enum MODULE_PVP
{
    ARENA_RESULT = 2,       // 可开始匹配
    ARENA_WIN_DRAW = 3,     // 可领取奖励
}

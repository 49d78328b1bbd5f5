namespace Protocol
{
    /// <summary>
    /// Server kinds of the arena activities (ActivityInfo.ActivityType), next to those of
    /// ActivityMgr.ActivityType.
    /// </summary>
    public enum GAME_ACTIVITY_TYPE_DEFINE
    {
        GAME_ACTIVITY_TYPE_GAME_OP_RESET_ARENA_RMB = 5,      // 竞技场重置钻石折扣
        GAME_ACTIVITY_TYPE_GAME_OP_RESET_ARENA_TICKET = 6,   // 竞技场门票折扣
        GAME_ACTIVITY_TYPE_GAME_OP_ARENA_FREE = 7,           // 竞技场免费
    }
}

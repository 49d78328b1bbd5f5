/// <summary>
/// Action code of the arena request (C2S_ArenaInfo.action), sent as a number.
/// </summary>
public enum CS_ARENA_INFO_Action
{
    INTO_BATTLE_ROOM = 2,   // 进入匹配
    GET_REWARD = 5,         // 领取奖励
}

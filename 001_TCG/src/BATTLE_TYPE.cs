/// <summary>
/// Kind of battle. The server sends it as a number (battleType) and the room type string holds the
/// member name or number, so the values must stay as they are.
/// </summary>
public enum BATTLE_TYPE
{
    BATTLE_NONE = 0,        // 不在战斗
    BATTLE_PVP = 1,         // 天梯对战
    BATTLE_PVE = 2,         // 剧情关卡
    BATTLE_ARENA = 3,       // 竞技场
    BATTLE_FRIEND = 4,      // 好友切磋
    BATTLE_TEAM = 5,        // 组队战
}

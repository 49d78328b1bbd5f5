/// <summary>
/// Where a player's detail window was opened from, which decides its buttons.
/// </summary>
public enum PlayerDetailLayoutState
{
    General = 0,        // 一般
    Friend = 1,         // 好友
    Guild = 2,          // 公会成员
}

/// <summary>
/// The buttons of the main menu's bottom bar that can be lit.
/// </summary>
public enum MainMenuToggleType
{
    ToggleOther = 0,        // 副本
    ToggleBattle = 1,       // 对战
    ToggleDeckStore = 2,    // 卡组
    ToggleShop = 3,         // 商店
    ToggleGuild = 4,        // 公会
}

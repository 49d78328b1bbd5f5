/// <summary>
/// What the purchase confirm window of the main menu is asking about.
/// </summary>
public enum CheckUIType
{
    BuyEliteStage = 0,      // 购买精英关卡次数
    RefreshTeamShop = 1,    // 刷新组队商店
}

/// <summary>
/// Which page of the arena screen is open: buying a ticket, picking the hero, picking the cards,
/// or the match page.
/// </summary>
public enum ARENA_TYPE
{
    BUY_ARENA = 0,          // 购买门票
    CHOSE_HERO = 1,         // 选择英雄
    CHOSE_CARD = 2,         // 选择卡牌
    MATCHING_BATTLE = 3,    // 匹配战斗
}

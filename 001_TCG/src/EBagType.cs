/// <summary>
/// Pack type of a card bag (PackType of the card shop table, BagType of the shop card table).
/// 1 is the time-limited card bag (TemplateCardBag checks PackType == 1 for it).
/// </summary>
public enum EBagType
{
    Normal = 0,         // 普通卡包
    LimitCardbag = 1,   // 限时卡包
    LimitChest = 2,     // 限时宝箱
}

/// <summary>
/// Shop tab kind: the Group column of the shop tab table is cast to it.
/// </summary>
public enum EGoodsType
{
    None = 0,
    Card = 1,           // 卡包
    Equip = 2,          // 装备
    Preferential = 3,   // 特惠
}

/*
 * Describes a shop item, exposing EquipInfo, m_itemInfo, an IsEquip flag, and name and alignment
 * strings.
 */
using TCG;
public interface IShopItemInfo : ISupporedBuyType, ITabIndex
{
    EquipInfo EquipInfo { get; }
    ItemInfo m_itemInfo { get; }    
    bool IsEquip { get; }
    string StrAlignment { get; }
    string StrItemName { get; }
    ShopItemInfo.ShopItemInfoModule Module { get; }
}

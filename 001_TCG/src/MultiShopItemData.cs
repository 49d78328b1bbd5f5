public class MultiShopItemData
{
}

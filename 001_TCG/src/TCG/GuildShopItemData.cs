namespace TCG
{
    public class GuildShopItemData
    {
    }
}

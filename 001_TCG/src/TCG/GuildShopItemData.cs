namespace TCG
{
    /// <summary>
    /// One item of the guild shop; it is offered from guild level GuildLv on.
    /// </summary>
    public class GuildShopItemData : DataContainer
    {
        public NumDataHandler<int> ID;
        public NumDataHandler<int> ItemID;
        public NumDataHandler<int> ItemNum;
        public NumDataHandler<int> CostNum;
        public NumDataHandler<int> GuildLv;

        public void Parse(tcgData.GuildShopItemConfig config)
        {
            ID.Value = config.ID;
            ItemID.Value = config.ItemID;
            ItemNum.Value = config.ItemNum;
            CostNum.Value = config.CostNum;
            GuildLv.Value = config.GuildLv;
        }

        /// <summary>
        /// Whether the player's guild is of high enough level for the item.
        /// </summary>
        public bool IsShow()
        {
            PlayerGuildModule guild = DataRepository.GlobalRepo.FetchDataModule<PlayerGuildModule>();
            return guild != null && guild.lv.Value >= GuildLv.Value;
        }
    }
}

namespace TCG
{
    /// <summary>
    /// One guild of a search result, filled from GuildBaseInfo by S2C_SEARCH_GUILD_INFO.
    /// </summary>
    public class GuildInfo : DataContainer
    {
        public NumDataHandler<int> guildId;
        public StrDataHandler guildName;
        public NumDataHandler<int> totalLv;
        public NumDataHandler<int> memberCount;
        public NumDataHandler<int> lv;
        public NumDataHandler<int> guildIconId;
    }
}

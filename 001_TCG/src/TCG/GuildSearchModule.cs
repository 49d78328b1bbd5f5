namespace TCG
{
    /// <summary>
    /// The guilds found by the last search; S2C_SEARCH_GUILD_INFO replaces the list.
    /// </summary>
    public class GuildSearchModule : DataContainer
    {
        public ListDataHandler<GuildInfo> guilds;

        public void Clear()
        {
            guilds.Value = null;
        }
    }
}

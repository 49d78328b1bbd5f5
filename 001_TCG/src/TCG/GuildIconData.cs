namespace TCG
{
    /// <summary>
    /// One guild emblem of the guild icon table.
    /// </summary>
    public class GuildIconData : DataContainer
    {
        public NumDataHandler<int> ID;
        public StrDataHandler Icon;
        public StrDataHandler Atlas;

        public void Parse(tcgData.GuildIconConfig config)
        {
            ID.Value = config.ID;
            Icon.Value = config.Icon;
            Atlas.Value = config.Atlas;
        }
    }
}

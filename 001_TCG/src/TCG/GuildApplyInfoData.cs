namespace TCG
{
    /// <summary>
    /// One application to join the player's guild, filled from GuildApply by S2C_GUILD_VIEW_APPLY.
    /// </summary>
    public class GuildApplyInfoData : DataContainer
    {
        public NumDataHandler<int> uid;
        public StrDataHandler username;
        public NumDataHandler<int> lv;
        public NumDataHandler<int> stair;
        public NumDataHandler<int> stairScore;
        public NumDataHandler<int> star;
    }
}

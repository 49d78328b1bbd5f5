namespace TCG
{
    /// <summary>
    /// One member of a viewed guild, filled from GuildMemberInfo by S2C_WATCH_GUILD_INFO.
    /// power is the member's rank in the guild (GuildDetailModule.Authority).
    /// </summary>
    public class GuildMember : DataContainer
    {
        public NumDataHandler<int> uid;
        public StrDataHandler username;
        public NumDataHandler<int> icon;
        public NumDataHandler<int> lv;
        public NumDataHandler<int> power;
        public NumDataHandler<int> stair;
        public NumDataHandler<int> stairScore;
        public NumDataHandler<int> star;
        public NumDataHandler<int> lastTime;
        public NumDataHandler<int> guildScore;
    }
}

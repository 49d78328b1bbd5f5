namespace TCG
{
    /// <summary>
    /// The guild boss now: which one (0 or -1 for none), its life left and how many fights were
    /// made against it. Filled by S2C_GUILD_BOSS_INFO.
    /// </summary>
    public class GuildBossInfoModule : DataContainer
    {
        public NumDataHandler<int> bossId;
        public NumDataHandler<int> bossHp;
        public NumDataHandler<int> bossCount;
    }
}

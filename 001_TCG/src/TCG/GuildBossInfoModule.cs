namespace TCG
{
    public class GuildBossInfoModule
    {
    }
}

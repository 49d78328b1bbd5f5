namespace TCG
{
    public class GuildBossInfoData
    {
    }
}

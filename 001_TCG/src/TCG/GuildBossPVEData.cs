namespace TCG
{
    public class GuildBossPVEData
    {
    }
}

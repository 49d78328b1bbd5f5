namespace TCG
{
    public class GuildIconData
    {
    }
}

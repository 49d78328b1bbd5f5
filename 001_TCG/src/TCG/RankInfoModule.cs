namespace TCG
{
    public class RankInfoModule
    {
    }
}

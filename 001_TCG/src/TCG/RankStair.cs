namespace TCG
{
    public class RankStair
    {
    }
}

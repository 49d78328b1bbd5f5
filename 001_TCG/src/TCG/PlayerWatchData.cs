namespace TCG
{
    public class PlayerWatchData
    {
    }
}

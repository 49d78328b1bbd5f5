namespace TCG
{
    public class TreasureChestData
    {
    }
}

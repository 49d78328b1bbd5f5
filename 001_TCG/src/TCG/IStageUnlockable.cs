namespace TCG
{
    public interface IStageUnlockable
    {
    }
}

namespace TCG
{
    public interface ITabIndex
    {
    }
}

namespace TCG
{
    public interface IUIStyle
    {
    }
}

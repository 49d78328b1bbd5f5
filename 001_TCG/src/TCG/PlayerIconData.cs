namespace TCG
{
    public class PlayerIconData
    {
    }
}

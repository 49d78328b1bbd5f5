public class StartShow
{
}

public class CardBuildRes
{
}

public static class BuyMaxInfo
{
}

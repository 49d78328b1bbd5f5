public static class CardGroupItem
{
    public enum CardType
    {
        MainCard = 0,
    }
}

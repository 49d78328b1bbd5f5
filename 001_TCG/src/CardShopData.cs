public class CardShopData
{
    public class DrawCardData
    {
        public class DrawReward
        {
        }
    }
}

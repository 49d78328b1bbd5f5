public interface ISupporedBuyType
{
}

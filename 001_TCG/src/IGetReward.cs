public interface IGetReward
{
}

/// <summary>
/// Exposes whether a double reward is active, and its integer rate.
/// </summary>
public interface IOnDoubleReward
{
	bool IsOnDoubleReward { get; }
	int Rate { get; }
}

/// <summary>
/// Marks data that can be under a rebate. RebateRate is a percentage, 1 to 100, not a fraction.
/// </summary>
public interface IOnRebate
{
	/// <summary>
	/// 当前是否正在返利
	/// </summary>
	/// <value><c>true</c> if is on rebate; otherwise, <c>false</c>.</value>
	bool IsOnRebate { get; }

	/// <summary>
	/// 返利百分比（1-100）
	/// </summary>
	/// <value>The rebate rate.</value>
	float RebateRate { get; }
}

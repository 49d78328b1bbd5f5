/// <summary>
/// Marks data that can be on sale. Discount is a fraction from 0 to 1, where 0 means free, unlike
/// the 1-100 rebate scale.
/// </summary>
public interface IOnSale
{
	/// <summary>
	/// 当前是否正在促销
	/// </summary>
	/// <value><c>true</c> if is on sale; otherwise, <c>false</c>.</value>
	bool IsOnSale { get; }

	/// <summary>
	/// 折扣率（0-1.0f，0表示免费）
	/// </summary>
	/// <value>The discount.</value>
	float Discount { get; }
}

/// <summary>
/// Binds one sub-activity row: background, reward grid, progress and description labels, a claim
/// button, and an exchange panel showing items left and coin cost with its icon.
/// </summary>
public interface ITemplateActivitySubItem
{
	[BindTargetAttribute("BGTexture")]
	UISprite m_BGTexture { get; }
	[BindTargetAttribute("Rewards")]
	UIGrid m_Rewards { get; }
	[BindTargetAttribute("ProgressLabel")]
	UILabel m_ProgressLabel { get; }
	/// <summary>
	/// Bound as a UIButton here, while ITemplateActivityItem binds its Get node as a UISprite.
	/// </summary>
	[BindTargetAttribute("Get")]
	UIButton m_GetRewards { get; }
	[BindTargetAttribute("Get/Label")]
	UILabel m_GetRewardLab { get; }
	[BindTargetAttribute("Description")]
	UILabel m_Description { get; }
	[BindTargetAttribute("ExchangeTypeUI")]
	UnityEngine.GameObject m_ExchangeTypeUI { get; }
	[BindTargetAttribute("ExchangeTypeUI/ItemLeft/Label")]
	UILabel m_itemLeftNum { get; }
	[BindTargetAttribute("ExchangeTypeUI/Currency/Label")]
	UILabel m_needCoinNum { get; }
	[BindTargetAttribute("ExchangeTypeUI/Currency/CurrencyIcon")]
	UISprite m_currencyIcon { get; }
}

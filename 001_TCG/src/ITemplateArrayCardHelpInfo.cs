/// <summary>
/// Binds a help popup using the same two paths as ITemplateActivityInfo.
/// </summary>
public interface ITemplateArrayCardHelpInfo
{
	[BindTargetAttribute("Center/DetailInfo")]
	UILabel m_DetailInfo { get; }
	[BindTargetAttribute("Background")]
	UISprite m_Background { get; }
}

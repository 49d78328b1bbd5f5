/// <summary>
/// Binds a back button and its text label; the interface has internal access.
/// </summary>
interface ITemplateCardView
{
	[BindTargetAttribute("BackIcon")]
	UIButton m_BackIcon { get; }
	[BindTargetAttribute("BackIcon/Text")]
	UILabel m_BackIconText { get; }
}

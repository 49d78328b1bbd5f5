/// <summary>
/// One shop section: its grid (or custom grid), the empty label and the red point.
/// </summary>
public interface ITemplateShopSection
{
    [BindTargetAttribute("Grid")]
	UIGrid m_SectionGrid { get; }
    [BindTargetAttribute("Label")]
	UILabel m_noItemLabel { get; }
    [BindTargetAttribute("CustomGrid")]
	CustomGrid m_SectionCustomGrid { get; }
    [BindTargetAttribute("TemplateRedPoint")]
	TemplateRedPoint m_TemplateRedPoint { get; }
}

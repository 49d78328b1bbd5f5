/// <summary>
/// One shop tab: the active and inactive backgrounds, its two labels and the red point.
/// </summary>
public interface ITemplateShopTab
{
    [BindTargetAttribute("ValidBlock")]
	UIWidget m_ValidBlock { get; }
    [BindTargetAttribute("ValidBlock/Active")]
	UISprite m_ActiveBg { get; }
    [BindTargetAttribute("ValidBlock/InActive")]
	UISprite InActiveBg { get; }
    [BindTargetAttribute("ValidBlock/Label1")]
	UILabel m_Label1 { get; }
    [BindTargetAttribute("ValidBlock/Label2")]
	UILabel m_Label2 { get; }
    [BindTargetAttribute("ValidBlock/TemplateRedPoint")]
	TemplateRedPoint m_TemplateRedPoint { get; }
}

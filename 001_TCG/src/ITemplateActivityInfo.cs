/// <summary>
/// Binds an info popup: a Center detail label and a background sprite.
/// </summary>
public interface ITemplateActivityInfo
{
	[BindTargetAttribute("Center/DetailInfo")]
	UILabel m_DetailInfo { get; }
	[BindTargetAttribute("Background")]
	UISprite m_Background { get; }
}

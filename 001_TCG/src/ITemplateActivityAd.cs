/// <summary>
/// Binds an activity banner: its title label and picture texture.
/// </summary>
public interface ITemplateActivityAd : IComBindExtension
{
	[BindTargetAttribute("MainWidget/Title")]
	UILabel m_title { get; }
	[BindTargetAttribute("MainWidget/ActivityTexture")]
	UITexture m_activityTexture { get; }
}

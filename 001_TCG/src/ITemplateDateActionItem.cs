/// <summary>
/// Binds one date action row: name, reward and cost icons, a cost amount, a background, and
/// multiple, bonus and favor gain labels.
/// </summary>
public interface ITemplateDateActionItem
{
	[BindTargetAttribute("name")]
	UILabel m_name { get; }
	[BindTargetAttribute("rewardIcon")]
	UISprite m_rewardIcon { get; }
	[BindTargetAttribute("costIcon")]
	UISprite m_costIcon { get; }
	[BindTargetAttribute("costNum")]
	UILabel m_costNum { get; }
	[BindTargetAttribute("bg")]
	UISprite m_bg { get; }
	[BindTargetAttribute("multiple")]
	UILabel m_multiple { get; }
	[BindTargetAttribute("bonusNum")]
	UILabel m_bonusNum { get; }
	[BindTargetAttribute("favorGain")]
	UILabel m_favorGain { get; }
}

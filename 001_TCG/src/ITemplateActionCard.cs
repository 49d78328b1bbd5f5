/// <summary>
/// Binds one action card: name label, icon, frame and alignment textures, a coin cost, two reward
/// displays, a level requirement object, a cooldown label and a currency icon. ChangeBtn sits at
/// the template root, outside MainWidget.
/// </summary>
public interface ITemplateActionCard : IComBindExtension
{
	[BindTargetAttribute("ChangeBtn")]
	UnityEngine.GameObject m_ChangeBtn { get; }
	[BindTargetAttribute("MainWidget")]
	UIWidget m_MainWidget { get; }
	[BindTargetAttribute("MainWidget/ActionName")]
	UILabel m_actionName { get; }
	[BindTargetAttribute("MainWidget/Icon")]
	UITexture m_Icon { get; }
	[BindTargetAttribute("MainWidget/CostCoinWidget/CoinIcon")]
	UISprite m_CoinIcon { get; }
	[BindTargetAttribute("MainWidget/CostCoinWidget/CostNum")]
	UILabel m_CostNum { get; }
	/// <summary>
	/// The coin and favor reward widgets both contain children named RewardIcon and RewardNum; only
	/// the parent, GetRewardWidget or GetFavorWidget, separates them.
	/// </summary>
	[BindTargetAttribute("MainWidget/GetRewardWidget/RewardIcon")]
	UISprite m_RewardIcon { get; }
	[BindTargetAttribute("MainWidget/GetRewardWidget/RewardNum")]
	UILabel m_RewardNum { get; }
	[BindTargetAttribute("MainWidget/GetFavorWidget/RewardIcon")]
	UISprite m_FavorRewardIcon { get; }
	[BindTargetAttribute("MainWidget/GetFavorWidget/RewardNum")]
	UILabel m_FavorRewardNum { get; }
	[BindTargetAttribute("MainWidget/Alignment")]
	UITexture m_Alignment { get; }
	[BindTargetAttribute("MainWidget/IconFram")]
	UITexture m_IconFram{ get; }
	[BindTargetAttribute("MainWidget/NeedLevel")]
	UnityEngine.GameObject m_NeedLevel{ get; }
	[BindTargetAttribute("MainWidget/cooldown")]
	UILabel m_labCoolDown { get; }
	[BindTargetAttribute("MainWidget/FramWidget/Icon")]
	UISprite m_currencyIcon { get; }
}

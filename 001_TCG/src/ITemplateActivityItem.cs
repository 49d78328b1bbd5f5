/// <summary>
/// Binds one activity list entry. The header shows the title, a system icon, a type sprite and a
/// progress label. The Detail node groups the description, end date and time, a progress bar, the
/// reward grid, a claim control, an extra label, a sub-activity grid and an item exchange block.
/// Red dot markers and an info button sit at the template root.
/// </summary>
public interface ITemplateActivityItem
{
	[BindTargetAttribute("Title")]
	UILabel m_Title { get; }
	[BindTargetAttribute("System")]
	UISprite m_SystemIcon { get; }
	/// <summary>
	/// The progress label's background is bound to a node named simply Sprite.
	/// </summary>
	[BindTargetAttribute("Sprite")]
	UISprite m_ProgressLabBg { get; }
	/// <summary>
	/// This header label is separate from the Detail/Progress bar below, which has its own Label
	/// child.
	/// </summary>
	[BindTargetAttribute("Progress")]
	UILabel m_ProgressLab { get; }
	[BindTargetAttribute("Type")]
	UISprite m_Type { get; }
	[BindTargetAttribute("Detail/Description")]
	UILabel m_Description { get; }
	[BindTargetAttribute("Detail")]
	UIWidget m_Detail { get; }
	[BindTargetAttribute("Detail/SubActivityScroll/Grid")]
	UIGrid m_ActivityGrid { get; }
	[BindTargetAttribute("Detail/EndDate")]
	UILabel m_EndDate { get; }
	[BindTargetAttribute("Detail/EndTime")]
	UILabel m_EndTime { get; }
	[BindTargetAttribute("Detail/Progress")]
	UIProgressBar m_ProgressBar { get; }
	[BindTargetAttribute("Detail/Progress/Label")]
	UILabel m_ProgressBarLab { get; }
	[BindTargetAttribute("Detail/Rewards")]
	UIGrid m_Rewards { get; }
	[BindTargetAttribute("Detail/Get")]
	UISprite m_GetRewards { get; }
	[BindTargetAttribute("Detail/Get/Label")]
	UILabel m_GetRewardLab { get; }
	[BindTargetAttribute("Detail/bg")]
	UISprite m_DetailBg { get; }
	[BindTargetAttribute("Detail/ExtraLabel")]
	UILabel m_ExtraLabel { get; }
	/// <summary>
	/// The plain red dot and the numbered red dot are separate nodes, and the count is the label
	/// inside redpointNum.
	/// </summary>
	[BindTargetAttribute("redpoint")]
	UISprite m_redpoint { get; }
	[BindTargetAttribute("redpointNum")]
	UnityEngine.GameObject m_redpointNum { get; }
	[BindTargetAttribute("redpointNum/LabNum")]
	UILabel m_redpointNumLable { get; }
	[BindTargetAttribute("InfoBtn")]
	UISprite m_InfoBtn { get; }
	[BindTargetAttribute("Detail/ItemExchangeIconObj")]
	UnityEngine.GameObject m_ItemExchangeIconObj { get; }
	[BindTargetAttribute("Detail/ItemExchangeIconObj/icon")]
	UISprite m_ItemExchangeIcon { get; }
	[BindTargetAttribute("Detail/ItemExchangeIconObj/name")]
	UILabel m_ItemExchangeName { get; }
	[BindTargetAttribute("Detail/ItemExchangeIconObj/num")]
	UILabel m_ItemExchangeNum { get; }
}

/// <summary>
/// Binds the quest completion popup: the quest name, a reward table holding a card reward block and
/// an item reward block, and the BlackBG backdrop bound as m_closeTriggerArea.
/// </summary>
public interface ITemplateFinishQuestUI: IComBindExtension
{
    [BindTargetAttribute("MainWidget/QuestName")]
	UILabel m_QuestName { get; }

    [BindTargetAttribute("MainWidget/RewardTable")]
	UITable m_RewardTable { get; }

    /// <summary>
    /// Both reward blocks sit in one UITable, and each has its own grid at MainWidget/Grid inside
    /// it.
    /// </summary>
    [BindTargetAttribute("MainWidget/RewardTable/TemplateQuestRewardCard")]
	UIWidget m_TemplateQuestRewardCard { get; }

    [BindTargetAttribute("MainWidget/RewardTable/TemplateQuestRewardCard/MainWidget/Grid")]
	UIGrid m_TemplateRewardCardGrid { get; }

    [BindTargetAttribute("MainWidget/RewardTable/TemplateQuestRewardItem")]
	UIWidget m_TemplateQuestRewardItem { get; }

    [BindTargetAttribute("MainWidget/RewardTable/TemplateQuestRewardItem/MainWidget/Grid")]
	UIGrid m_TemplateRewardItemGrid { get; }

    [BindTargetAttribute("MainWidget/FramWidget/BlackPanel/BlackBG")]
	UnityEngine.GameObject m_closeTriggerArea { get; }
}

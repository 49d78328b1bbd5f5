/// <summary>
/// Binds the quest screen: daily, main and challenge tab buttons, a back button, and a scroll view
/// with its own grid for each of the three lists.
/// </summary>
public interface ILayoutQuestUI : IComBindExtension
{
    [BindTargetAttribute("MainWidget/DaylyBtn")]
	UISprite m_DailyBtn { get; }
    [BindTargetAttribute("MainWidget/MainBtn")]
	UISprite m_MainBtn { get; }
    [BindTargetAttribute("MainWidget/ChallengeBtn")]
	UISprite m_challengeBtn { get; }
    [BindTargetAttribute("MainWidget/BackBtnPanel/BackBtn")]
	UISprite m_backBtn { get; }
    [BindTargetAttribute("MainWidget/DaylyScrollView")]
	UIScrollView m_DailyScrollView { get; }
    [BindTargetAttribute("MainWidget/DaylyScrollView/DaylyGrid")]
	UIGrid m_DailyGrid { get; }
    [BindTargetAttribute("MainWidget/MainScrollView")]
	UIScrollView m_MainScrollView { get; }
    /// <summary>
    /// The main and challenge grids reuse the node name DaylyGrid under their own scroll view, so
    /// only the parent in the path tells them apart.
    /// </summary>
    [BindTargetAttribute("MainWidget/MainScrollView/DaylyGrid")]
	UIGrid m_MainGrid { get; }
    [BindTargetAttribute("MainWidget/ChallengeScrollView")]
	UIScrollView m_ChallengeScrollView { get; }
    [BindTargetAttribute("MainWidget/ChallengeScrollView/DaylyGrid")]
	UIGrid m_ChallengeGrid { get; }
}

/// <summary>
/// The mail screen: the mail and AP tabs with their grids and scroll views, and the buttons.
/// LayoutMailUI implements it.
/// </summary>
public interface ILayoutMainUI : IComBindExtension
{
    [BindTargetAttribute("MainWidget/BackBtnPanel/BackBtn")]
	UnityEngine.GameObject m_BackBtn { get; }
    [BindTargetAttribute("MainWidget/MailBtn")]
	UnityEngine.GameObject m_MailBtn { get; }
    [BindTargetAttribute("MainWidget/APBtn")]
	UnityEngine.GameObject m_APBtn { get; }
    [BindTargetAttribute("MainWidget/MailScrollView/Grid")]
	CustomGrid m_MailGrid { get; }
    [BindTargetAttribute("MainWidget/APScrollView/Grid")]
	UIGrid m_APGrid { get; }
    [BindTargetAttribute("MainWidget/MailScrollView")]
	UIScrollView m_MailScroll { get; }
    [BindTargetAttribute("MainWidget/APScrollView")]
	UIScrollView m_APScroll { get; }
    [BindTargetAttribute("MainWidget/GetRewardBtn")]
	UnityEngine.GameObject m_GetRewardBtn { get; }
    [BindTargetAttribute("MainWidget/WriteMailBtn")]
	UnityEngine.GameObject m_WriteMailBtn { get; }
}

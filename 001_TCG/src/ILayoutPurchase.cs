/// <summary>
/// The purchase screen: the diamond and gold tabs, one grid per tab, and the back button.
/// </summary>
public interface ILayoutPurchase
{
    [BindTargetAttribute("MainWidget/tabs/Tab1")]
	UIToggle m_Tab1 { get; }
    [BindTargetAttribute("MainWidget/tabs/Tab2")]
	UIToggle m_Tab2 { get; }
    [BindTargetAttribute("MainWidget/ContentGold/Scroll View/Grid")]
	UIGrid m_grid { get; }
    [BindTargetAttribute("MainWidget/ContentDiamond/Scroll View/Grid")]
	UIGrid m_gridDiamond { get; }
    [BindTargetAttribute("BackBtnPanel/BackBtn")]
	UnityEngine.GameObject m_Back { get; }
}

using UnityEngine;

/// <summary>
/// The affection functions screen. There are two tabs, each with its own scroll grid.
/// </summary>
public interface ITemplateFavorFun
{
    /// <target name="DateScrollView" attributeType="UIGrid" />
    [BindTargetAttribute("MainWidget/DateScrollView/Grid")]
	UIGrid m_DateGrid { get; }

	/// <target name="BindScrollView" attributeType="UIGrid" />
	[BindTargetAttribute("MainWidget/BindScrollView/Grid")]
	UIGrid m_BindGrid { get; }

	/// <target name="Tab1" attributeType="UIToggle" />
	[BindTargetAttribute("MainWidget/Tabs/Tab1")]
	UIToggle m_tab1 { get; }

    /// <target name="Tab2" attributeType="UIToggle" />
    [BindTargetAttribute("MainWidget/Tabs/Tab2")]
    UIToggle m_tab2 { get; }

    /// <target name="BackBtn" attributeType="UnityEngine.GameObject" />
    [BindTargetAttribute("MainWidget/BackBtn")]
	GameObject m_back { get; }
}

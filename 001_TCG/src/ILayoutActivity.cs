/// <summary>
/// The events screen: one table of activity categories inside a scroll panel, and the label
/// shown when none is running.
/// </summary>
public interface ILayoutActivity
{
    [BindTargetAttribute("Scroll View")]
	UIPanel m_pnl { get; }
    [BindTargetAttribute("Scroll View/Table")]
	UITable m_ActivityTable { get; }
    [BindTargetAttribute("Label")]
	UILabel m_NoActivityLabel { get; }
}

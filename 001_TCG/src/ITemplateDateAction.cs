/// <summary>
/// Binds the date action list: a date count label, reset and back sprites, and the action grid.
/// </summary>
public interface ITemplateDateAction
{
	[BindTargetAttribute("MainWidget/datecount")]
	UILabel m_dateCount { get; }
	[BindTargetAttribute("MainWidget/ResetBtn")]
	UISprite m_resetBtn { get; }
	[BindTargetAttribute("MainWidget/Scroll View/Grid")]
	UIGrid m_grid { get; }
	[BindTargetAttribute("MainWidget/BackBtn")]
	UISprite m_back { get; }
}

/// <summary>
/// Binds the VIP screen: current and next level labels, a top-up description block, a progress bar
/// with its state label, a reward grid, top-up and reward objects, left and right arrows and a
/// frame sprite. Unlike most layouts here, it does not extend IComBindExtension.
/// </summary>
public interface ILayoutVIP
{
    [BindTargetAttribute("Center/Lv")]
	UILabel m_Lv { get; }
    [BindTargetAttribute("Center/LvNext")]
	UILabel m_NextLv { get; }
    [BindTargetAttribute("Center/TopUpDes")]
	UIWidget m_TopUpDes { get; }
    [BindTargetAttribute("Center/TopUpDes/AdditionTopUpDes")]
	UILabel m_AddtionTopUpDes { get; }
    [BindTargetAttribute("Center/TopUpDes/NextLvDes")]
	UILabel m_NextLvDes { get; }
    [BindTargetAttribute("Center/Progress")]
	UIProgressBar m_Progress { get; }
    [BindTargetAttribute("Center/Progress/state")]
	UILabel m_ProgressState { get; }
    /// <summary>
    /// The node name Scroll View contains a space, and the path must match it exactly.
    /// </summary>
    [BindTargetAttribute("Center/Scroll View/Grid")]
	UIGrid m_Grid { get; }
    [BindTargetAttribute("Center/TopUp")]
	UnityEngine.GameObject m_TopUp { get; }
    [BindTargetAttribute("Center/GetReward")]
	UnityEngine.GameObject m_GetReward { get; }
    [BindTargetAttribute("Center/ArrowLeft")]
	UnityEngine.GameObject m_ArrowLeft { get; }
    [BindTargetAttribute("Center/ArrowRight")]
	UnityEngine.GameObject m_ArrowRight { get; }
    [BindTargetAttribute("Center/FramOut")]
	UISprite m_FrameOut { get; }
    [BindTargetAttribute("BackBtn")]
	UnityEngine.GameObject m_back { get; }
    [BindTargetAttribute("Background")]
	UnityEngine.GameObject m_Background { get; }
}

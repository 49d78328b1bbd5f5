/// <summary>
/// One girl card: its icons, heart progress and experience labels. TemplateGirlView implements it.
/// </summary>
public interface ITemplateGirlView : IComBindExtension
{
    /// <summary>
    /// The card's root widget, bound as a GameObject so the whole card can take clicks.
    /// </summary>
    [BindTargetAttribute("MainWidget")]
	UnityEngine.GameObject m_btn { get; }
    [BindTargetAttribute("MainWidget/HeroFram/BackIcon")]
	UITexture m_BackIcon { get; }
    [BindTargetAttribute("MainWidget/HeroFram/IconWidget/HeroIcon")]
	UITexture m_HeroIcon { get; }
    /// <summary>
    /// FaceIcon is a child of HeroIcon, so it shows only while the hero icon's object is active.
    /// </summary>
    [BindTargetAttribute("MainWidget/HeroFram/IconWidget/HeroIcon/FaceIcon")]
	UITexture m_HeroFace { get; }
    /// <summary>
    /// HeartWidget and HeartSlider are two separate progress bars under the same panel.
    /// </summary>
    [BindTargetAttribute("MainWidget/OtherWidget/OtherPanel/HeartWidget")]
	UIProgressBar m_HearthProgress { get; }
    [BindTargetAttribute("MainWidget/OtherWidget/OtherPanel/HeartSlider")]
	UIProgressBar m_HeartSlider { get; }
    [BindTargetAttribute("MainWidget/OtherWidget/OtherPanel/TipIcon")]
	UISprite m_TipIcon { get; }
    [BindTargetAttribute("MainWidget/OtherWidget/OtherPanel/NowExp")]
	UILabel m_NowExp { get; }
    [BindTargetAttribute("MainWidget/OtherWidget/OtherPanel/NeedExp")]
	UILabel m_NeedExp { get; }
}

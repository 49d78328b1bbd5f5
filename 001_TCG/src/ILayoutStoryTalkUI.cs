/// <summary>
/// Binds the story dialogue screen: a background texture, a skip control, two story layout objects
/// and an option grid. m_NextBtn names the BlackBG backdrop, not a node called NextBtn.
/// </summary>
public interface ILayoutStoryTalkUI : IComBindExtension
{
    [BindTargetAttribute("MainWidget/FramWidget/BlackBG")]
	UnityEngine.GameObject m_NextBtn { get; }
    [BindTargetAttribute("MainWidget/BackGround")]
	UITexture m_Bg { get; }
    [BindTargetAttribute("MainWidget/SkipBtn")]
	UnityEngine.GameObject m_SkipBtn { get; }
    [BindTargetAttribute("MainWidget/StoryType_1")]
	UnityEngine.GameObject m_StoryType1 { get; }
    [BindTargetAttribute("MainWidget/StoryType_2")]
	UnityEngine.GameObject m_StoryType2 { get; }
    [BindTargetAttribute("Options/Grid")]
	UIGrid m_storyOption { get; }
}

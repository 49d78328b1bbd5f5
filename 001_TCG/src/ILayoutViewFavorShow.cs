/// <summary>
/// Binds the favor detail screen: a heart progress bar, portrait and face textures, story and
/// training buttons, a talk bubble with a name label, battle, win, arena win and story counts, two
/// unlock labels, a CV label and a favor level label. Every path starts at MainWidget.
/// </summary>
public interface ILayoutViewFavorShow : IComBindExtension
{
    [BindTargetAttribute("MainWidget/HeartWidget")]
	UIProgressBar m_HeartProgress { get; }
    [BindTargetAttribute("MainWidget/BackBtn")]
	UnityEngine.GameObject m_Back { get; }
    [BindTargetAttribute("MainWidget/BoxBtn")]
	UnityEngine.GameObject m_reward { get; }
    [BindTargetAttribute("MainWidget/IconWidget/GirlIcon")]
	UITexture m_GrilIcon { get; }
    /// <summary>
    /// The face texture is nested inside the portrait node.
    /// </summary>
    [BindTargetAttribute("MainWidget/IconWidget/GirlIcon/FaceIcon")]
	UITexture m_GirlFace { get; }
    [BindTargetAttribute("MainWidget/StoryBtn")]
	UnityEngine.GameObject m_StoryBtn { get; }
    [BindTargetAttribute("MainWidget/TrainStageBtn")]
    UnityEngine.GameObject m_TrainStageBtn { get; }
    /// <summary>
    /// The lock indicator is a child of the story button, not a node of its own beside it.
    /// </summary>
    [BindTargetAttribute("MainWidget/StoryBtn/LockState")]
	UnityEngine.GameObject m_LockTip { get; }
    [BindTargetAttribute("MainWidget/TalkWidget")]
	UIWidget m_TalkWidget { get; }
    [BindTargetAttribute("MainWidget/TalkWidget/TalkLab")]
	UILabel m_TalkLab { get; }
	/// <summary>
	/// Despite its name, m_TalkNameWidget is a UILabel bound to TalkNameLab inside the name widget.
	/// </summary>
	[BindTargetAttribute("MainWidget/TalkWidget/TalkNameWidget/TalkNameLab")]
	UILabel m_TalkNameWidget { get; }

	[BindTargetAttribute("MainWidget/BattleNum")]
	UILabel m_BattleNum { get; }
	[BindTargetAttribute("MainWidget/WinNum")]
	UILabel m_WinNum { get; }
	[BindTargetAttribute("MainWidget/ArenaWinNum")]
	UILabel m_ArenaWinNum { get; }
	[BindTargetAttribute("MainWidget/StoryHappenNum")]
	UILabel m_StoryHappenNum { get; }
    [BindTargetAttribute("MainWidget/HeroName")]
	UILabel m_HeroName { get; }

    [BindTargetAttribute("MainWidget/Unlock1")]
    UILabel m_unlockFeature1 { get; }

    [BindTargetAttribute("MainWidget/Unlock2")]
    UILabel m_unlockFeature2 { get; }

    [BindTargetAttribute("MainWidget/CV")]
    UILabel m_cv { get; }
	[BindTargetAttribute("MainWidget/FavorLv")]
	UILabel m_favorLv { get; }

}

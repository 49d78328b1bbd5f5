/// <summary>
/// A friend's profile popup: level, relation, rank and arena badges, heroes used and buttons.
/// </summary>
public interface ITemplateFriendViewUI
{
    [BindTargetAttribute("MainWidget/PlayerName")]
	UILabel m_PlayerName { get; }
    [BindTargetAttribute("MainWidget/LVNum")]
	UILabel m_PlayerLevel { get; }
    [BindTargetAttribute("MainWidget/PlayState")]
	UILabel m_PlayerStatus { get; }
    [BindTargetAttribute("MainWidget/FriendLevel")]
	UILabel m_PlayerRelation { get; }
    /// <summary>
    /// Relation shows twice: as the FriendLevel text above and as this bar, whose value runs from 0
    /// to 1.
    /// </summary>
    [BindTargetAttribute("MainWidget/FriendSlider")]
	UIProgressBar m_PlayerRalationProgress { get; }
    [BindTargetAttribute("MainWidget/DeleteBtn")]
	UnityEngine.GameObject m_DeleteFriend { get; }
    [BindTargetAttribute("MainWidget/BackBtn")]
	UnityEngine.GameObject m_BackBtn { get; }
    [BindTargetAttribute("MainWidget/PlusAPIcon")]
	UnityEngine.GameObject m_PlusAP { get; }
    /// <summary>
    /// Bound to the Label child of OKBtn, not to OKBtn itself, though it is typed as a GameObject
    /// like the other buttons.
    /// </summary>
    [BindTargetAttribute("MainWidget/OKBtn/Label")]
	UnityEngine.GameObject m_OKBtn { get; }
    [BindTargetAttribute("MainWidget/RankWidget/RankLevelLab")]
	UILabel m_rankLab { get; }
    /// <summary>
    /// Rank and arena art are UITextures that take whole textures, while the rank number below is a
    /// UISprite from an atlas.
    /// </summary>
    [BindTargetAttribute("MainWidget/RankWidget/RankIcon")]
	UITexture m_turRankBigIcon { get; }
    [BindTargetAttribute("MainWidget/RankWidget/RankNumIcon")]
	UISprite m_sprRankNumIcon { get; }
    [BindTargetAttribute("MainWidget/ArenaWidget/ArenaNum")]
	UILabel m_labWinNum { get; }
    [BindTargetAttribute("MainWidget/ArenaWidget/ArenaIcon")]
	UITexture m_turArenaIcon { get; }
    [BindTargetAttribute("MainWidget/ArenaWidget/ArenaHuan")]
	UITexture m_turArenaCircle { get; }
    [BindTargetAttribute("MainWidget/ArenaWidget/ArenaFlower1")]
	UITexture m_turArenaFlower1 { get; }
    [BindTargetAttribute("MainWidget/ArenaWidget/ArenaFlower2")]
	UITexture m_turArenaFlower2 { get; }
    [BindTargetAttribute("MainWidget/UseHeroWidget/Hero1")]
	UITexture m_turHero1 { get; }
    [BindTargetAttribute("MainWidget/UseHeroWidget/Hero2")]
	UITexture m_turHero2 { get; }
    [BindTargetAttribute("MainWidget/UseHeroWidget/Hero3")]
	UITexture m_turHero3 { get; }
    /// <summary>
    /// The rank level stars are children of this grid, so it has to be repositioned after they
    /// change.
    /// </summary>
    [BindTargetAttribute("MainWidget/RankWidget/Grid")]
	UIGrid m_gridLevelStar { get; }
    /// <summary>
    /// There are two stair score labels: this one on the player icon, and the next inside the rank
    /// widget's score background.
    /// </summary>
    [BindTargetAttribute("MainWidget/PlayerIcon/StairScore")]
	UILabel m_stairScore { get; }
    [BindTargetAttribute("MainWidget/RankWidget/ScoreBG/RankStairScore")]
	UILabel m_rankStairScore { get; }
    /// <summary>
    /// EXPNow and EXPMAX are children of the slider bound last, so they move and hide with it.
    /// </summary>
    [BindTargetAttribute("MainWidget/ExpSlider/EXPNow")]
	UILabel m_EXPNow { get; }
    [BindTargetAttribute("MainWidget/ExpSlider/EXPMAX")]
	UILabel m_EXPMax { get; }
    [BindTargetAttribute("MainWidget/ExpSlider")]
	UISlider m_EXPSlider { get; }
}

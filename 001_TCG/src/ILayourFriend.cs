/// <summary>
/// The friend screen: the player's own info, the friend and pending grids, and the buttons.
/// The misspelt name is the one LayoutFriend implements.
/// </summary>
public interface ILayourFriend : IComBindExtension
{
    /// <summary>
    /// A UITexture rather than an atlas sprite, so the player icon is set as a whole texture
    /// instead of being picked from an atlas.
    /// </summary>
    [BindTargetAttribute("MainWidget/PlayerInfoWidget/FramWidget/Texture")]
	UITexture m_PlayerIcon { get; }
    [BindTargetAttribute("MainWidget/PlayerInfoWidget/PlayerName")]
	UILabel m_PlayerInfo { get; }
    [BindTargetAttribute("MainWidget/PlayerInfoWidget/LevelNum")]
	UILabel m_LevelNum { get; }
    [BindTargetAttribute("MainWidget/PlayerInfoWidget/IDNum")]
	UILabel m_IDNum { get; }
    [BindTargetAttribute("MainWidget/PlayerInfoWidget/PlayerState")]
	UILabel m_PlayerState { get; }
    [BindTargetAttribute("MainWidget/PlayerInfoWidget/FriendNow")]
	UILabel m_FriendNow { get; }
    [BindTargetAttribute("MainWidget/PlayerInfoWidget/FriendMax")]
	UILabel m_FriendMax { get; }
    /// <summary>
    /// The pending and friend grids below are children of this table, which stacks them one after
    /// the other inside the same scroll view.
    /// </summary>
    [BindTargetAttribute("MainWidget/FriendScrollView/FriendTable")]
	UITable m_FriendTable { get; }
    [BindTargetAttribute("MainWidget/FriendScrollView/FriendTable/WaitForBeGrid")]
	UIGrid m_PendingGrid { get; }
    [BindTargetAttribute("MainWidget/FriendScrollView/FriendTable/FriendInfoGrid")]
	UIGrid m_FriendGrid { get; }
    /// <summary>
    /// The two buttons are bound as bare GameObjects, the form a click handler is attached to.
    /// </summary>
    [BindTargetAttribute("MainWidget/PlusFriendBtn")]
	UnityEngine.GameObject m_AddFriendBtn { get; }
    [BindTargetAttribute("MainWidget/BackBtn")]
	UnityEngine.GameObject m_BackBtn { get; }
}

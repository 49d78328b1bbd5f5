/// <summary>
/// One friend row with its state, action buttons and pending-request buttons. Paths are
/// relative to the row root.
/// </summary>
public interface IBindTemplateFriendInfoUI
{
    [BindTargetAttribute("PlayerName")]
	UILabel m_PlayerName { get; }
    [BindTargetAttribute("PlayerState")]
	UILabel m_PlayerState { get; }
    [BindTargetAttribute("InServer")]
	UILabel m_InServer { get; }
    [BindTargetAttribute("BattleBtn")]
	UISprite m_BattleBtn { get; }
    [BindTargetAttribute("ViewBtn")]
	UISprite m_ViewBtn { get; }
    [BindTargetAttribute("PlusApBtn")]
	UISprite m_PlusApBtn { get; }
    [BindTargetAttribute("HaveMessage")]
	UISprite m_HaveMessage { get; }
    [BindTargetAttribute("YesBtn")]
	UISprite m_PendingYesBtn { get; }
    [BindTargetAttribute("NoBtn")]
	UISprite m_PendingNoBtn { get; }
    [BindTargetAttribute("AvatarImage/StairScore")]
	UILabel m_stairScore { get; }
}

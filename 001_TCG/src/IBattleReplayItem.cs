/// <summary>
/// One replay row: both players' names, heroes and ladder ranks, plus play and view counts.
/// Paths are relative to the row root.
/// </summary>
public interface IBattleReplayItem
{
    /// <summary>
    /// Everything under Hero01Icon describes the first player and everything under Hero02Icon the
    /// second. Each member here has a twin for the other side with the same path below it.
    /// </summary>
    [BindTargetAttribute("Hero01Icon/playerNameLabel")]
	UILabel m_Player1Name { get; }
    [BindTargetAttribute("Hero02Icon/playerNameLabel")]
	UILabel m_Player2Name { get; }
    [BindTargetAttribute("Hero01Icon/heroIcon")]
	UISprite m_Hero1Icon { get; }
    [BindTargetAttribute("Hero02Icon/heroIcon")]
	UISprite m_Hero2Icon { get; }
    [BindTargetAttribute("Hero01Icon/stairRankLabel")]
	UILabel m_Hero01StairRankLabel { get; }
    [BindTargetAttribute("Hero02Icon/stairRankLabel")]
	UILabel m_Hero02StairRankLabel { get; }
    [BindTargetAttribute("Hero01Icon/ladderIcon")]
	UISprite m_Hero1LadderIcon { get; }
    [BindTargetAttribute("Hero02Icon/ladderIcon")]
	UISprite m_Hero2LadderIcon { get; }
    /// <summary>
    /// Num and StairScore are children of ladderIcon, so they are shown only while that icon's
    /// GameObject is active.
    /// </summary>
    [BindTargetAttribute("Hero01Icon/ladderIcon/Num")]
	UISprite m_Hero1LadderLevel { get; }
    [BindTargetAttribute("Hero02Icon/ladderIcon/Num")]
	UISprite m_Hero2LadderLevel { get; }
    [BindTargetAttribute("Hero01Icon/ladderIcon/StairScore")]
	UILabel m_Hero1LadderScore { get; }
    [BindTargetAttribute("Hero02Icon/ladderIcon/StairScore")]
	UILabel m_Hero2LadderScore { get; }
    /// <summary>
    /// Bound to the label inside each side's card deck button, so only its text is reachable
    /// through this interface, not the button.
    /// </summary>
    [BindTargetAttribute("Hero01Icon/cardDeckBtn/label")]
	UILabel m_cardDeckBtn1Label { get; }
    [BindTargetAttribute("Hero02Icon/cardDeckBtn/label")]
	UILabel m_cardDeckBtn2Label { get; }
    /// <summary>
    /// The remaining bindings sit directly under the row and belong to neither player.
    /// </summary>
    [BindTargetAttribute("playedCountLabel")]
	UILabel m_playedCountLabel { get; }
    [BindTargetAttribute("ReplayBtn/label")]
	UILabel m_ReplayBtnLabel { get; }
    [BindTargetAttribute("ViewedLabel")]
	UILabel m_viewedLabel { get; }
    [BindTargetAttribute("DescLabel")]
	UILabel m_DescLabel { get; }
}

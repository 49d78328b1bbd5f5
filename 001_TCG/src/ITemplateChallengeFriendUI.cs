/*
 * Binds the friend challenge prompt: a player name label plus OK and back buttons, all under
 * MainWidget.
 */
using System.Security.AccessControl;

public interface ITemplateChallengeFriendUI: IComBindExtension
{
    [BindTargetAttribute("MainWidget/PlayerName")]
	UILabel m_PlayerName { get; }

    [BindTargetAttribute("MainWidget/OKBtn")]
	UnityEngine.GameObject m_OKBtn { get; }

    [BindTargetAttribute("MainWidget/BackBtn")]
	UnityEngine.GameObject m_BackBtn { get; }
}

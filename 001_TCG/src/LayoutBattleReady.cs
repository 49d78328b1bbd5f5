using UnityEngine;

/// <summary>
/// 组队交流: the team screen before a team battle, opened over the hidden main menu. The four
/// flags of ActiveInit say which of its parts show: the team, the invitation list, the chat and
/// the back button. Back hides it and shows the main menu again; the layout stays cached.
/// </summary>
public class LayoutBattleReady : UIBase
{
    private GameObject m_objTeam;
    private GameObject m_objInvite;
    private GameObject m_objChat;
    private GameObject m_objBackBtn;

    public LayoutBattleReady()
        : base(UIDefine.LAYOUT_TYPE.LayoutBattleReady, UIDefine.UI_DEPTH.LAYOUT)
    {
    }

    protected override void OnSafeAwake()
    {
        m_objTeam = MGUtility.GetObj(gameObject, "MainWidget/Team");
        m_objInvite = MGUtility.GetObj(gameObject, "MainWidget/Invite");
        m_objChat = MGUtility.GetObj(gameObject, "MainWidget/Chat");
        m_objBackBtn = MGUtility.GetObj(gameObject, "MainWidget/BackBtn");
        RespondButtonClick(m_objBackBtn, OnClickBack);
    }

    /// <summary>
    /// First opening: shows the layout and its parts.
    /// </summary>
    public void SetActiveInit(bool bTeam, bool bInvite, bool bChat, bool bBack)
    {
        SetVisible(true);
        ActiveInit(bTeam, bInvite, bChat, bBack);
    }

    public void ActiveInit(bool bTeam, bool bInvite, bool bChat, bool bBack)
    {
        m_objTeam.SetActive(bTeam);
        m_objInvite.SetActive(bInvite);
        m_objChat.SetActive(bChat);
        m_objBackBtn.SetActive(bBack);
    }

    private void OnClickBack(GameObject go)
    {
        SetVisible(false);
        LayoutMainMenu mainMenu = Singleton<UIManager>.Instance.FindUI<LayoutMainMenu>();
        if (mainMenu != null)
        {
            mainMenu.SetVisible(true);
        }
    }
}

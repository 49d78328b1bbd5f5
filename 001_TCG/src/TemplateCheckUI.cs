using UnityEngine;

/// <summary>
/// Asks the player to pay for a purchase before it is sent: more attempts of an elite stage (paid
/// in diamonds) or a refresh of the team shop (paid in team points). OK sends the purchase, Cancel only
/// closes; both close the window, which lets ModuleGIMainMenu open the next one.
/// </summary>
public class TemplateCheckUI : TemplateBase
{
    private UILabel m_labContent;
    private UILabel m_labMoney;

    private CheckUIType m_checkType;
    private int m_nTypeId;      // 精英关卡ID

    public TemplateCheckUI()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    {
    }

    protected override void OnSafeAwake()
    {
        m_labContent = MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/Content");
        m_labMoney = MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/Money/Num");
        RespondButtonClick("MainWidget/OKBtn", OnClickOK);
        RespondButtonClick("MainWidget/CancelBtn", go => Close());
    }

    public void SetCheckUIInfo(CheckUIType type, int nTypeId, int nId, int nMoney)
    {
        m_checkType = type;
        m_nTypeId = nTypeId;

        switch (type)
        {
            case CheckUIType.BuyEliteStage:
                m_labContent.text = "x" + nId;
                break;
            case CheckUIType.RefreshTeamShop:
                m_labContent.text = MessageManager.Instance.GetMessageInfo(nId);
                break;
        }
        m_labMoney.text = nMoney.ToString();
    }

    /// <summary>
    /// The price was checked by the caller; the server's answer refreshes the caller's counts.
    /// </summary>
    private void OnClickOK(GameObject go)
    {
        switch (m_checkType)
        {
            case CheckUIType.BuyEliteStage:
                // The confirm refreshes the stage panels' counts (UI_REFRESH_BUY_ELITECOUNT).
                Singleton<NetSender>.Instance.C2S_BUY_ELITE_COUNT(m_nTypeId);
                break;
            case CheckUIType.RefreshTeamShop:
                Singleton<NetSender>.Instance.C2S_TEAM_SHOP_REFRESH();
                break;
        }
        Close();
    }
}

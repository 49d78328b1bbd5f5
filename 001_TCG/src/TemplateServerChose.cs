/*
 * Shows one row of the login server list. On start it shows the injected server's name and state
 * and sets up a click that selects the server through LoginServerData. OnEnable shows the
 * highlight only when this server is the current one.
 */
using TCG;
using UnityEngine;

public class TemplateServerChose : TemplateBase
{
    public const string RES_PATH = "Prefab/UI/TemplateUI/LoginUI/TemplateLoginServer";

    [InjectData] private ServerInfoData serverData;

    public TemplateServerChose() : base(UIDefine.UI_DEPTH.TEMPLATE)
    {
    }

    protected override void OnSafeStart()
    {
        var loginServerData = DataRepository.GlobalRepo.FetchDataModule<LoginServerData>();
        MGUtility.GetCompt<UILabel>(gameObject, "SeverNameLab").text = loginServerData.GetServerName(serverData);
        MGUtility.GetCompt<UILabel>(gameObject, "ServerTypeLab").text = loginServerData.GetServerState(serverData);
        RespondButtonClick(go =>
        {
            // The click is ignored for the EMPTY entry, for the server already current, and for a
            // server whose weight is 4.
            if (serverData != ServerInfoData.EMPTY && serverData != loginServerData.CurrServerInfo && serverData.weight.Value!=4)
            {
                loginServerData.SelectServer(serverData);
            }
        });
    }

    private void OnEnable()
    {
        var loginServerData = DataRepository.GlobalRepo.FetchDataModule<LoginServerData>();
        // This runs each time the row is enabled, so the highlight matches the current server
        // again after the list is shown.
        MGUtility.GetObj(gameObject, "HighLight").SetActive(loginServerData.IsCurrent(serverData));
    }
}

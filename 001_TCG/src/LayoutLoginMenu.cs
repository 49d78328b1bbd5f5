/*
 * Runs the login screen. On start it fills the labels with localized text, loads the server list
 * into the shared LoginServerData module, selects the last-used server, and binds labels and the
 * OK button to that module's fields so they redraw when those values change. Pressing OK, or a
 * login parameter string appearing in Update, runs the gate checks and then an HTTP login whose
 * reply gives a gate address to connect to. Network events then carry the flow on: a connect-OK
 * event saves the server address and asks the platform to log in, and a login-end event either
 * resets the state to ready or plays the leave animation. A coroutine started at startup polls the
 * animator and switches to the main scene once the LoginLeave state has finished.
 */
using UnityEngine;
using TCG;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

public class LayoutLoginMenu : UIBase
{
    /// <summary>
    /// Layer 1 of this animator is polled for the LoginLeave state to decide when to leave for the
    /// main scene.
    /// </summary>
    private Animator m_aniLogin;
    /// <summary>
    /// Shared module whose curServerIdx, state and serverList fields drive the RespondData bindings
    /// registered in OnSafeStart.
    /// </summary>
    private LoginServerData loginServer;
    private int loginCount;
    /// <summary>
    /// Localized texts loaded in OnSafeStart. The state field holds one of them, and the OK
    /// bindings compare it with STA_READYTOSTART, so both must be loaded before any state is
    /// assigned.
    /// </summary>
    private string STA_CONNECTING = string.Empty;
    private string STA_READYTOSTART = string.Empty;

    public LayoutLoginMenu() : base(UIDefine.LAYOUT_TYPE.LayoutLoginMenu, UIDefine.UI_DEPTH.LAYOUT)
    {

    }

    protected override void OnSafeAwake()
    {
        m_aniLogin = gameObject.GetComponent<Animator>();
        loginServer = TCG.DataRepository.GlobalRepo.FetchDataModule<LoginServerData>();
    }

    protected override void OnSafeStart()
    {
        // Shows the waiting indicator. Update hides it once a login parameter string has arrived
        // and been handled.
        Singleton<TemplateWaitingManual>.Instance.OnShowWaiting(true, string.Empty, true, false);
        STA_CONNECTING = MessageManager.Instance.GetMessageInfo(2005);
        STA_READYTOSTART = MessageManager.Instance.GetMessageInfo(2006);

        MGUtility.GetCompt<UILabel>(gameObject, @"MainWidget/ServerChoose/PressTip").text = MessageManager.Instance.GetMessageInfo(2800);
        MGUtility.GetCompt<UILabel>(gameObject, @"MainWidget/OKBtn/Label").text = MessageManager.Instance.GetMessageInfo(2801);
        MGUtility.GetCompt<UILabel>(gameObject, @"MainWidget/ServerChooseWindowWidget/AllServers/NameFram/Label").text = MessageManager.Instance.GetMessageInfo(2802);
        MGUtility.GetCompt<UILabel>(gameObject, @"MainWidget/ServerChooseWindowWidget/LastServer/NameFram/Label").text = MessageManager.Instance.GetMessageInfo(2803);
        MGUtility.GetCompt<UILabel>(gameObject, @"MainWidget/ServerChooseWindowWidget/FrameAndBGWidget/Label").text = MessageManager.Instance.GetMessageInfo(2804);
        MGUtility.GetCompt<UILabel>(gameObject, @"MainWidget/ChangeIdBtn/PressTip").text = MessageManager.Instance.GetMessageInfo(2800);
        // Runs before the bindings are registered, so the module already holds the list and the
        // selected index.
        InitServerList();

        // Starts in the ready state, which the OK-button bindings below read to make the button
        // clickable.
        loginServer.state.Value = STA_READYTOSTART;

        GameObject containerLastServer = MGUtility.GetObj(gameObject, @"MainWidget/ServerChooseWindowWidget/LastServer/Container");
        // Shows the last-used server as a TemplateLoginServer entry inside the LastServer
        // container.
        Singleton<UIManager>.Instance.Popup(
            "Prefab/UI/TemplateUI/LoginUI/TemplateLoginServer",
            containerLastServer,
            loginServer.LastServerInfo);

        RespondButtonClick(@"MainWidget/OKBtn", OnClickOK);
        RespondButtonClick(@"MainWidget/ServerChoose", OnClickChoseServer);
        RespondButtonClick(@"MainWidget/ServerChooseWindowWidget/BG", OnCloseServer);
        RespondButtonClick(@"MainWidget/ServerChooseWindowWidget/BackBtn", OnCloseServer);

        MGUtility.GetObj(gameObject, @"MainWidget/NameDisPlay").SetActive(false);

        // When the selected index resolves to a real server, the label shows its name and, if it
        // has one, its state in parentheses. For example, name "S1" with state "busy" gives
        // "S1(busy)". The binding also closes the list window.
        RespondData<UILabel>(@"MainWidget/ServerChoose/ServerNameLab", loginServer, loginServer.curServerIdx.Name, (args) =>
        {
            if (loginServer.CurrServerInfo != ServerInfoData.EMPTY)
            {
                // The OK button is hidden for a server whose weight is 4 and shown for any other
                // weight.
                MGUtility.GetObj(gameObject, @"MainWidget/OKBtn").SetActive(loginServer.CurrServerInfo.weight.Value != 4);
                string str = loginServer.GetServerState(loginServer.CurrServerInfo);
                if (!string.IsNullOrEmpty(str))
                {
                    args.target.text = loginServer.GetServerName(loginServer.CurrServerInfo) + "(" + str + ")";
                }
                else
                {
                    args.target.text = loginServer.GetServerName(loginServer.CurrServerInfo);
                }
                CloseServerListWindow();
            }
        });
        RespondData<UILabel>(@"MainWidget/OKBtn/Label", loginServer, loginServer.state.Name, args =>
        {
            string result = args.updateData.Value.ToString();
            args.target.text = result;
        });
        // The button takes taps and keeps its normal colour only while the state text equals the
        // ready text. Once the state becomes connecting, it turns gray and ignores taps, so a
        // second login cannot start during a connect.
        RespondData<Transform>(@"MainWidget/OKBtn", loginServer, loginServer.state.Name, args =>
        {
            string result = args.updateData.Value.ToString();
            args.target.gameObject.GetComponent<BoxCollider>().enabled = result == STA_READYTOSTART;
            args.target.gameObject.GetComponent<UISprite>().Gray = result != STA_READYTOSTART;
        });
        LogMgr.Log("serverList num " + loginServer.serverList.Value.Count);
        // Builds one TemplateLoginServer entry per server in the scroll grid, redrawn whenever
        // serverList changes.
        RespondData<UIGrid>(@"MainWidget/ServerChooseWindowWidget/AllServers/LoginSeverScrollView", loginServer, loginServer.serverList.Name, HelpToCreateScrollList("Prefab/UI/TemplateUI/LoginUI/TemplateLoginServer"));

        // Both handlers are removed in OnSafeDestroy; the registrations must stay paired.
        EventManager.RegisterEvent(GameEvent.EventType.NETWORK_CONNECT_OK, OnConnectOkHandle);
        EventManager.RegisterEvent(GameEvent.EventType.NETWORK_LOGIN_END, OnLoginEndHandle);

        Singleton<SoundManager>.Instance.PlayBGM("login");
        // The polling coroutine runs for the whole life of the screen and changes the scene when
        // it ends.
        StartCoroutine(DoAnimComplete());
        CloseServerListWindow();
        // Rebind resets the animator to its default states, so the poll does not see a state left
        // over from earlier.
        m_aniLogin.Rebind();
        MGUtility.GetObj(gameObject, @"MainWidget/ChangeIdBtn").SetActive(false);

        // The notice is shown once: it needs result 1 and non-empty text, and bIsShow is set right
        // after the popup so later visits skip it.
        if (Singleton<GameVersionSystem>.Instance.noticeJson != null &&
            !Singleton<GameVersionSystem>.Instance.noticeJson.bIsShow &&
            Singleton<GameVersionSystem>.Instance.noticeJson.result == 1 &&
            !string.IsNullOrEmpty(Singleton<GameVersionSystem>.Instance.noticeJson.notice))
        {
            Singleton<UIManager>.Instance.Popup("Prefab/UI/TemplateUI/LoginUI/TemplateLoginNotice", UIDefine.LAYOUT_TYPE.LayoutLoginMenu, new TemplateLoginNotice.LoginNoticeArgs() { nResult = Singleton<GameVersionSystem>.Instance.noticeJson.result, strNotice = Singleton<GameVersionSystem>.Instance.noticeJson.notice });
            Singleton<GameVersionSystem>.Instance.noticeJson.bIsShow = true;
        }

        // The OK button stays hidden until CheckConnectServer shows it when the platform cannot
        // log in yet.
        MGUtility.GetObj(gameObject, @"MainWidget/OKBtn").SetActive(false);
        MGUtility.GetObj(gameObject, @"MainWidget").SetActive(false);
    }

    public void StartLogin()
    {
    }

    protected override void OnSafeDestroy()
    {
        EventManager.UnRegisterEvent(GameEvent.EventType.NETWORK_CONNECT_OK, OnConnectOkHandle);
        EventManager.UnRegisterEvent(GameEvent.EventType.NETWORK_LOGIN_END, OnLoginEndHandle);
    }

    public void LoginSuc(bool bIsGuest = false)
    {
    }

    private bool IsLoginAnimComplete()
    {
        var animState = m_aniLogin.GetCurrentAnimatorStateInfo(1);
        // True only once LoginLeave is the current state on layer 1 and has played through at
        // least once (normalizedTime of 1 or more).
        return animState.IsName("LoginLeave") && animState.normalizedTime >= 1.0f;
    }

    private IEnumerator DoAnimComplete()
    {
        while (!IsLoginAnimComplete())
        {
            // Checks twice a second rather than every frame.
            yield return new WaitForSeconds(0.5f);
        }

        Singleton<SceneManager>.Instance.ChangeScene(SceneManager.SCENE_TYPE.SCENE_TYPE_MAIN);
    }

    private void InitServerList()
    {
        var serverList = Singleton<GameDataManager>.Instance.ServerList;
        loginServer.serverList.Value = serverList;
        LogMgr.Log("loginServer.serverList.Value =  " + loginServer.serverList.Value.Count);
        string lastLoginHost;
        int lastLoginPort;
        // Without a saved address, lastServerIdx keeps whatever value it already held.
        if (Singleton<PlayerPrefsManager>.Instance.TryAndGetServerAddr(out lastLoginHost, out lastLoginPort))
        {
            // FindIndex gives -1 when no server in the list matches both the saved host and the
            // saved port.
            loginServer.lastServerIdx.Value = serverList.FindIndex(server => server.host.Value == lastLoginHost && server.port.Value == lastLoginPort);
        }

        // The current selection starts on the last-used server.
        loginServer.curServerIdx.Value = loginServer.lastServerIdx.Value;
    }

    private void OpenServerListWindow()
    {
        MGUtility.GetObj(gameObject, @"MainWidget/ServerChooseWindowWidget").SetActive(true);
    }

    private void CloseServerListWindow()
    {
        MGUtility.GetObj(gameObject, @"MainWidget/ServerChooseWindowWidget").SetActive(false);
    }

    /// <summary>
    /// Gate run before each login. With no server selected, it shows error 1056 and returns false.
    /// When the platform cannot log in yet, it requests an access token, shows the OK button so the
    /// user can retry, and also returns false.
    /// </summary>
    private bool CheckConnectServer()
    {
        if (loginServer.CurrServerInfo == ServerInfoData.EMPTY)
        {
            Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, 1056, null);
            return false;
        }

        if (!Singleton<PlatformManager>.Instance.CanLoginServer())
        {
            Singleton<PlatformManager>.Instance.AccessToken();
            MGUtility.GetObj(gameObject, @"MainWidget/OKBtn").SetActive(true);
            return false;
        }
        return true;
    }
    /// <summary>
    /// Fetches the URL and only logs the outcome; it changes no state.
    /// </summary>
    private IEnumerator LoginHttp(string url, string account, string pwd)
    {
        WWW w = new WWW(url);
        yield return w;
        if (w.error != null)
        {
            Debug.LogError("login fail:" + w.error);
        }
        else
        {
            Debug.LogWarning("login ok:" + w.text);
        }
    }

    /// <summary>
    /// Splits m_37LoginParam on '#'. Fields 0 to 6 go into the query string, 7 and 8 are bind flags
    /// where "0" means false, and 9 and 10 are names where the literal "null" becomes empty, so
    /// fewer than 11 fields throws. A reply with result 0 stores the token, connects to the gate
    /// and sets the state to connecting. Any other result shows error 1082.
    /// </summary>
    private IEnumerator Do37Login(string ip, int port)
    {
        LogMgr.Log("login ip-->{0} port-->{1}\n" + ip + port);
        string[] pp = Globals.Instance.m_37LoginParam.Split('#');
        // The sign field is escaped because it may hold characters that are reserved in a query
        // string.
        pp[2] = System.Uri.EscapeDataString(pp[2]);
        string urlFront = "http";
        string url =
            string.Format(urlFront + "://{0}:{1}/login?userType={2}&userId={3}&sign={4}&timeStamp={5}&dev={6}&gameCode={7}&channelId={8}&platform={9}",
                ip, port, pp[0], pp[1], pp[2], pp[3], pp[4],
                pp[5], pp[6],"37");
        // The query holds the user id and signature: only the address is logged.
        LogMgr.Log("url = " + url.Split('?')[0]);
        Globals.Instance.isGPbind = pp[7] == "0" ? false : true;
        Globals.Instance.isFBbind = pp[8] == "0" ? false : true;

        if ("null".Equals(pp[9]))
            Globals.Instance.gpname = string.Empty;
        else
            Globals.Instance.gpname = pp[9];

        if ("null".Equals(pp[10]))
            Globals.Instance.fbname = string.Empty;
        else
            Globals.Instance.fbname = pp[10];

        WWW w = new WWW(url);
        yield return w;
        if (w.error != null)
        {
            Debug.LogError("login fail:" + url.Split('?')[0] + "=>" + w.error);
        }
        else
        {
            tcgNetwork.UserLoginResult result = new tcgNetwork.UserLoginResult();
            result.Deserialize(w.bytes);
            Debug.LogWarning("login result:" + result.result);
            if (result.result == 0)
            {
                Debug.LogWarning("login ok ==:" + result.gateAddr);
                // gateAddr is "host:port". For example, "gate:9000" connects to host "gate" on
                // port 9000. With no colon, addrs[1] is missing and the connect line throws.
                string[] addrs = result.gateAddr.Split(':');

                Singleton<PlayerPrefsManager>.Instance.TokenUid = result.uid;
                Singleton<PlayerPrefsManager>.Instance.TokenKey = result.key;
                LogMgr.Log("uid = " + Singleton<PlayerPrefsManager>.Instance.TokenUid);
                LogMgr.Log("key received");

                Singleton<NetManager>.Instance.BeginConnect(addrs[0], int.Parse(addrs[1]));
                // Connecting grays out the OK button through the state binding until
                // OnLoginEndHandle resets the state.
                loginServer.state.Value = STA_CONNECTING;

                LoginServerData curLoginServerData = TCG.DataRepository.GlobalRepo.FetchDataModule<LoginServerData>();
                // Reports the chosen server id to the native side.
                NativeUtil.Call("ReportServerCode", curLoginServerData.CurrServerInfo.id.Value.ToString());
            }
            else
            {
                Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, 1082, null);
            }
        }
    }

    /// <summary>
    /// Logs in with MockServerToken as the account. Result 0 connects only if CheckConnectServer
    /// passes, and in that case it also saves the uid as the server token. Result 6 shows error
    /// 1088, and any other result shows 1082.
    /// </summary>
    private IEnumerator DoLogin(string ip, int port)
    {
        LogMgr.Log("login ip-->%s port-->%d\n" + ip + port);
        string acc = Singleton<PlayerPrefsManager>.Instance.MockServerToken;
        string pwd = "1111";
        string url =
            string.Format("http://{0}:{1}/login?a={2}&p={3}", ip, port, acc, pwd);

        WWW w = new WWW(url);
        yield return w;
        if (w.error != null)
        {
            Debug.LogError("login fail:" + url.Split('?')[0] + "=>" + w.error);
        }
        else
        {
            tcgNetwork.UserLoginResult result = new tcgNetwork.UserLoginResult();
            result.Deserialize(w.bytes);
            Debug.LogWarning("login result:" + result.result);
            if (result.result == 0)
            {
                Debug.LogWarning("login ok ==:" + result.gateAddr);
                string[] addrs = result.gateAddr.Split(':');

                if (CheckConnectServer())
                {
                    Singleton<PlayerPrefsManager>.Instance.TokenUid = result.uid;
                    Singleton<PlayerPrefsManager>.Instance.TokenKey = result.key;

                    string accountName = Singleton<PlayerPrefsManager>.Instance.GetServerAccountName();
                    Singleton<PlayerPrefsManager>.Instance.SaveServerToken(result.uid.ToString(), 1, accountName);

                    Singleton<NetManager>.Instance.BeginConnect(addrs[0], int.Parse(addrs[1]));
                    loginServer.state.Value = STA_CONNECTING;
                }
            }
            else if (result.result == 6)
            {
                Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, 1088, null);
            }
            else
            {
                Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, 1082, null);
            }
        }
    }

    /// <summary>
    /// Starts the login only when the gate checks pass, using the selected server's host and port.
    /// </summary>
    private void OnClickOK(GameObject obj)
    {
        if (CheckConnectServer())
        {
            StartCoroutine(Do37Login(loginServer.CurrServerInfo.host.Value, loginServer.CurrServerInfo.port.Value));
        }
    }

    private void OnClickChoseServer(GameObject obj)
    {
        OpenServerListWindow();
    }

    private void OnCloseServer(GameObject obj)
    {
        CloseServerListWindow();
    }

    #region CallBack event
    //自动登陆
    private void OnConnectOkHandle(object[] args)
    {
        LogMgr.Log(string.Format("connect server({0}:{1})...", loginServer.CurrServerInfo.host.Value, loginServer.CurrServerInfo.port.Value));
        Singleton<PlayerPrefsManager>.Instance.SaveServerAddr(loginServer.CurrServerInfo.host.Value, loginServer.CurrServerInfo.port.Value);
        Singleton<PlatformManager>.Instance.LoginServer();
    }

    /// <summary>
    /// Expects args[0] as the error code and args[1] as the server time. Fewer than two args, or
    /// any error, sets the state back to ready, which re-enables the OK button.
    /// </summary>
    private void OnLoginEndHandle(object[] args)
    {
        if (args.Length < 2)
        {
            LogMgr.Log("ERROR__OnLoginEndHandle(Args.Length wrong)");
            loginServer.state.Value = STA_READYTOSTART;
            return;
        }

        int nErrCode = (int)args[0];

        if (nErrCode != (int)PlayerNet.CONNET_STATE.ERROR_NONE)
        {
            LogMgr.Log("ERROR__OnLoginEndHandle::nErrCode==" + nErrCode);
            loginServer.state.Value = STA_READYTOSTART;
            switch (nErrCode)
            {
                case (int)PlayerNet.CONNET_STATE.ERROR_DELAY:
                    // On a delay error, confirming the popup logs out and requests a new access
                    // token. Error codes without a case only reset the state and show no popup.
                    Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, 1081, () => {
                        Singleton<PlatformManager>.Instance.LogoutServer();
                        Singleton<PlatformManager>.Instance.AccessToken();
                    });
                    break;
                case (int)PlayerNet.CONNET_STATE.ERROR_TOKEN:
                    Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, 1082, null);
                    break;
                case (int)PlayerNet.CONNET_STATE.ERROR_VERSION:
                    Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, 1083, null);
                    break;
                default:
                    break;
            }
            return;
        }
        Singleton<PlayerPrefsManager>.Instance.ReInit();
        // On success, stores the server time and plays Leave with its sound. DoAnimComplete
        // switches scenes once LoginLeave finishes.
        Globals.Instance.m_userData.m_nServerTime = (int)args[1];
        Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniLogin, "Leave");

        LogMgr.Log("connect server success");
    }
    #endregion

    /// <summary>
    /// Each frame, looks for a login parameter string. Do37Login reads it during StartCoroutine,
    /// before the coroutine's first yield, so clearing it after OnClickOK is safe and makes the
    /// login fire only once.
    /// </summary>
    private void Update()
    {
        if (!string.IsNullOrEmpty(Globals.Instance.m_37LoginParam))
        {
            OnClickOK(gameObject);
            Globals.Instance.m_37LoginParam = string.Empty;
            // Hides the waiting indicator shown in OnSafeStart.
            Singleton<TemplateWaitingManual>.Instance.OnShowWaiting(false, string.Empty, true, false);
        }
    }
}

/*
 * Wraps the 37 SDK login and the follow-up game-server login. It checks that the SDK login
 * parameter is present, sends the stored token uid and key, and clears the saved token on logout.
 * It can also open a download URL taken from the misc config table.
 */
using UnityEngine;

public class PlatformManager : Singleton<PlatformManager>
{
    public PlatformManager() {}

    public void AccessToken()
    {
        Platform37SDK.Login();
    }

    public bool CanLoginServer()
    {
        // The log records only whether the parameter is empty or set, not its value.
        LogMgr.Log("Globals.Instance.m_37LoginParam " + (string.IsNullOrEmpty(Globals.Instance.m_37LoginParam) ? "empty" : "set"));
        return !string.IsNullOrEmpty(Globals.Instance.m_37LoginParam);
    }

    public void LoginServer()
    {
        // TokenUid and TokenKey are in-memory properties of PlayerPrefsManager, so they must be
        // set before this call.
        Singleton<NetSender>.Instance.CS_LoginServerFor37((int)Singleton<PlayerPrefsManager>.Instance.TokenUid, Singleton<PlayerPrefsManager>.Instance.TokenKey);
    }

    public void LogoutServer()
    {
        Singleton<PlayerPrefsManager>.Instance.ClearServerToken();
    }

    public void OpenDownloadPage()
    {
        string appurl = null;
        StaticData.ms_misc.TryGetValue("dlurl_SELF", out appurl);
        // No page is opened when the "dlurl_SELF" entry is missing or empty.
        if(!string.IsNullOrEmpty(appurl))
        {
            Application.OpenURL(appurl);
        }
    }
}

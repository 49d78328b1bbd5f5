/*
 * Runs the client startup sequence as one coroutine: fixes the frame rate and screen, stops if the
 * game has already left its initial status, then loads the URL list, checks the client version,
 * and either stops for a full download or applies an update while showing progress. After that it
 * starts the network, input and sound systems and loads static data. Last it fetches the notice
 * and server list, checks any saved login token, and opens the login scene. The order matters:
 * GetUrls fills the URLs that the notice fetch and version check read, and StaticData must be
 * loaded before VerifyToken reads its verify address.
 */
using UnityEngine;
using System.Collections;
using Pathfinding.Serialization.JsonFx;
using System;
using System.Collections.Generic;
using tcgData;

public class Startup : Singleton<Startup> {

	public IEnumerator Start () {

        // Locks rendering to 30 frames per second and requests fullscreen at the current
        // resolution with a 30 Hz refresh rate.
        Application.targetFrameRate = 30;
        Resolution curResolution = Screen.currentResolution;
        Screen.SetResolution(curResolution.width, curResolution.height, true, 30);
        // disable the sleep timeout completely
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
		
		// Startup only proceeds from the initial status, so a second run does not repeat the
		// sequence.
		if (Globals.Instance.m_gameStatus != GameDefine.GAME_STATUS.GAME_STA_NONE)
		{
			LogMgr.Log(string.Format("Interrupt the process of start up since the current game status is '{0}'", Globals.Instance.m_gameStatus.ToString()));
			yield break;
		}
		
		yield return Globals.Instance.StartCoroutine(GetUrls());

        // check client's version
		yield return Globals.Instance.StartCoroutine(GameVersionSystem.Instance.PullVersionInfo());

		Platform37SDK.InitSDK();
		
        if (GameVersionSystem.Instance.IsNeedDownloadNewClient())
        {
            var msgRes = MessageManager.Instance.GetMessageInfo(2012);
			msgRes = "Current version is too old, please download the latest version!";
            UIManager.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ONLYOK, msgRes, () =>
            {
                PlatformManager.Instance.OpenDownloadPage();
            });
            yield break;
        }

        if (GameVersionSystem.Instance.CheckAndUpdateVersion())
        {
            LayoutLoading.Instance.State = LayoutLoading.STATE.STATE_DOWNLOAD_CLIENT;
            LayoutLoading.Instance.Percent = 0;
            LayoutLoading.Instance.ShowProgressBar = true;
            // Polls each frame, copying download progress into the loading bar until the download
            // stops.
            while (GameVersionSystem.Instance.IsDownloading)
            {
                if (LayoutLoading.Instance != null)
                {
                    LayoutLoading.Instance.Percent = GameVersionSystem.Instance.CurrentDownloadingProgress;
                }
                yield return null;
            }
            if (!GameVersionSystem.Instance.IsDone)
            {
                var msgRes = MessageManager.Instance.GetMessageInfo(2011);
				UIManager.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, "Server  Update Failed !");
				yield break;
            }
            LayoutLoading.Instance.Percent = 1;
            // Shows the full bar for half a second before the data-loading stage.
            yield return new WaitForSeconds(0.5f);
        }
        LayoutLoading.Instance.State = LayoutLoading.STATE.STATE_LOAD_DATA;
        LayoutLoading.Instance.Percent = 0;
        LayoutLoading.Instance.ShowProgressBar = true;

        NetManager.Instance.Initialize();

        TCGInput.InputManager.Instance.Init();

        SoundManager.Instance.Initialize(Globals.Instance.gameObject);
        yield return Globals.Instance.StartCoroutine(StaticData.Initialize());

        LayoutLoading.Instance.Percent = 1;
        LayoutLoading.Instance.State = LayoutLoading.STATE.STATE_DONE;
		
		// A failed notice fetch does not stop startup.
		yield return Globals.Instance.StartCoroutine(GetNotice());

        yield return Globals.Instance.StartCoroutine(GameDataManager.Instance.PullServerList());

		yield return Globals.Instance.StartCoroutine(VerifyToken());

        SceneManager.Instance.ChangeScene(SceneManager.SCENE_TYPE.SCENE_TYPE_LOGIN);
	}
	/// <summary>
	/// Sends the saved token and account ID to the verify endpoint. Only a response that parses
	/// with result 0 keeps the token; a failed download (null text), unparseable text or any other
	/// result clears it.
	/// </summary>
	IEnumerator VerifyToken() {
		string token;
		int accountId;
		if (PlayerPrefsManager.Instance.TryAndGetServerToken(out token, out accountId)) {
			string res = null;
			using (HttpDownloader http = new HttpDownloader()) 
			{
				yield return Globals.Instance.StartCoroutine(http.Download(StaticData.ms_misc["webapi_verify"], 
					new string[] { "token", token, "accountId", accountId.ToString() }));
				
				if (http.IsDone) 
				{
					res = http.GetDataAsText();
				}
			}
			try {
				var resObj = JsonReader.Deserialize<Dictionary<string, object>>(res);
				int result = (int)resObj["result"];
				if (result == 0) {
					yield break;
				}
			} catch {
			}
			PlayerPrefsManager.Instance.ClearServerToken();
		}

		yield break;
	}
	
	/// <summary>
	/// Fills GameVersionSystem.noticeJson. On a download or parse failure it logs and leaves the
	/// field unchanged.
	/// </summary>
	IEnumerator GetNotice() {
		string res = null;
		using (HttpDownloader http = new HttpDownloader()) 
		{
			string url = urls.getNoticeURL ();
			yield return Globals.Instance.StartCoroutine(http.Download(url));

			if (!http.IsDone) 
			{
				LogMgr.Log("Fail to load notice");
				yield break;
			}
			res = http.GetDataAsText();
		}
		
		try {
			GameVersionSystem.Instance.noticeJson = Pathfinding.Serialization.JsonFx.JsonReader.Deserialize<GameVersionSystem.NoticeJson>( res);
		} catch (Exception e) {
			LogMgr.Log("Invalid notive. " + e.Message);
			// ignore error
		}
	}

    /// <summary>
    /// Clears the three main URLs first, so any failure below leaves them null. The response is
    /// split on CRLF into lines of the form name=value.
    /// </summary>
    IEnumerator GetUrls()
    {
        urls.ServerListURL = null;
        urls.NoticeURL = null;
        urls.VersionURL = null;

        string res = null;
        using (HttpDownloader http = new HttpDownloader())
        {
            string url = urls.getUrls();
            if (string.IsNullOrEmpty(url))
            {
                yield break;
            }
            yield return Globals.Instance.StartCoroutine(http.Download(url));

            if (!http.IsDone)
            {
                LogMgr.Log("Fail to load Urls");
                yield break;
            }
            res = http.GetDataAsText();
        }
		
        if (string.IsNullOrEmpty(res))
        {
            LogMgr.Log("Urls is null");
            yield break;
        }
		
        string[] allLines = res.Split(new string[] { "\r\n" }, StringSplitOptions.None);
        if (allLines == null || allLines.Length == 0)
		    yield break;
        urls.ServerListURL = AnalyzeURL(allLines, "ServersUrl");
        urls.NoticeURL = AnalyzeURL(allLines, "NoticeUrl");
        urls.VersionURL = AnalyzeURL(allLines, "ClientUpdateUrl");
        urls.RecordListURL = AnalyzeURL(allLines, "RecordListURL");
        urls.RecordInfoURL = AnalyzeURL(allLines, "RecordInfoURL");
    }

    /// <summary>
    /// Returns the value of the first non-empty line whose name matches strName exactly, with no
    /// trimming and case-sensitive, or null if none matches. Example: "NoticeUrl=abc=1" gives
    /// "abc=1".
    /// </summary>
    string AnalyzeURL(string[] strContents, string strName)
    {
        string strPath = null;
        for (int i = 0; i < strContents.Length; i++)
        {
            if (string.IsNullOrEmpty(strContents[i]))
            {
                continue;
            }
            // Splitting on the first '=' only, so a value containing '=' is kept whole.
            string[] strValues = strContents[i].Split(new char[] { '=' }, 2);
            if (strValues == null || strValues.Length < 2)
            {
                continue;
            }
            if (!strValues[0].Equals(strName))
            {
                continue;
            }
            strPath = strValues[1];
            break;
        }
        return strPath;
    }
}

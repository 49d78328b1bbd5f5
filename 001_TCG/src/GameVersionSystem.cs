/*
 * Compares client and asset versions with a server and brings downloaded asset files up to date.
 * GameVersion packs an "X.Y.Z" string into one integer so versions compare numerically.
 * PullVersionInfo must run first to set RemoteVersion and ClientVersion; IsNeedDownloadNewClient
 * then compares major and minor parts, and CheckAndUpdateVersion compares full codes and starts
 * Downloading when the server is newer. Downloading fetches files whose MD5 changed, saving the
 * local list after each file and the version file only at the end.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using LitJson;
using UnityEngine;
using System.Reflection;

public class GameVersion
{
    /// <summary>
    /// Ver结构是X.Y.Z,整数值对于范围分配上
    /// X为客户端上大版本, 范围0-255(8Bit)
    /// Y为客户端的小版本(也可说是大版本的修订), 范围0-255(8Bit)
    /// Z为AB资源包的版本补充, 范围0-4095(12bit)
    /// 保证高位修改频次较低
    /// </summary>
    public GameVersion(string ver)
    {
        VersionString = ver;
        var verArr = VersionString.Split('.');
        // With fewer than three parts the numbers stay 0, so VersionCode is 0 while VersionString
        // still holds the input.
        if(verArr.Length < 3)
        {
            LogMgr.Log("Get Version Error From Server", LogType.Error);
            return;
        }
        // Example: "1.2.3" gives 1, 2 and 3; a major of 300 is masked to 44. Non-numeric parts
        // make Convert.ToInt32 throw.
        MajorVersion = verArr.Length > 0 ? Convert.ToInt32(verArr[0]) & 0xFF : 0;
        MinorVersion = verArr.Length > 1 ? Convert.ToInt32(verArr[1]) & 0xFF : 0;
        TrivialVersion = verArr.Length > 2 ? Convert.ToInt32(verArr[2]) & 0xFFF : 0;
        // Bits 20 to 27 hold major, 12 to 19 minor, 0 to 11 trivial, so comparing codes compares
        // major, then minor, then trivial; "1.2.3" gives 1056771.
        VersionCode = ((MajorVersion & 0xFF) << 20) | ((MinorVersion & 0xFF) << 12) | (TrivialVersion & 0xFFF);
    }

    public int MajorVersion {
        get;
        private set;
    }

    public int MinorVersion {
        get;
        private set;
    }

    public int TrivialVersion {
        get;
        private set;
    }

    public string VersionString {
        get;
        private set;
    }

    public int VersionCode {
        get;
        private set;
    }
}

/// <summary>
/// 管理版本校验和AB资源下载
/// </summary>
public class GameVersionSystem : Singleton<GameVersionSystem>
{
    public class NoticeJson
    {
        public int result;
        public string notice;
        public bool bIsShow;
    }

    /// <summary>
    /// Polled by callers: after a failed download IsDownloading is false while IsDone stays false.
    /// </summary>
    public bool IsDownloading = false;
    public bool IsDone = false;
    public NoticeJson noticeJson;
    // 版本相关，从服务器端取下来放在本地的文件名
    public const string CLIENT_VERSION_ASSET = "Version";   //游戏大版本文件名
    public const string ASSETBUNDLE_DIRECTORY_NAME = "hbb"; //资源包路径
    public const string ASSETBUNDLE_FILE_EXTENSION = ".x";  //资源结尾
    public const string RES_INFOLIST_FILENAME = "i.lst";    //资源列表
    public const string VERSION_FILENAME = "v.txt";         //版本游戏版本文件名
    /// <summary>
    /// Folder under Application.persistentDataPath holding downloaded files, the local i.lst and
    /// v.txt; the constructor creates it.
    /// </summary>
    public readonly static string ASSETBUNDLE_ROOT_PATH = Path.Combine(Application.persistentDataPath, ASSETBUNDLE_DIRECTORY_NAME);  //资源包根目录完整路径
    private GameResInfoList localResInfoList = new GameResInfoList();   //本地已经下载下来的资源包列表。作用是用来做差异更新。
    private GameResInfoList remoteResInfoList = new GameResInfoList();  //远程资源包列表

	private readonly string URL_VERSION_INFO = urls.pack1("/clientDownload/");

    public GameVersionSystem()
    {
        //如果资源包保存目录不存在则创建。
        if (!Directory.Exists(ASSETBUNDLE_ROOT_PATH))
        {
            Directory.CreateDirectory(ASSETBUNDLE_ROOT_PATH);
        }
    }

    /// <summary>
    /// 当前已经打包到包体内部的版本对象
    /// </summary>
    public GameVersion ClientVersion {
        get;
        private set;
    }

    /// <summary>
    /// 本地的版本对象
    /// </summary>
    public GameVersion LocalVersion {
        get;
        private set;
    }

    /// <summary>
    /// 远程版本对象
    /// </summary>
    public GameVersion RemoteVersion {
        get;
        private set;
    }

    /// <summary>
    /// 等待下载资源总大小
    /// </summary>
    public float TotalDownloadableSize
    {
        get;
        private set;
    }

    /// <summary>
    /// 等待下载资源总数量
    /// </summary>
    public int TotalDownloadableCount
    {
        get;
        private set;
    }

    /// <summary>
    /// 当前下载资源索引
    /// </summary>
    public int CurrentDownloadingIndex
    {
        get;
        private set;
    }

    /// <summary>
    /// 当前下载进度
    /// </summary>
    public float CurrentDownloadingProgress
    {
        get;
        private set;
    }
    /// <summary>
    /// When urls.VersionURL is set, the file name is appended to it with "?" and a 30-character
    /// string from urls.RandomStr; otherwise the request goes to "download.do" under
    /// URL_VERSION_INFO with "file=" and the name. Callers run it as a coroutine, then read the
    /// outcome from http.
    /// </summary>
    private IEnumerator DownloadFile(HttpDownloader http, string filePath)
    {
        // 修复cdn http屏蔽问题
        if (!string.IsNullOrEmpty(urls.VersionURL))
        {
            return http.Download (urls.VersionURL, string.Empty, null, filePath + "?" + urls.RandomStr(30), false);
        }

        return http.Download (URL_VERSION_INFO, "download.do", null, "file=" + filePath, true);
    }

    /// <summary>
    /// 拉版本协议
    /// </summary>
    /// <returns></returns>
    public IEnumerator PullVersionInfo()
    {
        // Pull Remote Version Info
        using (HttpDownloader http = new HttpDownloader())
        {
            yield return Globals.Instance.StartCoroutine(DownloadFile(http, VERSION_FILENAME));
            // On failure all three version objects stay unset, and the checks below depend on
            // them.
            if (!http.IsDone)
            {
                LogMgr.Log("Fail to pull version from server.", LogType.Error);
                yield break;
            }
            /// 外部sc协议的对象
            RemoteVersion = new GameVersion(http.GetDataAsText());
        }

        // Try Get Local Version Resource File {Ver}
        TextAsset ta = Resources.Load<TextAsset>(VERSION_FILENAME);
        // Without a bundled v.txt, ClientVersion becomes 0.0.0 with code 0, so any valid remote
        // version counts as newer.
        if (ta != null)
        {
            /// 本地持久化数据的对象
            LocalVersion = new GameVersion(ta.text.Trim());
            Resources.UnloadAsset(ta);
        }

        /// 外部包体的对象
        ClientVersion = LocalVersion ?? new GameVersion("0.0.0");
    }

    /// <summary>
    /// 检查大版本更新
    /// </summary>
    public bool IsNeedDownloadNewClient()
    {
        /// 判断所提交的大版本安装包本地版本是否合法，不合法则重新下载安装包。
        if (ClientVersion.MajorVersion < RemoteVersion.MajorVersion)
            return true;
        else if (ClientVersion.MajorVersion > RemoteVersion.MajorVersion)
            return false;

        // With equal majors, a lower minor needs a new client and trivial differences never do.
        // Example: client 1.2.9 against remote 1.3.0 gives true; 1.3.0 against 1.3.5 gives false.
        if (ClientVersion.MinorVersion < RemoteVersion.MinorVersion)
            return true;

        return false;
    }

    /// <summary>
    /// 检查小版本更新
    /// </summary>
    public bool CheckAndUpdateVersion()
    {
        // Reset before any decision so callers see a fresh run.
        IsDownloading = true;
        IsDone = false;

        TotalDownloadableSize = 0;
        TotalDownloadableCount = 0;
        CurrentDownloadingIndex = 0;

        bool result = true;
        string versionFilePath = Path.Combine(ASSETBUNDLE_ROOT_PATH, VERSION_FILENAME);

        // 热更新资源目录下存在v.txt，更新对象
        if (File.Exists(versionFilePath))
        {
            // A v.txt left by an earlier completed download replaces the bundled version, so the
            // check compares against what is already downloaded.
            using (StreamReader sr = new StreamReader(versionFilePath))
            {
                LocalVersion = new GameVersion(sr.ReadLine());
                ClientVersion = LocalVersion;
            }
        }

        // 内部版本大于服务器最新版本，不需要热更新
        if (ClientVersion.VersionCode >= RemoteVersion.VersionCode)
        {
            // Example: client 1.2.3 (1056771) against remote 1.2.4 (1056772) downloads; equal
            // codes do not.
            result = false;
        }

        // Returns true once the coroutine starts; completion shows later through IsDone.
        if(result)
        {
            // 启动下载
            Globals.Instance.StartCoroutine(Downloading());
        }
        else
        {
            IsDownloading = false;
            IsDone = true;
        }

        return result;
    }

    public IEnumerator Downloading()
    {
        // Load local resource list
        string localResListFilePath = Path.Combine(ASSETBUNDLE_ROOT_PATH, RES_INFOLIST_FILENAME);
        // A missing local list leaves it empty, so every remote entry is fetched; loading here
        // also sets the path that Save writes back to.
        localResInfoList.InitializeFromFile(localResListFilePath);

        /// 拉i.lst列表
        // Get Server resource list
        GameResInfoList remoteResInfoList = new GameResInfoList();
        using (HttpDownloader http = new HttpDownloader())
        {
            yield return Globals.Instance.StartCoroutine(DownloadFile(http, RES_INFOLIST_FILENAME));
            if (!http.IsDone)
            {
                LogMgr.Log("Fail to get resource list online", LogType.Error);
                IsDownloading = false;
                yield break;
            }
            remoteResInfoList.InitializeFromText(http.GetDataAsText(), ASSETBUNDLE_ROOT_PATH);
        }

        /// 对比差异
        // Compare
        Dictionary<string, GameResInfo> downloadResInfoList = new Dictionary<string, GameResInfo>();
        foreach (var remoteResInfo in remoteResInfoList.AllResInfo)
        {
            GameResInfo curResInfo;
            localResInfoList.AllResInfo.TryGetValue(remoteResInfo.Key, out curResInfo);
            // An entry is fetched when the local list lacks its key or its MD5 differs; entries
            // present only locally are kept.
            if (curResInfo == null || curResInfo.MD5 != remoteResInfo.Value.MD5)
            {
                LogMgr.Log(string.Format("{0}, {1}, {2}, {3}", (remoteResInfo.Key+ASSETBUNDLE_FILE_EXTENSION).ToString(), (curResInfo == null ? "" : curResInfo.MD5), remoteResInfo.Value.MD5, (remoteResInfo.Value.Size)), LogType.Log);
                downloadResInfoList.Add(remoteResInfo.Key, remoteResInfo.Value);
                // Bytes are summed as megabytes: 3145728 bytes adds 3.0.
                TotalDownloadableSize += (remoteResInfo.Value.Size) / (1024 * 1024f);
                TotalDownloadableCount += 1;
            }
        }

        // Yields one frame so callers can read the totals before the first file starts.
        yield return null;

        /// 下载所有的差异资源并存储。下载速度取决于PC和网速
        CurrentDownloadingIndex = 0;
        foreach (var resInfo in downloadResInfoList)
        {
            // Part File
            using (HttpDownloader http = new HttpDownloader())
            {
                string fileName = resInfo.Key + ASSETBUNDLE_FILE_EXTENSION;
                // Names listed in AssetLoader.DLL are stored under their own name, without the
                // ".x" suffix.
                if(AssetLoader.DLL.Contains(resInfo.Key))
                {
                    fileName = resInfo.Key;
                }
                string resPath = Path.Combine(ASSETBUNDLE_ROOT_PATH, fileName);
                // A key that resolves outside the root, such as one containing "..", ends the
                // whole run before anything is written for it.
                if (!IsUnderResRoot(resPath))
                {
                    LogMgr.Log(string.Format("Invalid resource path in resource list: {0}", fileName), LogType.Error);
                    IsDownloading = false;
                    yield break;
                }
                yield return Globals.Instance.StartCoroutine(DownloadFile(http, fileName));
                // Counter and progress advance before the success check, so a failed file still
                // counts; the third of four files gives 0.75.
                int M = CurrentDownloadingIndex = CurrentDownloadingIndex + 1;
                CurrentDownloadingProgress = (float)M / downloadResInfoList.Count;

				if (!http.IsDone)
                {
                    IsDownloading = false;
                    yield break;
                }
                string resDir = Path.GetDirectoryName(resPath);
                if (!Directory.Exists(resDir))
                {
                    Directory.CreateDirectory(resDir);
                }
                // Each file is written before its entry is recorded and the list saved, so an
                // interrupted run later fetches only files still missing or changed.
                File.WriteAllBytes(resPath, http.GetDataAsBytes());

                // 更新本地存储资源列表
                localResInfoList.SetGameResInfo(resInfo.Key, resInfo.Value);
                // 写文件
                localResInfoList.Save();
            }
        }

        //本地资源包向远程同步完成之后 把版本号写入本地文件，以便后续检测是否需要继续向服务器更新资源 
        // Save Version
        string localVersionPath = Path.Combine(ASSETBUNDLE_ROOT_PATH, VERSION_FILENAME);
        // v.txt is written only after every file succeeded; an aborted run keeps the old version,
        // so the next check downloads again.
        using (StreamWriter sw = new StreamWriter(localVersionPath))
        {
            sw.WriteLine(RemoteVersion.VersionString);
        }

        // When the assembly changed, its path with backslashes turned into forward slashes goes to
        // the static Commit method of the Java class jni.HotReloadImpl.
        if (downloadResInfoList.ContainsKey("Assembly-CSharp.dll"))
        {
            AndroidJavaClass jc = new AndroidJavaClass("jni.HotReloadImpl");
            string s = Path.Combine(ASSETBUNDLE_ROOT_PATH, "Assembly-CSharp.dll");
            string p = s.Replace("\\", "/");
            jc.CallStatic("Commit", p);
            jc.Dispose();
        }
        LocalVersion = RemoteVersion;
        IsDownloading = false;
        IsDone = true;
    }

    /// <summary>
    /// Compares full paths; the root gets exactly one trailing separator, so a sibling such as
    /// "hbb2" does not pass as inside "hbb". The ordinal comparison is case-sensitive.
    /// </summary>
    private static bool IsUnderResRoot(string path)
    {
        string root = Path.GetFullPath(ASSETBUNDLE_ROOT_PATH).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
        string full = Path.GetFullPath(path);
        return full.StartsWith(root, StringComparison.Ordinal);
    }
}

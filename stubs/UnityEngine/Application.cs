// Stand-in for the Unity engine: Application (platform, paths, language, scene loads, URLs, quit)
// and its enums. Settings: TCG_PERSISTENT_DATA picks persistentDataPath (default: a "TCG" folder
// under the user's local app data, or under the temp folder); dataPath is the folder that holds
// Resources/ (see Resources).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net.NetworkInformation;

namespace UnityEngine
{
    public enum RuntimePlatform { OSXEditor = 0, WindowsEditor = 7, IPhonePlayer = 8, Android = 11 }

    public enum SystemLanguage
    {
        Chinese = 6, English = 10, French = 14, German = 15, Italian = 21, Japanese = 22, Korean = 23,
        Spanish = 34, ChineseSimplified = 40, ChineseTraditional = 41, Unknown = 42
    }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        static string s_PersistentDataPath;

        // The client runs as its Android build.
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

        public static int targetFrameRate { get; set; } = -1;


        public static string persistentDataPath
        {
            get
            {
                if (s_PersistentDataPath == null)
                {
                    string dir = Environment.GetEnvironmentVariable("TCG_PERSISTENT_DATA");
                    if (string.IsNullOrEmpty(dir))
                    {
                        string local = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                        dir = Path.Combine(string.IsNullOrEmpty(local) ? Path.GetTempPath() : local, "TCG");
                    }
                    Directory.CreateDirectory(dir);
                    s_PersistentDataPath = dir;
                }
                return s_PersistentDataPath;
            }
        }

        public static string dataPath
        {
            get
            {
                string root = Resources.Root;
                return root != null ? Path.GetDirectoryName(root) : AppContext.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar);
            }
        }

        // The language of the machine's UI culture.
        public static SystemLanguage systemLanguage
        {
            get
            {
                CultureInfo c = CultureInfo.CurrentUICulture;
                switch (c.TwoLetterISOLanguageName)
                {
                    case "zh": return c.Name.Contains("Hant") || c.Name.EndsWith("TW") || c.Name.EndsWith("HK") ? SystemLanguage.ChineseTraditional : SystemLanguage.ChineseSimplified;
                    case "en": case "iv": return SystemLanguage.English;
                    case "fr": return SystemLanguage.French;
                    case "de": return SystemLanguage.German;
                    case "it": return SystemLanguage.Italian;
                    case "ja": return SystemLanguage.Japanese;
                    case "ko": return SystemLanguage.Korean;
                    case "es": return SystemLanguage.Spanish;
                    default: return SystemLanguage.Unknown;
                }
            }
        }

        public static NetworkReachability internetReachability
        {
            get { return NetworkInterface.GetIsNetworkAvailable() ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable; }
        }

        // The scene switch happens at the end of the frame (Engine.Frame), as in the engine.
        public static void LoadLevel(string name) { Engine.QueueSceneLoad(name, null); }

        public static void LoadLevel(int index) { LoadLevel(Engine.SceneName(index)); }

        // The name of the level last loaded.
        public static string loadedLevelName { get { return Engine.currentScene; } }

        public static AsyncOperation LoadLevelAsync(string name)
        {
            AsyncOperation op = new AsyncOperation();
            Engine.QueueSceneLoad(name, op);
            return op;
        }

        // Nothing is opened: the address is logged.
        public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }

        public static void Quit()
        {
            Engine.Broadcast("OnApplicationQuit", null);
            Engine.quitRequested = true;
        }
    }
}

using System;
using System.Collections.Generic;
using System.IO;

using UnityEngine;

/// <summary>
/// 补丁资源加载：读取更新下载到 persistentDataPath/hbb 的资源包（"路径.x"）。
/// GameDataManager asks here first and falls back to Resources when this gives null. A bundle
/// stays open until Clear.
/// </summary>
public static class AssetLoader
{
    /// <summary>
    /// Patch files stored under their own name rather than as a ".x" bundle.
    /// </summary>
    public static readonly List<string> DLL = new List<string>() { "Assembly-CSharp.dll" };

    private static readonly Dictionary<string, AssetBundle> m_dicBundle = new Dictionary<string, AssetBundle>();

    /// <summary>
    /// The main asset of the downloaded bundle for path, when there is one of the asked type.
    /// </summary>
    public static UnityEngine.Object Load(string path, Type type)
    {
        AssetBundle bundle = null;
        if (!m_dicBundle.TryGetValue(path, out bundle))
        {
            string filePath = Path.Combine(GameVersionSystem.ASSETBUNDLE_ROOT_PATH, path + GameVersionSystem.ASSETBUNDLE_FILE_EXTENSION);
            if (!File.Exists(filePath))
                return null;

            bundle = AssetBundle.CreateFromFile(filePath);
            if (bundle == null)
            {
                LogMgr.Log("Patch bundle unreadable: " + filePath, LogType.Error);
                return null;
            }
            m_dicBundle[path] = bundle;
        }

        UnityEngine.Object asset = bundle.mainAsset;
        if (asset == null || !type.IsAssignableFrom(asset.GetType()))
            return null;
        return asset;
    }

    /// <summary>
    /// Closes every bundle; assets already handed out stay alive.
    /// </summary>
    public static void Clear()
    {
        foreach (AssetBundle bundle in m_dicBundle.Values)
        {
            if (bundle != null)
                bundle.Unload(false);
        }
        m_dicBundle.Clear();
    }
}

/*
 * Loads game assets and fetches the server list. LoadObject serves most lookups through a
 * weak-reference cache, falling back to AssetLoader and then Resources. LoadFromAssetBundle
 * instead reads LZ4-packed inner bundles out of outer bundles that PrepareAssetBundle must first
 * build from the Resources entries in paths, caching results weakly in openedAssets.
 * UnloadCachedAssets, UnloadAssetBundle and Clear release these layers. PullServerList is a
 * coroutine that downloads, parses and weight-sorts the list exposed by ServerList.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using LZ4;
using Pathfinding.Serialization.JsonFx;

public class GameDataManager : Singleton<GameDataManager>
{
    const string ResourcesPathPrefix = "Assets/Resources/";

    /// <summary>
    /// Deserialization target for the server list JSON; JsonFx matches these field names against
    /// the JSON keys.
    /// </summary>
    class ServerJson
    {
        public int serverWeight;
        public int serverPort;
        public int serverId;
        public string serverName;
        public string serverHost;
        public int serverPlayerNum;
    }

    /// <summary>
    /// Maps a bundle's asset path prefix to the Resources name of the text asset holding that
    /// bundle; PrepareAssetBundle strips ResourcesPathPrefix from each key.
    /// </summary>
    readonly Dictionary<string, string> paths = new Dictionary<string, string>()
    {
        { ResourcesPathPrefix + "Card/CardBg", "CardBg" },
        { ResourcesPathPrefix + "Card/CardIcon", "CardIcon" },
    };
    /// <summary>
    /// Weak references let LoadObject reuse an asset without keeping it alive; a collected entry
    /// reads as null and is reloaded.
    /// </summary>
    readonly Dictionary<string, WeakReference> objCache = new Dictionary<string, WeakReference>();
    /// <summary>
    /// Keyed by path prefix such as "Card/CardIcon"; LoadFromAssetBundle picks a bundle whose key
    /// begins the requested asset path.
    /// </summary>
    Dictionary<string, AssetBundle> loadedAssetBundles = new Dictionary<string,AssetBundle>();
    /// <summary>
    /// Weakly caches main assets already extracted by LoadFromAssetBundle, keyed by path plus
    /// extension.
    /// </summary>
    Dictionary<string, WeakReference> openedAssets = new Dictionary<string, WeakReference>();

    static Dictionary<string, Type> postfix2Type = new Dictionary<string, Type>()
    {
        { ".prefab", typeof(GameObject) },
        { ".json", typeof(TextAsset) },
        { ".txt", typeof(TextAsset) },
        { ".bytes", typeof(TextAsset) },
        { ".png", typeof(Texture2D) },
        { ".jpg", typeof(Texture2D) },
        { ".bmp", typeof(Texture2D) },
        { ".mat", typeof(Material) },
        { ".shader", typeof(Shader) },
    };

    /// <summary>
    /// Gives LoadFromAssetBundle the extension to append for T; Texture and Texture2D both map to
    /// ".png", and TextAsset to ".bytes".
    /// </summary>
    static Dictionary<Type, string> Type2postfix = new Dictionary<Type, string>()
    {
        { typeof(GameObject), ".prefab" },
        { typeof(TextAsset), ".bytes" },
        { typeof(Texture2D), ".png" },
        { typeof(Texture), ".png" },
        { typeof(Material), ".mat" },
        { typeof(Shader), ".shader" },
    };

    public GameDataManager()
    {
    }

    // 强制ComponentModel.DecimalConveter被编译为dll
    private static System.ComponentModel.DecimalConverter _unused2 = new System.ComponentModel.DecimalConverter();
    // 强制ComponentModel.Int32Converter被编译为dll
    private static System.ComponentModel.Int32Converter _unused9 = new System.ComponentModel.Int32Converter();

    public T LoadFromAssetBundle<T>(string path) where T : UnityEngine.Object
    {
        Type type = typeof(T);
        // T must be a key of Type2postfix; the dictionary indexer throws KeyNotFoundException for
        // any other type, such as AudioClip.
        string postfix = Type2postfix[type];

        string assetPath = path + postfix; 

        //在assetbundle中已找到,则使用
        bool useAssetBundle = true;
        if (useAssetBundle)
        {
            foreach (var bundle in loadedAssetBundles)
            {
                // With T = Texture2D and path "Card/CardIcon/a", assetPath is
                // "Card/CardIcon/a.png", which starts with the "Card/CardIcon" key and so is
                // searched in that bundle.
                if (assetPath.StartsWith(bundle.Key))
                {
                    if (openedAssets.ContainsKey(assetPath))
                    {
                        if (openedAssets[assetPath].IsAlive && openedAssets[assetPath].Target != null)
                        {
                            return openedAssets[assetPath].Target as T;
                        }
                        else
                        {
                            // A collected entry is dropped and the asset is extracted again below.
                            openedAssets.Remove(assetPath);
                            UnityEngine.Debug.Log("$$$ asset:" + assetPath + " is released.");
                        }
                    }
                    // Entries inside the outer bundle still carry the full Assets/Resources/ path,
                    // so the prefix is restored before the lookup.
                    string decryptPath = ResourcesPathPrefix + assetPath;
                    if (bundle.Value.Contains(decryptPath))
                    {
                        TextAsset textAsset = bundle.Value.Load(decryptPath, typeof(TextAsset)) as TextAsset;
                        if (textAsset != null)
                        {
                            byte[] buffer = textAsset.bytes;
                            using (MemoryStream m = new MemoryStream())
                            {
                                m.Write(buffer, 0, buffer.Length);
                                m.Position = 0;

                                using (LZ4Stream l = new LZ4Stream(m, LZ4StreamMode.Decompress, LZ4StreamFlags.InteractiveRead))
                                using (BinaryReader reader = new BinaryReader(l))
                                {
                                    // After LZ4 decompression the payload is a 32-bit length
                                    // followed by that many bytes, which form an inner asset
                                    // bundle.
                                    int length = reader.ReadInt32();
                                    byte[] buffer1 = reader.ReadBytes(length);
                                    buffer = buffer1;
                                }
                            }
                            AssetBundle asset = AssetBundle.CreateFromMemoryImmediate(buffer);
                            T res = asset.mainAsset as T;
                            openedAssets[assetPath] = new WeakReference(asset.mainAsset);
                            // Unload(false) releases the inner bundle's data but keeps its loaded
                            // main asset, so res stays usable.
                            asset.Unload(false);
                            return res;
                        }
                    }
                }
            }
        }
        return null;
    }

    public void PrepareAssetBundle()
    {
        foreach (var kvp in paths)
        {
            TextAsset asset = Resources.Load<TextAsset>(kvp.Value);
            if (asset != null)
            {
                // The outer bundle stays loaded in memory until UnloadAssetBundle unloads it.
                loadedAssetBundles[kvp.Key.Replace(ResourcesPathPrefix, string.Empty)] = AssetBundle.CreateFromMemoryImmediate(asset.bytes);
            }
        }
    }

    /// <summary>
    /// Unloads every cached bundle asset still alive other than GameObjects, which UnloadAsset
    /// refuses, so references callers still hold become invalid.
    /// </summary>
    public void UnloadCachedAssets()
    {
        foreach (var kvp in openedAssets)
        {
            if (kvp.Value.Target != null && !(kvp.Value.Target is GameObject))
            {
                Resources.UnloadAsset(kvp.Value.Target as UnityEngine.Object);
            }
        }
        openedAssets.Clear();
    }

    public void UnloadAssetBundle()
    {
        // Unload(true) also destroys objects loaded from these bundles, so any asset references
        // callers still hold become invalid.
        openedAssets.Clear();
        foreach (var kvp in loadedAssetBundles)
        {
            kvp.Value.Unload(true);
        }
        loadedAssetBundles.Clear();
    }

    /// <summary>
    /// Drops the weak cache, AssetLoader's state and the bundles, then lets
    /// Resources.UnloadUnusedAssets free whatever is no longer referenced.
    /// </summary>
    public void Clear()
    {
        objCache.Clear();
        AssetLoader.Clear();
        UnloadAssetBundle();
        Resources.UnloadUnusedAssets();
    }

    public T LoadObject<T>(string path) where T : UnityEngine.Object
    {
        T o;
        if (objCache.ContainsKey(path))
        {
            WeakReference obj = objCache[path];
            // If the cached object was stored under another type, the cast yields null and the
            // asset is loaded again, overwriting the entry.
            o = obj.Target as T;
        }
        else
        {
            o = null;
        }

        if (o == null)
        {
            o = AssetLoader.Load(path, typeof(T)) as T;
            if (o == null)
            {
                try
                {
                    // Any exception from Resources.Load is swallowed and treated like a missing
                    // asset.
                    o = Resources.Load<T>(path);
                }
                catch
                {

                }
            }
            if (o == null)
            {
                LogMgr.Log(string.Format("Load asset failed : {0}", path), LogType.Error);
                // Failures are not cached, so the next call with the same path tries every source
                // again.
                return null;
            }
            objCache[path] = new WeakReference(o);
        }

        return o;
    }

    public UnityEngine.Object LoadObject(string path)
    {
        return LoadObject<UnityEngine.Object>(path);
    }

    public void DestroyObject(UnityEngine.Object obj)
    {
        UnityEngine.Object.Destroy(obj);
    }

    public GameObject LoadAtlas(string atlasName)
    {
        // These helpers only prefix a folder path and inherit LoadObject's caching and
        // null-on-failure behaviour.
        return LoadObject<GameObject>("Atlas/" + atlasName);
    }

    public Texture2D LoadCardTexture(string textureName)
    {
        return LoadObject<Texture2D>("Card/CardIcon/" + textureName);
    }

    public Texture2D LoadCardTextureAlpha(string textureName)
    {
        return LoadObject<Texture2D>("Card/CardIcon/Alpha/" + textureName);
    }

    public Texture LoadHeroTexture(string textureName)
    {
        return LoadObject<Texture>("Hero/HeroIcon/" + textureName);
    }

    public AudioClip LoadBGM(string bgmName)
    {
        return LoadObject<AudioClip>("Audio/BGM/" + bgmName);
    }

    public AudioClip LoadSFX(string sfxName)
    {
        return LoadObject<AudioClip>("Audio/SFX/" + sfxName);
    }

    public AudioClip LoadCV(string cvName)
    {
        return LoadObject<AudioClip>("Audio/CV/" + cvName);
    }

    List<ServerInfoData> serverList = null;
    public List<ServerInfoData> ServerList
    {
        // Before a successful pull this returns a new empty list on each read, and that list is
        // not stored.
        get { return serverList ?? new List<ServerInfoData>(0); }
    }

    public IEnumerator PullServerList()
    {
        string res = null;
        using (HttpDownloader http = new HttpDownloader())
        {
            string strUrl = String.Empty;
            strUrl = urls.getServerListURL();
            // With no URL the coroutine ends silently and the list stays unset.
            if (string.IsNullOrEmpty(strUrl))
                yield break;
            // The download runs as a coroutine on Globals, and this one waits until it finishes.
            yield return Globals.Instance.StartCoroutine(http.Download(strUrl));
            if (!http.IsDone)
            {
                LogMgr.Log("Fail to load server list");
                yield break;
            }
            res = http.GetDataAsText();
        }
        try
        {
            List<ServerJson> sl = JsonReader.Deserialize<List<ServerJson>>(res);
            // Deserialization errors leave serverList unchanged; an error after this point leaves
            // it holding the entries added so far, unsorted.
            serverList = new List<ServerInfoData>(sl.Count);
            foreach (ServerJson server in sl)
            {
                ServerInfoData info = new ServerInfoData();
                info.name.Value = server.serverName;
                info.playerNum.Value = server.serverPlayerNum;
                info.host.Value = server.serverHost;
                info.port.Value = server.serverPort;
                info.weight.Value = server.serverWeight;
                info.id.Value = server.serverId;
                serverList.Add(info);
            }
            // Descending by weight: weights 3 and 10 give 10 - 3 > 0 for a = 3, so the server with
            // weight 10 comes first.
            serverList.Sort((a, b) => { return b.weight.Value - a.weight.Value; });
        }
        catch(Exception ex)
        {
            LogMgr.Log("Invalid server list. " + ex.Message);
        }
    }
}

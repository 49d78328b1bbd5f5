// Stand-in for the Unity engine: Resources, reading the repo's 001_TCG/Resources folder. Its place:
// the environment variable TCG_RESOURCES, else the first ancestor of the program's folder or of the
// current folder that holds 001_TCG/Resources. A path names a file with any extension. A text-like
// file loads as a TextAsset; art types load as blank objects; a view (.view, see View) loads as the
// prefab it writes, an animator controller (.controller, see RuntimeAnimatorController) as its data;
// a GameObject (prefab) path with no file loads as a placeholder that carries the MonoBehaviour named
// like the path's last segment, and a MonoBehaviour (an atlas) as that component of a placeholder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public static class Resources
    {
        static string s_Root;
        static readonly Dictionary<string, Object> s_Loaded = new Dictionary<string, Object>();
        static readonly Dictionary<string, Type> s_Scripts = new Dictionary<string, Type>();

        public static string Root
        {
            get
            {
                if (s_Root != null) return s_Root;
                string env = Environment.GetEnvironmentVariable("TCG_RESOURCES");
                if (!string.IsNullOrEmpty(env)) return s_Root = env;
                foreach (string start in new[] { AppContext.BaseDirectory, Directory.GetCurrentDirectory() })
                    for (DirectoryInfo d = new DirectoryInfo(start); d != null; d = d.Parent)
                    {
                        string candidate = Path.Combine(d.FullName, "001_TCG", "Resources");
                        if (Directory.Exists(candidate)) return s_Root = candidate;
                    }
                return null;
            }
        }

        static string FindFile(string path)
        {
            if (Root == null) return null;
            string full = Path.Combine(Root, path.Replace('/', Path.DirectorySeparatorChar));
            string dir = Path.GetDirectoryName(full);
            if (!Directory.Exists(dir)) return null;
            string file = Path.GetFileName(full);
            foreach (string f in Directory.GetFiles(dir))
                if (Path.GetFileNameWithoutExtension(f) == file && !f.EndsWith(".meta")) return f;
            return File.Exists(full) ? full : null;
        }

        public static Object Load(string path) { return Load(path, typeof(Object)); }

        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

        public static Object Load(string path, Type systemTypeInstance)
        {
            string key = systemTypeInstance.FullName + ":" + path;
            Object asset;
            if (s_Loaded.TryGetValue(key, out asset) && asset) return asset;
            asset = Make(path, systemTypeInstance);
            if (asset != null) s_Loaded[key] = asset;
            return asset;
        }

        static Object Make(string path, Type type)
        {
            string file = FindFile(path);
            string name = path.Substring(path.LastIndexOf('/') + 1);
            string ext = file != null ? Path.GetExtension(file).ToLowerInvariant() : null;
            if (ext == ".view" && type.IsAssignableFrom(typeof(GameObject))) return View.Build(name, File.ReadAllText(file));
            if (ext == ".controller" && type.IsAssignableFrom(typeof(RuntimeAnimatorController)))
                return RuntimeAnimatorController.Parse(name, File.ReadAllText(file));
            if (file != null && type != typeof(GameObject))
            {
                bool art = ext == ".png" || ext == ".jpg" || ext == ".tga" || ext == ".mat" || ext == ".wav" || ext == ".mp3" || ext == ".ogg" || ext == ".prefab" || ext == ".ttf";
                if (!art && type.IsAssignableFrom(typeof(TextAsset)))
                    return new TextAsset { name = name, m_Bytes = File.ReadAllBytes(file) };
            }
            if (type == typeof(TextAsset)) return null;
            if (type == typeof(GameObject) || type == typeof(Object)) return Placeholder(name);
            // A prefab loaded as one of its components (an atlas): the blank prefab's component.
            if (typeof(MonoBehaviour).IsAssignableFrom(type) && !type.IsAbstract) return Placeholder(name).AddComponent(type);
            if (type.IsAbstract || !typeof(Object).IsAssignableFrom(type) || typeof(Component).IsAssignableFrom(type)
                || type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) == null) return null;
            Object blank = (Object)Activator.CreateInstance(type, true);
            blank.name = name;
            return blank;
        }

        static GameObject Placeholder(string name)
        {
            GameObject go = new GameObject(name, false);
            go.m_IsPlaceholder = true;
            Type script = FindScript(name);
            if (script != null) go.AddComponent(script);
            return go;
        }

        // The component class (a script, an engine or NGUI component) of that simple name, if any.
        internal static Type FindScript(string name)
        {
            Type found;
            if (s_Scripts.TryGetValue(name, out found)) return found;
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] types;
                try { types = a.GetTypes(); }
                catch (ReflectionTypeLoadException e) { types = e.Types; }
                foreach (Type t in types)
                    if (t != null && t.Name == name && typeof(Component).IsAssignableFrom(t) && !t.IsAbstract && !t.IsGenericTypeDefinition)
                    { found = t; break; }
                if (found != null) break;
            }
            s_Scripts[name] = found;
            return found;
        }

        public static ResourceRequest LoadAsync(string path)
        {
            ResourceRequest request = new ResourceRequest();
            request.m_Asset = Load(path);
            request.Complete();
            return request;
        }

        public static void UnloadAsset(Object assetToUnload)
        {
            foreach (KeyValuePair<string, Object> kv in new List<KeyValuePair<string, Object>>(s_Loaded))
                if (ReferenceEquals(kv.Value, assetToUnload)) s_Loaded.Remove(kv.Key);
        }

        // Drops the cache of loaded assets; loading a path again makes a fresh object.
        public static AsyncOperation UnloadUnusedAssets()
        {
            s_Loaded.Clear();
            AsyncOperation op = new AsyncOperation();
            op.Complete();
            return op;
        }
    }
}

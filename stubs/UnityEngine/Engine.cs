// Stand-in for the Unity engine: the player loop that Unity runs natively. The start program calls
// Engine.Frame(deltaTime) once per frame; it runs Start, Update, coroutines, Invoke, LateUpdate,
// OnGUI, end-of-frame coroutines, pending Destroy calls and a pending scene load (then
// OnLevelWasLoaded(index) on every live script), in Unity's order.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        static readonly List<GameObject> s_Roots = new List<GameObject>();
        static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        static readonly List<KeyValuePair<Object, float>> s_Destroys = new List<KeyValuePair<Object, float>>();
        static readonly List<Invocation> s_Invokes = new List<Invocation>();
        static readonly Dictionary<string, MethodInfo> s_Methods = new Dictionary<string, MethodInfo>();
        static string s_PendingScene;
        static AsyncOperation s_PendingSceneOp;

        class Invocation { public MonoBehaviour owner; public string method; public float at; public int frame; }

        // Raised after a scene load (Application.LoadLevel) has cleared the old scene, with the new
        // scene's name: the host creates that scene's objects here.
        public static event Action<string> sceneLoaded;

        // Set by Application.Quit: the host stops calling Frame.
        public static bool quitRequested { get; internal set; }

        // The build's scene list (index -> name) for Application.LoadLevel(int); set by the host.
        public static string[] buildScenes = new string[0];

        // The name of the scene last loaded.
        public static string currentScene { get; private set; } = "";

        internal static string SceneName(int index)
        {
            if (index < 0 || index >= buildScenes.Length) throw new ArgumentException("Scene index " + index + " is not in the build's scene list");
            return buildScenes[index];
        }

        /// <summary>
        /// Unlike Unity's loop, there is no FixedUpdate or physics step, and nothing is rendered
        /// between LateUpdate and the end-of-frame coroutines.
        /// </summary>
        public static void Frame(float deltaTime)
        {
            Time.Advance(deltaTime);
            RunStarts();
            RunPhase("Update");
            RunCoroutines(false);
            RunInvokes();
            RunPhase("LateUpdate");
            GUI.BeginPass();
            // OnGUI runs once per frame here; Unity calls it several times a frame, once per GUI
            // event such as layout and repaint.
            RunPhase("OnGUI");
            RunCoroutines(true);
            RunDestroys();
            RunSceneLoad();
        }

        // ---- scene tree ----

        internal static void AddRoot(GameObject go) { if (IndexOfRef(s_Roots, go) < 0) s_Roots.Add(go); }

        internal static void RemoveRoot(GameObject go) { RemoveRef(s_Roots, go); }

        // List lookups by reference: destroyed objects compare equal to each other (and to null).
        internal static int IndexOfRef<T>(List<T> list, T item) where T : class
        {
            for (int i = 0; i < list.Count; i++) if (ReferenceEquals(list[i], item)) return i;
            return -1;
        }

        internal static void RemoveRef<T>(List<T> list, T item) where T : class
        {
            int i = IndexOfRef(list, item);
            if (i >= 0) list.RemoveAt(i);
        }

        internal static GameObject[] Roots() { return s_Roots.ToArray(); }

        internal static void MarkInScene(GameObject go)
        {
            go.m_InScene = true;
            foreach (Transform child in go.m_Transform.m_Children) MarkInScene(child.m_GameObject);
        }

        internal static void EnterScene(GameObject go)
        {
            MarkInScene(go);
            AddRoot(go);
            SyncActive(go);
        }

        internal static IEnumerable<Object> SceneObjects(Type type)
        {
            List<Object> found = new List<Object>();
            foreach (GameObject root in Roots()) CollectScene(root, type, found);
            return found;
        }

        static void CollectScene(GameObject go, Type type, List<Object> found)
        {
            if (!go.activeInHierarchy) return;
            if (type.IsInstanceOfType(go)) found.Add(go);
            foreach (Component c in go.m_Components) if (type.IsInstanceOfType(c) && !c.m_Destroyed) found.Add(c);
            foreach (Transform child in go.m_Transform.m_Children) CollectScene(child.m_GameObject, type, found);
        }

        // Brings the live state of an object and its children in line with activeInHierarchy:
        // Awake/OnEnable on the way in, OnDisable (and stopped coroutines) on the way out.
        internal static void SyncActive(GameObject go)
        {
            if (go.m_Destroyed) return;
            bool now = go.activeInHierarchy;
            if (now == go.m_LiveActive) return;
            go.m_LiveActive = now;
            foreach (Component c in go.m_Components.ToArray())
            {
                if (c.m_Destroyed) continue;
                if (now) { Wake(c); if (!go.m_LiveActive) return; continue; }
                if (c.m_Awoken && c is Behaviour && ((Behaviour)c).m_Enabled) CallLifecycle(c, "OnDisable");
                if (c is MonoBehaviour) StopCoroutines((MonoBehaviour)c, null);
            }
            foreach (Transform child in go.m_Transform.m_Children.ToArray()) SyncActive(child.m_GameObject);
        }

        internal static void Attach(Component c)
        {
            if (c.m_GameObject.m_LiveActive) Wake(c);
        }

        static void Wake(Component c)
        {
            if (!c.m_Awoken)
            {
                c.m_Awoken = true;
                if (c is MonoBehaviour) s_Behaviours.Add((MonoBehaviour)c);
                CallLifecycle(c, "Awake");
                if (c.m_Destroyed || !c.m_GameObject.m_LiveActive) return;
            }
            if (c is Behaviour && ((Behaviour)c).m_Enabled) CallLifecycle(c, "OnEnable");
        }

        // ---- lifecycle calls ----

        internal static MethodInfo FindMethod(Type type, string name, int argCount)
        {
            string key = type.AssemblyQualifiedName + ":" + name + ":" + argCount;
            MethodInfo found;
            if (s_Methods.TryGetValue(key, out found)) return found;
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    int n = m.GetParameters().Length;
                    if (m.Name == name && !m.IsGenericMethodDefinition && (n == argCount || argCount < 0 && n <= 1)) { found = m; break; }
                }
            s_Methods[key] = found;
            return found;
        }

        internal static object Call(object target, MethodInfo m, object[] args)
        {
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); return null; }
        }

        internal static void CallLifecycle(Component c, string name)
        {
            MethodInfo m = FindMethod(c.GetType(), name, 0);
            if (m == null) return;
            IEnumerator routine = Call(c, m, null) as IEnumerator;
            if (routine != null && c is MonoBehaviour) StartCoroutine((MonoBehaviour)c, routine, null);
        }

        // Calls a one-argument (or no-argument) message such as OnLevelWasLoaded on every live script.
        internal static void Broadcast(string name, object arg)
        {
            foreach (MonoBehaviour mb in s_Behaviours.ToArray())
            {
                if (mb.m_Destroyed) continue;
                MethodInfo m = FindMethod(mb.GetType(), name, -1);
                if (m != null) Call(mb, m, m.GetParameters().Length == 1 ? new object[] { arg } : null);
            }
        }

        // The application going to the background (true) or coming back (false), as the host
        // reports it: OnApplicationPause(pause) on every active script that has it, as Unity sends it.
        public static void ApplicationPause(bool pause)
        {
            foreach (MonoBehaviour mb in s_Behaviours.ToArray())
            {
                MethodInfo m = FindMethod(mb.GetType(), "OnApplicationPause", 1);
                if (m != null && !mb.m_Destroyed && mb.isActiveAndEnabled) Call(mb, m, new object[] { pause });
            }
        }

        static void RunStarts()
        {
            foreach (MonoBehaviour mb in s_Behaviours.ToArray())
            {
                if (mb.m_Started || mb.m_Destroyed || !mb.isActiveAndEnabled) continue;
                mb.m_Started = true;
                CallLifecycle(mb, "Start");
            }
        }

        static void RunPhase(string name)
        {
            foreach (MonoBehaviour mb in s_Behaviours.ToArray())
            {
                if (!mb.m_Started || mb.m_Destroyed || !mb.isActiveAndEnabled) continue;
                MethodInfo m = FindMethod(mb.GetType(), name, 0);
                if (m != null) Call(mb, m, null);
            }
        }

        // ---- coroutines ----

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
        {
            if (routine == null) { Debug.LogError("Coroutine couldn't be started: the routine is null"); return null; }
            if (owner.m_Destroyed || !owner.gameObject.m_LiveActive)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine co = new Coroutine(owner, routine, name);
            s_Coroutines.Add(co);
            Step(co);
            return co;
        }

        static void Step(Coroutine co)
        {
            while (true)
            {
                bool more;
                try { more = co.m_Routine.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); more = false; }
                if (co.m_Done) return;
                if (!more) { Finish(co); return; }
                object y = co.m_Routine.Current;
                if (y is IEnumerator) y = StartCoroutine(co.m_Owner, (IEnumerator)y, null);
                Coroutine inner = y as Coroutine;
                if (inner != null)
                {
                    if (inner.m_Done) continue;
                    inner.m_Waiters.Add(co);
                }
                co.m_Wait = y;
                co.m_YieldFrame = Time.frameCount;
                if (y is WaitForSeconds) co.m_ResumeAt = Time.time + ((WaitForSeconds)y).m_Seconds;
                return;
            }
        }

        static void Finish(Coroutine co)
        {
            co.m_Done = true;
            s_Coroutines.Remove(co);
            foreach (Coroutine waiter in co.m_Waiters)
                if (!waiter.m_Done && waiter.m_Wait == co) Step(waiter);
        }

        static bool Ready(Coroutine co, bool endOfFrame)
        {
            object w = co.m_Wait;
            if (w is WaitForEndOfFrame) return endOfFrame;
            if (endOfFrame || w is Coroutine || Time.frameCount <= co.m_YieldFrame) return false;
            if (w is WaitForSeconds) return Time.time >= co.m_ResumeAt;
            if (w is AsyncOperation) return ((AsyncOperation)w).isDone;
            if (w is WWW) return ((WWW)w).isDone;
            return true;
        }

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (Coroutine co in s_Coroutines.ToArray())
                if (!co.m_Done && Ready(co, endOfFrame)) Step(co);
        }

        // key: null for all of the owner's coroutines, or a Coroutine, an IEnumerator or a method name.
        internal static void StopCoroutines(MonoBehaviour owner, object key)
        {
            foreach (Coroutine co in s_Coroutines.ToArray())
            {
                if (co.m_Owner != (object)owner) continue;
                if (key == null || key == co || key == co.m_Routine || key is string && (string)key == co.m_Name)
                {
                    co.m_Done = true;
                    s_Coroutines.Remove(co);
                }
            }
        }

        // ---- Invoke and Destroy ----

        internal static void QueueInvoke(MonoBehaviour owner, string method, float delay)
        {
            s_Invokes.Add(new Invocation { owner = owner, method = method, at = Time.time + delay, frame = Time.frameCount });
        }

        static void RunInvokes()
        {
            foreach (Invocation inv in s_Invokes.ToArray())
            {
                if (inv.frame >= Time.frameCount || Time.time < inv.at) continue;
                s_Invokes.Remove(inv);
                if (inv.owner.m_Destroyed) continue;
                MethodInfo m = FindMethod(inv.owner.GetType(), inv.method, 0);
                if (m == null) Debug.LogError("Trying to Invoke method: " + inv.owner.GetType().Name + "." + inv.method + " couldn't be called.");
                else Call(inv.owner, m, null);
            }
        }

        internal static void QueueDestroy(Object obj, float delay)
        {
            if (obj == null) return;
            s_Destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
        }

        static void RunDestroys()
        {
            List<KeyValuePair<Object, float>> due = s_Destroys.FindAll(d => d.Value <= Time.time);
            s_Destroys.RemoveAll(d => d.Value <= Time.time);
            foreach (KeyValuePair<Object, float> d in due) DestroyNow(d.Key);
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj == null) return;
            if (obj is Transform) { Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead."); return; }
            GameObject go = obj as GameObject;
            if (go == null)
            {
                if (obj is Component) DestroyComponent((Component)obj);
                else obj.m_Destroyed = true;
                return;
            }
            DisableTree(go);
            DestroyTree(go);
            Transform parent = go.m_Transform.m_Parent;
            if (parent != null) RemoveRef(parent.m_Children, go.m_Transform);
            else RemoveRoot(go);
        }

        static void DisableTree(GameObject go)
        {
            if (go.m_LiveActive)
            {
                go.m_LiveActive = false;
                foreach (Component c in go.m_Components.ToArray())
                {
                    if (c.m_Awoken && c is Behaviour && ((Behaviour)c).m_Enabled) CallLifecycle(c, "OnDisable");
                    if (c is MonoBehaviour) StopCoroutines((MonoBehaviour)c, null);
                }
            }
            foreach (Transform child in go.m_Transform.m_Children.ToArray()) DisableTree(child.m_GameObject);
        }

        static void DestroyTree(GameObject go)
        {
            go.m_Destroyed = true;
            foreach (Component c in go.m_Components.ToArray())
            {
                if (c.m_Awoken && !(c is Transform)) CallLifecycle(c, "OnDestroy");
                c.m_Destroyed = true;
                if (c is MonoBehaviour) { RemoveRef(s_Behaviours, (MonoBehaviour)c); StopCoroutines((MonoBehaviour)c, null); }
            }
            foreach (Transform child in go.m_Transform.m_Children.ToArray()) DestroyTree(child.m_GameObject);
        }

        static void DestroyComponent(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (c.m_Awoken && c.m_GameObject.m_LiveActive && c is Behaviour && ((Behaviour)c).m_Enabled) CallLifecycle(c, "OnDisable");
            if (mb != null) StopCoroutines(mb, null);
            if (c.m_Awoken) CallLifecycle(c, "OnDestroy");
            c.m_Destroyed = true;
            RemoveRef(c.m_GameObject.m_Components, c);
            if (mb != null) RemoveRef(s_Behaviours, mb);
        }

        // ---- scenes ----

        internal static void QueueSceneLoad(string name, AsyncOperation op)
        {
            s_PendingScene = name;
            s_PendingSceneOp = op;
        }

        static void RunSceneLoad()
        {
            if (s_PendingScene == null || s_PendingSceneOp != null && !s_PendingSceneOp.allowSceneActivation) return;
            string name = s_PendingScene;
            AsyncOperation op = s_PendingSceneOp;
            s_PendingScene = null;
            s_PendingSceneOp = null;
            foreach (GameObject root in Roots()) if (!root.m_KeepOnLoad) DestroyNow(root);
            currentScene = name;
            if (sceneLoaded != null) sceneLoaded(name);
            if (op != null) op.Complete();
            Broadcast("OnLevelWasLoaded", Array.IndexOf(buildScenes, name));
        }
    }
}

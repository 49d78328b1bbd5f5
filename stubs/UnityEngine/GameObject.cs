// Stand-in for the Unity engine: UnityEngine.GameObject, a node of the scene tree holding components.
// Objects loaded as assets (prefabs) sit outside the scene: they never run Awake/Update until cloned.
// A placeholder (a prefab path with no file behind it) makes missing children and components on demand.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();
        internal bool m_ActiveSelf = true;
        internal bool m_InScene;
        internal bool m_LiveActive;
        internal bool m_KeepOnLoad;
        internal bool m_IsPlaceholder;
        internal readonly Transform m_Transform;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            m_Transform = new Transform();
            m_Transform.m_GameObject = this;
            m_Components.Add(m_Transform);
            m_InScene = inScene;
            if (inScene) { Engine.AddRoot(this); Engine.SyncActive(this); }
        }

        public Transform transform { get { CheckAlive(); return m_Transform; } }

        // Renderer and collider shortcuts of the older engine API.
        public Renderer renderer { get { return GetComponent<Renderer>(); } }

        public Collider collider { get { return GetComponent<Collider>(); } }

        /// <summary>
        /// Only transform and SetActive run this check, so the other members keep working on a
        /// destroyed object here, while in Unity nearly every member of a destroyed GameObject
        /// throws MissingReferenceException.
        /// </summary>
        void CheckAlive()
        {
            if (m_Destroyed) throw new MissingReferenceException("The object of type 'GameObject' has been destroyed but you are still trying to access it.");
        }

        public GameObject gameObject { get { return this; } }

        /// <summary>
        /// Any int is stored here, while Unity accepts only layers 0 to 31 and logs an error for
        /// others.
        /// </summary>
        public int layer { get; set; }

        /// <summary>
        /// Any string is stored here, while Unity throws when the tag is not defined in the
        /// project's tag list.
        /// </summary>
        public string tag { get; set; } = "Untagged";

        public bool isStatic { get; set; }

        public bool activeSelf { get { return m_ActiveSelf; } }

        public bool activeInHierarchy
        {
            get
            {
                if (!m_InScene || !m_ActiveSelf || m_Destroyed) return false;
                Transform p = m_Transform.parent;
                return p == null || p.gameObject.activeInHierarchy;
            }
        }

        [Obsolete("use activeSelf / SetActive")]
        public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

        public void SetActive(bool value)
        {
            CheckAlive();
            if (m_ActiveSelf == value) return;
            m_ActiveSelf = value;
            Engine.SyncActive(this);
        }

        public Component AddComponent(Type componentType)
        {
            if (componentType == typeof(Transform)) return null;
            // A placeholder already carries the script named like its prefab, which the code adds
            // itself to a real prefab: that one is the script added.
            if (m_IsPlaceholder)
                foreach (Component e in m_Components)
                    if (e.GetType() == componentType && !e.m_Destroyed) return e;
            Component c = (Component)Activator.CreateInstance(componentType, true);
            c.m_GameObject = this;
            m_Components.Add(c);
            Engine.Attach(c);
            return c;
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        // The script class of that name; none is added when there is no such class.
        public Component AddComponent(string className)
        {
            Type type = Resources.FindScript(className);
            return type != null ? AddComponent(type) : null;
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in m_Components)
                if (type.IsInstanceOfType(c) && !c.m_Destroyed) return c;
            // On a placeholder, a missing concrete component type with a parameterless constructor
            // is created and attached here, so the lookup never gives null for it; Unity's
            // GetComponent never adds a component and gives null instead.
            if (m_IsPlaceholder && typeof(Component).IsAssignableFrom(type) && !type.IsAbstract
                && type != typeof(Transform) && type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
                return AddComponent(type);
            return null;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

        public T[] GetComponents<T>()
        {
            List<T> list = new List<T>();
            Collect(this, typeof(T), false, true, list);
            return list.ToArray();
        }

        public Component GetComponentInChildren(Type type, bool includeInactive = false)
        {
            List<Component> list = new List<Component>();
            Collect(this, type, true, includeInactive, list);
            return list.Count > 0 ? list[0] : null;
        }

        public T GetComponentInChildren<T>(bool includeInactive = false) { return (T)(object)GetComponentInChildren(typeof(T), includeInactive); }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            List<T> list = new List<T>();
            Collect(this, typeof(T), true, includeInactive, list);
            return list.ToArray();
        }

        public Component GetComponentInParent(Type type)
        {
            for (Transform t = m_Transform; t != null; t = t.parent)
            {
                if (!t.gameObject.activeInHierarchy) continue;
                foreach (Component c in t.gameObject.m_Components)
                    if (type.IsInstanceOfType(c) && !c.m_Destroyed) return c;
            }
            return null;
        }

        public T GetComponentInParent<T>() { return (T)(object)GetComponentInParent(typeof(T)); }

        internal static void Collect<T>(GameObject go, Type type, bool children, bool includeInactive, List<T> into)
        {
            if (!includeInactive && children && !go.activeInHierarchy && go.m_InScene) return;
            foreach (Component c in go.m_Components)
                if (type.IsInstanceOfType(c) && !c.m_Destroyed) into.Add((T)(object)c);
            if (!children) return;
            foreach (Transform child in go.m_Transform.m_Children) Collect(child.gameObject, type, true, includeInactive, into);
        }

        // Calls the named method on every MonoBehaviour of this object, like Unity's SendMessage.
        public void SendMessage(string methodName, object value = null)
        {
            bool found = false;
            foreach (Component c in m_Components.ToArray())
            {
                if (!(c is MonoBehaviour) || c.m_Destroyed) continue;
                MethodInfo m = Engine.FindMethod(c.GetType(), methodName, -1);
                if (m == null) continue;
                found = true;
                Engine.Call(c, m, m.GetParameters().Length == 1 ? new object[] { value } : null);
            }
            if (!found) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        // Finds an active object by name, or by path ("a/b", "/root/child") from the scene's roots.
        public static GameObject Find(string name)
        {
            bool rooted = name.StartsWith("/");
            string path = rooted ? name.Substring(1) : name;
            int slash = path.IndexOf('/');
            foreach (GameObject root in Engine.Roots())
            {
                GameObject hit = slash < 0 ? FindByName(root, path) : FindByPath(root, path, rooted);
                if (hit != null) return hit;
            }
            return null;
        }

        static GameObject FindByName(GameObject go, string name)
        {
            if (!go.activeInHierarchy) return null;
            if (go.name == name) return go;
            foreach (Transform child in go.m_Transform.m_Children)
            {
                GameObject hit = FindByName(child.gameObject, name);
                if (hit != null) return hit;
            }
            return null;
        }

        static GameObject FindByPath(GameObject go, string path, bool rootOnly)
        {
            if (!go.activeInHierarchy) return null;
            int slash = path.IndexOf('/');
            if (go.name == path.Substring(0, slash))
            {
                Transform t = go.m_Transform.Find(path.Substring(slash + 1));
                if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
            }
            if (rootOnly) return null;
            foreach (Transform child in go.m_Transform.m_Children)
            {
                GameObject hit = FindByPath(child.gameObject, path, false);
                if (hit != null) return hit;
            }
            return null;
        }

        // Copies this tree outside the scene (component types and their serialized fields, references
        // inside the tree pointing at the copies), then puts the copy in the scene as a root.
        internal GameObject CloneTree()
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject clone = CopyNode(this, map);
            clone.name = name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in map)
                if (pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, map);
            Transform src = m_Transform, dst = clone.m_Transform;
            dst.m_LocalPosition = src.m_LocalPosition;
            dst.m_LocalRotation = src.m_LocalRotation;
            dst.m_LocalScale = src.m_LocalScale;
            Engine.EnterScene(clone);
            return clone;
        }

        static GameObject CopyNode(GameObject src, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(src.name, false);
            go.m_ActiveSelf = src.m_ActiveSelf;
            go.m_IsPlaceholder = src.m_IsPlaceholder;
            go.layer = src.layer;
            go.tag = src.tag;
            map[src] = go;
            map[src.m_Transform] = go.m_Transform;
            foreach (Component c in src.m_Components)
            {
                if (c is Transform || c.m_Destroyed) continue;
                Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.m_GameObject = go;
                if (c is Behaviour) ((Behaviour)copy).m_Enabled = ((Behaviour)c).m_Enabled;
                go.m_Components.Add(copy);
                map[c] = copy;
            }
            foreach (Transform child in src.m_Transform.m_Children)
            {
                GameObject sub = CopyNode(child.gameObject, map);
                sub.m_Transform.m_LocalPosition = child.m_LocalPosition;
                sub.m_Transform.m_LocalRotation = child.m_LocalRotation;
                sub.m_Transform.m_LocalScale = child.m_LocalScale;
                sub.m_Transform.m_Parent = go.m_Transform;
                go.m_Transform.m_Children.Add(sub.m_Transform);
            }
            return go;
        }

        // Serialized fields: public or [SerializeField], copied as Unity does (lists, arrays and
        // [Serializable] class objects anew, engine objects of the tree as their copies).
        static void CopyFields(object src, object dst, Dictionary<Object, Object> map)
        {
            for (Type t = src.GetType(); t != typeof(object) && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsDefined(typeof(NonSerializedAttribute), false) || f.IsInitOnly || (!f.IsPublic && !f.IsDefined(typeof(SerializeField), true))) continue;
                    object v = f.GetValue(src);
                    if (CopyValue(ref v, f.FieldType, map)) f.SetValue(dst, v);
                }
            }
        }

        static bool CopyValue(ref object v, Type ft, Dictionary<Object, Object> map)
        {
            if (v is System.Collections.IList && (ft.IsArray || ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)))
            {
                System.Collections.IList from = (System.Collections.IList)v;
                Type et = ft.IsArray ? ft.GetElementType() : ft.GetGenericArguments()[0];
                System.Collections.IList to = ft.IsArray ? Array.CreateInstance(et, from.Count)
                    : (System.Collections.IList)Activator.CreateInstance(ft);
                for (int i = 0; i < from.Count; i++)
                {
                    object e = from[i];
                    CopyValue(ref e, et, map);
                    if (ft.IsArray) to[i] = e; else to.Add(e);
                }
                v = to;
                return true;
            }
            if (v == null || ft.IsValueType || v is string || v is Object) { v = Remap(v, map); return true; }
            if (!v.GetType().IsSerializable || v.GetType().Assembly == typeof(object).Assembly) return false;
            object copy = Activator.CreateInstance(v.GetType(), true);
            CopyFields(v, copy, map);
            v = copy;
            return true;
        }

        static object Remap(object v, Dictionary<Object, Object> map)
        {
            Object o = v as Object, mapped;
            return o != null && map.TryGetValue(o, out mapped) ? mapped : v;
        }
    }
}

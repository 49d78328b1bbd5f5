// Stand-in for the NGUI toolkit: UICamera, the UI camera and the event sender: Notify calls a named
// handler ("OnClick", "OnPress", ...) on every MonoBehaviour of an object, as NGUI's SendMessage does.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class UICamera : MonoBehaviour
{
    public static List<UICamera> list = new List<UICamera>();

    // Screen position of the last touch (pixels from the bottom-left corner).
    internal static Vector2 lastTouchPosition = Vector2.zero;

    internal Camera cachedCamera { get { return GetComponent<Camera>(); } }

    // The camera of the first UI camera.
    public static Camera currentCamera { get { return list.Count > 0 ? list[0].cachedCamera : null; } }

    // The ray from the current camera through the last touch.
    public static Ray currentRay
    {
        get
        {
            Camera cam = currentCamera;
            return cam != null ? cam.ViewportPointToRay(new Vector3(lastTouchPosition.x / cam.pixelWidth, lastTouchPosition.y / cam.pixelHeight, 0f)) : new Ray();
        }
    }

    void Awake() { if (!list.Contains(this)) list.Add(this); }
    void OnDestroy() { list.Remove(this); }

    // Calls funcName on each MonoBehaviour of go that has it, with arg when the handler takes one;
    // the number of receivers.
    public static int Notify(GameObject go, string funcName, object arg)
    {
        int count = 0;
        if (go == null || !go.activeInHierarchy) return 0;
        foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
        {
            for (System.Type t = mb.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                MethodInfo m = FindHandler(t, funcName, arg);
                if (m == null) continue;
                // Like the engine, a handler's exception is logged and the others still run.
                try { m.Invoke(mb, m.GetParameters().Length == 0 ? null : new object[] { arg }); }
                catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
                ++count;
                break;
            }
        }
        return count;
    }

    // Whether some MonoBehaviour of go (below the type except) has the named handler.
    internal static bool HasHandler(GameObject go, string funcName, object arg, System.Type except)
    {
        foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
            for (System.Type t = mb.GetType(); t != null && t != typeof(MonoBehaviour) && t != except; t = t.BaseType)
                if (FindHandler(t, funcName, arg) != null) return true;
        return false;
    }

    static MethodInfo FindHandler(System.Type t, string name, object arg)
    {
        foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
        {
            if (m.Name != name) continue;
            ParameterInfo[] ps = m.GetParameters();
            if (ps.Length == 0 || (arg != null && ps.Length == 1 && ps[0].ParameterType.IsInstanceOfType(arg))) return m;
        }
        return null;
    }

    // A tap on go at its screen position: press, release, click; the number of OnClick receivers.
    internal static int Tap(GameObject go)
    {
        Camera cam = currentCamera;
        if (cam != null) lastTouchPosition = cam.WorldToScreenPoint(go.transform.position);
        Notify(go, "OnPress", true);
        Notify(go, "OnPress", false);
        return Notify(go, "OnClick", null);
    }

    // The object under the touch while a drag goes on.
    public static GameObject hoveredObject;

    // A drag of from onto the object findTo gives once the drag has moved (an area that shows on a
    // drag's first move is a drop target too): press, drag start, a first move, the move over to
    // (OnDragOver to it), the drop on to, drag end, release. False when there is no such object.
    internal static bool Drag(GameObject from, System.Func<GameObject> findTo)
    {
        Notify(from, "OnPress", true);
        Notify(from, "OnDragStart", null);
        Notify(from, "OnDrag", Vector2.zero);
        GameObject to = findTo();
        if (to != null)
        {
            hoveredObject = to;
            Notify(to, "OnDragOver", from);
            Notify(from, "OnDrag", Vector2.zero);
            Notify(to, "OnDrop", from);
        }
        Notify(from, "OnDragEnd", null);
        Notify(from, "OnPress", false);
        hoveredObject = null;
        return to != null;
    }
}

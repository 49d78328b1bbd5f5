// Stand-in for the NGUI toolkit: NGUITools, the object helpers the client calls (children, widgets,
// colliders, activation, cameras).
using UnityEngine;

public static class NGUITools
{
    public static Vector2 screenSize { get { return new Vector2(Screen.width, Screen.height); } }

    // A new empty child of parent, on the parent's layer.
    public static GameObject AddChild(GameObject parent)
    {
        GameObject go = new GameObject();
        Attach(parent, go);
        return go;
    }

    // A copy of prefab made a child of parent, keeping its local position, rotation and scale.
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject go = Object.Instantiate(prefab) as GameObject;
        if (go == null) return null;
        go.name = prefab.name;
        Attach(parent, go);
        return go;
    }

    public static T AddChild<T>(GameObject parent) where T : Component
    {
        GameObject go = AddChild(parent);
        go.name = typeof(T).Name;
        return go.AddComponent<T>();
    }

    static void Attach(GameObject parent, GameObject go)
    {
        if (parent == null) return;
        Transform t = go.transform;
        Vector3 pos = t.localPosition, scale = t.localScale;
        Quaternion rot = t.localRotation;
        t.parent = parent.transform;
        t.localPosition = pos;
        t.localRotation = rot;
        t.localScale = scale;
        go.layer = parent.layer;
    }

    // A child widget of type T, drawn at the given depth.
    public static T AddWidget<T>(GameObject go, int depth) where T : UIWidget
    {
        T w = AddChild<T>(go);
        w.depth = depth;
        return w;
    }

    // A box collider sized to the object's widget (or its children's bounds).
    public static BoxCollider AddWidgetCollider(GameObject go)
    {
        if (go == null) return null;
        BoxCollider box = Own<BoxCollider>(go);
        if (box == null) box = go.AddComponent<BoxCollider>();
        UIWidget w = Own<UIWidget>(go);
        Bounds b = w != null ? new Bounds(w.localCenter, new Vector3(w.width, w.height, 0f)) : NGUIMath.CalculateRelativeWidgetBounds(go.transform, go.transform);
        box.center = b.center;
        box.size = new Vector3(b.size.x, b.size.y, 0f);
        return box;
    }

    // The object's own component of type T, never one made on demand for a placeholder.
    internal static T Own<T>(Component c) where T : class { return c == null ? null : Own<T>(c.gameObject); }
    internal static T Own<T>(GameObject go) where T : class
    {
        T[] all = go == null ? null : go.GetComponents<T>();
        return all != null && all.Length > 0 ? all[0] : null;
    }

    public static T FindInParents<T>(GameObject go) where T : Component { return go == null ? null : FindInParents<T>(go.transform); }

    public static T FindInParents<T>(Transform trans) where T : Component
    {
        for (Transform t = trans; t != null; t = t.parent)
        {
            T comp = Own<T>(t.gameObject);
            if (comp != null) return comp;
        }
        return null;
    }

    // The camera of the UI camera on that layer, else of the first UI camera.
    public static Camera FindCameraForLayer(int layer)
    {
        foreach (UICamera uc in UICamera.list)
            if (uc.gameObject.layer == layer && uc.cachedCamera != null) return uc.cachedCamera;
        return UICamera.list.Count > 0 ? UICamera.list[0].cachedCamera : null;
    }

    public static void SetActive(GameObject go, bool state)
    {
        if (go != null) go.SetActive(state);
    }

    // Detached first, so the parent's child list no longer holds it this frame.
    public static void Destroy(Object obj)
    {
        if (obj == null) return;
        GameObject go = obj as GameObject;
        if (go != null) go.transform.parent = null;
        Object.Destroy(obj);
    }

    public static void DestroyImmediate(Object obj)
    {
        if (obj != null) Object.DestroyImmediate(obj);
    }
}

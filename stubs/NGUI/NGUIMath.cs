// Stand-in for the NGUI toolkit: NGUIMath, the rectangle and pixel math the client calls.
using UnityEngine;

public static class NGUIMath
{
    // Offset of the pivot inside the rectangle, 0..1 from the bottom-left corner.
    internal static Vector2 GetPivotOffset(UIWidget.Pivot pv)
    {
        Vector2 v = Vector2.zero;
        if (pv == UIWidget.Pivot.Top || pv == UIWidget.Pivot.Center || pv == UIWidget.Pivot.Bottom) v.x = 0.5f;
        else if (pv == UIWidget.Pivot.TopRight || pv == UIWidget.Pivot.Right || pv == UIWidget.Pivot.BottomRight) v.x = 1f;
        if (pv == UIWidget.Pivot.Left || pv == UIWidget.Pivot.Center || pv == UIWidget.Pivot.Right) v.y = 0.5f;
        else if (pv == UIWidget.Pivot.TopLeft || pv == UIWidget.Pivot.Top || pv == UIWidget.Pivot.TopRight) v.y = 1f;
        return v;
    }

    // How far a span min..max must move to sit inside cMin..cMax (centred if it is larger).
    internal static float ConstrainAxis(float min, float max, float cMin, float cMax)
    {
        if (max - min > cMax - cMin) return (cMin + cMax) * 0.5f - (min + max) * 0.5f;
        if (min < cMin) return cMin - min;
        if (max > cMax) return cMax - max;
        return 0f;
    }

    // Bounds of the active widgets under content, in the space of relativeTo.
    public static Bounds CalculateRelativeWidgetBounds(Transform relativeTo, Transform content)
    {
        bool any = false;
        Bounds b = new Bounds(Vector3.zero, Vector3.zero);
        foreach (UIWidget w in content.GetComponentsInChildren<UIWidget>(false))
        {
            if (!w.enabled) continue;
            foreach (Vector3 c in w.worldCorners)
            {
                Vector3 p = relativeTo.InverseTransformPoint(c);
                if (!any) { b = new Bounds(p, Vector3.zero); any = true; }
                else b.Encapsulate(p);
            }
        }
        if (!any) b = new Bounds(relativeTo.InverseTransformPoint(content.position), Vector3.zero);
        return b;
    }

    // A screen point (pixels, origin bottom-left) in the local space of relativeTo's parent, through
    // the UI camera that sees it (or screen pixels centred on the screen when there is none).
    public static Vector2 ScreenToParentPixels(Vector2 pos, Transform relativeTo)
    {
        Camera cam = NGUITools.FindCameraForLayer(relativeTo.gameObject.layer);
        if (cam == null) return new Vector2(pos.x - Screen.width * 0.5f, pos.y - Screen.height * 0.5f);
        Vector3 w = cam.ScreenToWorldPoint(new Vector3(pos.x, pos.y, 0f));
        Transform parent = relativeTo.parent;
        return parent != null ? (Vector2)parent.InverseTransformPoint(w) : (Vector2)w;
    }
}

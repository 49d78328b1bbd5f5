// Stand-in for the NGUI toolkit: UIPanel, the area its widgets belong to: alpha, depth and clipping.
using System.Collections.Generic;
using UnityEngine;

public class UIPanel : UIRect
{
    public delegate void OnClippingMoved(UIPanel panel);

    public static List<UIPanel> list = new List<UIPanel>();

    float mAlpha = 1f;
    int mDepth = 0;
    Vector2 mClipOffset = Vector2.zero;
    Vector4 mClipRange = new Vector4(0f, 0f, 300f, 200f);

    public OnClippingMoved onClipMove;
    public UIDrawCall.Clipping clipping = UIDrawCall.Clipping.None;

    public override float alpha { get { return mAlpha; } set { mAlpha = Mathf.Clamp01(value); } }
    /// <summary>
    /// In this stub, setting depth only stores the value, whereas NGUI also re-sorts UIPanel.list
    /// by depth.
    /// </summary>
    public int depth { get { return mDepth; } set { mDepth = value; } }

    public Vector2 clipOffset
    {
        get { return mClipOffset; }
        set { if (mClipOffset != value) { mClipOffset = value; if (onClipMove != null) onClipMove(this); } }
    }

    // Centre x, y and size x, y of the clip area, before the clip offset.
    Vector4 finalClipRegion { get { return new Vector4(mClipRange.x + mClipOffset.x, mClipRange.y + mClipOffset.y, mClipRange.z, mClipRange.w); } }

    public float height { get { return GetViewSize().y; } }

    public Vector2 GetViewSize()
    {
        if (clipping != UIDrawCall.Clipping.None) return new Vector2(mClipRange.z, mClipRange.w);
        return new Vector2(Screen.width, Screen.height);
    }

    public override Vector3[] localCorners
    {
        get
        {
            Vector4 r = finalClipRegion;
            Vector2 s = GetViewSize();
            float x0 = r.x - s.x * 0.5f, y0 = r.y - s.y * 0.5f, x1 = x0 + s.x, y1 = y0 + s.y;
            return new Vector3[] { new Vector3(x0, y0), new Vector3(x0, y1), new Vector3(x1, y1), new Vector3(x1, y0) };
        }
    }

    public override void SetRect(float x, float y, float width, float height)
    {
        mClipRange = new Vector4(x, y, width, height);
        if (onClipMove != null) onClipMove(this);
    }

    // The move that brings the min..max rectangle (panel space) inside the clip area.
    public Vector3 CalculateConstrainOffset(Vector2 min, Vector2 max)
    {
        Vector4 r = finalClipRegion;
        Vector2 s = GetViewSize();
        Vector2 cMin = new Vector2(r.x - s.x * 0.5f, r.y - s.y * 0.5f), cMax = new Vector2(r.x + s.x * 0.5f, r.y + s.y * 0.5f);
        return new Vector3(NGUIMath.ConstrainAxis(min.x, max.x, cMin.x, cMax.x), NGUIMath.ConstrainAxis(min.y, max.y, cMin.y, cMax.y), 0f);
    }

    protected override void OnEnable()
    {
        if (!list.Contains(this)) list.Add(this);
        base.OnEnable();
    }

    protected virtual void OnDisable() { list.Remove(this); }
}

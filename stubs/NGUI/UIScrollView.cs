// Stand-in for the NGUI toolkit: UIScrollView, scrolls the content of its panel along the allowed axes:
// the panel (with the content) moves one way, its clip offset the other, so the clip area stays put.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
    public delegate void OnDragNotification();
    public enum Movement { Horizontal, Vertical, Unrestricted, Custom }

    public Movement movement = Movement.Horizontal;
    public OnDragNotification onDragFinished;
    public OnDragNotification onStoppedMoving;

    UIPanel mPanel;
    bool mStarted = false;
    Vector3 mStartPos;
    Vector2 mStartOffset;
    Bounds mBounds;
    bool mCalculatedBounds = false;

    public bool canMoveHorizontally { get { return movement != Movement.Vertical; } }
    public bool canMoveVertically { get { return movement != Movement.Horizontal; } }

    public UIPanel panel { get { if (mPanel == null) mPanel = NGUITools.Own<UIPanel>(this); return mPanel; } }

    // The content's bounds in panel space, measured from the widgets until set or invalidated.
    public Bounds bounds
    {
        get { if (!mCalculatedBounds) { mBounds = NGUIMath.CalculateRelativeWidgetBounds(transform, transform); mCalculatedBounds = true; } return mBounds; }
        set { mBounds = value; mCalculatedBounds = true; }
    }

    void Start() { Remember(); }

    void Remember()
    {
        if (mStarted) return;
        mStarted = true;
        mStartPos = transform.localPosition;
        mStartOffset = panel != null ? panel.clipOffset : Vector2.zero;
    }

    // Moves the content by relative (panel space).
    internal void MoveRelative(Vector3 relative)
    {
        Remember();
        if (!canMoveHorizontally) relative.x = 0f;
        if (!canMoveVertically) relative.y = 0f;
        transform.localPosition = transform.localPosition + relative;
        if (panel != null) panel.clipOffset = panel.clipOffset - new Vector2(relative.x, relative.y);
        mCalculatedBounds = false;
    }

    // Back to where the view started, any spring stopped.
    public void ResetPosition()
    {
        Remember();
        SpringPanel sp = NGUITools.Own<SpringPanel>(this);
        if (sp != null) sp.enabled = false;
        transform.localPosition = mStartPos;
        if (panel != null) panel.clipOffset = mStartOffset;
        mCalculatedBounds = false;
    }

    // The end of a drag on the content: notified, then springs back inside the clip area.
    internal void DragFinished()
    {
        if (onDragFinished != null) onDragFinished();
        if (!RestrictWithinBounds(false) && onStoppedMoving != null) onStoppedMoving();
    }

    public void UpdateScrollbars(bool recalculateBounds) { if (recalculateBounds) mCalculatedBounds = false; }

    // Brings the content back inside the clip area, at once or by a spring; false when it is inside.
    public bool RestrictWithinBounds(bool instant)
    {
        if (panel == null) return false;
        Bounds b = bounds;
        Vector3 c = panel.CalculateConstrainOffset(b.min, b.max);
        if (!canMoveHorizontally) c.x = 0f;
        if (!canMoveVertically) c.y = 0f;
        if (c.sqrMagnitude <= 0.1f) return false;
        if (instant) MoveRelative(c);
        else SpringPanel.Begin(gameObject, transform.localPosition + c, 13f);
        return true;
    }
}

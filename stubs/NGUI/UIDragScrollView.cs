// Stand-in for the NGUI toolkit: UIDragScrollView, hands drags on its object to a scroll view; the
// release after a drag ends it.
using UnityEngine;

public class UIDragScrollView : MonoBehaviour
{
    public UIScrollView scrollView;

    bool mDragged = false;

    void Start()
    {
        if (scrollView == null) scrollView = NGUITools.FindInParents<UIScrollView>(gameObject);
    }

    void OnDrag(Vector2 delta)
    {
        if (scrollView == null || !enabled) return;
        mDragged = true;
        scrollView.MoveRelative(new Vector3(delta.x, delta.y, 0f));
    }

    void OnPress(bool pressed)
    {
        if (pressed || !mDragged) return;
        mDragged = false;
        if (scrollView != null) scrollView.DragFinished();
    }
}

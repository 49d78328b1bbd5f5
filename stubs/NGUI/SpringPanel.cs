// Stand-in for the NGUI toolkit: SpringPanel, eases a panel's position to a target on the frame loop,
// moving its clip offset the other way so the clip area stays put; a scroll view on it is told when
// it stops.
using UnityEngine;

public class SpringPanel : MonoBehaviour
{
    Vector3 target = Vector3.zero;
    float strength = 10f;

    UIPanel mPanel;

    void Update()
    {
        if (mPanel == null) mPanel = NGUITools.Own<UIPanel>(this);
        Vector3 before = transform.localPosition;
        Vector3 after = Vector3.Lerp(before, target, 1f - (float)System.Math.Exp(-strength * Time.deltaTime));
        bool done = (after - target).sqrMagnitude < 0.01f;
        if (done) after = target;
        transform.localPosition = after;
        Vector3 moved = after - before;
        if (mPanel != null) mPanel.clipOffset = mPanel.clipOffset - new Vector2(moved.x, moved.y);
        if (!done) return;
        enabled = false;
        UIScrollView sv = NGUITools.Own<UIScrollView>(this);
        if (sv != null && sv.onStoppedMoving != null) sv.onStoppedMoving();
    }

    public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
    {
        SpringPanel sp = go.GetComponent<SpringPanel>();
        if (sp == null) sp = go.AddComponent<SpringPanel>();
        sp.target = pos;
        sp.strength = strength;
        sp.enabled = true;
        return sp;
    }
}

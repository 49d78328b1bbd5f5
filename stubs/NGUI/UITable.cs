// Stand-in for the NGUI toolkit: UITable, lays its active children out one under the other, each as
// tall as the widgets under it; with keepWithinPanel its scroll view is then kept inside the panel.
using System.Collections.Generic;
using UnityEngine;

public class UITable : UIWidgetContainer
{
    public bool keepWithinPanel = false;

    protected bool mReposition = false;

    public bool repositionNow { set { if (value) { mReposition = true; enabled = true; } } }

    public List<Transform> GetChildList()
    {
        Transform t = transform;
        List<Transform> list = new List<Transform>();
        for (int i = 0; i < t.childCount; ++i)
            if (t.GetChild(i).gameObject.activeSelf) list.Add(t.GetChild(i));
        return list;
    }

    protected virtual void Start() { Reposition(); }

    protected virtual void Update() { if (mReposition) Reposition(); }

    // Each child's top edge sits at the bottom edge of the one before, left edges at zero.
    public virtual void Reposition()
    {
        mReposition = false;
        float y = 0f;
        foreach (Transform child in GetChildList())
        {
            Bounds b = NGUIMath.CalculateRelativeWidgetBounds(child, child);
            child.localPosition = new Vector3(-b.min.x, y - b.max.y, child.localPosition.z);
            y -= b.size.y;
        }
        UIScrollView sv = keepWithinPanel ? NGUITools.FindInParents<UIScrollView>(gameObject) : null;
        if (sv != null) sv.RestrictWithinBounds(true);
    }
}

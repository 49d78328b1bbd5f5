// Stand-in for the NGUI toolkit: UIRect, the base of widgets and panels: anchors, alpha and corners.
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
    public enum AnchorUpdate { OnEnable, OnUpdate, OnStart }

    public class AnchorPoint
    {
        public Transform target;
        public float relative = 0f;
        public int absolute = 0;
        public AnchorPoint() { }
        public AnchorPoint(float relative) { this.relative = relative; }

        public void Set(float relative, float absolute)
        {
            this.relative = relative;
            this.absolute = Mathf.FloorToInt(absolute + 0.5f);
        }
    }

    public AnchorPoint leftAnchor = new AnchorPoint();
    public AnchorPoint rightAnchor = new AnchorPoint(1f);
    public AnchorPoint bottomAnchor = new AnchorPoint();
    public AnchorPoint topAnchor = new AnchorPoint(1f);
    public AnchorUpdate updateAnchors = AnchorUpdate.OnUpdate;

    public GameObject cachedGameObject { get { return gameObject; } }
    public Transform cachedTransform { get { return transform; } }
    // The nearest widget or panel above this one.
    public UIRect parent
    {
        get
        {
            for (Transform t = transform.parent; t != null; t = t.parent)
            {
                UIRect r = NGUITools.Own<UIRect>(t.gameObject);
                if (r != null) return r;
            }
            return null;
        }
    }

    bool isAnchored { get { return leftAnchor.target != null || rightAnchor.target != null || bottomAnchor.target != null || topAnchor.target != null; } }

    public abstract float alpha { get; set; }
    public abstract Vector3[] localCorners { get; }

    // Corners in world space: the local corners through this object's transform.
    public virtual Vector3[] worldCorners
    {
        get
        {
            Vector3[] c = localCorners;
            for (int i = 0; i < 4; ++i) c[i] = transform.TransformPoint(c[i]);
            return c;
        }
    }

    public virtual void Invalidate(bool includeChildren) { }

    public virtual void SetRect(float x, float y, float width, float height) { }

    // Follows the anchors' targets: each side sits at relative x target size + absolute pixels.
    public void UpdateAnchors()
    {
        UIWidget w = this as UIWidget;
        // Only a widget is anchored here, and it takes its width and height from the first
        // anchor's target alone while its position stays. NGUI also anchors panels, and it places
        // each side against its own target's edges, so it moves the widget as well as sizing it.
        if (w == null || !isAnchored) return;
        Transform t = leftAnchor.target ?? rightAnchor.target ?? bottomAnchor.target ?? topAnchor.target;
        UIWidget tw = NGUITools.Own<UIWidget>(t.gameObject);
        float tWidth = tw != null ? tw.width : w.width, tHeight = tw != null ? tw.height : w.height;
        float left = -tWidth * 0.5f + tWidth * leftAnchor.relative + leftAnchor.absolute;
        float right = -tWidth * 0.5f + tWidth * rightAnchor.relative + rightAnchor.absolute;
        float bottom = -tHeight * 0.5f + tHeight * bottomAnchor.relative + bottomAnchor.absolute;
        float top = -tHeight * 0.5f + tHeight * topAnchor.relative + topAnchor.absolute;
        w.width = Mathf.RoundToInt(right - left);
        w.height = Mathf.RoundToInt(top - bottom);
    }

    protected virtual void OnEnable()
    {
        if (updateAnchors == AnchorUpdate.OnEnable) UpdateAnchors();
    }
}

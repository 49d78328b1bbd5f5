// Stand-in for the NGUI toolkit: UIWidget, a rectangle with colour, depth and size; nothing is drawn,
// the state is kept for the code and for UIScreen.
using UnityEngine;

public class UIWidget : UIRect
{
    public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

    public delegate void OnPostFillCallback(UIWidget widget, int bufferOffset, BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color32> cols);

    protected Color mColor = Color.white;
    protected Pivot mPivot = Pivot.Center;
    protected int mWidth = 100;
    protected int mHeight = 100;
    protected int mDepth = 0;
    protected bool mGray = false;
    protected UIPanel mPanel;

    public OnPostFillCallback onPostFill;
    public UIDrawCall drawCall;

    public Color color { get { return mColor; } set { if (mColor != value) { mColor = value; MarkAsChanged(); } } }
    public override float alpha { get { return mColor.a; } set { Color c = mColor; c.a = value; color = c; } }

    // Own alpha times the alphas of the panels above.
    internal float finalAlpha
    {
        get
        {
            float a = mColor.a;
            for (Transform t = transform; t != null; t = t.parent)
            {
                UIPanel p = NGUITools.Own<UIPanel>(t.gameObject);
                if (p != null) a *= p.alpha;
            }
            return a;
        }
    }

    // Drawn in greyscale (the project's addition to NGUI's widget), e.g. for locked items.
    public bool Gray { get { return mGray; } set { if (mGray != value) { mGray = value; MarkAsChanged(); } } }

    /// <summary>
    /// Only stores the value; NGUI's depth setter also moves the widget within its panel's draw
    /// order.
    /// </summary>
    public int depth { get { return mDepth; } set { mDepth = value; } }
    /// <summary>
    /// Only stores the value; NGUI's pivot setter also shifts the transform so the widget's corners
    /// stay where they were.
    /// </summary>
    public Pivot pivot { get { return mPivot; } set { mPivot = value; } }

    public int width { get { return mWidth; } set { SetDimensions(value, mHeight); } }
    public int height { get { return mHeight; } set { SetDimensions(mWidth, value); } }
    public Vector2 localSize { get { return new Vector2(mWidth, mHeight); } }

    protected void SetDimensions(int w, int h)
    {
        w = Mathf.Max(w, 2); h = Mathf.Max(h, 2);
        if (w == mWidth && h == mHeight) return;
        mWidth = w; mHeight = h;
        MarkAsChanged();
    }

    /// <summary>
    /// These base setters ignore the value; NGUI's base widget throws NotImplementedException from
    /// its mainTexture, material and shader setters.
    /// </summary>
    public virtual Texture mainTexture { get { Material m = material; return m != null ? m.mainTexture : null; } set { } }
    public virtual Material material { get { return null; } set { } }
    public virtual Shader shader { get { Material m = material; return m != null ? m.shader : null; } set { } }
    public virtual Vector4 border { get { return Vector4.zero; } set { } }

    public UIPanel panel { get { if (mPanel == null) mPanel = NGUITools.FindInParents<UIPanel>(gameObject); return mPanel; } }
    public bool hasBoxCollider { get { return NGUITools.Own<BoxCollider>(this) != null; } }

    // Left, bottom, right, top in local pixels, from the pivot.
    public virtual Vector4 drawingDimensions
    {
        get
        {
            Vector2 o = NGUIMath.GetPivotOffset(mPivot);
            float x0 = -o.x * mWidth, y0 = -o.y * mHeight;
            return new Vector4(x0, y0, x0 + mWidth, y0 + mHeight);
        }
    }

    public override Vector3[] localCorners
    {
        get
        {
            Vector4 d = drawingDimensions;
            return new Vector3[] { new Vector3(d.x, d.y), new Vector3(d.x, d.w), new Vector3(d.z, d.w), new Vector3(d.z, d.y) };
        }
    }

    internal Vector3 localCenter { get { Vector4 d = drawingDimensions; return new Vector3((d.x + d.z) * 0.5f, (d.y + d.w) * 0.5f); } }
    public Vector3 worldCenter { get { return transform.TransformPoint(localCenter); } }

    public override void SetRect(float x, float y, float width, float height)
    {
        Vector2 o = NGUIMath.GetPivotOffset(mPivot);
        transform.localPosition = new Vector3(x + o.x * width, y + o.y * height, transform.localPosition.z);
        SetDimensions(Mathf.RoundToInt(width), Mathf.RoundToInt(height));
    }

    // Nothing is drawn, so there is no geometry to rebuild.
    public virtual void MarkAsChanged() { }

    public void RemoveFromPanel() { mPanel = null; drawCall = null; }

    public virtual void MakePixelPerfect()
    {
        Vector3 p = transform.localPosition;
        transform.localPosition = new Vector3(Mathf.Round(p.x), Mathf.Round(p.y), Mathf.Round(p.z));
    }

    public virtual void OnFill(BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color32> cols) { }
}

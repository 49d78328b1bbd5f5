// Stand-in for the NGUI toolkit: UIBasicSprite, the base of sprites and textures: draw type and flip.
using UnityEngine;

/// <summary>
/// Keeps only draw type, flip and centre type: NGUI's fill settings (fillDirection, fillAmount,
/// invert) and its geometry filling are absent.
/// </summary>
public abstract class UIBasicSprite : UIWidget
{
    public enum Type { Simple, Sliced, Tiled, Filled, Advanced }
    public enum AdvancedType { Invisible, Sliced, Tiled }
    public enum Flip { Nothing, Horizontally, Vertically, Both }

    protected Type mType = Type.Simple;
    protected Flip mFlip = Flip.Nothing;
    public AdvancedType centerType = AdvancedType.Sliced;

    protected static Vector2[] mTempPos = new Vector2[4];
    protected static Vector2[] mTempUVs = new Vector2[4];

    public virtual Type type { get { return mType; } set { if (mType != value) { mType = value; MarkAsChanged(); } } }
    public Flip flip { get { return mFlip; } set { if (mFlip != value) { mFlip = value; MarkAsChanged(); } } }
    public virtual float pixelSize { get { return 1f; } }
}

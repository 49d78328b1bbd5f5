// Stand-in for the NGUI toolkit: UISprite, a widget showing a named sprite of an atlas.
using UnityEngine;

public class UISprite : UIBasicSprite
{
    [SerializeField] UIAtlas mAtlas;
    [SerializeField] string mSpriteName;

    public UIAtlas atlas { get { return mAtlas; } set { if (mAtlas != value) { mAtlas = value; MarkAsChanged(); } } }
    public string spriteName { get { return mSpriteName; } set { if (mSpriteName != value) { mSpriteName = value; MarkAsChanged(); } } }

    public override Material material { get { return mAtlas != null ? mAtlas.spriteMaterial : null; } set { } }

    public UISpriteData GetAtlasSprite() { return mAtlas != null && mSpriteName != null ? mAtlas.GetSprite(mSpriteName) : null; }

    /// <summary>
    /// Plain sprite size; NGUI also adds sprite padding and scales by atlas pixel size.
    /// </summary>
    public override void MakePixelPerfect()
    {
        base.MakePixelPerfect();
        UISpriteData sp = GetAtlasSprite();
        if (sp != null && (mType == Type.Simple || mType == Type.Filled)) SetDimensions(sp.width, sp.height);
    }
}

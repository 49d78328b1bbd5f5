/*
 * Draws an NGUI mask as a nine-slice grid of quads. The eight outer cells are filled in
 * BorderColor. The centre cell shows the texture's inner UVs in the widget colour, or is dropped
 * when centerType is Invisible. FocusRect and FocusUIRect turn a rectangle into border insets, so
 * the centre cell becomes a hole around that rectangle, and Guide places a clickable child widget
 * over the hole. OnFill computes the outer and inner UV rectangles, then SlicedFill emits the
 * render vertices and copies them into a MeshCollider mesh that is rebuilt on every sliced fill.
 * The file also holds scroll view and toggle group extension helpers.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Random = UnityEngine.Random;

public class UIGuideMask : UIBasicSprite
{
    /// <summary>
    /// Largest number of index arrays the shared mCache is meant to hold; GenerateCachedIndexBuffer
    /// evicts its oldest entry only once the count exceeds this value.
    /// </summary>
    private const int maxIndexBufferCache = 10;
    [HideInInspector]
    [SerializeField]
    public Mesh mMeshProto;
    /// <summary>
    /// Mesh built from the grid cells in FillColliderMesh; this component creates it, replaces it
    /// on every sliced fill and destroys it in OnDestroy.
    /// </summary>
    private Mesh mColliderMesh;
    [HideInInspector]
    [SerializeField]
    Texture mTexture;
    [SerializeField]
    [HideInInspector]
    Material mMat;

    [SerializeField]
    [HideInInspector]
    Shader mShader;

    /// <summary>
    /// Sub-rectangle of the texture in normalized 0..1 coordinates; OnFill scales it by the texture
    /// size, so the default covers the whole texture.
    /// </summary>
    [HideInInspector]
    [SerializeField]
    Rect mRect = new Rect( 0f, 0f, 1f, 1f );
    [HideInInspector]
    [SerializeField]
    Color mBorderColor = Color.black;
    /// <summary>
    /// Insets in pixels from the left, bottom, right and top edges (x, y, z, w) to the hole;
    /// SlicedFill multiplies them by pixelSize, and an all-zero value switches to a single plain
    /// quad.
    /// </summary>
    [HideInInspector]
    [SerializeField]
    Vector4 mBorder = Vector4.zero;
    /// <summary>
    /// Normalized UV rectangles recomputed in OnFill just before SlicedFill reads them; they are
    /// not saved with the object.
    /// </summary>
    [NonSerialized]
    Rect mInnerUV = new Rect();
    [NonSerialized]
    Rect mOuterUV = new Rect();

    /// <summary>
    /// Scratch lists for the collider mesh, cleared at the start of each sliced fill and copied
    /// into a new Mesh by FillColliderMesh.
    /// </summary>
    private BetterList<Vector3> colliderVects = new BetterList<Vector3>();
    private BetterList<int> colliderIdxs = new BetterList<int>();
    private BetterList<Vector2> colliderUvs = new BetterList<Vector2>();
    private BetterList<Color32> colliderColors32 = new BetterList<Color32>();

    /// <summary>
    /// Static, so it is shared by every instance; arrays are matched only by their length.
    /// </summary>
    static List<int[]> mCache = new List<int[]>( maxIndexBufferCache );

    /// <summary>
    /// Overridden with an empty body, so the base widget's enable handling does not run for this
    /// component.
    /// </summary>
    protected override void OnEnable()
    {
    }

    public void SetPosition()
    {
    }

    public override Texture mainTexture
    {
        // Prefers the directly assigned texture, then the material's main texture; returns null
        // when neither is set, which OnFill replaces with a white texture.
        get
        {
            if( mTexture != null )
                return mTexture;
            if( mMat != null )
                return mMat.mainTexture;
            return null;
        }
        set
        {
            if( mTexture != value )
            {
                if( drawCall != null && drawCall.widgetCount == 1 && mMat == null )
                {
                    // We don't want to create a material just for this widget --
                    // instead, we want to convert this widget to direct-texture mode
                    mTexture = value;
                    drawCall.mainTexture = value;
                }
                else
                {
                    // Otherwise the widget is taken off its panel and marked changed, so it is
                    // rebuilt with the new texture.
                    RemoveFromPanel( );
                    mTexture = value;
                    MarkAsChanged( );
                }
            }
        }
    }
    public override Material material
    {
        get
        {
            return mMat;
        }
        set
        {
            if( mMat != value )
            {
                RemoveFromPanel( );
                // Clearing the cached shader makes the shader getter report the new material's
                // shader, or look up the default shader again when the material is null.
                mShader = null;
                mMat = value;
                MarkAsChanged( );
            }
        }
    }
    public override Shader shader
    {
        get
        {
            if( mMat != null )
                return mMat.shader;
            // With no material, the default unlit transparent shader is looked up by name once and
            // kept in mShader.
            if( mShader == null )
                mShader = Shader.Find( "Unlit/Transparent Colored" );
            return mShader;
        }
        set
        {
            if( mShader != value )
            {
                if( drawCall != null && drawCall.widgetCount == 1 && mMat == null )
                {
                    // We don't want to create a material just for this widget --
                    // instead, we want to convert this widget to shader-only mode
                    mShader = value;
                    drawCall.shader = value;
                }
                else
                {
                    RemoveFromPanel( );
                    mShader = value;
                    // Assigning a shader drops any material, because the getter would otherwise
                    // keep returning the material's shader.
                    mMat = null;
                    MarkAsChanged( );
                }
            }
        }
    }
    public Color BorderColor
    {
        get
        {
            return mBorderColor;
        }
        set
        {
            // set the current color
            mBorderColor = value;
            // Both BorderColor and border mark the widget changed and invalidate it on every
            // assignment, even when the value is equal, so each set causes a rebuild.
            MarkAsChanged( );
            Invalidate( false );
        }
    }
    public override Vector4 border
    {
        get
        {
            return mBorder;
        }
        set
        {
            mBorder = value;
            MarkAsChanged( );
            Invalidate( false );
        }
    }

    public override void SetRect( float x, float y, float width, float height )
    {
        base.SetRect( x, y, width, height );
    }


    public override void OnFill( BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color32> cols )
    {
        Texture tex = mainTexture;
        if( tex == null )
            tex = Texture2D.whiteTexture;
        // Converts the normalized mRect into texel units; for example, a 256x128 texture with
        // mRect (0,0,1,1) gives (0,0,256,128).
        Rect content1 = new Rect( mRect.x * tex.width, mRect.y * tex.height, (tex.width * mRect.width ), tex.height * mRect.height );
        Rect rrr = content1;
        // The inner rectangle is the outer one shrunk by FocusRectPrivate's insets, read as
        // texels. With insets (10,20,30,40), the example becomes xMin 10, yMin 20, xMax 226, yMax
        // 88.
        Vector4 vector4 = FocusRectPrivate();
        rrr.xMin += vector4.x;
        rrr.yMin += vector4.y;
        rrr.xMax -= vector4.z;
        rrr.yMax -= vector4.w;
        // Dividing by the texture size maps both rectangles back to 0..1 UVs, so the inner example
        // becomes about (0.039, 0.156) to (0.883, 0.688).
        float num1 = 1f / tex.width;
        float num2 = 1f / tex.height;
        content1.xMin *= num1;
        content1.xMax *= num1;
        content1.yMin *= num2;
        content1.yMax *= num2;
        rrr.xMin *= num1;
        rrr.xMax *= num1;
        rrr.yMin *= num2;
        rrr.yMax *= num2;

        // Vertex count before this widget's geometry is added; onPostFill receives it to find
        // where this widget's vertices start.
        int size = verts.size;

        // These must be set before SlicedFill runs, because it reads them for its UV stops.
        mOuterUV = content1;
        mInnerUV = rrr;
        SlicedFill( verts, uvs, cols );
        if( onPostFill != null )
            onPostFill( this, size, verts, uvs, cols );
    }
    /// <summary>
    /// Outer UV corners as (x0, y0, x1, y1), with the x pair, the y pair or both swapped to mirror
    /// the image for the matching flip mode.
    /// </summary>
    private Vector4 drawingUVs
    {
        get
        {
            switch( mFlip )
            {
                case Flip.Horizontally:
                    return new Vector4( mOuterUV.xMax, mOuterUV.yMin, mOuterUV.xMin, mOuterUV.yMax );

                case Flip.Vertically:
                    return new Vector4( mOuterUV.xMin, mOuterUV.yMax, mOuterUV.xMax, mOuterUV.yMin );

                case Flip.Both:
                    return new Vector4( mOuterUV.xMax, mOuterUV.yMax, mOuterUV.xMin, mOuterUV.yMin );

                default:
                    return new Vector4( mOuterUV.xMin, mOuterUV.yMin, mOuterUV.xMax, mOuterUV.yMax );
            }
        }
    }

    /// <summary>
    /// Rebuilds the collider mesh from the scratch lists. The previous mesh is destroyed first, so
    /// each fill leaves exactly one mesh, and the result goes to the MeshCollider on the same
    /// object, which must be present.
    /// </summary>
    void FillColliderMesh()
    {
        if( mColliderMesh != null )
        {
            Destroy( mColliderMesh );
        }
        mColliderMesh = new Mesh();
        mColliderMesh.vertices = colliderVects.ToArray();
        mColliderMesh.uv = colliderUvs.ToArray();
        mColliderMesh.colors32 = colliderColors32.ToArray();
        mColliderMesh.triangles = colliderIdxs.ToArray();
        mColliderMesh.Optimize();
        mColliderMesh.RecalculateNormals();
        mColliderMesh.RecalculateBounds();

        // Sets the inertia tensor of the Rigidbody on this object, when there is one.
        Rigidbody rigd = GetComponent<Rigidbody>();
        if( rigd != null )
            rigd.inertiaTensor = Vector3.one;
        MeshCollider mc = GetComponent<MeshCollider>();
        mc.sharedMesh = mColliderMesh;
    }

    void OnDestroy()
    {
        if( mColliderMesh != null )
        {
            Destroy( mColliderMesh );
        }
    }

    private void ClearTmpMeshInfo()
    {
        colliderVects.Clear();
        colliderIdxs.Clear();
        colliderUvs.Clear();
        colliderColors32.Clear();
    }

    /// <summary>
    /// Used when every border inset is zero. It draws one quad spanning the drawing area with the
    /// flipped outer UVs, tinted entirely in BorderColor. It writes no collider data, so the
    /// collider mesh from the last sliced fill stays as it was.
    /// </summary>
    private void SimpleFill( BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color32> cols )
    {
        Vector4 drawingDimensions = this.drawingDimensions;
        Vector4 drawingUVs = this.drawingUVs;
        // Corners go (min,min), (min,max), (max,max), (max,min), and the UV and colour entries
        // below follow the same order.
        verts.Add( new Vector3( drawingDimensions.x, drawingDimensions.y ) );
        verts.Add( new Vector3( drawingDimensions.x, drawingDimensions.w ) );
        verts.Add( new Vector3( drawingDimensions.z, drawingDimensions.w ) );
        verts.Add( new Vector3( drawingDimensions.z, drawingDimensions.y ) );
        uvs.Add( new Vector2( drawingUVs.x, drawingUVs.y ) );
        uvs.Add( new Vector2( drawingUVs.x, drawingUVs.w ) );
        uvs.Add( new Vector2( drawingUVs.z, drawingUVs.w ) );
        uvs.Add( new Vector2( drawingUVs.z, drawingUVs.y ) );

        cols.Add( BorderColor );
        cols.Add( BorderColor );
        cols.Add( BorderColor );
        cols.Add( BorderColor );
    }


    void SlicedFill( BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color32> cols )
    {
        // Insets are scaled by pixelSize before use; when all four are zero there is no hole to
        // cut, so a single quad is drawn instead.
        Vector4 vector4 = border*pixelSize;
        if( vector4.x == 0f && vector4.y == 0f && vector4.z == 0f && vector4.w == 0f )
        {
            SimpleFill( verts, uvs, cols);
            return;
        }

        Color32 baseCol = color;
        // mTempPos holds four stops per axis: the outer min, the min plus the near inset, the max
        // minus the far inset, and the outer max. Example with no flip: drawing area
        // (-100,-50,100,50) and border (20,10,30,5) give x stops -100, -80, 70, 100 and y stops
        // -50, -40, 45, 50.
        Vector4 vector2 = drawingDimensions;
        mTempPos[0].x = vector2.x;
        mTempPos[0].y = vector2.y;
        mTempPos[3].x = vector2.z;
        mTempPos[3].y = vector2.w;
        // When flipped horizontally, the right inset is measured from the left edge and the UV
        // stops run from max to min, so the image and its hole mirror together.
        if( mFlip == Flip.Horizontally || mFlip == Flip.Both )
        {
            mTempPos[1].x = mTempPos[0].x + vector4.z;
            mTempPos[2].x = mTempPos[3].x - vector4.x;
            mTempUVs[3].x = mOuterUV.xMin;
            mTempUVs[2].x = mInnerUV.xMin;
            mTempUVs[1].x = mInnerUV.xMax;
            mTempUVs[0].x = mOuterUV.xMax;
        }
        else
        {
            mTempPos[1].x = mTempPos[0].x + vector4.x;
            mTempPos[2].x = mTempPos[3].x - vector4.z;
            mTempUVs[0].x = mOuterUV.xMin;
            mTempUVs[1].x = mInnerUV.xMin;
            mTempUVs[2].x = mInnerUV.xMax;
            mTempUVs[3].x = mOuterUV.xMax;
        }

        // The same swap applies vertically: the top inset is used at the bottom and the UV stops
        // are reversed.
        if( mFlip == Flip.Vertically || mFlip == Flip.Both )
        {
            mTempPos[1].y = mTempPos[0].y + vector4.w;
            mTempPos[2].y = mTempPos[3].y - vector4.y;
            mTempUVs[3].y = mOuterUV.yMin;
            mTempUVs[2].y = mInnerUV.yMin;
            mTempUVs[1].y = mInnerUV.yMax;
            mTempUVs[0].y = mOuterUV.yMax;
        }
        else
        {
            mTempPos[1].y = mTempPos[0].y + vector4.y;
            mTempPos[2].y = mTempPos[3].y - vector4.w;
            mTempUVs[0].y = mOuterUV.yMin;
            mTempUVs[1].y = mInnerUV.yMin;
            mTempUVs[2].y = mInnerUV.yMax;
            mTempUVs[3].y = mOuterUV.yMax;
        }
        // The collider lists are cleared here because the loop that follows fills them before
        // FillColliderMesh reads them.
        ClearTmpMeshInfo();    
            // Walks the 3x3 grid. col picks the x interval mTempPos[col]..mTempPos[col+1] and row
            // picks the y interval, and each cell becomes one quad in the same corner order as
            // SimpleFill.
            for( int col = 0; col < 3; ++col )
            {
                int ySize = col + 1;
                for( int row = 0; row < 3; ++row )
                {
                    // With an invisible centre, the middle cell emits neither render nor collider
                    // data, which leaves a real hole in the mesh.
                    if( centerType == AdvancedType.Invisible && col == 1 && row == 1 )
                    continue;
                    int xSize = row + 1;
                    verts.Add( new Vector3( mTempPos[col].x, mTempPos[row].y ) );
                    verts.Add( new Vector3( mTempPos[col].x, mTempPos[xSize].y ) );
                    verts.Add( new Vector3( mTempPos[ySize].x, mTempPos[xSize].y ) );
                    verts.Add( new Vector3( mTempPos[ySize].x, mTempPos[row].y ) );
                    // Every emitted cell is copied into the collider vertices, the centre
                    // included, so the collider vertex numbering stays in step with the render
                    // vertices.
                    colliderVects.Add( new Vector3( mTempPos[col].x, mTempPos[row].y ) );
                    colliderVects.Add( new Vector3( mTempPos[col].x, mTempPos[xSize].y ) );
                    colliderVects.Add( new Vector3( mTempPos[ySize].x, mTempPos[xSize].y ) );
                    colliderVects.Add( new Vector3( mTempPos[ySize].x, mTempPos[row].y ) );             

                    // The centre cell keeps its inner texture UVs and the widget colour but gets
                    // no collider triangles, so the collider covers only the eight border cells
                    // and raycasts against it miss the hole.
                    if( col == 1 && row == 1 )
                    {
                        uvs.Add( new Vector2( mTempUVs[col].x, mTempUVs[row].y ) );
                        uvs.Add( new Vector2( mTempUVs[col].x, mTempUVs[xSize].y ) );
                        uvs.Add( new Vector2( mTempUVs[ySize].x, mTempUVs[xSize].y ) );
                        uvs.Add( new Vector2( mTempUVs[ySize].x, mTempUVs[row].y ) );
                        colliderUvs.Add( new Vector2( mTempUVs[col].x, mTempUVs[row].y ) );
                        colliderUvs.Add( new Vector2( mTempUVs[col].x, mTempUVs[xSize].y ) );
                        colliderUvs.Add( new Vector2( mTempUVs[ySize].x, mTempUVs[xSize].y ) );
                        colliderUvs.Add( new Vector2( mTempUVs[ySize].x, mTempUVs[row].y ) );
                        cols.Add( baseCol );
                        cols.Add( baseCol );
                        cols.Add( baseCol );
                        cols.Add( baseCol );
                        colliderColors32.Add( baseCol );
                        colliderColors32.Add( baseCol );
                        colliderColors32.Add( baseCol );
                        colliderColors32.Add( baseCol );
                    }
                    else
                    {
                        // The two triangles (0,1,2) and (0,2,3) of this cell are indexed from the
                        // render list's size. This relies on verts being empty on entry, so that
                        // the render and collider numberings coincide.
                        int startIndex = verts.size-4;
                    
                        colliderIdxs.Add(startIndex);
                        colliderIdxs.Add(startIndex+1);
                        colliderIdxs.Add(startIndex+2);
                        colliderIdxs.Add(startIndex);
                        colliderIdxs.Add(startIndex+2);
                        colliderIdxs.Add(startIndex+3);

                        // Border cells use one fixed UV at all four corners, so the texture
                        // contributes a single flat value tinted by BorderColor; the collider copy
                        // keeps the real UVs.
                        Vector2 vector23 = new Vector2(1f,0.5f);
                        uvs.Add( vector23 );
                        uvs.Add( vector23 );
                        uvs.Add( vector23 );
                        uvs.Add( vector23 );
                        colliderUvs.Add( new Vector2( mTempUVs[col].x, mTempUVs[row].y ) );
                        colliderUvs.Add( new Vector2( mTempUVs[col].x, mTempUVs[xSize].y ) );
                        colliderUvs.Add( new Vector2( mTempUVs[ySize].x, mTempUVs[xSize].y ) );
                        colliderUvs.Add( new Vector2( mTempUVs[ySize].x, mTempUVs[row].y ) );

                        cols.Add( BorderColor );    
                        cols.Add( BorderColor );
                        cols.Add( BorderColor );
                        cols.Add( BorderColor );
                        colliderColors32.Add( baseCol );
                        colliderColors32.Add( baseCol );
                        colliderColors32.Add( baseCol );
                        colliderColors32.Add( baseCol );
                    }
                }
            }
        
        // Runs after the loop, so the collider mesh is built from this fill's complete lists.
        FillColliderMesh();
    }

    /// <summary>
    /// Returns a quad index array of the requested length, reusing any cached array of that length
    /// without checking vertexCount. New arrays hold two triangles per four vertices, (i, i+1, i+2)
    /// and (i+2, i+3, i). indexCount must be at least vertexCount / 4 * 6; for example, 8 vertices
    /// need 12 indices.
    /// </summary>
    int[] GenerateCachedIndexBuffer( int vertexCount, int indexCount )
    {
        for( int i = 0, imax = mCache.Count; i < imax; ++i )
        {
            int[] ids = mCache[i];
            if( ids != null && ids.Length == indexCount )
                return ids;
        }
        int[] arrIds = new int[indexCount];
        int index = 0;

        for( int i = 0; i < vertexCount; i += 4 )
        {
            arrIds[index++] = i;
            arrIds[index++] = i + 1;
            arrIds[index++] = i + 2;
            arrIds[index++] = i + 2;
            arrIds[index++] = i + 3;
            arrIds[index++] = i;
        }
        // Drops the oldest array when more than the limit are stored, then appends the new one.
        if( mCache.Count > maxIndexBufferCache )
            mCache.RemoveAt( 0 );
        mCache.Add( arrIds );
        return arrIds;
    }
    /// <summary>
    /// Projects the target widget's bottom-left and top-right world corners through the UI camera,
    /// found by its hierarchy path, into this widget's parent pixel space, then turns them into
    /// border insets. Returns without changes when the camera object or its Camera component is
    /// missing.
    /// </summary>
    public void FocusUIRect( UIRect uRect )
    {
        
        GameObject guiCam = UnityEngine.GameObject.Find( "UI Root/Camera0" );
        if( null == guiCam )
        {
            return;
        }
        Camera cam = guiCam.GetComponent<Camera>();
        if( null == cam )
        {
            return;
        }
        UIRect aRect = uRect;
        Vector2 min = NGUIMath.ScreenToParentPixels( cam.WorldToScreenPoint( aRect.worldCorners[0] ), transform );
        Vector2 max = NGUIMath.ScreenToParentPixels( cam.WorldToScreenPoint( aRect.worldCorners[2] ), transform );

        // Each inset is the distance from an edge at plus or minus width/2 or height/2 to the
        // focus rectangle. Example: width 800, height 600 and corners (-100,-50) and (100,50) give
        // border (300, 250, 300, 250).
        border = new Vector4( this.width * 0.5f + min.x, this.height * 0.5f + min.y
            , this.width * 0.5f - max.x, this.height * 0.5f - max.y );
    }

    /// <summary>
    /// Same inset calculation as FocusUIRect, starting from a rectangle already given in screen
    /// pixels.
    /// </summary>
    public void FocusRect( Rect screenRect )
    {
        Vector2 min = NGUIMath.ScreenToParentPixels( screenRect.min, transform );
        Vector2 max = NGUIMath.ScreenToParentPixels( screenRect.max, transform );
        border = new Vector4( this.width * 0.5f + min.x, this.height * 0.5f + min.y
                , this.width * 0.5f - max.x, this.height * 0.5f - max.y );
    }

    /// <summary>
    /// Converts the screen origin to parent pixels for both corners. For the converted point p,
    /// this gives insets width/2 + p.x, height/2 + p.y, width/2 - p.x and height/2 - p.y, which
    /// OnFill uses to shrink the inner UV rectangle.
    /// </summary>
    private Vector4 FocusRectPrivate()
    {
        Vector2 min = NGUIMath.ScreenToParentPixels( Vector2.zero, transform );
        Vector2 max = NGUIMath.ScreenToParentPixels( Vector2.zero, transform );
        return new Vector4( this.width*0.5f + min.x, this.height*0.5f + min.y
                , this.width*0.5f - max.x, this.height*0.5f - max.y );
    }
    /// <summary>
    /// Adds a child widget one depth above the mask, sized and anchored to cover the hole, and
    /// gives it a collider whose click runs onTrigger when one is supplied. Each call adds another
    /// such child.
    /// </summary>
    public void Guide( Action onTrigger = null )
    {
        UIWidget mask = NGUITools.AddWidget<UIWidget>( gameObject, depth+1);
        mask.width = (int)(width - border.x - border.z);
        mask.height = (int)(height - border.y - border.w);
        mask.transform.localPosition = Vector3.zero;
        mask.leftAnchor.target = this.gameObject.transform;
        // Anchor offsets are the insets rounded up, negated on the right and top so they pull
        // inward; for example, border (300.2, 250, 300, 250) gives left 301 and right -300.
        mask.leftAnchor.absolute = Mathf.CeilToInt(border.x);
        mask.rightAnchor.target = this.gameObject.transform;
        mask.rightAnchor.absolute = -Mathf.CeilToInt(border.z);
        mask.bottomAnchor.target = this.gameObject.transform;
        mask.bottomAnchor.absolute = Mathf.CeilToInt(border.y);
        mask.topAnchor.target = this.gameObject.transform;
        mask.topAnchor.absolute = -Mathf.CeilToInt(border.w);
        // Anchors are resolved when the child is enabled rather than every frame, so a later
        // change to border is not picked up until it is enabled again.
        mask.updateAnchors = UIRect.AnchorUpdate.OnEnable;
        NGUITools.AddWidgetCollider(mask.gameObject);
        UIEventListener.Get(mask.gameObject).onClick = (btn) =>
        {
            if( onTrigger != null )
                onTrigger( );
        };
    }
}

public static class UIScrollView_Ext
{
    /// <summary>
    /// Springs the scroll view toward children that stick out past its right edge (right true) or
    /// left edge. Corners 2 and 1 are the top-right and top-left in NGUI's corner order. The
    /// largest corner-to-corner distance among the sticking-out children sets the move, capped at
    /// the panel's view width.
    /// </summary>
    public static void Flip( this UIScrollView scroll, bool right, UIGrid grid )
    {
        float wid = scroll.GetComponent<UIPanel>().GetViewSize().x;
        bool illegal = false;
        float dis = 0;

        int corner = right ? 2 : 1;
        foreach( Transform child in grid.GetChildList() )
        {
            if( (right && child.GetComponent<UIWidget>().worldCorners[corner].x > scroll.GetComponent<UIPanel>().worldCorners[corner].x) || (!right && child.GetComponent<UIWidget>().worldCorners[corner].x < scroll.GetComponent<UIPanel>().worldCorners[corner].x) )
            {
                illegal = true;
                // The distance is measured in the scroll view's local space as a full 3D distance,
                // so any vertical offset between the two corners adds to it.
                dis = Mathf.Max( Vector3.Distance( scroll.GetComponent<UIPanel>().localCorners[corner], scroll.transform.InverseTransformPoint( child.GetComponent<UIWidget>().worldCorners[corner] ) ), dis );
            }
        }
        if( illegal )
        {
            // Bringing right-side content into view shifts the panel left, and left-side content
            // shifts it right; 8 is the spring strength.
            SpringPanel.Begin( scroll.gameObject, scroll.gameObject.transform.localPosition + (right ? Vector3.left : Vector3.right) * Mathf.Min( wid, dis ), 8f );
        }
        illegal = false;
    }

    /// <summary>
    /// Springs the panel by the offset that brings tabTemp's bounds, measured in the panel's space,
    /// inside its clip area. Horizontal and vertical scroll views keep only their own axis; other
    /// movement modes keep the full offset.
    /// </summary>
    public static void Constrain(this UIScrollView scroll, Transform tabTemp)
    {
        UIPanel pnl = scroll.panel;
        Bounds b = NGUIMath.CalculateRelativeWidgetBounds(pnl.transform, tabTemp);
        Vector3 vector = b.min;
        Vector3 vector2 = b.max;
        Vector3 vector3 = pnl.CalculateConstrainOffset(vector, vector2);
        if (scroll.movement == UIScrollView.Movement.Horizontal)
        {
            vector3 = Vector3.Scale(vector3, Vector3.right);
        }
        else if (scroll.movement == UIScrollView.Movement.Vertical)
        {
            vector3 = Vector3.Scale(vector3, Vector3.up);
        }
        SpringPanel.Begin(pnl.gameObject, pnl.transform.localPosition + vector3, 8f);
    }

    /// <summary>
    /// Same as the scroll view overload, without the axis filter.
    /// </summary>
    public static void Constrain( this UIPanel pnl, Transform tabTemp )
    {
        
        Bounds b = NGUIMath.CalculateRelativeWidgetBounds( pnl.transform, tabTemp );
        Vector3 vector = b.min;
        Vector3 vector2 = b.max;
        Vector3 vector3 = pnl.CalculateConstrainOffset( vector, vector2 );
        SpringPanel.Begin( pnl.gameObject, pnl.transform.localPosition + vector3, 8f );
    }
}

public static class UIToggleExt
{
    /// <summary>
    /// Returns one more than the highest group number among all registered toggles; because the
    /// search starts at 0, negative groups or an empty list still yield 1.
    /// </summary>
    public static int GetIdelGroup(this UIToggle toggle)
    {
        int maxGroup = 0;
        for (int i = 0,imax = UIToggle.list.size; i < imax; i++)
        {
            if (UIToggle.list[i].group > maxGroup)
            {
                maxGroup = UIToggle.list[i].group;
            }
        }
        return maxGroup + 1;
    }

    /// <summary>
    /// int.MinValue in handle means no group has been assigned yet. The first call allocates a
    /// fresh group and stores it in handle, and later calls with the same variable put their
    /// toggles in that group. Example: with highest existing group 3, handle becomes 4 and every
    /// toggle passed with it joins group 4.
    /// </summary>
    public static void GetIdelGroup( this UIToggle toggle, ref int handle )
    {
        if( handle == int.MinValue )
        {
            int maxGroup = 0;
            for( int i = 0, imax = UIToggle.list.size; i < imax; i++ )
            {
                if( UIToggle.list[i].group > maxGroup )
                {
                    maxGroup = UIToggle.list[i].group;
                }
            }
            int newGroup = maxGroup+1;
            handle = newGroup;
        }

        toggle.group = handle;
    }
}

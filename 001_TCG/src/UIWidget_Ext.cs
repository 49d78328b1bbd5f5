using UnityEngine;

/// <summary>
/// UITexture 扩展：颜色图和单独的透明通道图一起设置（配合 NGUI_SHADER_COLOR_ALPHA_SPLIT）。
/// </summary>
public static class UIWidget_Ext
{
    /// <summary>
    /// The widget gets its own material made from its shader, with the colour texture as
    /// _MainTex and the alpha texture as _AlphaTex, so widgets sharing the shader keep their own
    /// pictures. Without a shader only the colour texture is set.
    /// </summary>
    public static void SetMainTexture(this UITexture tex, Texture mainTex, Texture alphaTex)
    {
        if (tex == null)
            return;

        tex.mainTexture = mainTex;
        if (tex.shader == null)
            return;

        Material mat = new Material(tex.shader);
        mat.SetTexture("_MainTex", mainTex);
        mat.SetTexture("_AlphaTex", alphaTex);
        tex.material = mat;
    }
}

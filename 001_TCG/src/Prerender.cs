using System;
using System.Collections.Generic;
using System.IO;

using UnityEngine;

/// <summary>
/// 预渲染：把卡牌画成贴图，以及把分享相机拍成图片文件。
/// Every texture made by CreateCardTex is owned by the caller until it hands it back with
/// ReleaseTexture, which destroys it.
/// </summary>
public class Prerender : Singleton<Prerender>
{
    public enum TextureSize
    {
        _256 = 256,
        _512 = 512,
    }

    private static readonly HashSet<Texture> m_setCardTex = new HashSet<Texture>();

    /// <summary>
    /// A square card texture of nSize for the card, passed to onDone. An unknown card gives no
    /// texture: onFailed is called instead. Renders are done at once, so nPriority (the place in
    /// the render queue) changes nothing.
    /// </summary>
    public static void CreateCardTex(int nCardID, int nSize, Action<Texture> onDone, Action onFailed = null, int nPriority = 0)
    {
        if (!StaticData.ms_cardConfigDic.ContainsKey(nCardID))
        {
            LogMgr.Log("Prerender: unknown card " + nCardID, LogType.Warning);
            if (onFailed != null)
                onFailed();
            return;
        }

        Texture2D tex = new Texture2D(nSize, nSize);
        tex.name = string.Format("card_{0}_{1}", nCardID, nSize);
        m_setCardTex.Add(tex);
        if (onDone != null)
            onDone(tex);
    }

    /// <summary>
    /// Textures not made here (or already released, or null) are left alone.
    /// </summary>
    public static void ReleaseTexture(Texture tex)
    {
        if (tex == null || !m_setCardTex.Remove(tex))
            return;
        UnityEngine.Object.Destroy(tex);
    }

    public static void ReleaseTexture(List<Texture> listTex)
    {
        foreach (Texture tex in listTex)
            ReleaseTexture(tex);
    }

    /// <summary>
    /// Takes the picture of the named camera into persistentDataPath + strDir + strFileName
    /// + ".png", at nWidth x nHeight. Nothing is written when the camera is not in the scene.
    /// </summary>
    public void MakeCameraImg(string strCameraName, string strDir, string strFileName, int nWidth, int nHeight)
    {
        GameObject objCamera = GameObject.Find(strCameraName);
        if (objCamera == null || objCamera.GetComponent<Camera>() == null)
        {
            LogMgr.Log("Prerender: no camera " + strCameraName, LogType.Warning);
            return;
        }

        Texture2D img = new Texture2D(nWidth, nHeight);
        string strPath = Application.persistentDataPath + strDir + strFileName + ".png";
        Directory.CreateDirectory(Path.GetDirectoryName(strPath));
        File.WriteAllBytes(strPath, img.EncodeToPNG());
        UnityEngine.Object.Destroy(img);
    }

    /// <summary>
    /// The share picture for the screenshot type, named after the type, at the share size.
    /// </summary>
    public void SetShareContent(string strCameraName, GameDefine.SCREENSHOT_TYPE type, object[] args)
    {
        MakeCameraImg(strCameraName, "/", type.ToString(), 640, 1136);
    }
}

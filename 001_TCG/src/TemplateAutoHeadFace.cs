/*
 * Repositions a hero portrait and its face overlay from layout prefabs chosen per hero. Rebind
 * looks the hero up in StaticData.ms_heroDic and copies the local position, rotation, scale and
 * UITexture border of the prefab named by strBody_Area onto m_GirlIcon. It then copies the
 * transform of the strFace_Area prefab onto m_Face. The path fields, when set, replace the default
 * prefab folders. HeroAutoHeadFace maps face numbers 1 to 10 to the hero's face icon names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class TemplateAutoHeadFace : TemplateBase
{
	private const string IconPath = "Prefab/StoryBigArea/IconArea";
	private const string FacePath = "Prefab/StoryBigArea/FaceArea";
    public enum HeadIconType
    {
        Head,
        FullBody,
    }
	
    public UITexture m_GirlIcon;
    public UITexture m_Face;
    public HeadIconType Headtype = HeadIconType.Head;
    public string m_IconPath;
    public string m_FacePath;
    
    public class HeroAutoHeadFace
    {       
    	//脸、圈索引对应路径
    	public List<string> faceId2Name = new List<string>();
    	
    	/// <summary>
    	/// Ten empty entries are added first so the indexed writes below have slots to replace.
    	/// </summary>
    	public HeroAutoHeadFace(HeroInfo info)
    	{
			for (int i = 0; i < 10; ++i)
			{
				faceId2Name.Add(string.Empty);
			}
			faceId2Name[0] = info.strFaceIcon1;
			faceId2Name[1] = info.strFaceIcon2;
			faceId2Name[2] = info.strFaceIcon3;
			faceId2Name[3] = info.strFaceIcon4;
			faceId2Name[4] = info.strFaceIcon5;
			faceId2Name[5] = info.strFaceIcon6;
			faceId2Name[6] = info.strFaceIcon7;
			faceId2Name[7] = info.strFaceIcon8;
			faceId2Name[8] = info.strFaceIcon9;
			faceId2Name[9] = info.strFaceIcon10;
    	}
    	
    	/// <summary>
    	/// Face numbers are 1-based: id 1 gives strFaceIcon1 and id 10 gives strFaceIcon10, while 0
    	/// or 11 give an empty string.
    	/// </summary>
    	public string GetFaceName(int id)
    	{
    		if(id < 1 || id > faceId2Name.Count)
    		{
    			return string.Empty;
    		}
    		
    		return faceId2Name[id-1];
    	}
    }
    
    // Ctor
    public TemplateAutoHeadFace() : base(UIDefine.UI_DEPTH.TEMPLATE) 
    {
    }

    public void Rebind(int nHeroID)
    {
        // Nothing happens unless m_GirlIcon exists and already has a texture; only its layout
        // changes here, never the texture itself.
        bool hasIcon = m_GirlIcon != null && m_GirlIcon.mainTexture != null;
        bool hasFace = m_Face != null;
        if (hasIcon)
        {
            HeroInfo info = null;
            StaticData.ms_heroDic.TryGetValue(nHeroID, out info);
            if (info == null)
            {
                LogMgr.wf("Rebind failed, heroInfo has not found, heroID = " + nHeroID);
                return;
            }

            GameObject icon = null;
            // Head and FullBody both load the strBody_Area prefab from the same folder.
            if (Headtype == HeadIconType.Head)
            {
                icon = Singleton<GameDataManager>.Instance.LoadObject<GameObject>((string.IsNullOrEmpty(m_IconPath) ? IconPath : m_IconPath) + "/" + info.strBody_Area);
            }
            else if (Headtype == HeadIconType.FullBody)
            {
                icon = Singleton<GameDataManager>.Instance.LoadObject<GameObject>((string.IsNullOrEmpty(m_IconPath) ? IconPath : m_IconPath) + "/" + info.strBody_Area);
            }
            UAssert.Assert(icon != null, "头像配置不存在。");
            UITexture iconTemplate = icon.GetComponent<UITexture>();
            // The loaded prefab serves only as a layout source: its transform values are copied,
            // and it is not added to the scene.
            m_GirlIcon.transform.localPosition = icon.transform.localPosition;
            m_GirlIcon.transform.localRotation = icon.transform.localRotation;
            m_GirlIcon.transform.localScale = icon.transform.localScale;
            m_GirlIcon.border = iconTemplate.border;
            
            if (hasFace)
            {
                GameObject face = null;
                // Uses m_FacePath when set, otherwise the default FacePath folder.
                face = Singleton<GameDataManager>.Instance.LoadObject<GameObject>((string.IsNullOrEmpty(m_FacePath) ? FacePath : m_FacePath) + "/" + info.strFace_Area);
                if (hasFace)
                {
                    m_Face.transform.localPosition = face.transform.localPosition;
                    m_Face.transform.localRotation = face.transform.localRotation;
                    m_Face.transform.localScale = face.transform.localScale;
                }
            }
        }
    }
}

/*
 * Shows a help popup. Create loads the prefab, instantiates it, reuses or adds this component and
 * stores the detail text. Once started, OnSafeStart writes that text and a title message into
 * labels, and destroys the popup when the background is clicked. Child widgets are looked up by
 * path on first access and kept in a name-keyed cache of weak references, so a lookup is repeated
 * only after the cached target has been collected.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using TCG;

[BindInterfaceAttribute(typeof(ITemplateArrayCardHelpInfo))]
public class TemplateArrayCardHelpInfo : TemplateBase
{
    private const string m_DetailInfo_PATH = @"Center/DetailInfo";
    private const string m_Background_PATH = @"Background";
    private const string PrefabPath = @"Prefab/UI/TemplateUI/ArrayCard/TemplateArrayCardHelpInfo";

    private string detailInfo;

    private Dictionary<string, WeakReference> _componentCache = new Dictionary<string, WeakReference>();
    public TemplateArrayCardHelpInfo() : base (UIDefine.UI_DEPTH.TEMPLATE)
    {

    }
    public virtual Dictionary<string, WeakReference> componentCache
    {
        get {
            return _componentCache;
        }
    }

    public virtual UILabel m_DetailInfo
    {
        get {
            return searchComponent<UILabel>("m_DetailInfo", m_DetailInfo_PATH);
        }
    }

    public virtual UISprite m_Background
    {
        get {
            return searchComponent<UISprite>("m_Background", m_Background_PATH);
        }
    }
	
	
    private T searchComponent<T>(string name, string path) where T : Component
    {
		UnityEngine.Object ret = null;
		WeakReference reference;
		componentCache.TryGetValue(name, out reference);
		// A missing entry or a collected target both lead to a fresh FindChild lookup, which
		// overwrites the cache entry under the same name.
		if (object.Equals(null, reference) || object.Equals(null, reference.Target)) {
		    ret = transform.FindChild(path).GetComponent<T>();
		    reference = new WeakReference(ret);
			componentCache[name] = reference;
		}
		else {
		    ret = (T)reference.Target;
		}
        return (T)ret;
    }

    private GameObject searchComponent(string name, string path)
    {
		UnityEngine.Object ret = null;
		WeakReference reference;
		componentCache.TryGetValue(name, out reference);
		if (object.Equals(null, reference) || object.Equals(null, reference.Target)) {
		    ret = transform.FindChild(path).gameObject;
		    reference = new WeakReference(ret);
			componentCache[name] = reference;
		}
		else {
		    ret = (GameObject)reference.Target;
		}
        return (GameObject)ret;
    }

    private void RespondData_DetailInfo(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
    {
        RespondData<UILabel>(m_DetailInfo_PATH, interestDataMdl, interestDataField, responder);
    }
    private void RespondData_Background(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UISprite> responder)
    {
        RespondData<UISprite>(m_Background_PATH, interestDataMdl, interestDataField, responder);
    }

    public static TemplateArrayCardHelpInfo Create(string detailInfo)
    {
        GameObject loadObj = GameDataManager.Instance.LoadObject<GameObject>(PrefabPath);
        GameObject obj = Instantiate(loadObj) as GameObject;
        // Reuses the component if the prefab already carries one, otherwise adds it.
        TemplateArrayCardHelpInfo ret = obj.GetComponent<TemplateArrayCardHelpInfo>() ?? obj.AddComponent<TemplateArrayCardHelpInfo>();
        // The text is only stored here and is applied later in OnSafeStart, so it must be set
        // before the object starts.
        ret.detailInfo = detailInfo;
        
        return ret;
    }

    protected override void OnSafeStart()
    {
        m_DetailInfo.text = detailInfo;
        MGUtility.GetCompt<UILabel>(this.gameObject, "Center/Title").text = MessageManager.Instance.GetMessageInfo(4218);
        RespondButtonClick(m_Background.gameObject, (go) => {
            // Destroys the whole popup object, not just the background, as soon as it is clicked.
            DestroyImmediate(this.gameObject);
        });
    }
    
}

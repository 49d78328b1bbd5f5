/*
 * Builds one shop tab. Create instantiates the tab prefab, resets its local position and scale,
 * and gives both the active and the inactive background the sprite "TabBg" followed by subtype. It
 * can also switch on the red point. Children are found by transform path and held in a
 * weak-reference cache keyed by property name. goodsType is a plain stored value, and UpdateAnchor
 * refreshes the anchors of the backgrounds and labels.
 */
using System;
using System.Security.Cryptography;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using LZ4;
using UniRx;

using TCG;



[BindInterface(typeof(ITemplateShopTab))]
public class TemplateShopTab : TemplateBase
{
    private const string m_ValidBlock_PATH = "ValidBlock";
    private const string m_ActiveBg_PATH = "ValidBlock/Active";
    private const string InActiveBg_PATH = "ValidBlock/InActive";
    private const string m_Label1_PATH = "ValidBlock/Label1";
    private const string m_Label2_PATH = "ValidBlock/Label2";
    private const string m_TemplateRedPoint_PATH = "ValidBlock/TemplateRedPoint";
    
    private const string PrefabPath = "Prefab/UI/TemplateUI/ShopUI/TemplateShopTab";


    /// <summary>
    /// Unity does not serialize this field, so each instance starts at the enum's default until
    /// goodsType is set.
    /// </summary>
    private EGoodsType _goodsType;


    private ShopTabNameInfo m_ShopTabName;


    /// <summary>
    /// Maps a property name to a weak reference to the child found at its path.
    /// </summary>
    private Dictionary<string, WeakReference> _componentCache = new Dictionary<string, WeakReference>();

    public TemplateShopTab() : base(UIDefine.UI_DEPTH.TEMPLATE)
    {
    }

    virtual public Dictionary<string, WeakReference> componentCache
    {
        get
        {
            return this._componentCache;
        }
    }

    virtual public UIWidget m_ValidBlock
    {
        get
        {
            return this.searchComponent<UIWidget>("m_ValidBlock", m_ValidBlock_PATH);
        }
    }

    virtual public UISprite m_ActiveBg
    {
        get
        {
            return this.searchComponent<UISprite>("m_ActiveBg", m_ActiveBg_PATH);
        }
    }

    virtual public UISprite InActiveBg
    {
        get
        {
            return this.searchComponent<UISprite>("InActiveBg", InActiveBg_PATH);
        }
    }

    virtual public UILabel m_Label1
    {
        get
        {
            return this.searchComponent<UILabel>("m_Label1", m_Label1_PATH);
        }
    }

    virtual public UILabel m_Label2
    {
        get
        {
            return this.searchComponent<UILabel>("m_Label2", m_Label2_PATH);
        }
    }

    virtual public TemplateRedPoint m_TemplateRedPoint
    {
        get
        {
            return this.searchComponent<TemplateRedPoint>("m_TemplateRedPoint", m_TemplateRedPoint_PATH);
        }
    }

    /// <summary>
    /// Returns the T on the child at path, cached under name. A missing entry or a collected weak
    /// target triggers FindChild plus GetComponent&lt;T&gt; and replaces the entry. The checks use
    /// object.Equals on the managed reference, not Unity's overloaded null test. A path with no
    /// child makes FindChild return null, and the next call then throws.
    /// </summary>
    private T searchComponent<T>(string name, string path) where T : Component
    {
        UnityEngine.Object obj = null;
        WeakReference reference;
        this.componentCache.TryGetValue(name, out reference);
        if (object.Equals(null, reference) || object.Equals(null, reference.Target))
        {
            obj = this.transform.FindChild(path).GetComponent<T>();
            reference = new WeakReference(obj);
            this.componentCache[name] = reference;
        }
        else
        {
            obj = (T)reference.Target;
        }

        return (T)(obj);
    }
    /// <summary>
    /// The GameObject counterpart of the lookup above, sharing one dictionary. A name used with
    /// both overloads would make the cast on a hit fail.
    /// </summary>
    private GameObject searchComponent(string name, string path)
    {
        UnityEngine.Object obj = null;
        WeakReference reference;
        this.componentCache.TryGetValue(name, out reference);
        if (object.Equals(null, reference) || object.Equals(null, reference.Target))
        {
            obj = this.transform.FindChild(path).gameObject;
            reference = new WeakReference(obj);
            this.componentCache[name] = reference;
        }
        else
        {
            obj = (GameObject)reference.Target;
        }

        return (GameObject)(obj);
    }

    /// <summary>
    /// Each helper passes its child's path constant, together with the caller's data module, field
    /// name and responder, to the inherited RespondData.
    /// </summary>
    private void RespondData_ValidBlock(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UIWidget> responder)
    {
        this.RespondData<UIWidget>(m_ValidBlock_PATH, interestDataMdl, interestDataField, responder);
    }
    private void RespondData_ActiveBg(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UISprite> responder)
    {
        this.RespondData<UISprite>(m_ActiveBg_PATH, interestDataMdl, interestDataField, responder);
    }
    private void RespondData_InActiveBg(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UISprite> responder)
    {
        this.RespondData<UISprite>(InActiveBg_PATH, interestDataMdl, interestDataField, responder);
    }
    private void RespondData_Label1(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
    {
        this.RespondData<UILabel>(m_Label1_PATH, interestDataMdl, interestDataField, responder);
    }
    private void RespondData_Label2(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
    {
        this.RespondData<UILabel>(m_Label2_PATH, interestDataMdl, interestDataField, responder);
    }
    private void RespondData_TemplateRedPoint(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<TemplateRedPoint> responder)
    {
        this.RespondData<TemplateRedPoint>(m_TemplateRedPoint_PATH, interestDataMdl, interestDataField, responder);
    }

    /// <summary>
    /// Logs type and subtype, then reuses or adds the component on the new instance. With the
    /// default subtype 1, both backgrounds get the sprite "TabBg1"; subtype 3 would give "TabBg3".
    /// </summary>
    public static TemplateShopTab Create(int type = 4, int subtype = 1, bool shopRedpoint = false)
    {
        Debug.Log("type: " + type + ", subtype: " + subtype);
        GameObject origin = GameDataManager.Instance.LoadObject<GameObject>(PrefabPath);
        GameObject child = UnityEngine.Object.Instantiate(origin) as GameObject;

        TemplateShopTab m = child.GetComponent<TemplateShopTab>() ?? child.AddComponent<TemplateShopTab>();

        // Position and scale are reset on the fresh instance, which has no parent yet; placing it
        // under a parent is left to the caller.
        child.transform.localPosition = Vector3.zero;
        child.transform.localScale = Vector3.one;
        m.m_ActiveBg.spriteName = "TabBg" + subtype.ToString();
        m.InActiveBg.spriteName = "TabBg" + subtype.ToString();
        // A false flag leaves the red point in the prefab's active state, because this method
        // never switches it off.
        if (shopRedpoint)
        {
            m.m_TemplateRedPoint.gameObject.SetActive(true);
        }
        return m;
    }

    /// <summary>
    /// Refreshes the anchors of the two backgrounds and the two labels only; m_ValidBlock and the
    /// red point are not updated.
    /// </summary>
    public void UpdateAnchor()
    {
        m_ActiveBg.UpdateAnchors();
        InActiveBg.UpdateAnchors();
        m_Label1.UpdateAnchors();
        m_Label2.UpdateAnchors();
    }

    public EGoodsType goodsType
    {
        get { return this._goodsType; }
        set { this._goodsType = value; }
    }

}

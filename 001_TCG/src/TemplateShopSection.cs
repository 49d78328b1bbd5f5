/*
 * Builds and drives one shop section panel. Create loads the section prefab, instantiates it, sets
 * the UIPanel depth and goods type, and picks the panel rect by goods type. Child widgets are
 * reached through properties that look each one up by transform path on first use and keep it in a
 * weak-reference cache keyed by property name. On start, the empty-item label gets message 8600
 * from MessageManager, and for preferential goods the red-point marker is switched on.
 */
using System;
using System.Security.Cryptography;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using LZ4;
using UniRx;

using TCG;



[BindInterface(typeof(ITemplateShopSection))]
public class TemplateShopSection : ViewMediator
{
    private const string m_SectionGrid_PATH = "Grid";
    private const string m_noItemLabel_PATH = "Label";
    private const string m_SectionCustomGrid_PATH = "CustomGrid";
    private const string m_TemplateRedPoint_PATH = "TemplateRedPoint";
    
    private const string PrefabPath = "Prefab/UI/TemplateUI/ShopUI/TemplateShopSection";


    private int depth;

    private Dictionary<string, WeakReference> _componentCache = new Dictionary<string, WeakReference>();

    /// <summary>
    /// Unity serializes this field, so a value stored on the prefab is copied by Instantiate, but
    /// Create then overwrites it with its type argument.
    /// </summary>
    [SerializeField]
    private EGoodsType _goodsType = EGoodsType.None;

    virtual public Dictionary<string, WeakReference> componentCache
    {
        get
        {
            return this._componentCache;
        }
    }

    virtual public UIGrid m_SectionGrid
    {
        get
        {
            return this.searchComponent<UIGrid>("m_SectionGrid", m_SectionGrid_PATH);
        }
    }

    virtual public UILabel m_noItemLabel
    {
        get
        {
            return this.searchComponent<UILabel>("m_noItemLabel", m_noItemLabel_PATH);
        }
    }

    virtual public CustomGrid m_SectionCustomGrid
    {
        get
        {
            return this.searchComponent<CustomGrid>("m_SectionCustomGrid", m_SectionCustomGrid_PATH);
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
    /// target counts as a miss: FindChild plus GetComponent&lt;T&gt; runs again and the entry is
    /// replaced. The null checks use object.Equals on the managed reference, not Unity's overloaded
    /// null test. A path with no child makes FindChild return null, and the GetComponent call then
    /// throws.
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
    /// Does the same lookup as the generic overload, but stores and returns the child's GameObject
    /// in the same dictionary. Using one name with both overloads would make the cast on a cache
    /// hit fail.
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

    private void RespondData_SectionGrid(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UIGrid> responder)
    {
        this.RespondData<UIGrid>(m_SectionGrid_PATH, interestDataMdl, interestDataField, responder);
    }
    private void RespondData_noItemLabel(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
    {
        this.RespondData<UILabel>(m_noItemLabel_PATH, interestDataMdl, interestDataField, responder);
    }
    private void RespondData_SectionCustomGrid(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<CustomGrid> responder)
    {
        this.RespondData<CustomGrid>(m_SectionCustomGrid_PATH, interestDataMdl, interestDataField, responder);
    }
    private void RespondData_TemplateRedPoint(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<TemplateRedPoint> responder)
    {
        this.RespondData<TemplateRedPoint>(m_TemplateRedPoint_PATH, interestDataMdl, interestDataField, responder);
    }

    public EGoodsType goodsType
    {
        get { return this._goodsType; }
        set { this._goodsType = value; }
    }

    public static TemplateShopSection Create(EGoodsType type,int depth)
    {
        GameObject origin = GameDataManager.Instance.LoadObject<GameObject>(PrefabPath);
        GameObject child = UnityEngine.Object.Instantiate(origin) as GameObject;

        TemplateShopSection m = child.GetComponent<TemplateShopSection>() ?? child.AddComponent<TemplateShopSection>();
        // The prefab must carry a UIPanel, because GetComponent<UIPanel> has no fallback.
        UIPanel panel = m.GetComponent<UIPanel>();
        panel.depth = depth;
        m.goodsType = type;

        // Equip sections get SetRect(0, 30, 1000, 880) and every other type gets SetRect(0, 0,
        // 1000, 933), so Equip is offset 30 on y and is 53 shorter.
        switch (type)
        {
            case EGoodsType.Equip:
                panel.SetRect(0, 30, 1000, 880);
                break;
            default:
                panel.SetRect(0, 0, 1000, 933);
                break;
        }

        return m;
    }

    protected override void OnSafeStart()
    {
        base.OnSafeStart();
        MGUtility.GetCompt<UILabel>(gameObject, m_noItemLabel_PATH).text = MessageManager.Instance.GetMessageInfo(8600);
        // Only this line switches the red point on, and nothing here switches it off. Other goods
        // types keep the prefab's active state.
        if(goodsType == EGoodsType.Preferential)
        {
            m_TemplateRedPoint.gameObject.SetActive(true);
        }
    }

    public void ShowLabel(bool isShow)
    {
        m_noItemLabel.gameObject.SetActive(isShow);
    }

    /// <summary>
    /// Unity calls OnEnable on every activation, including the first one before Start, so the red
    /// point's panel depth is reset to 2 each time.
    /// </summary>
    public void OnEnable()
    {
        m_TemplateRedPoint.GetComponent<UIPanel>().depth = 2;
    }
}

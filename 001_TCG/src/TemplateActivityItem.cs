using System;
using UnityEngine;

/// <summary>
/// One activity category of the activity screen: its banner (title, time left, description) and,
/// once expanded, one TemplateActivitySubItem per running activity. Only one category is open at
/// a time: a click first asks the screen whether another must close first.
/// </summary>
public class TemplateActivityItem : TemplateBase
{
    private const string PrefabPath = "Prefab/UI/TemplateUI/Activity/TemplateActivityItem";

    public event Action<string> OnOpenDetailCallback;
    public event Action<string> OnCloseDetailCallback;
    public event Func<string, bool> OnObjClicked;
    public event Action OnCloseRefresh;

    private ActivityMgr.ActivityClassData m_classData;
    private GameObject m_objDetail;
    private UIGrid m_detailGrid;

    public TemplateActivityItem()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    {
    }

    public static TemplateActivityItem Create(ActivityMgr.ActivityClassData classData, int index)
    {
        GameObject prefab = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(PrefabPath);
        GameObject obj = GameObject.Instantiate(prefab) as GameObject;
        TemplateActivityItem item = obj.GetComponent<TemplateActivityItem>() ?? obj.AddComponent<TemplateActivityItem>();
        item.m_classData = classData;
        return item;
    }

    protected override void OnSafeAwake()
    {
        m_objDetail = MGUtility.GetObj(gameObject, "Detail");
        m_detailGrid = MGUtility.GetCompt<UIGrid>(gameObject, "Detail/Grid");
        m_objDetail.SetActive(false);
    }

    protected override void OnSafeStart()
    {
        MGUtility.GetCompt<UILabel>(gameObject, "Banner/Title").text = m_classData.ClassInfo.Title;
        MGUtility.GetCompt<UILabel>(gameObject, "Banner/Time").text = m_classData.StopTimeDesc;
        MGUtility.GetCompt<UILabel>(gameObject, "Banner/Description").text = m_classData.ClassInfo.Description;
        RespondButtonClick("Banner", OnClickBanner);
    }

    private void OnClickBanner(GameObject go)
    {
        // Another open category closes first; its close callback then opens this one.
        if (OnObjClicked != null && OnObjClicked(gameObject.name))
        {
            return;
        }
        ExpandDetail(gameObject);
    }

    /// <summary>
    /// Opens the category's activities when closed, closes them when open.
    /// </summary>
    public void ExpandDetail(GameObject go)
    {
        if (m_objDetail.activeSelf)
        {
            foreach (Transform child in m_detailGrid.GetChildList())
            {
                DestroyImmediate(child.gameObject);
            }
            m_objDetail.SetActive(false);
            if (OnCloseRefresh != null)
            {
                OnCloseRefresh();
            }
            if (OnCloseDetailCallback != null)
            {
                OnCloseDetailCallback(go.name);
            }
            return;
        }

        m_objDetail.SetActive(true);
        foreach (ActivityMgr.ActivityData activity in m_classData.ActiveSubActivitys)
        {
            TemplateActivitySubItem subItem = TemplateActivitySubItem.Create(activity, m_classData.ClassType);
            m_detailGrid.AddChild(subItem.transform);
            subItem.transform.localScale = Vector3.one;
        }
        m_detailGrid.Reposition();
        if (OnCloseRefresh != null)
        {
            OnCloseRefresh();
        }
        if (OnOpenDetailCallback != null)
        {
            OnOpenDetailCallback(go.name);
        }
    }
}

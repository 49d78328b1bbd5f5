/*
 * Shows the list of current activities and keeps it up to date. At start it sets the empty-state
 * text and builds the list, and each build schedules the next rebuild at the activity manager's
 * next refresh time, with the timer tied to this layout's Disposable. Each qualifying activity
 * class becomes a TemplateActivityItem whose callbacks keep at most one item expanded: clicking a
 * different item first collapses the open one, and its close callback then expands the clicked
 * one. On destroy it refreshes the red point and uploads the red-point info.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using TCG;
using DG.Tweening;
using TCGTimer;


[BindInterface(typeof(ILayoutActivity))]
public class LayoutActivity : UIBase
{
    #region 所有资源加载路径

    /// <summary>
    /// Paths are relative to this layout's transform; the table sits inside the scroll view.
    /// </summary>
    const string m_pnl_PATH = "Scroll View";
    const string m_ActivitySV_PATH = "Scroll View/Table";
    const string m_NoActivityLabel_PATH = "Label";

    #endregion

    #region 所有组件的实现

    /// <summary>
    /// The table property uses the cache key "m_ActivityTable" with the m_ActivitySV_PATH path.
    /// </summary>
    public virtual UIPanel m_pnl { get { return searchComponent<UIPanel> ("m_pnl", m_pnl_PATH); } }
    public virtual UITable m_ActivityTable { get { return searchComponent<UITable> ("m_ActivityTable", m_ActivitySV_PATH); } }
    public virtual UILabel m_NoActivityLabel { get { return searchComponent<UILabel> ("m_NoActivityLabel", m_NoActivityLabel_PATH); } }


    /// <summary>
    /// Same weak-reference lookup as in other UI classes: a live cached entry is returned,
    /// otherwise the child at path is found, cached under name and returned.
    /// </summary>
    private T searchComponent<T> (string name, string path) where T : UnityEngine.Component
    {
        UnityEngine.Object ret = null;
        WeakReference wr;
        componentCache.TryGetValue (name, out wr);
        if (null == wr || null == wr.Target)
        {
            ret = this.transform.FindChild (path).GetComponent<T> ();
            wr = new WeakReference (ret);
            componentCache[name] = wr;
        }
        else
        {
            ret = (UnityEngine.Object)wr.Target;
        }
        return (T)ret;
    }
    private GameObject searchComponent (string name, string path)
    {
        UnityEngine.Object ret = null;
        WeakReference wr;
        componentCache.TryGetValue (name, out wr);
        if (null == wr || null == wr.Target)
        {
            ret = this.transform.FindChild (path).gameObject;
            wr = new WeakReference (ret);
            componentCache[name] = wr;
        }
        else
        {
            ret = (UnityEngine.Object)wr.Target;
        }
        return (GameObject)ret;
    }

    #endregion


    #region 响应数据更新

    /// <summary>
    /// Each helper binds a data module field to the widget at the given path through the base
    /// RespondData.
    /// </summary>
    void RespondData_pnl (IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UIPanel> responder)
    {
        RespondData<UIPanel> (m_pnl_PATH, interestDataMdl, interestDataField, responder);
    }
    void RespondData_ActivitySV (IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UITable> responder)
    {
        RespondData<UITable> (m_ActivitySV_PATH, interestDataMdl, interestDataField, responder);
    }
    void RespondData_NoActivityLabel (IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
    {
        RespondData<UILabel> (m_NoActivityLabel_PATH, interestDataMdl, interestDataField, responder);
    }

    #endregion

    /// <summary>
    /// The constructor assigns a new dictionary, which replaces the one created by this
    /// initializer.
    /// </summary>
    private Dictionary<string, WeakReference> _componentCache = new Dictionary<string, WeakReference> ();
    public virtual Dictionary<string, WeakReference> componentCache { get { return _componentCache; } }

    #region live_public

    public LayoutActivity() : base(UIDefine.LAYOUT_TYPE.LayoutActivity, UIDefine.UI_DEPTH.LAYOUT)
    {
        currentActivityName = string.Empty;
        newlyActivityName = string.Empty;
        _componentCache = new Dictionary<string,WeakReference>();
    }

    /// <summary>
    /// currentActivityName is the child name of the expanded item; newlyActivityName is the item
    /// waiting to be expanded after that one closes. Both are looked up as child names under the
    /// table.
    /// </summary>
    private string currentActivityName;
    private string newlyActivityName;



    #endregion

    #region system_virtual
    ActivityMgr activityMgr
    {
        get
        {
            return Globals.Instance.m_ActivityMgr;
        }
    }
    protected override void OnSafeStart ()
    {
        MGUtility.GetCompt<UILabel> (this.gameObject, m_NoActivityLabel_PATH).text = MessageManager.Instance.GetMessageInfo (5900);
        RefreshList ();
    }
    /// <summary>
    /// Registers its own next call at NextRefreshTime before rebuilding, then destroys every table
    /// child immediately and clears the expansion state. A class is shown only if it has active
    /// sub-activities and, for ItemExchange, one of them has LimitShopBuyCountLeft above 0, or, for
    /// any other type, one has Num of 0 or more. For example, an exchange class whose subs have 0
    /// and 2 buys left is shown, and one with all 0 is skipped. index counts the items created,
    /// starting at 0.
    /// </summary>
    void RefreshList ()
    {
        TCGTimer.Timer.AddTimeListener (() =>
        {
            RefreshList ();
        }, activityMgr.mActivityClasses.NextRefreshTime, TimerListerType.NULL).AddTo (this.Disposable);
        m_ActivityTable.GetChildList ().ForEach ((transform1) =>
        {
            GameObject.DestroyImmediate (transform1.gameObject);
        });
        currentActivityName = string.Empty;
        newlyActivityName = string.Empty;
        int index = -1;
        foreach (var item in activityMgr.mActivityClasses.CurrActivityClasses)
        {
            if (item.Value.ActiveSubActivitys.Count > 0)
            {
                bool needInit = false;
                if (item.Value.ClassInfo.Type == ActivityClassInfo.ActivityClassType.ItemExchange)
                {
                    item.Value.ActiveSubActivitys.ForEach((_activity) =>
                    {
                        if (_activity.LimitShopBuyCountLeft > 0)
                        {
                            needInit = true;
                        }
                    });
                }
                else
                {
                    item.Value.ActiveSubActivitys.ForEach((_activity) =>
                    {
                        if (_activity.Num >= 0)
                        {
                            needInit = true;
                        }
                    });
                }

                if (needInit)
                {
                    index++;

                    var current = TemplateActivityItem.Create(item.Value, index);
                    current.gameObject.name = "TemplateActivityItem" + index.ToString().PadLeft(2, '0');
                    current.OnOpenDetailCallback += OnOpenExpand;
                    current.OnCloseDetailCallback += OnCloseCurrentExpand;
                    current.OnObjClicked += NeedCloseFirst;
                    current.OnCloseRefresh += CloseRefresh;
                    current.transform.parent = m_ActivityTable.transform;
                    current.transform.localScale = Vector3.one;

                }
            }
        }

        // index stays at -1 when no item was created; this branch only hides the empty label.
        if (index >= 0)
        {
            this.m_NoActivityLabel.gameObject.SetActive(false);
        }
        m_ActivityTable.repositionNow = true;
        // The scroll panel sits above this layout's depth, so with m_nDepth 10 it gets 120 + 10 +
        // 1 = 131.
        const int PANEL_DEPTH_BASE = 120;
        m_pnl.depth = PANEL_DEPTH_BASE + m_nDepth + 1;
    }

    /// <summary>
    /// Repositions the table and keeps it inside the panel after an item reports a close refresh.
    /// </summary>
    void CloseRefresh()
    {
        m_ActivityTable.repositionNow = true;
        m_ActivityTable.keepWithinPanel = true;
    }
    /// <summary>
    /// Returns true when the click must wait for the open item to close. Nothing open, or clicking
    /// the open item, returns false. Otherwise it remembers the clicked name and calls ExpandDetail
    /// on the open item. If that child no longer exists, both names are cleared and it returns
    /// false.
    /// </summary>
    bool NeedCloseFirst(string name)
    {
        if (string.IsNullOrEmpty(currentActivityName) || currentActivityName == name)
        {
            return false;
        }
        newlyActivityName = name;
        var find = m_ActivityTable.transform.FindChild(currentActivityName);
        if (null == find)
        {
            newlyActivityName = string.Empty;
            currentActivityName = string.Empty;
            return false;
        }
        find.GetComponent<TemplateActivityItem>().ExpandDetail(find.gameObject);
        return true;
    }

    /// <summary>
    /// Clears the open name and, if a click is pending, expands that item; the pending name is
    /// cleared when that item reports its opening through OnOpenExpand.
    /// </summary>
    void OnCloseCurrentExpand(string name)
    {
        currentActivityName = string.Empty;
        if (!string.IsNullOrEmpty(newlyActivityName))
        {
            var newDetail = m_ActivityTable.transform.FindChild(newlyActivityName);
            newDetail.GetComponent<TemplateActivityItem>().ExpandDetail(newDetail.gameObject);
        }

    }
    void OnOpenExpand(string name)
    {
        currentActivityName = name;
        newlyActivityName = string.Empty;
    }
    /// <summary>
    /// Sends the red-point updates for the activity manager when this layout is destroyed.
    /// </summary>
    protected override void OnSafeDestroy ()
    {
        Globals.Instance.m_ActivityMgr.RefreshRedPointInPVPMenu();
        Globals.Instance.m_ActivityMgr.mActivityClasses.UploadRedpointInfoToServer();
    }
    #endregion
}

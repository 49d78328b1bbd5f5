/*
 * Runs the mail screen. On awake it fills the button labels and selects the mail tab while hiding
 * the AP tab. It also loads the mail item prefab, hooks up the back, write-mail and get-reward
 * buttons, and subscribes to MailMgr events. The mail list is a CustomGrid sized to
 * MailMgr.Instance.AllMail.Count, and RefreshItem fills each grid item from AllMail by data index.
 * ResetMailGrid rebuilds that grid on awake, when mail is added and on OnDelete. Child widgets are
 * found by hierarchy path and cached by name. The event subscriptions made in OnSafeAwake are
 * removed in OnSafeDestroy.
 */
using System.Collections.Generic;
using UnityEngine;

[BindInterface(typeof(ILayoutMainUI))]
public class LayoutMailUI : UIBase, ILayoutMainUI, IComBindExtension
{
    /// <summary>
    /// Hierarchy paths relative to this object's transform; each one is used by a cached property
    /// below and, for the grids and scroll views, by a RespondData_ helper.
    /// </summary>
    private const string m_BackBtn_PATH = "MainWidget/BackBtnPanel/BackBtn";
    private const string m_MailBtn_PATH = "MainWidget/MailBtn";
    private const string m_APBtn_PATH = "MainWidget/APBtn";
    private const string m_MailGrid_PATH = "MainWidget/MailScrollView/Grid";
    private const string m_APGrid_PATH = "MainWidget/APScrollView/Grid";
    private const string m_MailScroll_PATH = "MainWidget/MailScrollView";
    private const string m_APScroll_PATH = "MainWidget/APScrollView";
    private const string m_GetRewardBtn_PATH = "MainWidget/GetRewardBtn";
    private const string m_WriteMailBtn_PATH = "MainWidget/WriteMailBtn";
    public const string prefabPath = "Prefab/UI/TemplateUI/MailUI";
    private const string TemplateMailEasyUIPath= "Prefab/UI/TemplateUI/MailUI/TemplateMailEasyUI";
    /// <summary>
    /// Loaded once in OnSafeAwake and used both as the CustomGrid template and by
    /// GenTemplateMailEasyUI.
    /// </summary>
    private GameObject TemplateMailEasyUIPrefab;
    /// <summary>
    /// Holds the latest write-mail window so OnSafeDestroy can destroy it; the window is parented
    /// under "UI Root", not under this object, so it would otherwise outlive this screen.
    /// </summary>
    private GameObject m_TemplateWriteMailObj;
    private CustomGrid _customGrid;
    /// <summary>
    /// Keyed by property name rather than by path; values are either a Component or a GameObject
    /// and are cast back by the matching searchComponent overload.
    /// </summary>
    private Dictionary<string, Object> _componentCache = new Dictionary<string, Object>();

    public LayoutMailUI() : base(UIDefine.LAYOUT_TYPE.LayoutMailUI, UIDefine.UI_DEPTH.LAYOUT)
    {
    }

    public virtual Dictionary<string, Object> componentCache
    {
        get { return _componentCache; }
    }

    public virtual GameObject m_BackBtn
    {
        get { return searchComponent("m_BackBtn", m_BackBtn_PATH); }
    }

    public virtual GameObject m_MailBtn
    {
        get { return searchComponent("m_MailBtn", m_MailBtn_PATH); }
    }

    public virtual GameObject m_APBtn
    {
        get { return searchComponent("m_APBtn", m_APBtn_PATH); }
    }

    public virtual CustomGrid m_MailGrid
    {
        get { return searchComponent<CustomGrid>("m_MailGrid", m_MailGrid_PATH); }
    }

    public virtual UIGrid m_APGrid
    {
        get { return searchComponent<UIGrid>("m_APGrid", m_APGrid_PATH); }
    }

    public virtual UIScrollView m_MailScroll
    {
        get { return searchComponent<UIScrollView>("m_MailScroll", m_MailScroll_PATH); }
    }

    public virtual UIScrollView m_APScroll
    {
        get { return searchComponent<UIScrollView>("m_APScroll", m_APScroll_PATH); }
    }

    public virtual GameObject m_GetRewardBtn
    {
        get { return searchComponent("m_GetRewardBtn", m_GetRewardBtn_PATH); }
    }

    public virtual GameObject m_WriteMailBtn
    {
        get { return searchComponent("m_WriteMailBtn", m_WriteMailBtn_PATH); }
    }

    /// <summary>
    /// Returns the cached entry for name; only when no entry exists does it run FindChild on the
    /// path and store the result, so later calls skip the hierarchy search. If the path doesn't
    /// resolve, FindChild yields null and the GetComponent call fails.
    /// </summary>
    private T searchComponent<T>(string name, string path) where T : Component
    {
        Object cached = null;
        componentCache.TryGetValue(name, out cached);
        // The static object.Equals is true only when cached is a null reference, which is what
        // TryGetValue leaves when the name has no entry.
        if (object.Equals(null, cached))
        {
            cached = transform.FindChild(path).GetComponent<T>();
            componentCache[name] = cached;
        }
        // The cache is typed as Object, so the value goes through object to reach T.
        return (T)(object)cached;
    }

    /// <summary>
    /// Same caching as the generic overload, but stores the GameObject at the path instead of a
    /// component on it.
    /// </summary>
    private GameObject searchComponent(string name, string path)
    {
        Object cached = null;
        componentCache.TryGetValue(name, out cached);
        if (object.Equals(null, cached))
        {
            cached = transform.FindChild(path).gameObject;
            componentCache[name] = cached;
        }
        return (GameObject)cached;
    }

    /// <summary>
    /// The RespondData_ helpers bind a data module field to the widget at a fixed path through the
    /// base RespondData.
    /// </summary>
    private void RespondData_MailGrid(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<CustomGrid> responder)
    {
        RespondData<CustomGrid>(m_MailGrid_PATH, interestDataMdl, interestDataField, responder);
    }

    private void RespondData_APGrid(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<CustomGrid> responder)
    {
        RespondData<CustomGrid>(m_APGrid_PATH, interestDataMdl, interestDataField, responder);
    }

    private void RespondData_MailScroll(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UIScrollView> responder)
    {
        RespondData<UIScrollView>(m_MailScroll_PATH, interestDataMdl, interestDataField, responder);
    }

    private void RespondData_APScroll(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UIScrollView> responder)
    {
        RespondData<UIScrollView>(m_APScroll_PATH, interestDataMdl, interestDataField, responder);
    }

    protected override void OnSafeAwake()
    {
        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/GetRewardBtn/Label").text = MessageManager.Instance.GetMessageInfo(3500);
        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/WriteMailBtn/Label").text = MessageManager.Instance.GetMessageInfo(3501);


        // Fetched directly by path, not through the m_MailGrid cache; both resolve the same
        // CustomGrid.
        _customGrid = MGUtility.GetCompt<CustomGrid>(gameObject, m_MailGrid_PATH);

        // The toggle group is set before Set(true), so the selection is applied within that group.
        m_MailBtn.GetComponent<UIToggle>().group = 30;
        m_APBtn.SetActive(false);

        m_MailBtn.GetComponent<UIToggle>().Set(true);


        TemplateMailEasyUIPrefab = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(TemplateMailEasyUIPath);

        // The layout is destroyed through UIManager first, and then the base back handling runs.
        RespondButtonClick(m_BackBtn, (btn) =>
        {
            Singleton<UIManager>.Instance.DestroyUI(UIDefine.LAYOUT_TYPE.LayoutMailUI);
            OnUIBack();
        });

        //第一次初始化
        MailMgr.Instance.NormalMail.ForEach(mail =>
        {
            // Mails without a mailTypeStr get no list item; OnAddMail applies the same filter.
            if (null == mail.mailTypeStr)
            {
                return;
            }
            Transform newTrans = GenTemplateMailEasyUI(mail);
            // Assigning Transform.parent keeps the world transform, so local position and scale
            // are reset afterwards to place the item at the grid origin at unit size.
            newTrans.parent = _customGrid.transform;
            newTrans.transform.localPosition = Vector3.zero;
            newTrans.transform.localScale = Vector3.one;
        });

        RespondButtonClick(m_WriteMailBtn, (btn) =>
        {
            // While the write-mail window is open, this screen's panel alpha is 0; the callback
            // handed to ReInit sets it back to 1.
            TemplateWriteMailUI writeMail = TemplateWriteMailUI.Create();
            writeMail.ReInit(() =>
            {
                GetComponent<UIPanel>().alpha = 1;
            });
            writeMail.transform.parent = GameObject.Find("UI Root").transform;
            writeMail.transform.localScale = Vector3.one;
            writeMail.transform.localPosition = Vector3.zero;
            m_TemplateWriteMailObj = writeMail.gameObject;
            GetComponent<UIPanel>().alpha = 0;
        });

        RespondButtonClick(m_GetRewardBtn, (btn) =>
        {
            // The error code is ignored; the reward button changes only through the
            // OnHasRewardtoGetChange subscription below.
            MailMgr.Instance.GetAllMailAttach((errCode)=>
            {
            });
        });

        // Sets the button's starting state before subscribing, so it is correct even if no change
        // event ever fires.
        RefreshGetALlRewardBtn();
        MailMgr.Instance.OnHasRewardtoGetChange += RefreshGetALlRewardBtn;
        MailMgr.Instance.OnAddAllMail += OnAddMail;
        ResetMailGrid();
    }

    /// <summary>
    /// Clears the grid, reassigns the template and the refresh callback, then initialises it with
    /// the current AllMail count. The count is read at call time, so callers must update AllMail
    /// before calling this.
    /// </summary>
    public void ResetMailGrid()
    {
        _customGrid.Clear();
        _customGrid.SetTemplate(TemplateMailEasyUIPrefab);
        _customGrid.onRefreshItem = RefreshItem;
        _customGrid.Init(MailMgr.Instance.AllMail.Count);
    }

    void RefreshItem(GameObject go, int dataIdx)
    {
        // Guards indices past the list, e.g. with 5 mails a dataIdx of 5 returns and leaves that
        // item unchanged; negative indices are not checked.
        if (dataIdx >= MailMgr.Instance.AllMail.Count)
        {
            return;
        }
        MailInfo mail = MailMgr.Instance.AllMail[dataIdx];
        TemplateMailEasyUI ud = go.GetComponent<TemplateMailEasyUI>();
        ud.ReInit(mail, this);
    }

    void OnChanged(MailInfo info)
    {
    }

    void OnDelete()
    {
        ResetMailGrid();
    }

    public override void OnUIBack()
    {
        base.OnUIBack();
    }

    /// <summary>
    /// Orders items by their names read as integers, largest first. GenTemplateMailEasyUI names
    /// items by receiveTime, so "120" sorts before "90". Names that don't parse count as 0, and
    /// equal values return 1 rather than 0.
    /// </summary>
    private int Sort(Transform a, Transform b)
    {
        int aName=0;
        int bName=0;


        int.TryParse(a.name, out aName);
        int.TryParse(b.name, out bName);

        if (aName > bName)
        {
            return -1;
        }
        else
        {
            return 1;
        }

    }


    protected override void OnSafeDestroy()
    {
        MailMgr.Instance.OnAddAllMail -= OnAddMail;
        MailMgr.Instance.OnHasRewardtoGetChange -= RefreshGetALlRewardBtn;

        // The write-mail window lives under UI Root, so it is destroyed here explicitly.
        Object.Destroy(m_TemplateWriteMailObj);
    }

    public override void ReInit()
    {
        // The back button panel goes to 150 plus the layout count, e.g. 3 open layouts give depth
        // 153. The scroll views sit one below m_nDepth and the black background two below, e.g. 9
        // and 8 for m_nDepth 10.
        var panel = MGUtility.GetCompt<UIPanel>(gameObject, "MainWidget/BackBtnPanel");
        if (panel != null)
        {
            panel.depth = 150 + Singleton<UIManager>.Instance.m_nLayoutCount;
        }


        var panel1 = MGUtility.GetCompt<UIPanel>(gameObject, m_MailScroll_PATH);
        if (panel1 != null)
        {
            panel1.depth = m_nDepth - 1;
        }

        var panel2 = MGUtility.GetCompt<UIPanel>(gameObject, m_APScroll_PATH);
        if (panel2 != null)
        {
            panel2.depth = m_nDepth - 1;
        }

        var panel3 = MGUtility.GetCompt<UIPanel>(gameObject, "MainWidget/FramWidget/BlackPanel");
        if (panel3 != null)
        {
            panel3.depth = m_nDepth - 2;
        }
    }

    Transform GenTemplateMailEasyUI(MailInfo mail)
    {
        GameObject newGo = Instantiate(TemplateMailEasyUIPrefab) as GameObject;
        TemplateMailEasyUI ud = newGo.GetComponent<TemplateMailEasyUI>();
        ud.ReInit(mail,this);
        // The item name is the receive time as text, which Sort parses back as an integer.
        newGo.name = string.Concat(mail.receiveTime);
        return newGo.transform;
    }

    /// <summary>
    /// Skips mails without a type. It adds the mail to AllMail only if Contains finds no equal
    /// entry, so a repeated event doesn't duplicate it. Then it rebuilds the grid and refreshes the
    /// reward button.
    /// </summary>
    private void OnAddMail(MailInfo mail)
    {
        if (null == mail.mailTypeStr)
        {
            return;
        }
        if (!MailMgr.Instance.AllMail.Contains(mail))
        {
            MailMgr.Instance.AllMail.Add(mail);
        }
        ResetMailGrid();
        RefreshGetALlRewardBtn();
    }

    private void RefreshGetALlRewardBtn()
    {
        // With nothing to collect, the button is grayed out and its collider is disabled, so it
        // ignores clicks.
        m_GetRewardBtn.GetComponent<UISprite>().Gray = !MailMgr.Instance.HasRewardtoGet;
        m_GetRewardBtn.collider.enabled = MailMgr.Instance.HasRewardtoGet;
    }
}

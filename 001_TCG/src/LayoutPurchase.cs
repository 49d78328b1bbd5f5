/*
 * Runs the purchase screen, which has a diamond tab and a coin tab, each with its own product
 * grid. The grids and the tab state are bound to PurchaseMgr's purchaseModule through RespondData.
 * When its goldPurchaseModules or diamonPurchaseModules change, the matching grid is emptied and
 * rebuilt with one template per entry, with that entry injected as its data. The tabIdx value
 * decides which grid is shown and which toggle is on. The toggles write tabIdx back, so the tab
 * and the data stay in step. OnSafeAwake sets the starting tabIdx from the pay setting before
 * OnSafeStart registers the bindings, and child lookups are cached as weak references.
 */
using System.Collections.Generic;
using TCG;
using UnityEngine;

[BindInterface(typeof(ILayoutPurchase))]
public class LayoutPurchase : UIBase
{
    private const string m_Tab1_PATH = "MainWidget/tabs/Tab1";
    private const string m_Tab2_PATH = "MainWidget/tabs/Tab2";
    private const string m_grid_PATH = "MainWidget/ContentGold/Scroll View/Grid";
    private const string m_gridDiamond_PATH = "MainWidget/ContentDiamond/Scroll View/Grid";
    private const string m_Back_PATH = "BackBtnPanel/BackBtn";

    /// <summary>
    /// Set in OnSafeStart; the grid responders read their lists from it when they rebuild.
    /// </summary>
    TCG.PurchaseModule purchaseModule;

    /// <summary>
    /// Entries are weak references; an entry whose target has been collected is looked up again on
    /// the next access.
    /// </summary>
    private Dictionary<string, System.WeakReference> _componentCache = new Dictionary<string, System.WeakReference>();

    /// <summary>
    /// Stored in tabIdx as ints, with OpenDiamond = 1 and OpenCoin = 2. Tab1 shows diamonds and
    /// Tab2 shows coins.
    /// </summary>
    public enum OpenMethod
    {
        OpenDiamond = 1,
        OpenCoin
    }

    public LayoutPurchase() : base(UIDefine.LAYOUT_TYPE.LayoutPurchase, UIDefine.UI_DEPTH.LAYOUT)
    {
    }

    public virtual Dictionary<string, System.WeakReference> componentCache
    {
        get { return _componentCache; }
    }

    public virtual UIToggle m_Tab1
    {
        get { return searchComponent<UIToggle>("m_Tab1", m_Tab1_PATH); }
    }

    public virtual UIToggle m_Tab2
    {
        get { return searchComponent<UIToggle>("m_Tab2", m_Tab2_PATH); }
    }

    public virtual UIGrid m_grid
    {
        get { return searchComponent<UIGrid>("m_grid", m_grid_PATH); }
    }

    public virtual UIGrid m_gridDiamond
    {
        get { return searchComponent<UIGrid>("m_gridDiamond", m_gridDiamond_PATH); }
    }

    public virtual GameObject m_Back
    {
        get { return searchComponent("m_Back", m_Back_PATH); }
    }

    /// <summary>
    /// Looks up the path again when there is no entry or the weak reference's target is gone, and
    /// stores a fresh reference; otherwise it returns the live target.
    /// </summary>
    private T searchComponent<T>(string name, string path) where T : Component
    {
        Object found = null;
        System.WeakReference reference;
        componentCache.TryGetValue(name, out reference);
        if (object.Equals(null, reference) || object.Equals(null, reference.Target))
        {
            found = transform.FindChild(path).GetComponent<T>();
            reference = new System.WeakReference(found);
            componentCache[name] = reference;
        }
        else
        {
            found = (T)reference.Target;
        }
        return (T)(object)found;
    }

    /// <summary>
    /// GameObject version of the same weak-reference cache.
    /// </summary>
    private GameObject searchComponent(string name, string path)
    {
        Object found = null;
        System.WeakReference reference;
        componentCache.TryGetValue(name, out reference);
        if (object.Equals(null, reference) || object.Equals(null, reference.Target))
        {
            found = transform.FindChild(path).gameObject;
            reference = new System.WeakReference(found);
            componentCache[name] = reference;
        }
        else
        {
            found = (GameObject)reference.Target;
        }
        return (GameObject)found;
    }

    /// <summary>
    /// Each RespondData_ helper binds a purchaseModule field to the widget at a fixed path.
    /// </summary>
    private void RespondData_Tab1(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UIToggle> responder)
    {
        RespondData<UIToggle>(m_Tab1_PATH, interestDataMdl, interestDataField, responder);
    }

    private void RespondData_Tab2(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UIToggle> responder)
    {
        RespondData<UIToggle>(m_Tab2_PATH, interestDataMdl, interestDataField, responder);
    }

    private void RespondData_grid(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UIGrid> responder)
    {
        RespondData<UIGrid>(m_grid_PATH, interestDataMdl, interestDataField, responder);
    }

    private void RespondData_gridDiamond(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UIGrid> responder)
    {
        RespondData<UIGrid>(m_gridDiamond_PATH, interestDataMdl, interestDataField, responder);
    }

    protected override void OnSafeAwake()
    {

        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/tabs/Tab1/Label1").text = MessageManager.Instance.GetMessageInfo(
            3200);
        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/tabs/Tab1/Label2").text = MessageManager.Instance.GetMessageInfo(
            3200);
        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/tabs/Tab2/Label1").text = MessageManager.Instance.GetMessageInfo(
            3201);
        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/tabs/Tab2/Label2").text = MessageManager.Instance.GetMessageInfo(
            3201);
        // When pay is disabled (0), Tab1 is shut off completely: the toggle is disabled, its
        // collider is off and its sprite is grayed, and the screen opens on coins. Any other value
        // opens on diamonds.
        int canCharge = GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.IS_ENABLE_PAY);

        if (canCharge == 0)//不让充值
        {
            m_Tab1.enabled = false;
            m_Tab1.GetComponent<BoxCollider>().enabled = false;
            MGUtility.GetCompt<UISprite>(m_Tab1.gameObject, "Sprite").Gray = true;

            SetOpenMethod(OpenMethod.OpenCoin);
        }
        else
        {
            SetOpenMethod(OpenMethod.OpenDiamond);
        }

    }

    /// <summary>
    /// Writes only tabIdx; the tabIdx responder registered in OnSafeStart then switches the grids
    /// and toggles.
    /// </summary>
    public void SetOpenMethod(OpenMethod method)
    {
        Singleton<PurchaseMgr>.Instance.purchaseModule.tabIdx.Value = (int)method;
    }


    protected override void OnSafeStart()
    {
        RespondButtonClick(m_Back.gameObject, btn =>
        {
            OnUIBack();
        });


        purchaseModule = Singleton<PurchaseMgr>.Instance.purchaseModule;

        RespondData_grid(purchaseModule, "goldPurchaseModules", args =>
        {
            // DestroyImmediate is used instead of Destroy, which waits until the end of the frame,
            // so the old children are gone before Reposition lays out the new ones.
            foreach (Transform child in args.target.GetChildList())
            {
                DestroyImmediate(child.gameObject);
            }
            foreach (GoldPurchaseModule goldPurchaseModule in purchaseModule.goldPurchaseModules.Value)
            {
                TemplateProduct templateProduct = TemplateProduct.Create();
                // Binds the template's widgets to this gold entry.
                Singleton<DataInjector>.Instance.Inject(templateProduct.gameObject, goldPurchaseModule);
                args.target.AddChild(templateProduct.transform);
                // Scale and position are reset after AddChild so each item starts at the grid
                // origin at unit size before Reposition.
                templateProduct.transform.localScale = Vector3.one; ;
                templateProduct.transform.localPosition = Vector3.zero;

            }
            args.target.Reposition();
        });
        RespondData_gridDiamond(purchaseModule, "diamonPurchaseModules", args =>
        {
            foreach (Transform child in args.target.GetChildList())
            {
                DestroyImmediate(child.gameObject);
            }
            foreach (DepositModule depositModule in purchaseModule.diamonPurchaseModules.Value)
            {
                // Entries with a positive shopCardId get no diamond product item; only those with
                // 0 or below are listed.
                if (depositModule.shopCardId.Value >0)//大于0表示是月卡信息
                {
                    continue;
                }
                TemplateProductDiamond templateProduct = TemplateProductDiamond.Create();
                Singleton<DataInjector>.Instance.Inject(templateProduct.gameObject, depositModule);
                args.target.AddChild(templateProduct.transform);
                templateProduct.transform.localScale = Vector3.one; ;
                templateProduct.transform.localPosition = Vector3.zero;

            }
            args.target.Reposition();
        });

        // Both toggles share one free group from UIToggleExt, so turning one on turns the other
        // off.
        m_Tab1.group = UIToggleExt.GetIdelGroup(m_Tab1);
        m_Tab2.group = m_Tab1.group;

        // Acts only when the toggle turns on; the toggle turned off by the group also fires
        // onChange but is ignored.
        EventDelegate.Add(m_Tab1.onChange, () =>
        {
            if (m_Tab1.value)
            {
                purchaseModule.tabIdx.Value = (int)OpenMethod.OpenDiamond;
            }
        });
        EventDelegate.Add(m_Tab2.onChange, () =>
        {
            if (m_Tab2.value)
            {
                purchaseModule.tabIdx.Value = (int)OpenMethod.OpenCoin;
            }
        });
        // Shows the grid for the current tab and sets the toggles to match, e.g. tabIdx 2 shows
        // the gold grid, hides the diamond grid and turns Tab2 on. A value matching neither hides
        // both grids and turns both toggles off.
        RespondData(purchaseModule, "tabIdx", args =>
        {
            m_gridDiamond.gameObject.SetActive((int)args.updateData.Value == (int)OpenMethod.OpenDiamond);
            m_grid.gameObject.SetActive((int)args.updateData.Value == (int)OpenMethod.OpenCoin);
            m_Tab1.value = ((int)args.updateData.Value == (int)OpenMethod.OpenDiamond);
            m_Tab2.value = ((int)args.updateData.Value == (int)OpenMethod.OpenCoin);
        });

    }

    protected override void OnDisable()
    {
        base.OnDisable();
    }

    protected override void OnSafeDestroy()
    {
    }

    void CreateSevenDepositView(object[] obj)
    {
        TemplateSevenDepositView.Create();
    }

    public override void ReInit()
    {
        // The root panel goes to 120 + m_nDepth and both scroll views to one above it, e.g. 125
        // and 126 for m_nDepth 5, so the lists draw over the root.
        gameObject.GetComponent<UIPanel>().depth = 120 + m_nDepth;
        MGUtility.GetCompt<UIPanel>(gameObject, "MainWidget/ContentGold/Scroll View").depth = 120 + m_nDepth + 1;
        MGUtility.GetCompt<UIPanel>(gameObject, "MainWidget/ContentDiamond/Scroll View").depth = 120 + m_nDepth + 1;
    }


    /// <summary>
    /// 只打开金币购买界面
    /// </summary>
    public void SetToggleMoney()
    {
        // Sets Tab2 directly and relies on the onChange handler added in OnSafeStart to move
        // tabIdx to OpenCoin.
        MGUtility.GetCompt<UIToggle>(gameObject, m_Tab2_PATH).value = true;
    }
}

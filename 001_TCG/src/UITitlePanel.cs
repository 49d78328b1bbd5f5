/*
 * Holds a level pair record and the title bar shown over layouts. SetTitleType picks a title
 * prefab from the layout type and builds its children under this object. It then calls
 * FindChildTrans, which caches labels and buttons, wires the clicks, refreshes the display and
 * publishes this object as Instance. OnRefreshTitleInfomation copies gold, diamonds, level, name,
 * rank icon and experience from Globals into those labels. It runs after that setup and on every
 * UI_REFRESH_TITLE event, registered in OnSafeAwake and removed in OnSafeDestroy.
 */
using UnityEngine;
using System.Collections.Generic;
using TCG;

/// <summary>
/// Pairs a previous and a current level, both set through the constructor.
/// </summary>
public class UserLVData
{
    public int m_nLastLv;
    public int m_nLv;
    public UserLVData(int nLastLv, int nLv)
    {
        m_nLastLv = nLastLv;
        m_nLv = nLv;
    }
}

/// <summary>
/// title面板
/// </summary>
public class TemplateTitle : TemplateBase
{
    private const string TITLE_PATH_1 = "Prefab/UI/TemplateUI/TemplateTitle1"; //返回键UI
    private const string TITLE_PATH_2 = "Prefab/UI/TemplateUI/TemplateTitle2"; //添加货币UI
    private const string TITLE_PATH_3 = "Prefab/UI/TemplateUI/TemplateTitle3"; //添加货币UI加返回键UI
    private const string TITLE_PATH_4 = "Prefab/UI/TemplateUI/TemplateTitle4"; //添加货币UI加主菜单
    private const string TITLE_PATH_5 = "Prefab/UI/TemplateUI/TemplateTitle5";
    private const string TEMPLATEFRIEND_VIEWUI_PATH = "Prefab/UI/TemplateUI/FriendUI/TemplateFriendViewUI";

    /// <summary>
    /// Set only at the end of FindChildTrans, so Instance is null until a SetTitleType call has
    /// built a title layout.
    /// </summary>
    private static TemplateTitle m_sInstace;
    private UILabel m_labName;
    private UILabel m_labLevel;
    private UILabel m_labExp;
    private UISlider m_sliEXP;
    private UILabel m_labRmb;
    private UILabel m_labGold;
    private UILabel m_labCoupons;
    private UILabel m_labTeamScore;


    private Animator m_titleani;

    private UISprite m_playerIconnum;
    private GameObject m_objPlayerIcon;
    private UIGrid m_gridMaterial;

    private GameObject m_btnAddAcer;
    private GameObject m_btnAddGold;
    private GameObject m_btnSet;
    private GameObject m_btnBack;
    private GameObject m_obj;

    private TemplateTitle() : base(UIDefine.UI_DEPTH.TITLE)
    {

    }

    protected override void OnSafeAwake()
    {
        m_obj = gameObject;
        // The refresh listener is added once per object and removed in OnSafeDestroy.
        ListenEvent();
    }

    protected override void OnSafeStart()
    {
        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/LevelWidget/Level").text = MessageManager.Instance.GetMessageInfo(5300);
    }

    /// <summary>
    /// Must run after the title prefab's children exist, since every lookup is by path under
    /// MainWidget.
    /// </summary>
    private void FindChildTrans()
    {
        m_labName = MGUtility.GetCompt<UILabel>(m_obj, "MainWidget/NameWidget/Label");
        m_labLevel = MGUtility.GetCompt<UILabel>(m_obj, "MainWidget/LevelWidget/LevelLabel");
        m_labRmb = MGUtility.GetCompt<UILabel>(m_obj, "MainWidget/TopRightWidget/Grid/Money2/DiamonNum");
        m_labGold = MGUtility.GetCompt<UILabel>(m_obj, "MainWidget/TopRightWidget/Grid/Money1/CoinNum");
        m_labCoupons = MGUtility.GetCompt<UILabel>(m_obj, "MainWidget/TopRightWidget/Grid/Money3/SoulNum");
        m_labTeamScore = MGUtility.GetCompt<UILabel>(m_obj, "MainWidget/TopRightWidget/Grid/Money4/ScoreNum");

        m_labExp = MGUtility.GetCompt<UILabel>(m_obj, "MainWidget/ExpWidget/EXPLabel");
        m_gridMaterial = MGUtility.GetCompt<UIGrid>(m_obj, "MainWidget/TopRightWidget/Grid");
        m_sliEXP = MGUtility.GetCompt<UISlider>(m_obj, "MainWidget/ExpWidget/ExpSlider");

        m_playerIconnum = MGUtility.GetCompt<UISprite>(m_obj, "MainWidget/TopBGWidget/Topround/Num");
            
        m_btnAddAcer = MGUtility.GetObj(m_obj, "MainWidget/TopRightWidget/Grid/Money2/GetDiamondBtn");
        m_btnAddGold = MGUtility.GetObj(m_obj, "MainWidget/TopRightWidget/Grid/Money1/GetCoinBtn");
        int isEnablePay = GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.IS_ENABLE_PAY);
        m_btnSet = MGUtility.GetObj(m_obj, "MainWidget/ButtonWidget/ConfigBtn");
        m_btnBack = MGUtility.GetObj(m_obj, "MainWidget/ButtonWidget/BackBtn");
        m_objPlayerIcon = MGUtility.GetObj(m_obj, "MainWidget/TopBGWidget/Topround");
        m_titleani =MGUtility.GetCompt<Animator>(m_obj, "MainWidget");
        RespondButtonClick(m_btnAddAcer, OnClickAddAcer);
        RespondButtonClick(m_btnAddGold, OnClickAddMoney);
        RespondButtonClick(m_btnSet, OnClickSet);
        RespondButtonClick(m_btnBack, OnClickBack);
        RespondButtonClick(m_objPlayerIcon, OnClickLookSelfInfo);
       
        // m_nLastLv is synced to the current level whenever a title is built.
        Globals.Instance.m_userData.m_nLastLv = Globals.Instance.m_userData.m_nLv;
        // Init fills the labels just cached, so it has to follow the lookups above.
        Init();
        m_sInstace = this;
        
    }

    private void Init()
    {
        OnRefreshTitleInfomation(null);
    }

    public override void ReInit()
    {
        if (m_obj != null)
        {
            UIPanel panel = m_obj.GetComponent<UIPanel>();
            if (panel != null)
            {
                // A fixed panel depth of 120, whatever the base depth is.
                panel.depth = 120;
            }
        }
    }

    /// <summary>
    /// 单例
    /// </summary>
    public static TemplateTitle Instance
    {
        get
        {
            return m_sInstace;
        }
    }

    /// <summary>
    /// 监听刷新金币、钻石
    /// </summary>
    private void ListenEvent()
    {
        EventManager.RegisterEvent(GameEvent.EventType.UI_REFRESH_TITLE, OnRefreshTitleInfomation);
    }

    private System.Action m_uiBack;
    /// <summary>
    /// 根据layouttype设置title显示类型
    /// </summary>
    /// <param name="layoutType"></param>
    public void SetTitleType(UIDefine.LAYOUT_TYPE layoutType, System.Action uiBack)
    {
        // Rebuilds the title for a layout; the back action is stored for OnClickBack even when the
        // layout hides the title.
        GameObject newObj = null;
        gameObject.SetActive(true);
        m_uiBack = uiBack;
        switch (layoutType)
        {
            case UIDefine.LAYOUT_TYPE.LayoutMainMenu:
            case UIDefine.LAYOUT_TYPE.LayoutTeamBattleUI:
            case UIDefine.LAYOUT_TYPE.LayoutPvPMenu:
            case UIDefine.LAYOUT_TYPE.LayoutPurchase:
            case UIDefine.LAYOUT_TYPE.LayoutVIP: //显示返回键和加钱窗口所有部件
                // Layouts in this group use TITLE_PATH_3; the coupons and team score entries are
                // hidden.
                newObj = Singleton<GameDataManager>.Instance.LoadObject(TITLE_PATH_3) as GameObject;
                Singleton<UIToolsClass>.Instance.InstantiateChildrenFromPrefab(transform, newObj);
                FindChildTrans();
                m_labCoupons.parent.gameObject.SetActive(false);
                m_labTeamScore.parent.gameObject.SetActive(false);
                // Of this group only LayoutPvPMenu and LayoutPurchase match the test, so only
                // those two hide the back button.
                m_btnBack.SetActive(!((layoutType == UIDefine.LAYOUT_TYPE.LayoutPvPMenu)
                                   || (layoutType == UIDefine.LAYOUT_TYPE.LayoutShopUI)
                                   || (layoutType == UIDefine.LAYOUT_TYPE.LayoutPurchase)));
                break;
            case UIDefine.LAYOUT_TYPE.LayoutBattlePVE:
            case UIDefine.LAYOUT_TYPE.LayoutFriend:
            case UIDefine.LAYOUT_TYPE.LayoutArenaUI:
            case UIDefine.LAYOUT_TYPE.LayoutGalUI:
            case UIDefine.LAYOUT_TYPE.LayoutQuestUI:
            case UIDefine.LAYOUT_TYPE.LayoutShopUI:
            case UIDefine.LAYOUT_TYPE.LayoutMailUI:
            case UIDefine.LAYOUT_TYPE.LayoutGuild:
            case UIDefine.LAYOUT_TYPE.LayoutRankUI:
            case UIDefine.LAYOUT_TYPE.LayoutAdvanceReward:
            case UIDefine.LAYOUT_TYPE.LayoutDeckStore:
            case UIDefine.LAYOUT_TYPE.LayoutActivity:
                newObj = Singleton<GameDataManager>.Instance.LoadObject(TITLE_PATH_4) as GameObject;
                Singleton<UIToolsClass>.Instance.InstantiateChildrenFromPrefab(transform, newObj);
                FindChildTrans();
                m_labCoupons.parent.gameObject.SetActive(false);
                m_labTeamScore.parent.gameObject.SetActive(false);
                // Here only LayoutShopUI matches the test, so the shop title has no back button
                // while the rest of this group keeps it.
                m_btnBack.SetActive(!((layoutType == UIDefine.LAYOUT_TYPE.LayoutPvPMenu)
                                   || (layoutType == UIDefine.LAYOUT_TYPE.LayoutShopUI)
                                   || (layoutType == UIDefine.LAYOUT_TYPE.LayoutPurchase)));
                break;
            default:
                // Any other layout hides the whole title.
                gameObject.SetActive(false);
                break;
        }

        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/LevelWidget/Level").text = MessageManager.Instance.GetMessageInfo(5300);
        if (m_gridMaterial)
        {
            // Re-lays the material grid after its Money3 and Money4 entries were toggled.
            m_gridMaterial.Reposition();
        }
    }

    /// <summary>
    /// 刷新信息
    /// </summary>
    private void OnRefreshTitleInfomation(object[] args)
    {
        // Skips the refresh while the title is inactive, e.g. after the default branch of
        // SetTitleType hid it.
        if (gameObject == null || !gameObject.active)
        {
            return;
        }

        // Gold and diamonds are shortened by OmitNumber with one decimal; level, tickets and team
        // score are shown in full.
        m_labGold.text = OmitNumber(Globals.Instance.m_userData.m_nGold, 1);
        m_labLevel.text = Globals.Instance.m_userData.m_nLv.ToString();
        m_labCoupons.text = Globals.Instance.m_userData.m_nTicket.ToString();
        m_labRmb.text = OmitNumber(Globals.Instance.m_userData.m_nRmb,1);
        m_labName.text = Globals.Instance.m_userData.strUserName;
        m_labTeamScore.text = ModuleGIMainMenu.Instance.m_teamBattleData.m_nCurScore.ToString();
        //刷新段位图片
        StairInfo stair = null;
        // The rank entry is looked up by m_stair; with no entry the icon keeps its previous sprite
        // and position.
        StaticData.ms_stairlistDic.TryGetValue(Globals.Instance.m_userData.m_stair, out stair);
        if (stair != null)
        {
            MGUtility.ChangeAtlas(m_playerIconnum, "RankLevelAtlas", stair.RankNum.ToString(), false);
            // Stair IDs 12 to 20 place the number at y 4.77, every other ID at y 9.83.
            if (stair.ID > 11 && stair.ID < 21)
            {
                m_playerIconnum.transform.localPosition = new Vector3(0.79f, 4.77f, 0);
            }
            else
            {
                m_playerIconnum.transform.localPosition = new Vector3(0.79f, 9.83f, 0);
            }
        }

        //Level表中去找当前玩家的等级EXP  经验条可以通过当前经验与配表的当前等级经验总值得出一个小于1的数值    
        LevelInfo levelInfo = null;
        List<LevelInfo> list = StaticData.GetDataList<LevelInfo>(StaticData.DataType.DT_Level_Config);
        if (list != null)
        {
            levelInfo = list.Find(delegate(LevelInfo _info)
            {
                return _info.m_nLevel == Globals.Instance.m_userData.m_nLv;

            });
        }
        // Without an entry for the current level the experience display is left unchanged.
        if (levelInfo != null)
        {
            LevelInfo nextLevelInfo = list.Find(delegate(LevelInfo _info)
            {
                return _info.m_nLevel == Globals.Instance.m_userData.m_nLv + 1;
            });
            // No entry for the next level counts as max level: "MAX" and a full bar.
            if (nextLevelInfo == null)
            {
                m_labExp.text = ("MAX");
                m_sliEXP.value = 1;
            }
            else
            {
                m_labExp.text = Globals.Instance.m_userData.m_nExp.ToString() + " /" + levelInfo.m_nExp.ToString();
                // The float cast avoids integer division, e.g. 150 against a level m_nExp of 600
                // gives 0.25.
                m_sliEXP.value = Globals.Instance.m_userData.m_nExp / (float)levelInfo.m_nExp;
            }
            // m_nLastExp is synced after each refresh that found a level entry.
            Globals.Instance.m_userData.m_nLastExp = Globals.Instance.m_userData.m_nExp;
        }
    }

    /// <summary>
    /// At or above 1,000,000 it floors to decimalDigits places of millions and adds M. At or above
    /// 10,000 it does the same with thousands and K, and below that it rounds to a whole number.
    /// With 1 digit, 1234567 floors to 12, then 1.2, giving "1.2M"; 25678 gives "25.6K" and 9999
    /// gives "9999". The format always shows one decimal place, whatever decimalDigits is.
    /// </summary>
    private string OmitNumber(float num, int decimalDigits)
    {
        // Negative digit counts are treated as zero.
        if (decimalDigits < 0) decimalDigits = 0;

        if (num >= 1000000f)
        {
            return string.Format("{0:0.0}", System.Math.Round(Mathf.FloorToInt(num / Mathf.Pow(10, 6 - decimalDigits)) / Mathf.Pow(10, decimalDigits), decimalDigits)) + "M";
        }
        else if (num >= 10000f)
        {
            return string.Format("{0:0.0}", System.Math.Round(Mathf.FloorToInt(num / Mathf.Pow(10, 3 - decimalDigits)) / Mathf.Pow(10, decimalDigits), decimalDigits)) + "K";
        }
        else
        {
            return decimal.Round(decimal.Parse(num.ToString()), 0).ToString();
        }
    }

    /// <summary>
    /// 按下添加钻石按钮
    /// </summary>
    private void OnClickAddAcer(GameObject obj)
    {
        int isEnablePay = GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.IS_ENABLE_PAY);
        // The diamond button opens the purchase layout only when the IS_ENABLE_PAY global is
        // non-zero; the gold button below always opens it, with argument 1 instead of 0.
        if (isEnablePay != 0)
        {
            Singleton<UIManager>.Instance.QuickEntrance(UIDefine.LAYOUT_TYPE.LayoutPurchase, 0);
        }
    }

    private void OnClickAddMoney(GameObject obj)
    {
        Singleton<UIManager>.Instance.QuickEntrance(UIDefine.LAYOUT_TYPE.LayoutPurchase, 1);
    }
    /// <summary>
    /// 按下设置按钮
    /// </summary>
    /// <param name="obj"></param>
    private void OnClickSet(GameObject obj)
    {
        ModuleGIMainMenu.Instance.OnPushSet();
    }

    /// <summary>
    /// 按下返回按钮
    /// </summary>
    /// <param name="obj"></param>
    private void OnClickBack(GameObject obj)
    {
        // Does nothing when SetTitleType was given a null back action.
        if (m_uiBack != null)
        {
            m_uiBack();
        }
    }

    /// <summary>
    /// Clones the friend view prefab, calls SetReInit on it and attaches it under /UI Root.
    /// </summary>
    private void OnClickLookSelfInfo(GameObject obj)
    {
        GameObject prefab = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(TEMPLATEFRIEND_VIEWUI_PATH);
        var newobj = Object.Instantiate(prefab) as GameObject;
        var view = newobj.GetComponent<TemplateFriendViewUI>();
        view.SetReInit();
        Singleton<UIManager>.Instance.Attach(GameObject.Find("/UI Root"), newobj);
    }

    protected override void OnSafeDestroy()
    {
        // Removes the handler registered in OnSafeAwake so a destroyed title stops receiving
        // refresh events.
        EventManager.UnRegisterEvent(GameEvent.EventType.UI_REFRESH_TITLE, OnRefreshTitleInfomation);
    }

    private int RevertTime
    {
        get
        {
            // Reads the global on each access; nothing is cached.
            return GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.REVERT_ONE_POINT_AP_TIME);
        }
    }

    private int m_nAPTimeDiffer = 0;
    private int m_nRecoveryNum = 0;
}

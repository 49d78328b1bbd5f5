/*
 * Lobby layout for team battles. OnSafeAwake caches the four win/lose point labels and the
 * buttons, wires their clicks, and derives the closing hour and minute. Update shows a countdown
 * to that time while LayoutMainMenu.m_nTimeNum lies between the start and end settings, and the
 * tip text otherwise. The shop button opens a shop template attached under this layout, and the
 * back button closes that shop first, then the layout itself.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class LayoutTeamBattleUI : UIBase
{

    public LayoutTeamBattleUI()
        : base(UIDefine.LAYOUT_TYPE.LayoutTeamBattleUI, UIDefine.UI_DEPTH.LAYOUT)
    {

    }

    const string SHOP_UI = "Prefab/UI/TemplateUI/ShopForAllUI/TemplateMultiShopUI";

    UILabel m_labArrayCard, m_labCountDown;
    UIPanel m_panBack;
    GameObject m_objShopBtn, m_objRankBtn, m_objIntroduceBtn;
    UISprite m_sprMatching;
    GameObject m_objArrayCard, m_objIntroduceBg;
    GameObject m_objBackBtn, m_objBackIntroBg, m_objMultiShop;
    DateTime m_dataEndTime;
    int m_nEndHour,m_nEndMin;
    List<UILabel> m_listLableWinPoint, m_listLableLosePoint;
    GameObject m_obj;
    protected override void OnSafeAwake()
    {
        m_obj = this.gameObject;
        m_listLableWinPoint = new List<UILabel>();
        m_listLableLosePoint = new List<UILabel>();
        // WinNum and LoseNum labels with the same suffix go in at the same index, so entry i of
        // each list belongs to one slot.
        for (int nIndex = 0; nIndex < 4; nIndex++)
        {
            string strName = "MainWidget/KillRewardWidget/WinNum" + nIndex;
            UILabel labWin = MGUtility.GetCompt<UILabel>(m_obj, strName);
            m_listLableWinPoint.Add(labWin);

            strName = "MainWidget/KillRewardWidget/LoseNum" + nIndex;
            UILabel labLose = MGUtility.GetCompt<UILabel>(m_obj, strName);
            m_listLableLosePoint.Add(labLose);
        }

        m_labArrayCard = MGUtility.GetCompt<UILabel>(m_obj, "MainWidget/ArrayCard/Label");
        m_labCountDown = MGUtility.GetCompt<UILabel>(m_obj, "MainWidget/CountDownLab");
        m_panBack = MGUtility.GetCompt<UIPanel>(m_obj, "MainWidget/BackPanel");
        m_objShopBtn = MGUtility.GetObj(m_obj, "MainWidget/ShopBtn");
        m_objRankBtn = MGUtility.GetObj(m_obj, "MainWidget/RankBtn");
        m_objIntroduceBtn = MGUtility.GetObj(m_obj, "MainWidget/BottomBg/IntroBtn");
        m_sprMatching = MGUtility.GetCompt<UISprite>(m_obj, "MainWidget/MatchingBtn");
        m_objArrayCard = MGUtility.GetObj(m_obj, "MainWidget/ArrayCard");
        m_objIntroduceBg = MGUtility.GetObj(m_obj, "MainWidget/IntroduceBg");
        m_objBackBtn = MGUtility.GetObj(m_obj, "MainWidget/BackPanel/BackBtn");
        m_objBackIntroBg = MGUtility.GetObj(m_obj, "MainWidget/IntroduceBg/BackBtn");

        m_objIntroduceBg.SetActive(false);

        RespondButtonClick(m_objShopBtn, OnClickOpenShop);
        RespondButtonClick(m_objRankBtn, OnClickOpenRank);
        RespondButtonClick(m_objIntroduceBtn, obj => { m_objIntroduceBg.SetActive(true); });
        RespondButtonClick(m_objArrayCard, OnClickArrayCard);
        RespondButtonClick(m_objBackBtn, OnReturnBack);
        RespondButtonClick(m_objBackIntroBg, obj => { m_objIntroduceBg.SetActive(false); });

        Init();

        // GLOBAL_TEAM_END_TIME counts half hours. Halving gives the hour, and an odd remainder
        // adds 30 minutes, so 43 gives 21:30.
        m_nEndHour = GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.GLOBAL_TEAM_END_TIME) / 2;
        m_nEndMin = GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.GLOBAL_TEAM_END_TIME) % 2 * 30;

    }

    void Update()
    {
        if (LayoutMainMenu.m_nTimeNum >= GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.GLOBAL_TEAM_START_TIME) &&
        LayoutMainMenu.m_nTimeNum < GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.GLOBAL_TEAM_END_TIME))
        {
            // The end time is rebuilt each frame on today's date; message 8 is the format for the
            // hours, minutes and seconds left.
            m_dataEndTime = TimeMgr.CurrentDateTime.Date.AddHours(m_nEndHour).AddMinutes(m_nEndMin);
            var ts = m_dataEndTime - TimeMgr.CurrentDateTime;
            m_labCountDown.text = string.Format(MessageManager.Instance.GetMessageInfo(8), ts.Hours, ts.Minutes, ts.Seconds);
        }
        else
            m_labCountDown.text = LayoutMainMenu.strTeamTip;

    }

    #region 初始化
    public override void ReInit()
    {
        if (m_panBack != null)
        {
            // The back panel's depth rises with the layout count (3 layouts give 153) and is set
            // before base.ReInit.
            m_panBack.depth = 150 + Singleton<UIManager>.Instance.m_nLayoutCount;
        }

        base.ReInit();
    }

    void Init()
    {

    }

    public int CheckCardNum()
    {
        int nNum = 0;

        return nNum;
    }

    /// <summary>
    /// Sets the array-card label and greys the matching button; isCollider turns its BoxCollider on
    /// or off, which decides whether the button can be clicked.
    /// </summary>
    public void RefreshBtn(string name, bool isGray, bool isCollider)
    {
        m_labArrayCard.text = name;
        m_sprMatching.Gray = isGray;
        m_sprMatching.GetComponent<BoxCollider>().enabled = isCollider;
    }
    #endregion

    void OnClickOpenShop(GameObject obj)
    {
        // The reference is kept so OnReturnBack can close the shop; the shop takes this layout's
        // depth.
        m_objMultiShop = (GameObject.Instantiate(Singleton<GameDataManager>.Instance.LoadObject<GameObject>(SHOP_UI))) as GameObject;
        Singleton<UIManager>.Instance.Attach(this.gameObject, m_objMultiShop);
        TemplateMultiShopUI script = m_objMultiShop.GetComponent<TemplateMultiShopUI>();
        script.SetMultiShopInfo();
        script.SetParentDepth(m_nDepth, true);
    }

    void OnClickOpenRank(GameObject obj)
    {
    }


    void OnClickMatching(GameObject obj)
    {
    }

    void OnClickArrayCard(GameObject obj)
    {
    }

    void OnReturnBack(GameObject obj)
    {
        // After DestroyImmediate, Unity's overloaded equality makes the field compare equal to
        // null, so the next back press closes the layout instead.
        if (m_objMultiShop != null)
        {
            DestroyImmediate(m_objMultiShop);
        }
        else
        {
            gameObject.SetActive(false);
            OnUIBack();
        }
    }

    #region 界面后退
    public override void OnUIBack()
    {
        base.OnUIBack();
    }
    #endregion
}

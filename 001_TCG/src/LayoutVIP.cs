/*
 * Fills the VIP screen once in OnSafeStart: the current level, the next level's number, the points
 * still missing and a progress bar. All of these except the current level are hidden at the top
 * level, and then the privilege page is shown. ShowLevel rebuilds the grid for any level that has
 * a VIPConfig and keeps m_nShowLv as the page the arrows step from. AddRow adds one label for each
 * privilege the level grants. After start, pages change only through the arrows.
 */
using UnityEngine;

/// <summary>
/// VIP: the player's level (VipMgr), a level's privileges (the VIPConfig *_Format texts filled with
/// their values), starting at the next level, and the top-up still needed to reach it. The arrows
/// page through the levels; TopUp opens the purchase screen.
/// </summary>
public class LayoutVIP : UIBase, ILayoutVIP
{
    /// <summary>
    /// Level of the page on screen. It is written only after ShowLevel finds that level's config,
    /// so a failed step leaves it unchanged.
    /// </summary>
    private int m_nShowLv;

    public LayoutVIP() : base(UIDefine.LAYOUT_TYPE.LayoutVIP, UIDefine.UI_DEPTH.LAYOUT)
    {
    }

    public UILabel m_Lv { get { return MGUtility.GetCompt<UILabel>(gameObject, "Center/Lv"); } }
    public UILabel m_NextLv { get { return MGUtility.GetCompt<UILabel>(gameObject, "Center/LvNext"); } }
    public UIWidget m_TopUpDes { get { return MGUtility.GetCompt<UIWidget>(gameObject, "Center/TopUpDes"); } }
    public UILabel m_AddtionTopUpDes { get { return MGUtility.GetCompt<UILabel>(gameObject, "Center/TopUpDes/AdditionTopUpDes"); } }
    public UILabel m_NextLvDes { get { return MGUtility.GetCompt<UILabel>(gameObject, "Center/TopUpDes/NextLvDes"); } }
    public UIProgressBar m_Progress { get { return MGUtility.GetCompt<UIProgressBar>(gameObject, "Center/Progress"); } }
    public UILabel m_ProgressState { get { return MGUtility.GetCompt<UILabel>(gameObject, "Center/Progress/state"); } }
    public UIGrid m_Grid { get { return MGUtility.GetCompt<UIGrid>(gameObject, "Center/Scroll View/Grid"); } }
    public GameObject m_TopUp { get { return MGUtility.GetObj(gameObject, "Center/TopUp"); } }
    public GameObject m_GetReward { get { return MGUtility.GetObj(gameObject, "Center/GetReward"); } }
    public GameObject m_ArrowLeft { get { return MGUtility.GetObj(gameObject, "Center/ArrowLeft"); } }
    public GameObject m_ArrowRight { get { return MGUtility.GetObj(gameObject, "Center/ArrowRight"); } }
    public UISprite m_FrameOut { get { return MGUtility.GetCompt<UISprite>(gameObject, "Center/FramOut"); } }
    public GameObject m_back { get { return MGUtility.GetObj(gameObject, "BackBtn"); } }
    public GameObject m_Background { get { return MGUtility.GetObj(gameObject, "Background"); } }

    protected override void OnSafeStart()
    {
        VipMgr vip = Globals.Instance.m_vipMgr;
        // The config count minus one is used as the highest level. With 11 configs it is 10, so a
        // player at level 10 opens on page 10, not 11.
        int maxLv = StaticData.ms_listVipConfig.Count - 1;
        tcgData.VIPConfig next = StaticData.ms_listVipConfig.Find(c => c.ID == vip.Level + 1);
        m_Lv.text = vip.Level.ToString();
        m_NextLv.text = next == null ? string.Empty : next.ID.ToString();
        // At the top level there is nothing left to reach.
        m_TopUpDes.gameObject.SetActive(next != null);
        if (next != null)
        {
            // The format from message 2230 gets the missing points as {0} and the next level as
            // {1}. With 150 points and a next level at 500, {0} is 350.
            m_NextLvDes.text = string.Format(MessageManager.Instance.GetMessageInfo(2230), next.VipPoint - vip.Point, next.ID);
            // Cast to float before dividing, or integer division would give 0 anywhere below the
            // target; 150 of 500 fills 0.3 of the bar.
            m_Progress.value = (float)vip.Point / next.VipPoint;
            m_ProgressState.text = vip.Point + "/" + next.VipPoint;
        }
        m_GetReward.SetActive(false);
        // Each arrow passes its neighbour's level. ShowLevel ignores a level without config, so
        // clicking past either end does nothing.
        RespondButtonClick(m_ArrowLeft, go => ShowLevel(m_nShowLv - 1));
        RespondButtonClick(m_ArrowRight, go => ShowLevel(m_nShowLv + 1));
        RespondButtonClick(m_TopUp, go => Singleton<UIManager>.Instance.QuickEntrance(UIDefine.LAYOUT_TYPE.LayoutPurchase));
        RespondButtonClick(m_back, go => OnUIBack());
        ShowLevel(Mathf.Min(vip.Level + 1, maxLv));
    }

    private void ShowLevel(int lv)
    {
        tcgData.VIPConfig config = StaticData.ms_listVipConfig.Find(c => c.ID == lv);
        if (config == null)
            return;
        m_nShowLv = lv;
        m_ArrowLeft.SetActive(StaticData.ms_listVipConfig.Exists(c => c.ID == lv - 1));
        m_ArrowRight.SetActive(StaticData.ms_listVipConfig.Exists(c => c.ID == lv + 1));
        UIGrid grid = m_Grid;
        // Walks backwards because each DestroyImmediate removes the child at once and shifts later
        // indices down. The immediate removal also lets AddRow number the new rows from 1.
        for (int i = grid.transform.childCount - 1; i >= 0; i--)
            DestroyImmediate(grid.transform.GetChild(i).gameObject);
        // Eight privileges in a fixed order. Those the level lacks are skipped inside AddRow, so
        // the grid may show fewer rows.
        AddRow(grid, config.Vitality_Buy_Format, config.Vitality_Buy);
        AddRow(grid, config.Guild_Change_Format, config.Guild_Change);
        AddRow(grid, config.Favor_Change_Format, config.Favor_Change);
        AddRow(grid, config.Draw_Soul_Format, config.Draw_Soul);
        AddRow(grid, config.Quest_Challenge_Format, config.Quest_Challenge);
        AddRow(grid, config.Stage_Refresh_Format, config.Stage_Refresh);
        AddRow(grid, config.Sign_Format, config.Sign);
        AddRow(grid, config.Stair_Chest_Format, config.Stair_Chest);
        grid.Reposition();
    }

    // A privilege the level has (a text and a value above 0) as a label row of the grid.
    private static void AddRow(UIGrid grid, string format, int value)
    {
        if (string.IsNullOrEmpty(format) || value <= 0)
            return;
        UILabel row = NGUITools.AddChild<UILabel>(grid.gameObject);
        // Named after AddChild, so childCount already includes the new label: the first row is
        // Row1, the third Row3.
        row.name = "Row" + grid.transform.childCount;
        row.text = string.Format(format, value);
    }
}

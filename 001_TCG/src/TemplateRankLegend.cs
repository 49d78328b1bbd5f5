using UnityEngine;

/// <summary>
/// The ladder result of a legend player (UIManager's RANK_UI with a legend score): the old and the
/// new legend score, and the first-legend banner when the player has just become one. The close
/// button takes it down so the next popup can show.
/// </summary>
public class TemplateRankLegend : TemplateBase
{
    public const string RES_PATH = "Prefab/UI/TemplateUI/AfterBattleUI/TemplateRankLegend";

    private UILabel m_labOldScore;
    private UILabel m_labCurScore;
    private GameObject m_objFirstLegend;

    public TemplateRankLegend()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    {
    }

    public static TemplateRankLegend Create(int nOldScore, int nCurScore, bool bFirstTime)
    {
        GameObject go = Singleton<UIManager>.Instance.Popup(RES_PATH);
        TemplateRankLegend legend = go.GetComponent<TemplateRankLegend>();
        legend.m_labOldScore.text = nOldScore.ToString();
        legend.m_labCurScore.text = nCurScore.ToString();
        legend.m_objFirstLegend.SetActive(bFirstTime);
        return legend;
    }

    protected override void OnSafeAwake()
    {
        m_labOldScore = MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/OldScore");
        m_labCurScore = MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/CurScore");
        m_objFirstLegend = MGUtility.GetObj(gameObject, "MainWidget/FirstLegend");
        RespondButtonClick("MainWidget/CloseBtn", go => Singleton<UIManager>.Instance.Popdown(gameObject));
    }
}

using System;
using UnityEngine;
using TCG;

/// <summary>
/// 赛季回顾: the ladder place the player ended the season on (stair name, rank badge, legend
/// score for a legend). Closing it runs the caller's callback, which tells the server the review
/// was seen.
/// </summary>
public class TemplatePVPSeason : TemplateBase
{
    public const string RES_PATH = "Prefab/UI/TemplateUI/AfterBattleUI/TemplatePVPSeason";

    private Action m_onClose;

    public TemplatePVPSeason()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    {
    }

    public static TemplatePVPSeason Create(RankStair stair, Action onClose)
    {
        GameObject go = Singleton<UIManager>.Instance.Popup(RES_PATH);
        TemplatePVPSeason season = go.GetComponent<TemplatePVPSeason>();
        season.m_onClose = onClose;
        season.ShowStair(stair);
        return season;
    }

    private void ShowStair(RankStair stair)
    {
        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/StairName").text = stair.BattleName;
        MGUtility.GetCompt<UITexture>(gameObject, "MainWidget/LevelIcon").mainTexture = Singleton<GameDataManager>.Instance.LoadObject<Texture2D>(string.Format("Opening/RankLevel/{0}", stair.StairRank));
        MGUtility.ChangeAtlas(MGUtility.GetCompt<UISprite>(gameObject, "MainWidget/NumIcon"), "RankLevelAtlas", stair.RankNum.ToString());
        UILabel score = MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/LegendScore");
        score.text = stair.StairScore.ToString();
        score.gameObject.SetActive(stair.IsLegend);
        RespondButtonClick("MainWidget/CloseBtn", go => Close());
    }

    public override void Close()
    {
        if (m_onClose != null)
        {
            m_onClose();
            m_onClose = null;
        }
        base.Close();
    }
}

using System;
using UnityEngine;
using TCG;

/// <summary>
/// 赛季奖励: the season's reward for the ladder place the player reached. The get button asks the
/// server for the reward (the reward itself comes as a chest opening), runs the caller's callback
/// and closes.
/// </summary>
public class TemplatePVPTreasure : TemplateBase
{
    public const string RES_PATH = "Prefab/UI/TemplateUI/AfterBattleUI/TemplatePVPTreasure";

    private Action m_onGot;

    public TemplatePVPTreasure()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    {
    }

    public static TemplatePVPTreasure Create(RankStair stair, Action onGot)
    {
        GameObject go = Singleton<UIManager>.Instance.Popup(RES_PATH);
        TemplatePVPTreasure treasure = go.GetComponent<TemplatePVPTreasure>();
        treasure.m_onGot = onGot;
        MGUtility.GetCompt<UILabel>(go, "MainWidget/StairName").text = stair.BattleName;
        MGUtility.ChangeAtlas(MGUtility.GetCompt<UISprite>(go, "MainWidget/NumIcon"), "RankLevelAtlas", stair.RankNum.ToString());
        treasure.RespondButtonClick("MainWidget/GetBtn", treasure.OnClickGet);
        return treasure;
    }

    private void OnClickGet(GameObject go)
    {
        Singleton<NetSender>.Instance.C2S_SEASON_REWARD();
        if (m_onGot != null)
        {
            m_onGot();
        }
        Close();
    }
}

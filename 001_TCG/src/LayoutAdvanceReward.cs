using UnityEngine;
using TCG;

/// <summary>
/// 等级奖励: one TemplateLvReward per level reward (AdvanceRewardModule.LevelRewardSorded), in
/// level order; each takes its reward once the player's level reaches it.
/// </summary>
public class LayoutAdvanceReward : UIBase
{
    public LayoutAdvanceReward() : base(UIDefine.LAYOUT_TYPE.LayoutAdvanceReward, UIDefine.UI_DEPTH.LAYOUT)
    {
    }

    protected override void OnSafeStart()
    {
        UIGrid grid = MGUtility.GetCompt<UIGrid>(gameObject, "MainWidget/ScrollView/Grid");
        foreach (LevelRewardModule level in Globals.Instance.m_AdvanceRewardMgr.AdvanceRewardMdule.LevelRewardSorded)
        {
            TemplateLvReward row = TemplateLvReward.Create(level);
            row.name = "Lv" + level.Level;
            grid.AddChild(row.transform);
            row.transform.localScale = Vector3.one;
        }
        grid.Reposition();
    }
}

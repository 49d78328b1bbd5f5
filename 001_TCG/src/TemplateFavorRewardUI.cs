/*
 * Shows a favor level-up: DisplayReward writes the new level and adds one reward item to the grid
 * for each reward of the hero's current favor entry with a nonzero id. It uses the label and grid
 * that OnSafeAwake finds, so it must run after OnSafeAwake.
 */
using UnityEngine;

/// <summary>
/// Shown when a heroine's favor level goes up: the new level and the rewards it gave. A click on
/// the backdrop closes it.
/// </summary>
public class TemplateFavorRewardUI : TemplateBase
{
    private const string REWARD_ITEM_PATH = "Prefab/UI/TemplateUI/PVEPrefab/TemplatePVEReward";

    private UILabel m_labLevel;
    private UIGrid m_rewardGrid;

    public TemplateFavorRewardUI()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    {
    }

    protected override void OnSafeAwake()
    {
        m_labLevel = MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/LevelLab");
        m_rewardGrid = MGUtility.GetCompt<UIGrid>(gameObject, "MainWidget/RewardGrid");
        RespondButtonClick("BlackBg", OnCloseClick);
    }

    public void DisplayReward(FavorData.FavorHeroData favorHeroData)
    {
        m_labLevel.text = favorHeroData.Lv.ToString();
        foreach (FavorInfo.FavorHero.Reward reward in favorHeroData.curFavorHero.AllReward)
        {
            // A reward id of 0 is skipped and gets no cell in the grid.
            if (reward.RewardID == 0)
            {
                continue;
            }
            GameObject item = Singleton<UIManager>.Instance.CreateObject(REWARD_ITEM_PATH, m_rewardGrid.gameObject, false);
            m_rewardGrid.AddChild(item.transform);
            item.GetComponent<TemplateRewardItem>().SetRewardAtt(reward, true, reward.RewardNum);
        }
        // The grid is laid out once, after every item has been added.
        m_rewardGrid.Reposition();
    }
}

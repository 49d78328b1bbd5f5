/*
 * Create clones the row prefab, OnSafeAwake caches the level label, reward grid and received
 * marker, and ReInit then fills them for one favor level.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One row of the heroine's reward view: the favor level, the rewards of that level and whether
/// they have been received (greyed once the heroine has reached the level).
/// </summary>
public class TemplateFavorRewardList : TemplateBase
{
    private const string TemplateFavorRewardListPath = "Prefab/UI/TemplateUI/GALUI/TemplateFavorRewardList";
    private const string REWARD_ITEM_PATH = "Prefab/UI/TemplateUI/PVEPrefab/TemplatePVEReward";

    private UILabel m_labLevel;
    private UIGrid m_rewardGrid;
    private GameObject m_objReceived;

    public TemplateFavorRewardList()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    {
    }

    public static TemplateFavorRewardList Create()
    {
        GameObject temObject = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(TemplateFavorRewardListPath);
        GameObject go = Instantiate(temObject) as GameObject;
        return go.GetComponent<TemplateFavorRewardList>();
    }

    protected override void OnSafeAwake()
    {
        m_labLevel = MGUtility.GetCompt<UILabel>(gameObject, "LevelLab");
        m_rewardGrid = MGUtility.GetCompt<UIGrid>(gameObject, "RewardGrid");
        m_objReceived = MGUtility.GetObj(gameObject, "Received");
    }

    /// <summary>
    /// Each call appends one tile per reward and removes none, so filling a row twice shows both
    /// lists; an empty list sets only the level and the marker.
    /// </summary>
    public void ReInit(FavorData.FavorHeroData favorHeroData, List<FavorInfo.FavorHero.Reward> listReward, int nLevel, bool bReceived)
    {
        m_labLevel.text = nLevel.ToString();
        foreach (FavorInfo.FavorHero.Reward reward in listReward)
        {
            GameObject item = Singleton<UIManager>.Instance.CreateObject(REWARD_ITEM_PATH, m_rewardGrid.gameObject, false);
            m_rewardGrid.AddChild(item.transform);
            TemplateRewardItem rewardItem = item.GetComponent<TemplateRewardItem>();
            // The reward entry goes to SetRewardAtt with its own RewardNum and the show-count flag
            // set, so the tile shows the count.
            rewardItem.SetRewardAtt(reward, true, reward.RewardNum);
            // Greys the icon of each new tile when received; tiles added by an earlier call keep
            // their state.
            MGUtility.GetCompt<UISprite>(item, "MainWidget/RewardIcon").Gray = bReceived;
        }
        // Repositioned once after all tiles are in, so the grid lays them out in a single pass.
        m_rewardGrid.Reposition();
        m_objReceived.SetActive(bReceived);
    }
}

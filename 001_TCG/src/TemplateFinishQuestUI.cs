using UnityEngine;

/// <summary>
/// 任务完成: the popup UIManager shows when a quest is done, with the quest's rewards. OK closes
/// it, which lets the next queued popup show.
/// </summary>
public class TemplateFinishQuestUI : TemplateBase
{
    private const string REWARD_ITEM_PATH = "Prefab/UI/TemplateUI/PVEPrefab/TemplatePVEReward";

    private UIGrid m_rewardGrid;
    private int m_nQuestId;

    public TemplateFinishQuestUI()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    {
    }

    protected override void OnSafeAwake()
    {
        m_rewardGrid = MGUtility.GetCompt<UIGrid>(gameObject, "MainWidget/RewardGrid");
        RespondButtonClick("MainWidget/OKBtn", go => Singleton<UIManager>.Instance.Popdown(gameObject));
    }

    public void ReInit(int nQuestId, QuestInfo.IRewardList[] arrReward)
    {
        m_nQuestId = nQuestId;
        foreach (QuestInfo.IRewardList reward in arrReward)
        {
            GameObject item = Singleton<UIManager>.Instance.CreateObject(REWARD_ITEM_PATH, m_rewardGrid.gameObject, false);
            m_rewardGrid.AddChild(item.transform);
            item.GetComponent<TemplateRewardItem>().SetRewardAtt(new RewardItemData(reward.RewardID), true, reward.RewardNum);
        }
        m_rewardGrid.Reposition();
    }
}

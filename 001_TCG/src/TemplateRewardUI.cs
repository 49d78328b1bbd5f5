/*
 * Create pops the reward view up, then writes the title and diamond effect into widgets that
 * OnSafeAwake has already looked up; one of the Init overloads then adds the tiles and repositions
 * the grid.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Reward popup: a title and one tile per reward item, from an item list or an item-id-to-count
/// map. The diamond flag also plays the diamond-get effect. OK closes it.
/// </summary>
public class TemplateRewardUI : TemplateBase
{
    public const string RES_PATH = "Prefab/UI/TemplateUI/TemplateRewardUI";
    private const string REWARD_ITEM_PATH = "Prefab/UI/TemplateUI/PVEPrefab/TemplatePVEReward";

    private UILabel m_labTitle;
    private UIGrid m_rewardGrid;
    private GameObject m_objDiamondEffect;

    public TemplateRewardUI()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    {
    }

    public static TemplateRewardUI Create(string strTitle, bool isDiamondGet = false)
    {
        GameObject go = Singleton<UIManager>.Instance.Popup(RES_PATH);
        TemplateRewardUI rewardUI = go.GetComponent<TemplateRewardUI>();
        // Relies on OnSafeAwake having run inside Popup; otherwise m_labTitle is still null here
        // and this throws.
        rewardUI.m_labTitle.text = strTitle;
        rewardUI.m_objDiamondEffect.SetActive(isDiamondGet);
        return rewardUI;
    }

    protected override void OnSafeAwake()
    {
        m_labTitle = MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/Title");
        m_rewardGrid = MGUtility.GetCompt<UIGrid>(gameObject, "MainWidget/RewardGrid");
        m_objDiamondEffect = MGUtility.GetObj(gameObject, "MainWidget/DiamondEffect");
        // OK pops this view down through the UIManager instead of calling Close.
        RespondButtonClick("MainWidget/OKBtn", go => Singleton<UIManager>.Instance.Popdown(gameObject));
    }

    /// <summary>
    /// Tiles from a list show no count, since AddReward gets isShowNum false and 0.
    /// </summary>
    public void Init(List<RewardItemData> listRewards)
    {
        foreach (RewardItemData data in listRewards)
        {
            AddReward(data, false, 0);
        }
        m_rewardGrid.Reposition();
    }

    /// <summary>
    /// Empty reward slots (id or count 0) are skipped.
    /// </summary>
    public void Init(Dictionary<int, int> dicRewards)
    {
        foreach (KeyValuePair<int, int> kvp in dicRewards)
        {
            // Negative ids or counts are skipped as well; e.g. {1001: 5, 0: 3, 1002: -1} yields
            // one tile, for item 1001 showing 5.
            if (kvp.Key <= 0 || kvp.Value <= 0)
            {
                continue;
            }
            AddReward(new RewardItemData(kvp.Key), true, kvp.Value);
        }
        m_rewardGrid.Reposition();
    }

    /// <summary>
    /// Appends one tile without repositioning; callers reposition the grid after their loop.
    /// </summary>
    private void AddReward(RewardItemData data, bool isShowNum, int nNum)
    {
        GameObject item = Singleton<UIManager>.Instance.CreateObject(REWARD_ITEM_PATH, m_rewardGrid.gameObject, false);
        m_rewardGrid.AddChild(item.transform);
        item.GetComponent<TemplateRewardItem>().SetRewardAtt(data, isShowNum, nNum);
    }
}

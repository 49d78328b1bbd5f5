/*
 * Shows one sweep result. It sets the run index label and the gold and exp gains read from the
 * shared PVE data, then fills a grid of reward cells. Cells are kept in a list, reused by index on
 * later calls, and destroyed with the window.
 */
using UnityEngine;
using System.Collections.Generic;

public class TemplateSweepReward : TemplateBase
{
    const string REWARD_ITEM_PATH = "Prefab/UI/TemplateUI/PVEPrefab/TemplatePVEReward";
    private SweepRewardData m_SweepData;
    private UILabel m_labTimes;
    private UILabel m_labGold;
    private UILabel m_labExp;
    private UIGrid m_gridReward;
    private GameObject m_obj;
    /// <summary>
    /// Cells created by RewardItem, in grid order. They are reused by position and destroyed in
    /// OnSafeDestroy.
    /// </summary>
    List<GameObject> m_listRewardObj = new List<GameObject>();
    
    public TemplateSweepReward()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    {

    }

    protected override void OnSafeAwake()
    {
        m_obj = gameObject;
        m_labTimes = MGUtility.GetCompt<UILabel>(m_obj, "MainWidget/TitleCleanTimeLab");
        m_labGold = MGUtility.GetCompt<UILabel>(m_obj, "MainWidget/GainCoin");
        m_labExp = MGUtility.GetCompt<UILabel>(m_obj, "MainWidget/GainEXP");
        m_gridReward = MGUtility.GetCompt<UIGrid>(m_obj, "MainWidget/GainRewardGrid");



    }
    /// <summary>
    /// data must be set before RewardItem runs, because RewardItem reads m_SweepData. Gold and exp
    /// come from m_pveData, not from data.
    /// </summary>
    public void SetSweepReward(int nIndex, SweepRewardData data)
    {
        m_SweepData = data;
        m_labTimes.text = nIndex.ToString();
        m_labGold.text = "+" + ModuleGIMainMenu.Instance.m_pveData.m_nSweepRewardGold.ToString();
        m_labExp.text = "+" + ModuleGIMainMenu.Instance.m_pveData.m_nSweepRewardExp.ToString();
        RewardItem();
    }

    protected override void OnSafeDestroy()
    {
        for (int i = 0; i < m_listRewardObj.Count; i++)
        {
            GameObject.DestroyImmediate(m_listRewardObj[i]);
        }
        m_listRewardObj.Clear();
    }
	//奖励物品
    public void RewardItem()
    {
        // Reuses a cell while i is within the list and creates one beyond it. With 2 cells and 3
        // rewards, items 0 and 1 are refilled and "Item2" is created. Extra old cells are left
        // unchanged when there are fewer rewards.
        int nCount = m_SweepData.m_listSweepReward.Count;
        for (int i = 0; i < nCount; i++)
        {
            RewardItemData item = new RewardItemData(m_SweepData.m_listSweepReward[i].m_nRewardId);
            GameObject oTemplateReward;
            if (i < m_listRewardObj.Count)
            {
                oTemplateReward = m_listRewardObj[i];
                TemplateRewardItem data = oTemplateReward.GetComponent<TemplateRewardItem>();
                data.SetRewardAtt(item, true, m_SweepData.m_listSweepReward[i].m_nRewardNum);
            }
            else
            {
                oTemplateReward = Object.Instantiate(Singleton<GameDataManager>.Instance.LoadObject(REWARD_ITEM_PATH)) as GameObject;
                UIManager.Instance.Attach(m_gridReward.gameObject, oTemplateReward);
                oTemplateReward.transform.name = "Item" + i.ToString();
                m_listRewardObj.Add(oTemplateReward);
                TemplateRewardItem data1 = oTemplateReward.GetComponent<TemplateRewardItem>();
                // A new cell is first set with the item alone, then set again with the displayed
                // count.
                data1.SetRewardAtt(item);
                data1.SetRewardAtt(item, true, m_SweepData.m_listSweepReward[i].m_nRewardNum);
            }
        }
        // Lays out the grid again after cells are added or refilled.
        m_gridReward.Reposition();
    }
}

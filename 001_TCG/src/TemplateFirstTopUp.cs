/*
 * Create builds the offer under the UI root; OnSafeStart lays out one tile per entry of the
 * injected module's AllRewards and wires the get and close buttons to the first top-up state.
 */
using System.Collections.Generic;
using UnityEngine;
using TCG;

/// <summary>
/// 首冲: the first top-up offer with its rewards (AdvertiseMgr injects the offer). Before any
/// top-up the button leads to the purchase screen; after one it takes the reward.
/// </summary>
public class TemplateFirstTopUp : TemplateBase
{
    public const string RES_PATH = "Prefab/UI/TemplateUI/Advertise/TemplateFirstTopUp";
    private const string REWARD_ITEM_PATH = "Prefab/UI/TemplateUI/PVEPrefab/TemplatePVEReward";

    [InjectData]
    private AdvertiseFirstTopModule m_firstTopModule;

    public TemplateFirstTopUp()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    {
    }

    public static TemplateFirstTopUp Create()
    {
        GameObject go = Singleton<UIManager>.Instance.CreateObject(RES_PATH, GameObject.Find("/UI Root"));
        return go.GetComponent<TemplateFirstTopUp>();
    }

    protected override void OnSafeStart()
    {
        UIGrid rewardGrid = MGUtility.GetCompt<UIGrid>(gameObject, "MainWidget/RewardGrid");
        // Each entry maps an item id to its count, e.g. the pair (1001, 50) gives a tile for item
        // 1001 showing 50.
        foreach (KeyValuePair<int, int> kvp in m_firstTopModule.AllRewards)
        {
            GameObject item = Singleton<UIManager>.Instance.CreateObject(REWARD_ITEM_PATH, rewardGrid.gameObject, false);
            rewardGrid.AddChild(item.transform);
            item.GetComponent<TemplateRewardItem>().SetRewardAtt(new RewardItemData(kvp.Key), true, kvp.Value);
        }
        rewardGrid.Reposition();

        // The click handler reads the module's reactive flags when clicked, so it follows changes
        // made after start, while the gray state is set only once.
        FirstTopUpModule topUp = Globals.Instance.m_AdvanceRewardMgr.FirstTopUpModule;
        UISprite getBtn = MGUtility.GetCompt<UISprite>(gameObject, "MainWidget/GetBtn");
        // Already taken: nothing more to do here.
        getBtn.Gray = topUp.hasDeposit.Value && topUp.hasFirstDeposit.Value;
        RespondButtonClick(getBtn.gameObject, go =>
        {
            // Three cases: with no deposit yet it opens the purchase screen; with a deposit but
            // hasFirstDeposit false it claims the reward; with both true it does nothing. Each
            // acting branch closes the popup.
            if (!topUp.hasDeposit.Value)
            {
                Singleton<UIManager>.Instance.QuickEntrance(UIDefine.LAYOUT_TYPE.LayoutPurchase);
                Close();
            }
            else if (!topUp.hasFirstDeposit.Value)
            {
                Globals.Instance.m_AdvertiseMgr.GetFirstTopUpReward();
                Close();
            }
        });
        RespondButtonClick("MainWidget/CloseBtn", go => Close());
    }
}

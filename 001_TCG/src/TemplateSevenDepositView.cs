/*
 * Reads the seven-day state from m_AdvanceRewardMgr and builds a day row with reward icons for
 * each entry from GetSevenDepositInfosByID. It then shows the deposit count against the current
 * day's Num and wires the buttons. The current day is rewardIndex plus one, and it drives both the
 * Today mark and the progress label. The claim button decides by
 * IsSevenRechargeProgressFullfilled, not by the numbers shown.
 */
using System.Collections.Generic;
using UnityEngine;
using TCG;

/// <summary>
/// 七日充值: the days of the seven-day top-up offer with each day's rewards, and today's
/// progress (topped up against the day's need). Once today's need is met the button claims the
/// day's rewards; before that it leads to the purchase screen.
/// </summary>
public class TemplateSevenDepositView : TemplateBase
{
    public const string RES_PATH = "Prefab/UI/TemplateUI/Advertise/TemplateSevenDepositView";
    private const string DAY_ITEM_PATH = "Prefab/UI/TemplateUI/Advertise/TemplateSevenDepositDay";
    private const string REWARD_ITEM_PATH = "Prefab/UI/TemplateUI/PVEPrefab/TemplatePVEReward";

    public TemplateSevenDepositView()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    {
    }

    public static TemplateSevenDepositView Create()
    {
        GameObject go = Singleton<UIManager>.Instance.CreateObject(RES_PATH, GameObject.Find("/UI Root"));
        return go.GetComponent<TemplateSevenDepositView>();
    }

    protected override void OnSafeStart()
    {
        AdvanceRewardMgr rewardMgr = Globals.Instance.m_AdvanceRewardMgr;
        SevenDepositModule module = rewardMgr.SevenDepositModule;
        // rewardIndex counts from zero while Day counts from one, so an index of 2 marks and
        // measures the row whose Day is 3.
        int nToday = module.rewardIndex.Value + 1;

        UIGrid dayGrid = MGUtility.GetCompt<UIGrid>(gameObject, "MainWidget/DayGrid");
        // A null list becomes an empty one, so no rows are built, Find returns null and the label
        // reads the count over 0.
        List<SevenDepositInfo> listDay = rewardMgr.GetSevenDepositInfosByID() ?? new List<SevenDepositInfo>();
        foreach (SevenDepositInfo day in listDay)
        {
            GameObject dayObj = Singleton<UIManager>.Instance.CreateObject(DAY_ITEM_PATH, dayGrid.gameObject, false);
            dayObj.name = "Day" + day.Day;
            dayGrid.AddChild(dayObj.transform);
            MGUtility.GetCompt<UILabel>(dayObj, "DayLab").text = day.Day.ToString();
            MGUtility.GetObj(dayObj, "Today").SetActive(day.Day == nToday);
            UIGrid rewardGrid = MGUtility.GetCompt<UIGrid>(dayObj, "RewardGrid");
            foreach (KeyValuePair<int, int> kvp in day.AllRewards)
            {
                // Entries whose key is zero or below get no icon.
                if (kvp.Key <= 0)
                {
                    continue;
                }
                GameObject item = Singleton<UIManager>.Instance.CreateObject(REWARD_ITEM_PATH, rewardGrid.gameObject, false);
                rewardGrid.AddChild(item.transform);
                item.GetComponent<TemplateRewardItem>().SetRewardAtt(new RewardItemData(kvp.Key), true, kvp.Value);
            }
            rewardGrid.Reposition();
        }
        dayGrid.Reposition();

        SevenDepositInfo today = listDay.Find(info => info.Day == nToday);
        // With depositCount 30 and today's Num 60 the label reads "30/60". With no day matching
        // nToday it reads "30/0".
        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/Progress").text = module.depositCount.Value + "/" + (today != null ? today.Num : 0);

        RespondButtonClick("MainWidget/GetBtn", go =>
        {
            if (rewardMgr.IsSevenRechargeProgressFullfilled())
            {
                Singleton<NetSender>.Instance.C2S_SEVEN_DEPOSIT();
            }
            else
            {
                Singleton<UIManager>.Instance.QuickEntrance(UIDefine.LAYOUT_TYPE.LayoutPurchase);
            }
            // The window closes on both paths, after the request is sent or after the purchase
            // layout is opened.
            Close();
        });
        RespondButtonClick("MainWidget/CloseBtn", go => Close());
    }
}

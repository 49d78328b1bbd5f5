using System;
using UnityEngine;

/// <summary>
/// The reward for clearing a chapter: the chapter's name and reward items, and a button that
/// claims it while the chapter has not been rewarded. Closing it runs the caller's callback, which
/// refreshes the award button.
/// </summary>
public class TemplateChapterReward : TemplateBase
{
    private const string REWARD_ITEM_PATH = "Prefab/UI/TemplateUI/PVEPrefab/TemplatePVEReward";

    private UILabel m_labTitle;
    private UIGrid m_rewardGrid;
    private UISprite m_sprGetBtn;

    private ChapterInfo m_chapterInfo;
    private Action m_onClose;

    public TemplateChapterReward()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    {
    }

    protected override void OnSafeAwake()
    {
        m_labTitle = MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/Title");
        m_rewardGrid = MGUtility.GetCompt<UIGrid>(gameObject, "MainWidget/RewardGrid");
        m_sprGetBtn = MGUtility.GetCompt<UISprite>(gameObject, "MainWidget/GetBtn");
        RespondButtonClick(m_sprGetBtn.gameObject, OnClickGet);
        RespondButtonClick("MainWidget/CloseBtn", go => Close());
    }

    public void SetChapterReward(ChapterInfo chapterInfo, Action onClose)
    {
        m_chapterInfo = chapterInfo;
        m_onClose = onClose;
        m_labTitle.text = chapterInfo.strChapterName;

        foreach (ChapterReward reward in chapterInfo.m_arrChapterReward)
        {
            GameObject item = Singleton<UIManager>.Instance.CreateObject(REWARD_ITEM_PATH, m_rewardGrid.gameObject, false);
            m_rewardGrid.AddChild(item.transform);
            item.GetComponent<TemplateRewardItem>().SetRewardAtt(new RewardItemData(reward.nChapterRewardId), true, reward.nChapterRewardNum);
        }
        m_rewardGrid.Reposition();

        m_sprGetBtn.Gray = IsRewarded();
    }

    private bool IsRewarded()
    {
        return ModuleGIMainMenu.Instance.m_pveData.chapterRewardedList.Contains(m_chapterInfo.nChapterID);
    }

    /// <summary>
    /// A chapter already rewarded is not claimed again; the stage progress the server sends back
    /// marks the chapter as rewarded.
    /// </summary>
    private void OnClickGet(GameObject go)
    {
        if (IsRewarded())
        {
            return;
        }
        Singleton<NetSender>.Instance.C2S_GET_CHAPTER_REWARD(m_chapterInfo.nChapterID);
        Close();
    }

    public override void Close()
    {
        if (m_onClose != null)
        {
            m_onClose();
        }
        base.Close();
    }
}

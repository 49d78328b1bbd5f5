/*
 * Builds the quest screen from Globals.Instance.m_questInfo each time ShowQuests runs. Both tile
 * grids are emptied, one TemplateQuest is created for each quest that has config, it is placed by
 * Type, and the grids are repositioned. OnSafeStart wires the three tab buttons to ShowTab, which
 * keeps exactly one scroll view active. It also subscribes ShowQuests to UI_QUEST_REFRESHED_DAILY
 * until OnSafeDestroy. A tile click goes to ClickQuest, which either claims the reward through
 * NetSender and rebuilds on success, or opens a QuestPreviewUI.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 任务: the player's quests (QuestInfo.CurrentChallengeChangeQuest, from S2C_DAILY_QUEST_INFO) as
/// TemplateQuest tiles, the daily ones on the daily tab and the main ones (Type 2) on the main tab;
/// no challenge quests are served, so that tab is empty. A finished quest's tile claims its reward,
/// another opens its preview, whose RefreshBtn rerolls a daily quest.
/// </summary>
public class LayoutQuestUI : UIBase, ILayoutQuestUI
{
    /// <summary>
    /// Backs componentCache. The component properties below do not read it; each one calls
    /// MGUtility.GetCompt with its path on every access.
    /// </summary>
    private Dictionary<string, Object> m_componentCache = new Dictionary<string, Object>();

    public LayoutQuestUI() : base(UIDefine.LAYOUT_TYPE.LayoutQuestUI, UIDefine.UI_DEPTH.LAYOUT)
    {
    }

    public Dictionary<string, Object> componentCache { get { return m_componentCache; } }
    public UISprite m_DailyBtn { get { return MGUtility.GetCompt<UISprite>(gameObject, "MainWidget/DaylyBtn"); } }
    public UISprite m_MainBtn { get { return MGUtility.GetCompt<UISprite>(gameObject, "MainWidget/MainBtn"); } }
    public UISprite m_challengeBtn { get { return MGUtility.GetCompt<UISprite>(gameObject, "MainWidget/ChallengeBtn"); } }
    public UISprite m_backBtn { get { return MGUtility.GetCompt<UISprite>(gameObject, "MainWidget/BackBtnPanel/BackBtn"); } }
    public UIScrollView m_DailyScrollView { get { return MGUtility.GetCompt<UIScrollView>(gameObject, "MainWidget/DaylyScrollView"); } }
    public UIGrid m_DailyGrid { get { return MGUtility.GetCompt<UIGrid>(gameObject, "MainWidget/DaylyScrollView/DaylyGrid"); } }
    public UIScrollView m_MainScrollView { get { return MGUtility.GetCompt<UIScrollView>(gameObject, "MainWidget/MainScrollView"); } }
    /// <summary>
    /// The main and challenge grids also carry the child name DaylyGrid, told apart only by their
    /// parent scroll view.
    /// </summary>
    public UIGrid m_MainGrid { get { return MGUtility.GetCompt<UIGrid>(gameObject, "MainWidget/MainScrollView/DaylyGrid"); } }
    public UIScrollView m_ChallengeScrollView { get { return MGUtility.GetCompt<UIScrollView>(gameObject, "MainWidget/ChallengeScrollView"); } }
    public UIGrid m_ChallengeGrid { get { return MGUtility.GetCompt<UIGrid>(gameObject, "MainWidget/ChallengeScrollView/DaylyGrid"); } }

    protected override void OnSafeStart()
    {
        EventManager.RegisterEvent(GameEvent.EventType.UI_QUEST_REFRESHED_DAILY, ShowQuests);
        RespondButtonClick(m_DailyBtn.gameObject, go => ShowTab(m_DailyScrollView));
        RespondButtonClick(m_MainBtn.gameObject, go => ShowTab(m_MainScrollView));
        RespondButtonClick(m_challengeBtn.gameObject, go => ShowTab(m_ChallengeScrollView));
        RespondButtonClick(m_backBtn.gameObject, go => OnUIBack());
        ShowTab(m_DailyScrollView);
        ShowQuests(null);
    }

    protected override void OnSafeDestroy()
    {
        EventManager.UnRegisterEvent(GameEvent.EventType.UI_QUEST_REFRESHED_DAILY, ShowQuests);
    }

    private void ShowTab(UIScrollView view)
    {
        // Activates only the view passed in; a view not in this array leaves all three hidden.
        foreach (UIScrollView v in new UIScrollView[] { m_DailyScrollView, m_MainScrollView, m_ChallengeScrollView })
            v.gameObject.SetActive(v == view);
    }

    private void ShowQuests(object[] args)
    {
        foreach (UIGrid grid in new UIGrid[] { m_DailyGrid, m_MainGrid })
        {
            // DestroyImmediate, not Destroy. Destroy waits until the end of the frame, so the grid
            // would still count and position the old tiles when this method repositions it.
            foreach (Transform t in grid.GetChildList())
                DestroyImmediate(t.gameObject);
        }
        foreach (QuestInfo.QuestInstance<QuestInfo.ChallengeQuestInfo> quest in Globals.Instance.m_questInfo.CurrentChallengeChangeQuest)
        {
            if (quest.QuestInfo == null)
                continue;
            // Type 2 goes to the main grid as a NormalTask tile. Every other type, such as 1 or 3,
            // goes to the daily grid as a DailyTask tile.
            bool main = quest.QuestInfo.Type == 2;
            TemplateQuest tile = TemplateQuest.Create(main ? eQuestType.NormalTask : eQuestType.DailyTask);
            tile.name = "Quest" + quest.QuestInfo.ID;
            tile.SetDisplayTitle(quest.QuestInfo.Name);
            tile.SetDisplayIcon(quest.QuestInfo.AtlasName, quest.QuestInfo.SpriteName);
            tile.SetDisplaySlider(quest.currentProgress, quest.QuestInfo.ProgressNeedNum);
            tile.SetClickCallback(ClickQuest, quest);
            (main ? m_MainGrid : m_DailyGrid).AddChild(tile.transform);
            tile.transform.localScale = Vector3.one;
        }
        m_DailyGrid.Reposition();
        m_MainGrid.Reposition();
    }

    private void ClickQuest(GameObject go, QuestInfo.QuestInstance<QuestInfo.ChallengeQuestInfo> info)
    {
        // A finished quest is claimed instead of previewed. On confirm code 0 the whole list is
        // rebuilt; on any other code the tiles stay as they are.
        if (info.IsComplete)
        {
            Singleton<NetSender>.Instance.CS_DAILY_QUESTION_REWARD(info.QuestInfo.ID, err => { if (err == 0) ShowQuests(null); });
            return;
        }
        // The preview takes the tile's questType, found by searching up from the clicked object,
        // so it learns whether the quest was daily or main.
        QuestPreviewUI u = QuestPreviewUI.Create(info.QuestInfo.ID, go.GetComponentInParent<TemplateQuest>().questType);
        // Parented to the UIManager root, not to a grid, so ShowQuests clearing the grids does not
        // remove an open preview.
        u.transform.SetParent(Singleton<UIManager>.Instance.Root);
        u.transform.localScale = Vector3.one;
        u.SetDisplayBaseInfo(info.QuestInfo.Name, info.QuestInfo.Comment, info.QuestInfo.AtlasName, info.QuestInfo.SpriteName, info.currentProgress, info.QuestInfo.ProgressNeedNum);
        u.ShowReward(info.QuestInfo);
    }
}

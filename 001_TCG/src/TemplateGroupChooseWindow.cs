using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Deck choice before a battle: lists the player's decks and, on OK, hands the chosen deck's index
/// to the caller's callback. PvE with a stage plays the stage's pre-story and then asks for the
/// stage; PvP asks for a ladder match. Guild battles only use the callback.
/// </summary>
public class TemplateGroupChooseWindow : TemplateBase
{
    public const string RES_PATH = "Prefab/UI/TemplateUI/TemplateGroupChooseWindow";
    private const string GROUP_ITEM_PATH = "Prefab/UI/TemplateUI/ChoseGroup";

    public enum SHOW_TYPE
    {
        PVE_READY = 0,          // 关卡战斗
        PVP_READY = 1,          // 天梯匹配
        GUILD_PVP = 2,          // 公会挑战
        GUILD_DISPLAY = 3,      // 公会展示卡组
    }

    private SHOW_TYPE m_showType;
    private Action<int> m_onChosen;
    private int m_nPreStoryId;
    private int m_nBossId;

    private UIGrid m_groupGrid;
    private GroupListData m_chosenGroup;
    private Dictionary<GameObject, GroupListData> m_dicItemGroup = new Dictionary<GameObject, GroupListData>();

    public TemplateGroupChooseWindow()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    {
    }

    /// <summary>
    /// A stage id of -1 means no stage of its own (the callback does the rest).
    /// </summary>
    public static TemplateGroupChooseWindow Create(SHOW_TYPE type, Action<int> onChosen = null, int nPreStoryId = -1, int nBossId = -1)
    {
        GameObject go = Singleton<UIManager>.Instance.Popup(RES_PATH);
        Singleton<UIManager>.Instance.Attach(GameObject.Find("/UI Root"), go);

        TemplateGroupChooseWindow window = go.GetComponent<TemplateGroupChooseWindow>();
        window.Init(type, onChosen, nPreStoryId, nBossId);
        ModuleGIMainMenu.Instance.m_templateChoseBattleCardGroup = window;
        return window;
    }

    protected override void OnSafeAwake()
    {
        m_groupGrid = MGUtility.GetCompt<UIGrid>(gameObject, "MainWidget/GroupList/Grid");
        RespondButtonClick("MainWidget/OKBtn", OnClickOK);
        RespondButtonClick("MainWidget/CloseBtn", go => Close());
    }

    protected override void OnSafeDestroy()
    {
        base.OnSafeDestroy();
        if (ModuleGIMainMenu.Instance.m_templateChoseBattleCardGroup == this)
        {
            ModuleGIMainMenu.Instance.m_templateChoseBattleCardGroup = null;
        }
    }

    private void Init(SHOW_TYPE type, Action<int> onChosen, int nPreStoryId, int nBossId)
    {
        m_showType = type;
        m_onChosen = onChosen;
        m_nPreStoryId = nPreStoryId;
        m_nBossId = nBossId;

        m_chosenGroup = null;
        m_dicItemGroup.Clear();
        List<GroupListData> listGroup = Globals.Instance.m_userCardGroupData.grouplistinfo;
        for (int i = 0; i < listGroup.Count; ++i)
        {
            GameObject item = Singleton<UIManager>.Instance.CreateObject(GROUP_ITEM_PATH, m_groupGrid.gameObject);
            item.name = "Group" + i;
            m_groupGrid.AddChild(item.transform);
            item.GetComponent<ChoseGroup>().SetGroupName(listGroup[i]);

            m_dicItemGroup[item] = listGroup[i];
            RespondButtonClick(item, OnClickGroup);
        }
        m_groupGrid.Reposition();

        // 默认选中上次出战的卡组
        foreach (KeyValuePair<GameObject, GroupListData> kvp in m_dicItemGroup)
        {
            if (kvp.Value.m_nJobId == ModuleGIMainMenu.Instance.m_nChoseCardGroupID)
            {
                ChooseGroup(kvp.Key);
                break;
            }
        }
    }

    private void OnClickGroup(GameObject go)
    {
        ChooseGroup(go);
    }

    private void ChooseGroup(GameObject go)
    {
        m_chosenGroup = m_dicItemGroup[go];
        foreach (GameObject item in m_dicItemGroup.Keys)
        {
            MGUtility.GetObj(item, "Selected").SetActive(item == go);
        }
    }

    /// <summary>
    /// Without a chosen deck only the display choice answers (with -1); a battle needs a deck.
    /// </summary>
    private void OnClickOK(GameObject go)
    {
        if (m_chosenGroup == null)
        {
            if (m_showType == SHOW_TYPE.GUILD_DISPLAY && m_onChosen != null)
            {
                m_onChosen(-1);
                Close();
            }
            return;
        }

        int nCardIndex = m_chosenGroup.m_nCardIndex;
        // 出战英雄和卡组名，匹配和战斗界面读取
        ModuleGIMainMenu.Instance.m_nChoseCardGroupID = m_chosenGroup.m_nJobId;
        ModuleGIMainMenu.Instance.m_strChoseCardGroupName = m_chosenGroup.m_strGroupName;

        switch (m_showType)
        {
            case SHOW_TYPE.PVE_READY:
                if (m_nBossId > 0)
                {
                    StartPVE(nCardIndex, m_nBossId, m_nPreStoryId);
                }
                break;
            case SHOW_TYPE.PVP_READY:
                BattleData.Instance.m_battleType = BATTLE_TYPE.BATTLE_PVP;
                // 开始匹配; the confirm switches to the matching screen
                Singleton<NetSender>.Instance.C2S_START_PVP(nCardIndex);
                break;
        }

        if (m_onChosen != null)
        {
            m_onChosen(nCardIndex);
        }
        Close();
    }

    /// <summary>
    /// The stage is asked for after its pre-story, when it has one.
    /// </summary>
    private static void StartPVE(int nCardIndex, int nBossId, int nPreStoryId)
    {
        ModuleGIMainMenu.Instance.m_pveData.m_nBossId = nBossId;
        if (nPreStoryId > 0)
        {
            Globals.Instance.m_cutSceneMgr.PlayCutScene(nPreStoryId, () =>
            {
                Singleton<NetSender>.Instance.CS_ReqPVE(nCardIndex, nBossId);
            });
        }
        else
        {
            Singleton<NetSender>.Instance.CS_ReqPVE(nCardIndex, nBossId);
        }
    }
}

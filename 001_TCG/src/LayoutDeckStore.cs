using System.Collections;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

/// <summary>
/// The replay list: the battles the player was challenged in first, then the ladder battles, each
/// a BattleReplayItem that plays its replay. The lists are fetched from the record host each time
/// the list opens (a return from a replay too). A deck button of an entry opens that side's deck.
/// </summary>
public class LayoutDeckStore : UIBase
{
    private UIGrid m_replayGrid;
    private ReplayDeckInfo m_replayDeckInfo;

    public LayoutDeckStore()
        : base(UIDefine.LAYOUT_TYPE.LayoutDeckStore, UIDefine.UI_DEPTH.LAYOUT)
    {
    }

    protected override void OnSafeAwake()
    {
        m_replayGrid = MGUtility.GetCompt<UIGrid>(gameObject, "MainWidget/ReplayList/Grid");
        m_replayDeckInfo = MGUtility.GetCompt<ReplayDeckInfo>(gameObject, "MainWidget/ReplayDeckInfo");
        m_replayDeckInfo.gameObject.SetActive(false);
        RespondButtonClick("MainWidget/ReplayDeckInfo/FinishBtn", go => m_replayDeckInfo.CloseCardDetail());
    }

    protected override void OnSafeStart()
    {
        StartCoroutine(LoadReplayList());
    }

    /// <summary>
    /// The challenged-in list replaces what is held, the ladder list is added after it. A list
    /// that fails to load is left out.
    /// </summary>
    private IEnumerator LoadReplayList()
    {
        WWW wwwFvf = new WWW(urls.getFvfRecordListURL());
        yield return wwwFvf;
        if (string.IsNullOrEmpty(wwwFvf.error))
        {
            Globals.Instance.m_BattleReplayMgr.ParseReplayList(JsonMapper.ToObject(wwwFvf.text));
        }

        WWW wwwPvp = new WWW(urls.getRecordListURL());
        yield return wwwPvp;
        if (string.IsNullOrEmpty(wwwPvp.error))
        {
            Globals.Instance.m_BattleReplayMgr.AddReplayList(JsonMapper.ToObject(wwwPvp.text));
        }

        ShowReplayList();
    }

    private void ShowReplayList()
    {
        IEnumerable<KeyValuePair<int, BattleReplayMgr.BattleReplayInfo>> list;
        if (!Globals.Instance.m_BattleReplayMgr.GetBattleReplayList(out list))
        {
            return;
        }

        foreach (Transform child in m_replayGrid.GetChildList())
        {
            Object.DestroyImmediate(child.gameObject);
        }

        int index = 0;
        foreach (KeyValuePair<int, BattleReplayMgr.BattleReplayInfo> pair in list)
        {
            BattleReplayItem item = BattleReplayItem.Create(pair.Value, index++, this);
            m_replayGrid.AddChild(item.transform);
            item.transform.localScale = Vector3.one;
            item.SetParentDepth(m_nDepth, true);
        }
        m_replayGrid.Reposition();
    }

    public void ShowPlayerCardDetail(BattleReplayMgr.BattleReplayInfo replayInfo, bool isPlayer1)
    {
        m_replayDeckInfo.gameObject.SetActive(true);
        m_replayDeckInfo.ShowPlayerDeck(replayInfo, isPlayer1);
    }
}

/*
 * Runs the friend screen: the player's own profile plus two lists built from the social manager,
 * one of pending friend requests and one of current friends. Child widgets are found by fixed
 * hierarchy paths and cached by name the first time they are read. OnSafeAwake wires the
 * add-friend button, subscribes to the refresh event and starts a five-second status poll. ReInit
 * fills in the profile and rebuilds both grids, and OnSafeDestroy stops the poll and unsubscribes.
 * The socialMgr isFriendUIOpened flag is set by ReInit and SetVisible and cleared by Close.
 */
#region using

using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using TCG;
using UnityEngine;
#endregion

[BindInterface(typeof(ILayourFriend))]
public class LayoutFriend : UIBase, ILayourFriend, IComBindExtension
{
    #region member variables
    /// <summary>
    /// Keyed by property name, not by path. It holds components for the typed lookups and
    /// GameObjects for the button lookups.
    /// </summary>
    private Dictionary<string, UnityEngine.Object> _componentCache = new Dictionary<string, UnityEngine.Object>();
    /// <summary>
    /// Paths are relative to this layout's transform. If a path no longer matches the hierarchy,
    /// FindChild returns null and the lookup throws a NullReferenceException.
    /// </summary>
    const string m_PlayerIcon_PATH = "MainWidget/PlayerInfoWidget/FramWidget/Texture";
    const string m_PlayerInfo_PATH = "MainWidget/PlayerInfoWidget/PlayerName";
    const string m_LevelNum_PATH = "MainWidget/PlayerInfoWidget/LevelNum";
    const string m_IDNum_PATH = "MainWidget/PlayerInfoWidget/IDNum";
    const string m_PlayerState_PATH = "MainWidget/PlayerInfoWidget/PlayerState";
    const string m_FriendNow_PATH = "MainWidget/PlayerInfoWidget/FriendNow";
    const string m_FriendMax_PATH = "MainWidget/PlayerInfoWidget/FriendMax";
    const string m_FriendTable_PATH = "MainWidget/FriendScrollView/FriendTable";
    /// <summary>
    /// Both grids sit inside FriendTable, so the table is also flagged for repositioning whenever
    /// either grid is refilled.
    /// </summary>
    const string m_PendingGrid_PATH = "MainWidget/FriendScrollView/FriendTable/WaitForBeGrid";
    const string m_FriendGrid_PATH = "MainWidget/FriendScrollView/FriendTable/FriendInfoGrid";
    const string m_AddFriendBtn_PATH = "MainWidget/PlusFriendBtn";
    const string m_BackBtn_PATH = "MainWidget/BackBtn";
    #endregion // member variables

    #region component cache
    public virtual Dictionary<string, UnityEngine.Object> componentCache { get { return _componentCache; } }
                 

    /// <summary>
    /// Each widget property resolves lazily through searchComponent, so only the first read walks
    /// the hierarchy.
    /// </summary>
    public virtual UITexture m_PlayerIcon
    {
        get
        {
            return searchComponent<UITexture>("m_PlayerIcon", m_PlayerIcon_PATH);
        }
    }

    public virtual UILabel m_PlayerInfo
    {
        get
        {
            return searchComponent<UILabel>("m_PlayerInfo", m_PlayerInfo_PATH);
        }
    }

    public virtual UILabel m_LevelNum
    {
        get
        {
            return searchComponent<UILabel>("m_LevelNum", m_LevelNum_PATH);
        }
    }

    public virtual UILabel m_IDNum
    {
        get
        {
            return searchComponent<UILabel>("m_IDNum", m_IDNum_PATH);
        }
    }

    public virtual UILabel m_PlayerState
    {
        get
        {
            return searchComponent<UILabel>("m_PlayerState", m_PlayerState_PATH);
        }
    }

    public virtual UILabel m_FriendNow
    {
        get
        {
            return searchComponent<UILabel>("m_FriendNow", m_FriendNow_PATH);
        }
    }

    public virtual UILabel m_FriendMax
    {
        get
        {
            return searchComponent<UILabel>("m_FriendMax", m_FriendMax_PATH);
        }
    }    
    
    public virtual UITable m_FriendTable
    {
        get
        {
            return searchComponent<UITable>("m_FriendTable", m_FriendTable_PATH);
        }
    }

    public virtual UIGrid m_PendingGrid
    {
        get
        {
            return searchComponent<UIGrid>("m_PendingGrid", m_PendingGrid_PATH);
        }
    }

    public virtual UIGrid m_FriendGrid
    {
        get
        {
            return searchComponent<UIGrid>("m_FriendGrid", m_FriendGrid_PATH);
        }
    }

    /// <summary>
    /// Buttons are returned as GameObjects rather than components; OnSafeAwake hands this object to
    /// RespondButtonClick.
    /// </summary>
    public virtual GameObject m_AddFriendBtn
    {
        get
        {
            return searchComponent("m_AddFriendBtn", m_AddFriendBtn_PATH);
        }
    }

    public virtual GameObject m_BackBtn
    {
        get
        {
            return searchComponent("m_BackBtn", m_BackBtn_PATH);
        }
    }
    #endregion // component cache

    #region constructor
    public LayoutFriend() : base(UIDefine.LAYOUT_TYPE.LayoutFriend, UIDefine.UI_DEPTH.FRIEND_UI) { }
    #endregion // constructor

    #region searchComponent
    /// <summary>
    /// The static object.Equals is a plain reference null check, so only a missing or null entry
    /// triggers a lookup. If the child has no T, null is stored and the search runs again on the
    /// next access.
    /// </summary>
    T searchComponent<T>(string name, string path ) where T : UnityEngine.Component
    {
        UnityEngine.Object component = null;
        componentCache.TryGetValue(name, out component);
        if (object.Equals(null, component))
        {
            component = transform.FindChild(path).GetComponent<T>();
            componentCache[name] = component;
        }

        return (T)component;
    }

    /// <summary>
    /// Same caching as the generic overload, but it stores the child's GameObject itself.
    /// </summary>
    GameObject searchComponent(string name, string path)
    {
        UnityEngine.Object component = null;
        componentCache.TryGetValue(name, out component);
        if (object.Equals(null, component))
        {
            component = transform.FindChild(path).gameObject;
            componentCache[name] = component;
        }

        return (GameObject)component;
    }
    #endregion // searchComponent



    #region respond data binding

    /// <summary>
    /// Each wrapper forwards its widget's path constant to the base RespondData, using the same
    /// widget type as the matching property.
    /// </summary>
    void RespondData_PlayerIcon(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UITexture> responder)
    {
        RespondData<UITexture>(m_PlayerIcon_PATH, interestDataMdl, interestDataField, responder);
    }
    void RespondData_PlayerInfo(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
    {
        RespondData<UILabel>(m_PlayerInfo_PATH, interestDataMdl, interestDataField, responder);
    }
    void RespondData_LevelNum(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
    {
        RespondData<UILabel>(m_LevelNum_PATH, interestDataMdl, interestDataField, responder);
    }
    void RespondData_IDNum(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
    {
        RespondData<UILabel>(m_IDNum_PATH, interestDataMdl, interestDataField, responder);
    }
    void RespondData_PlayerState(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
    {
        RespondData<UILabel>(m_PlayerState_PATH, interestDataMdl, interestDataField, responder);
    }
    void RespondData_FriendNow(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
    {
        RespondData<UILabel>(m_FriendNow_PATH, interestDataMdl, interestDataField, responder);
    }
    void RespondData_FriendMax(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
    {
        RespondData<UILabel>(m_FriendMax_PATH, interestDataMdl, interestDataField, responder);
    }    
    void RespondData_FriendTable(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UITable> responder)
    {
        RespondData<UITable>(m_FriendTable_PATH, interestDataMdl, interestDataField, responder);
    }

    void RespondData_PendingGrid(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UIGrid> responder)
    {
        RespondData<UIGrid>(m_PendingGrid_PATH, interestDataMdl, interestDataField, responder);
    }

    void RespondData_FriendGrid(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UIGrid> responder)
    {
        RespondData<UIGrid>(m_FriendGrid_PATH, interestDataMdl, interestDataField, responder);
    }
    #endregion // respond data binding
    #region another
    /// <summary>
    /// Reads the global social manager on every access rather than holding a reference.
    /// </summary>
    SocialMgr m_socialInfo
    {
        get
        {
            return Globals.Instance.m_socialMgr;
        }
    }
    #endregion // another

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Excluded from CodeAnalysis")]
    void fillAllFriendInfo(object[] args)
    {
        // DestroyImmediate removes the old entries before the refill adds new ones in the same
        // call.
        m_PendingGrid.GetChildList().ForEach(child =>
                                  {
                                      DestroyImmediate((child.gameObject));
                                  });
        m_FriendGrid.GetChildList().ForEach(child =>
                                  {
                                      DestroyImmediate((child.gameObject));
                                  });
        fillPendingFriendGrid();
        fillCurrentFriendGrid();
    }

    const string TemplateFriendInfoUIPrefab = "Prefab/UI/TemplateUI/FriendUI/TemplateFriendInfoUI";
    const string TemplateBeFriendUIPrefab = "Prefab/UI/TemplateUI/FriendUI/TemplateBeFriendUI";

    /// <summary>
    /// Creates one TemplateBeFriendUI instance per pending request and parents it to the pending
    /// grid. The second argument to ReInit is true here and false for current friends, which is the
    /// only difference between the two list fills. If there are no pending requests, the grid stays
    /// empty but is still flagged for layout.
    /// </summary>
    void fillPendingFriendGrid()
    {
        m_socialInfo.m_PendingFriendRequire.ForEach(curFriend =>
        {
            var loadBeFriendUI = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(TemplateBeFriendUIPrefab);
            var InsBeFriendUI = Instantiate(loadBeFriendUI) as GameObject;
            m_PendingGrid.AddChild(InsBeFriendUI.transform);
            // Scale is set back to one after parenting to the grid.
            InsBeFriendUI.transform.localScale = Vector3.one;
            var perFriend = InsBeFriendUI.GetComponent<TemplateFriendInfoUI>();
            perFriend.ReInit(curFriend, true);
        });
        // repositionNow makes the grid and the table lay out their children on their next update.
        m_PendingGrid.repositionNow = true;
        m_FriendTable.repositionNow = true;
    }

    /// <summary>
    /// Same steps as the pending fill, using TemplateFriendInfoUI. Afterwards it writes the friend
    /// count, so three friends show as "3".
    /// </summary>
    void fillCurrentFriendGrid()
    {
        m_socialInfo.m_CurrentFriend.ForEach(curFriend =>
        {
            var loadPendingFriendUI = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(TemplateFriendInfoUIPrefab);
            var InsPendingFriendUI = Instantiate(loadPendingFriendUI) as GameObject;
            m_FriendGrid.AddChild(InsPendingFriendUI.transform);
            InsPendingFriendUI.transform.localScale = Vector3.one;
            var perFriend = InsPendingFriendUI.GetComponent<TemplateFriendInfoUI>();
            perFriend.ReInit(curFriend, false);
        });
        m_FriendGrid.repositionNow = true;
        m_FriendTable.repositionNow = true;
        m_FriendNow.text = m_socialInfo.m_CurrentFriend.Count.ToString();
    }
    const string TemplateFindFriendUIPrefabPath = "Prefab/UI/TemplateUI/FriendUI/TemplateFindFriendUI";

    /// <summary>
    /// Each click on the add-friend button loads and creates a new find-friend panel, calls its
    /// ReInit, then parents it under this layout at unit scale.
    /// </summary>
    protected override void OnSafeAwake()
    {
        RespondButtonClick(m_AddFriendBtn, btn =>
        {
            var loadPendingFriendUI = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(TemplateFindFriendUIPrefabPath);
            var InsPendingFriendUI = Instantiate(loadPendingFriendUI) as GameObject;
            var perFriend = InsPendingFriendUI.GetComponent<TemplateFindFriendUI>();
            perFriend.ReInit();
            InsPendingFriendUI.transform.parent = transform;
            InsPendingFriendUI.transform.localScale = Vector3.one;
        });
        EventManager.RegisterEvent(GameEvent.EventType.UI_FRIEND_REFRESH_CONTENT, fillAllFriendInfo, false);
        // The poll coroutine runs until OnSafeDestroy stops it.
        StartCoroutine(RequestFriendStatusWithInterval());
    }

    /// <summary>
    /// Sets up the whole screen each time the layout is opened. It refreshes both grids and the
    /// profile fields, and hides the share button.
    /// </summary>
    public override void ReInit()
    {
        Globals.Instance.m_socialMgr.isFriendUIOpened = true;
        SetDepth(m_nDepth);
        var friendPanel = MGUtility.GetCompt<UIPanel>(this.gameObject, "MainWidget/FriendScrollView");
        if (friendPanel != null)
        {
            // The scroll panel is drawn one level above the layout, so a layout depth of 10 gives
            // the list depth 11.
            friendPanel.depth = m_nDepth + 1;
        }
        fillAllFriendInfo(null);
        MGUtility.GetObj(gameObject, "MainWidget/ShareBtn").gameObject.SetActive(false);

        var info = Globals.Instance.m_userData;
        InitPlayerIcon(info.m_iconId);

        // The third argument is true only when m_oldStairScore is zero.
        RankStair level = new RankStair(Globals.Instance.m_userData.m_stair, Globals.Instance.m_userData.m_stairScore, (Globals.Instance.m_userData.m_oldStairScore == 0));

        if (level != null)
        {
            // The sprite name is the rank number as text, so rank 5 picks sprite "5" from
            // RankLevelAtlas.
            MGUtility.ChangeAtlas(MGUtility.GetObj(gameObject, "MainWidget/PlayerInfoWidget/PlayerIcon/PlayerIconNum"), "RankLevelAtlas", level.RankNum.ToString());

            // Exactly one of the two is shown: the numbered sprite for normal ranks, or the
            // LegendNum label with the stair score for legend rank.
            MGUtility.GetObj(gameObject, "MainWidget/PlayerInfoWidget/PlayerIcon/PlayerIconNum").gameObject.SetActive(!level.IsLegend);

            MGUtility.GetObj(gameObject, "MainWidget/PlayerInfoWidget/PlayerIcon/LegendNum").gameObject.SetActive(level.IsLegend);

           MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/PlayerInfoWidget/PlayerIcon/LegendNum").text = level.StairScore.ToString();   
        }

        

        m_PlayerInfo.text = info.strUserName;
        m_PlayerState.text = GameDefine.GetUserStatusStr(Globals.Instance.m_userData.status);

        m_FriendNow.text = m_socialInfo.m_CurrentFriend.Count.ToString();
        // The friend cap shown is the constant 100, not a value read from data.
        m_FriendMax.text = 100.ToString();

        m_LevelNum.text = info.m_nLv.ToString();
    }

    /// <summary>
    /// Builds the texture path as "{Path}/{Icon}" from the config entry, so Path "Icons" and Icon
    /// "p1" load "Icons/p1". An unknown id falls back to the first value in the dictionary's
    /// enumeration order. If the config is empty, ElementAt throws.
    /// </summary>
    private void InitPlayerIcon(int iconId)
    {
        PlayerIconData iconData = null;

        if(StaticData.ms_dicPlayerIconConfig.TryGetValue(iconId, out iconData))
        {
            string FullPath = string.Format("{0}/{1}", iconData.Path.Value,iconData.Icon.Value);
            m_PlayerIcon.mainTexture = Singleton<GameDataManager>.Instance.LoadObject<Texture>(FullPath);
        }
        else
        {
            iconData = StaticData.ms_dicPlayerIconConfig.Values.ElementAt(0);
            string FullPath = string.Format("{0}/{1}", iconData.Path.Value, iconData.Icon.Value);
            m_PlayerIcon.mainTexture = Singleton<GameDataManager>.Instance.LoadObject<Texture>(FullPath);
        }
    }

    #region Factories


    #region interval Function


    /// <summary>
    /// The first status request goes out after the first five-second wait, not right away. The
    /// WaitForSeconds object is reused on every loop.
    /// </summary>
    IEnumerator RequestFriendStatusWithInterval()
    {
        WaitForSeconds _interval = new WaitForSeconds(5);

        while (true)
        {
            yield return _interval;
            Singleton<NetSender>.Instance.C2S_FRIEND_INFO_getFriendStatus();
        }
    }
    #endregion
    #endregion // factories
    public override void SetVisible(bool v)
    {
        base.SetVisible(v);
        // Keeps the opened flag in step with visibility.
        Globals.Instance.m_socialMgr.isFriendUIOpened = v;
    }
    /// <summary>
    /// Closing clears the opened flag and returns to the PvP menu layout.
    /// </summary>
    public override void Close()
    {
        base.Close();
        Globals.Instance.m_socialMgr.isFriendUIOpened = false;
        Singleton<UIManager>.Instance.OpenLayout(UIDefine.LAYOUT_TYPE.LayoutPvPMenu, false);
    }

    protected override void OnSafeDestroy()
    {
        StopAllCoroutines();
        // Unregisters the same method group that OnSafeAwake registered, so no refresh reaches
        // this destroyed layout.
        EventManager.UnRegisterEvent(GameEvent.EventType.UI_FRIEND_REFRESH_CONTENT, fillAllFriendInfo);
        // Destroys this component once its coroutines and event handler are released.
        Destroy(this);
    }


}

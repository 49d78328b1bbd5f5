/*
 * Builds the ranking screen and keeps it in step with the rank data module. Init labels the
 * widgets, hides the tabs, fixes the shown type to 3, requests ranks and schedules a later
 * re-request. Each update of RankInfosHandler tears down and rebuilds one scroll view per rank
 * type, fills its rows and notes the player's own rank for sharing. Each
 * TemplateScrollViewWithGrid then watches TypeID, shows its grid only when its typeID matches, and
 * rewrites the player-rank panel of the open LayoutRankUI.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using TCGTimer;
using TCG;

public class LayoutRankUI : UIBase {

    const string ListPrefabPath = "Prefab/UI/TemplateUI/RankUI/RankList";
    const string TabPrefabPath = "Prefab/UI/TemplateUI/RankUI/Tab";

    public LayoutRankUI()
        : base(UIDefine.LAYOUT_TYPE.LayoutRankUI, UIDefine.UI_DEPTH.LAYOUT)
    {

    }

    #region UI 元素初始化

    /// <summary>
    /// The player's own rank in the type 5 list, read by OnClickShare; it stays 1 until a matching
    /// row is found, as does serverRankMyself for type 3.
    /// </summary>
    int friendRankMyself = 1;
    int serverRankMyself = 1;

    /// <summary>
    /// Turns true once the player's row is found in the type 3 list and is not reset in this class;
    /// while true, rows are no longer checked against the player's id.
    /// </summary>
    bool shareServerRank = false;

    GameObject shareBtn;

    public void Init()
    {
        UILabel wdCategoryLabel = MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/Tabs/Tab1/ActiveLabel");
        wdCategoryLabel.text = MessageManager.Instance.GetMessageInfo(3600);
        wdCategoryLabel = MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/Tabs/Tab1/DeactiveLabel");
        wdCategoryLabel.text = MessageManager.Instance.GetMessageInfo(3600);
        wdCategoryLabel = MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/Tabs/Tab2/ActiveLabel");
        wdCategoryLabel.text = MessageManager.Instance.GetMessageInfo(3601);
        wdCategoryLabel = MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/Tabs/Tab2/DeactiveLabel");
        wdCategoryLabel.text = MessageManager.Instance.GetMessageInfo(3601);
        wdCategoryLabel = MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/PlayerRank/Label");
        wdCategoryLabel.text = MessageManager.Instance.GetMessageInfo(3602);
        wdCategoryLabel = MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/PlayerRank/NoAtRank");
        wdCategoryLabel.text = MessageManager.Instance.GetMessageInfo(3603);
        //请求排名列表数据

        var refreshHrList = GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.RANK_REFRESH_HOUR_CLOCK);
        var currentDay = TimeMgr.CurrentDateTime.Date;
        var currentTime = TimeMgr.CurrentDateTime.TimeOfDay;
        // Date plus TimeOfDay rebuilds the current moment, so the target is now plus the
        // configured hours plus three minutes; at 10:00 with a value of 2 it is 12:03.
        var targetTime = currentDay.Add(currentTime + System.TimeSpan.FromHours(refreshHrList) + System.TimeSpan.FromMinutes(3));
        // When it fires, the listener re-requests whatever type TypeID holds at that moment;
        // AddTo(Disposable) ties it to this UI's disposables.
        TCGTimer.Timer.AddTimeListener(() =>
        {
            Globals.Instance.m_RankMgr.NetRequireRankInfo(Globals.Instance.m_RankMgr.RankInfos.TypeID.Value);
        }, targetTime, TimerListerType.NULL).AddTo(Disposable);

        // InitToggle must run first, because it sets MuteTypeID to 3, the value the request on the
        // next line sends.
        InitToggle();
        Globals.Instance.m_RankMgr.NetRequireRankInfo(Globals.Instance.m_RankMgr.RankInfos.MuteTypeID);
        // 每一个ScrollView是独立的
        var cachedScroll = new List<Transform>();
        RespondData("MainWidget/Content", Globals.Instance.m_RankMgr.RankInfos, "RankInfosHandler", (TCG.ViewHandlerArgs<Transform> args) =>
        {
            foreach (var item in cachedScroll)
            {
                GameObject.DestroyImmediate(item.gameObject);
            }

            cachedScroll.Clear();

            GameObject wdScroll = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(ListPrefabPath);
            RankInfosModule rankInfos = args.dataMdl as RankInfosModule;


            // One scroll view per rank type key; the rows below are filtered so each view holds
            // only its own type.
            foreach (var item in rankInfos.RankTypesIdName.Value)    // 不同类型的ScrollView
            {
                var container = GameObject.Instantiate(wdScroll) as GameObject;
                cachedScroll.Add(container.transform);
                TemplateScrollViewWithGrid script = container.AddComponent<TemplateScrollViewWithGrid>();
                // Places the scroll view one depth level above this layout.
                script.SetParentDepth(m_nDepth + 1, true);

                var scrollTypeID = item.Key;
                script.typeID = scrollTypeID;
                container.transform.parent = args.target;
                container.transform.localPosition = Vector3.zero;
                container.transform.localScale = Vector3.one;

                var rankInfoList = rankInfos.RankInfosHandler.Value;
                // Counts the rows of this type in list order, so only the first three rows get a
                // rank icon.
                var tempIndex = 0;
                foreach (var rankInfo in rankInfoList)
                {
                    if (rankInfo.TypeId.Value != scrollTypeID)
                    {
                        continue;
                    }

                    if (!shareServerRank && rankInfo.PlayerId.Value == Globals.Instance.m_userData.m_nUserID)
                    {
                        // A type 3 row records the server rank and enables sharing; a type 5 row
                        // records only the friend rank.
                        if (scrollTypeID == 3)
                        {
                            shareServerRank = true;
                            serverRankMyself = rankInfo.Rank.Value;
                        }
                        else if (scrollTypeID == 5)
                        {
                            friendRankMyself = rankInfo.Rank.Value;
                        }
                    }

                    TemplateRankItem wdTempRUItem = TemplateRankItem.Create();
                    Singleton<DataInjector>.Instance.Inject(wdTempRUItem.gameObject, rankInfo);
                    container.transform.FindChild("Scroll View/Grid").GetComponent<UIGrid>().AddChild(wdTempRUItem.transform);
                    wdTempRUItem.transform.localScale = Vector3.one;
                    wdTempRUItem.transform.localPosition = Vector3.zero;

                    if (tempIndex < 3)
                    {
                        var icon = MGUtility.GetCompt<UISprite>(wdTempRUItem.gameObject, "RankIcon");
                        // 需要万一组显示排名图片.
                        icon.gameObject.SetActive(true);
                        // The sprite name is "0" followed by tempIndex+4, giving "04", "05" and
                        // "06" for the first three rows.
                        MGUtility.ChangeAtlas(MGUtility.GetCompt<UISprite>(wdTempRUItem.gameObject, "RankIcon"), "RankLevelAtlas", "0" + (tempIndex + 4).ToString());
                        tempIndex += 1;
                    }
                }

            }
        });

        // The player's stair and stair score feed the star sort, which is skipped if the grid has
        // no RankStarSort.
        RankStair playerStair = new RankStair(Globals.Instance.m_userData.m_stair, Globals.Instance.m_userData.m_stairScore, false);
        var lvWidgetumSort = MGUtility.GetCompt<RankStarSort>(gameObject, "MainWidget/PlayerRank/RankWidget/RankLv/Grid");   // 星星分类排序script挂在该控件上

        if (null != lvWidgetumSort)
            lvWidgetumSort.SortStar(playerStair);

        shareBtn = MGUtility.GetObj(this.gameObject, "MainWidget/ShareBtn");
        // The click handler is registered only when SHARE_GAME_CONTENT_STATE is 1; otherwise the
        // button gets no handler here.
        if (GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.SHARE_GAME_CONTENT_STATE) == 1)
        {
            RespondButtonClick(shareBtn, OnClickShare);
        }
    }

    /// <summary>
    /// Shares an image link made from the "PF_Image_Web" misc entry, "top_" and the rank; rank 7
    /// ends in "top_7". Type 3 shares only after the player's server row was found. Type 5 uses
    /// friendRankMyself, which is 1 if no row matched. Any other type does nothing.
    /// </summary>
    void OnClickShare(GameObject obj)
    {
        if (Globals.Instance.m_RankMgr.RankInfos.MuteTypeID == 3)
        {
            if (!shareServerRank)
            {
                return;
            }

            NativeUtil.Call("FBshare", "", "", StaticData.ms_misc["PF_Image_Web"] + "top_" + serverRankMyself, "");
        }
        else if (Globals.Instance.m_RankMgr.RankInfos.MuteTypeID == 5)
        {
            NativeUtil.Call("FBshare", "", "", StaticData.ms_misc["PF_Image_Web"] + "top_" + friendRankMyself, "");
        }
    }

    void InitToggle()
    {
        // 该播放时间过长(3个板区)那么隐藏版区.
        GameObject obj = MGUtility.GetObj(this.gameObject, "MainWidget/Tabs");
        // With the tab bar hidden, the type stays at the 3 set below unless OnToggleValueChange
        // changes it.
        obj.SetActive(false);

        Globals.Instance.m_RankMgr.RankInfos.MuteTypeID = 3; 
     }

    /// <summary>
    /// Acts only when the toggle turns on. It stores the type as MuteTypeID and shows the share
    /// button always for type 5, but for type 3 only if the server rank was found.
    /// </summary>
    void OnToggleValueChange(UIToggle toggle, int type)
    {
        if (toggle.value)
        {
            Globals.Instance.m_RankMgr.RankInfos.MuteTypeID = type;

            if (type == 3)
            {
               shareBtn.SetActive(shareServerRank);
            }
            else if (type == 5)
            {
                shareBtn.SetActive(true);
            }
        }
    }

    #endregion

    /// <summary>
    /// Init runs from OnSafeStart, so all setup happens once the base class starts this layout.
    /// </summary>
    protected override void OnSafeStart()
    {
        Init();
    }
}

/// <summary>
/// One scroll view per rank type, built by LayoutRankUI with typeID set right after the component
/// is added; it shows its grid only while the data module's TypeID equals typeID.
/// </summary>
public class TemplateScrollViewWithGrid : TemplateBase
{
    int _typeID;

    public TemplateScrollViewWithGrid()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    {

    }

    public int typeID
    {
        get { return _typeID; }
        set { _typeID = value; }
    }

    protected override void OnSafeStart()
    {
        // Every scroll view registers this handler, so each TypeID change shows or hides every
        // grid and reruns GetSelfInfo once per scroll view with the same type.
        RespondData("Scroll View/Grid", Globals.Instance.m_RankMgr.RankInfos, "TypeID", (TCG.ViewHandlerArgs<Transform> args) =>
        {
            int currentType = (int)args.updateData.Value;
            args.target.gameObject.SetActive(typeID == currentType);
            GetSelfInfo(currentType);
        });
    }

    /// <summary>
    /// Finds the player's row for the type and fills the player-rank panel of the open
    /// LayoutRankUI, returning at once if that layout isn't found. If several rows are IsSelf or
    /// IsGuildee, the last one in the list wins.
    /// </summary>
    public void GetSelfInfo(int type)
    {
        List<RankInfoModule> rankInfoList = Globals.Instance.m_RankMgr.RankInfos.RankInfosHandler.Value;
        RankInfoModule selfInfo = null;
        LayoutRankUI rankUI = Singleton<UIManager>.Instance.FindUI<LayoutRankUI>();
        if (rankUI == null)
        {
            return;
        }

        foreach (var rankInfo in rankInfoList)
        {
            if (rankInfo.TypeId.Value != type)
            {
                continue;
            }

            if (rankInfo.IsSelf || rankInfo.IsGuildee)
            {
                selfInfo = rankInfo;
            }
        }

        GameObject rankUIObj = rankUI.gameObject;
        // With no own row, the rank number is hidden, NoAtRank is shown, and the widget is filled
        // but then hidden; otherwise the widget shows the row's rank.
        if (selfInfo == null)
        {
            MGUtility.GetObj(rankUIObj, "MainWidget/PlayerRank/RankWidget/Rank").SetActive(false);
            MGUtility.GetObj(rankUIObj, "MainWidget/PlayerRank/NoAtRank").SetActive(true);
            SetSelfInfo(MGUtility.GetObj(rankUIObj, "MainWidget/PlayerRank/RankWidget"), type);
            MGUtility.GetObj(rankUIObj, "MainWidget/PlayerRank/RankWidget").SetActive(false);
        }
        else
        {
            MGUtility.GetObj(rankUIObj, "MainWidget/PlayerRank/RankWidget").SetActive(true);
            MGUtility.GetObj(rankUIObj, "MainWidget/PlayerRank/NoAtRank").SetActive(false);
            MGUtility.GetObj(rankUIObj, "MainWidget/PlayerRank/RankWidget/Rank").SetActive(true);
            SetSelfInfo(MGUtility.GetObj(rankUIObj, "MainWidget/PlayerRank/RankWidget"), type);
            MGUtility.GetCompt<UILabel>(rankUIObj, "MainWidget/PlayerRank/RankWidget/Rank").text = selfInfo.Rank.Value.ToString();
        }

        UILabel typeLabel = MGUtility.GetCompt<UILabel>(rankUIObj, "MainWidget/PlayerRank/Label2");
        // Type 4 gets message 1551 as the label; every other type gets 1550.
        if (type == 4)
        {
            typeLabel.text = MessageManager.Instance.GetMessageInfo(1551);
        }
        else
        {
            typeLabel.text = MessageManager.Instance.GetMessageInfo(1550);
        }
    }

    /// <summary>
    /// Fills the RankLv and Num widgets by type: 1 shows level text, 2 the total card count, 3 and
    /// 5 the stair icon, 4 the guild name. Other types leave the widgets unchanged.
    /// </summary>
    public void SetSelfInfo(GameObject obj, int type)
    {
        UIWidget rankLv = MGUtility.GetCompt<UIWidget>(obj, "RankLv");
        UILabel numLabel = MGUtility.GetCompt<UILabel>(obj, "Num");
        switch (type)
        {
            case 1:
                rankLv.gameObject.SetActive(false);
                numLabel.gameObject.SetActive(true);
                numLabel.text = MessageManager.Instance.GetMessageInfo(8000) + Globals.Instance.m_userData.m_nLv;
                break;
            case 2:
                rankLv.gameObject.SetActive(false);
                numLabel.gameObject.SetActive(true);
                numLabel.text = CountUsersCardNum().ToString();
                break;
            case 3:
            case 5:
                {
                    rankLv.gameObject.SetActive(true);
                    numLabel.gameObject.SetActive(false);
                    int stairMin = GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.STAIR_MINI_LEVEL);
                    // A stair of 0 falls back to STAIR_MINI_LEVEL, but any positive stair score
                    // forces key 0. Stair 12 with score 0 uses 12; with score 40 it uses 0 and
                    // shows "40".
                    int stair = Globals.Instance.m_userData.m_stair == 0 ? stairMin : Globals.Instance.m_userData.m_stair;
                    if (Globals.Instance.m_userData.m_stairScore > 0)
                    {
                        stair = 0;
                    }

                    UITexture rankIcon = MGUtility.GetCompt<UITexture>(rankLv.gameObject, "RankIcon");
                    UISprite rankNumIcon = MGUtility.GetCompt<UISprite>(rankLv.gameObject, "RankNumIcon");
                    StairInfo stairInfo = StairInfo.StairMap[stair];
                    rankIcon.mainTexture = Singleton<GameDataManager>.Instance.LoadObject<Texture2D>(string.Format("Opening/RankLevel/{0}", stairInfo.StairRank));
                    MGUtility.ChangeAtlas(rankNumIcon, "RankLevelAtlas", "" + stairInfo.RankNum);
                    // Entries with ID above 10 move both icons down to y -66 and -64, reusing the
                    // icon's x and z; this method doesn't move them back for lower IDs.
                    if (stairInfo.ID > 10)
                    {
                        Vector3 iconPos = rankIcon.transform.localPosition;
                        rankIcon.transform.localPosition = new Vector3(iconPos.x, -66f, iconPos.z);
                        rankNumIcon.transform.localPosition = new Vector3(iconPos.x, -64f, iconPos.z);
                    }

                    UILabel stairScore = MGUtility.GetCompt<UILabel>(rankLv.gameObject, "StairScore");
                    if (stair == 0)
                    {
                        rankNumIcon.gameObject.SetActive(false);
                        stairScore.gameObject.SetActive(true);
                        stairScore.text = Globals.Instance.m_userData.m_stairScore.ToString();
                    }
                    else
                    {
                        rankNumIcon.gameObject.SetActive(true);
                        stairScore.gameObject.SetActive(false);
                    }
                }
                break;
            case 4:
                {
                    rankLv.gameObject.SetActive(false);
                    numLabel.gameObject.SetActive(true);
                    // With no guild module in the global repository, the label is cleared.
                    PlayerGuildModule guildModule = DataRepository.GlobalRepo.FetchDataModule<PlayerGuildModule>();
                    if (guildModule != null)
                    {
                        numLabel.text = guildModule.guildName.Value;
                    }
                    else
                    {
                        numLabel.text = "";
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Sums GetCardNum over every owned card id; with no cards the total is 0.
    /// </summary>
    public int CountUsersCardNum()
    {
        int total = 0;
        foreach (int cardId in Globals.Instance.m_userCardGroupData.owncardinfo.Keys)
        {
            total += Globals.Instance.m_userCardGroupData.GetCardNum(cardId);
        }
        return total;
    }
}

/*
 * Lets the player browse shared and system-recommended decks, or their own saved card groups, in
 * one popup. OnSafeAwake finds the widgets and fills the hero and grade filter popups. OnSafeStart
 * loads config, binds the recommend grid to RecommendDeckModule's server list, and builds one
 * panel for each saved group of at least 50 cards. SetWindowType picks which grid and buttons
 * show; for the recommend views it also sends a request whose reply merges server and system decks
 * into recommendList. The filter popups then narrow recommendList into the module's list, which
 * the bound grid displays.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System;
using TCG;
using tcgData;

public class TemplateDeckStoreWindow : TemplateBase
{
    private GameObject m_back;
    private GameObject mCloseBtn;
    private GameObject mShareBtn;
    private GameObject filterBtns;

    private UIPopupList heroPoplist;
    private UILabel heroPopText;
    private UIPopupList stairPopupList;
    private UILabel stairPopText;

    private UIGrid cardgroupGrid;
    private UIGrid savedgroupGrid;

    private GameObject ownGroupPrefab;

    /// <summary>
    /// SpecificHero shows one hero's recommended decks without filters, NeedFilter shows all
    /// recommended decks with the hero and grade filters, and MyGroup shows the saved groups;
    /// passing None to SetWindowType changes nothing.
    /// </summary>
    public enum DeckStoreWindowType
    {
        None = 0,
        SpecificHero = 1,
        NeedFilter = 2,
        MyGroup = 3, 
    }

    private DeckStoreWindowType currWindowType = DeckStoreWindowType.None;

    public DeckStoreWindowType CurrWindowType
    {
        get { return currWindowType; }
    }
    /// <summary>
    /// Where the share button goes: SetWindowType moves the type it replaces into this field, so
    /// SwitchShareState can return to it.
    /// </summary>
    private DeckStoreWindowType lastWindowType = DeckStoreWindowType.MyGroup;

    /// <summary>
    /// Fetched again in OnSafeStart; the recommend grid is bound to its serverRecommendList, and
    /// both the request reply and the filters assign that list.
    /// </summary>
    [InjectData]
    private RecommendDeckModule rdMdl = null;
    private List<StairInfo> stairListConfig = StaticData.GetDataList<StairInfo>(StaticData.DataType.DT_Stair_Config);
    private List<GlobalInfo> globalConfig = StaticData.GetDataList<GlobalInfo>(StaticData.DataType.DT_Global_Config);
    /// <summary>
    /// Last positive hero id given to SetWindowType; a call with heroId 0 keeps the earlier one.
    /// </summary>
    private int specificHeroId = 0;
    /// <summary>
    /// Unfiltered merge of the last server reply and the matching system decks; OnCardgroupFilter
    /// filters from this copy and writes to the module, so widening a filter brings entries back.
    /// </summary>
    private List<ServerRecommendDeckData> recommendList;

    /// <summary>
    /// Set by whoever opens the window; SaveGroup does nothing unless it is set.
    /// </summary>
    public Action<TCG.DeckDetailData> OnSaveSharedGroup = null;

    private List<DeckSystemRecommendInfo> sysDeckList = null;
    private Dictionary<int, DeckInfo> deckDic = null;
    private Dictionary<int, HeroEquipConfig> heroEquipDic = null;

    private bool isHeroFilterFirstRun = true;
    private bool isGradeFilterFirstRun = true;

    /// <summary>
    /// Upper stair bounds of the three grade buckets, also used as the data of the grade popup
    /// entries so StairFilterFunc's result can be compared with the selected entry; OnSafeAwake
    /// reads them again.
    /// </summary>
    private int CARDGROUP_GRADE_DAN1_LOWLIMIT = GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.CARDGROUP_GRADE_FILTER_1);
    private int CARDGROUP_GRADE_DAN2_LOWLIMIT = GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.CARDGROUP_GRADE_FILTER_2);
    private int CARDGROUP_GRADE_DAN3_LOWLIMIT = GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.CARDGROUP_GRADE_FILTER_3);

    public TemplateDeckStoreWindow() : base(UIDefine.UI_DEPTH.TEMPLATE) { }

    protected override void OnSafeAwake()
    {
        MGUtility.GetCompt<UILabel>(this.gameObject, "shareBtn/label").text = MessageManager.Instance.GetMessageInfo(7000);
        UIManager.Instance.SetCurPopupWindow(gameObject);
        m_back = MGUtility.GetObj(gameObject, "Background");
        mCloseBtn = MGUtility.GetObj(gameObject, "closeBtn");
        mShareBtn = MGUtility.GetObj(gameObject, "shareBtn");
        filterBtns = MGUtility.GetObj(gameObject, "filterBtns");
        cardgroupGrid = MGUtility.GetCompt<UIGrid>(gameObject, "cardgroupScrollview/grid");
        savedgroupGrid = MGUtility.GetCompt<UIGrid>(gameObject, "savedgroupScrollview/grid");

        this.RespondButtonClick(m_back, CloseSelf);
        this.RespondButtonClick(mCloseBtn, CloseSelf);
        this.RespondButtonClick(mShareBtn, SwitchShareState);

        heroPoplist = MGUtility.GetCompt<UIPopupList>(this.gameObject, "filterBtns/heroFilterBtn");
        heroPopText = MGUtility.GetCompt<UILabel>(this.gameObject, "filterBtns/heroFilterBtn/label");
        // Entry 0 has data 0 and means any hero; every other entry carries a hero nID, which
        // OnCardgroupFilter compares with a deck's jobId. Hero key 100 is left out.
        heroPoplist.Clear();
        heroPoplist.AddItem(MessageManager.Instance.GetMessageInfo(151), 0);
        foreach (var item in StaticData.ms_heroDic)
        {
            if (item.Key != 100)
                heroPoplist.AddItem(item.Value.strHeroName, item.Value.nID);
        }
        heroPoplist.value = heroPoplist.items[0];
        EventDelegate.Add(heroPoplist.onChange, OnCardgroupFilter);
        // Each change re-filters the list and copies the chosen text onto the button label.
        EventDelegate.Add(heroPoplist.onChange, heroPopText.SetCurrentSelection);

        CARDGROUP_GRADE_DAN1_LOWLIMIT = GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.CARDGROUP_GRADE_FILTER_1);
        CARDGROUP_GRADE_DAN2_LOWLIMIT = GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.CARDGROUP_GRADE_FILTER_2);
        CARDGROUP_GRADE_DAN3_LOWLIMIT = GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.CARDGROUP_GRADE_FILTER_3);

        stairPopupList = MGUtility.GetCompt<UIPopupList>(this.gameObject, "filterBtns/gradeFilterBtn");
        stairPopText = MGUtility.GetCompt<UILabel>(this.gameObject, "filterBtns/gradeFilterBtn/label");
        stairPopupList.Clear();
        // Entry data 0 means any grade; the other three entries carry a bucket bound.
        stairPopupList.AddItem(MessageManager.Instance.GetMessageInfo(1604), 0);
        // 初始化评级比例 
        stairPopupList.AddItem(MessageManager.Instance.GetMessageInfo(1611), CARDGROUP_GRADE_DAN1_LOWLIMIT);
        stairPopupList.AddItem(MessageManager.Instance.GetMessageInfo(1612), CARDGROUP_GRADE_DAN2_LOWLIMIT);
        stairPopupList.AddItem(MessageManager.Instance.GetMessageInfo(1613), CARDGROUP_GRADE_DAN3_LOWLIMIT);
        stairPopupList.value = stairPopupList.items[0];
        EventDelegate.Add(stairPopupList.onChange, OnCardgroupFilter);
        EventDelegate.Add(stairPopupList.onChange, stairPopText.SetCurrentSelection);
    }

    protected override void OnSafeStart()
    {
        // sysDeckList, deckDic and heroEquipDic are read later by the ReqDeckRecommendList reply.
        sysDeckList = StaticData.GetDataList<DeckSystemRecommendInfo>(StaticData.DataType.DT_DeckSystemRecommendConfig);
        deckDic = StaticData.ms_dicDeck;
        heroEquipDic = StaticData.ms_dicHeroEquipConfig;
        ownGroupPrefab = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/TemplateGroupListPanel");

        rdMdl = DataRepository.GlobalRepo.FetchDataModule<RecommendDeckModule>();

        // Binds the recommend grid to the module's serverRecommendList through
        // HelpToCreateScrollList with the TemplateDeckShareCell prefab; the request reply and the
        // filters only assign that list.
        if (null != rdMdl)
        {
            this.RespondData<UIGrid>("cardgroupScrollview/grid", rdMdl, rdMdl.serverRecommendList.Name,
                HelpToCreateScrollList("Prefab/UI/TemplateUI/DeckStore/TemplateDeckShareCell"));
        }

        // Adds one panel for each saved group whose card counts add up to at least 50; counts of
        // 20, 20 and 9 total 49, so such a group is skipped.
        for (int i = 0; i < Globals.Instance.m_userCardGroupData.grouplistinfo.Count; i++)
        {
            int totalcardnum = 0;
            foreach (var item in Globals.Instance.m_userCardGroupData.grouplistinfo[i].m_listCardInfo)
            {
                totalcardnum += item.Value;
            }
            if (totalcardnum < 50)
            {
                continue;
            }

            var groupdata = Globals.Instance.m_userCardGroupData.grouplistinfo[i];

            GameObject cardGroup = Instantiate(ownGroupPrefab) as GameObject;
            cardGroup.name = "groupCardHero_" + groupdata.m_nCardIndex;
            TemplateGroupListPanel cardGroupList = cardGroup.GetComponentInChildren<TemplateGroupListPanel>();
            cardGroupList.SetGroup(groupdata);

            cardGroup.transform.parent = this.savedgroupGrid.transform;
            cardGroup.transform.localScale = Vector3.one;

            UIPanel curPanel = cardGroup.GetComponent<UIPanel>();
            if (null != curPanel)
            {
                // Two above this window's depth, so the panel draws over the window's own widgets.
                curPanel.depth = m_nDepth + 2;
            }

            // cardGroupList is declared inside the loop, so each handler reads its own group. A
            // click copies that group into the shared DeckDetailData module with deckType 4, then
            // pops up TemplateCardGroupShow attached to LayoutArrayCard's object.
            UIEventListener.Get(cardGroupList.gameObject).onClick = (go) =>
            {
                TCG.DeckDetailData data = DataRepository.GlobalRepo.FetchDataModule<DeckDetailData>();
                if (null != data)
                    data.deckType.Value = 4;

                List<DeckCardData> clist = new List<DeckCardData>();
                // Each key/value pair of m_listCardInfo becomes one DeckCardData, in enumeration
                // order.
                for (int j = 0; j < cardGroupList.CardgroupData.m_listCardInfo.Count; j++)
                {
                    clist.Add(new DeckCardData(cardGroupList.CardgroupData.m_listCardInfo.ElementAt(j).Key, cardGroupList.CardgroupData.m_listCardInfo.ElementAt(j).Value, true));
                }
                data.cardList.Value = clist;
                data.equips.Value = cardGroupList.CardgroupData.m_listEquipData;
                data.heroId.Value = cardGroupList.CardgroupData.m_nJobId;
                data.deckType.Value = 4;
                data.groupId.Value = cardGroupList.CardgroupData.m_nCardIndex;
                data.groupCardName.Value = cardGroupList.CardgroupData.m_strGroupName;

                GameObject cardDisplayWindow = UIManager.Instance.Popup("Prefab/UI/TemplateUI/ArrayCard/CardGroupDisplay/TemplateCardGroupShow");
                TemplateCardGroupShow cardGroupShow = cardDisplayWindow.GetComponent<TemplateCardGroupShow>();
                UIManager.Instance.Attach(UIManager.Instance.FindUI<LayoutArrayCard>().gameObject, cardDisplayWindow);
            };
        }

        // Lays out the panels added above.
        savedgroupGrid.Reposition();
    }

    /// <summary>
    /// Unbinds responders before the callback runs, then destroys the window. With no callback set,
    /// the call has no effect and the window stays open.
    /// </summary>
    public void SaveGroup(TCG.DeckDetailData data)
    {
        if (null != OnSaveSharedGroup)
        {
            UnbindAllResponder();
            OnSaveSharedGroup.Invoke(data);
            GameObject.Destroy(this.gameObject);
        }
    }

    /// <summary>
    /// Stores the new type, moving the old one into lastWindowType unless the window had none yet,
    /// then shows the matching grid and buttons. SpecificHero and NeedFilter send a fresh request;
    /// MyGroup only switches grids.
    /// </summary>
    public void SetWindowType(DeckStoreWindowType type, int heroId = 0)
    {
        if (heroId > 0) specificHeroId = heroId;

        if (type != DeckStoreWindowType.None)
        {
            if (currWindowType == DeckStoreWindowType.None)
            {
                currWindowType = type;
            }
            else
            {
                // Example: NeedFilter followed by MyGroup leaves NeedFilter in lastWindowType, so
                // the share button returns to it.
                lastWindowType = currWindowType;
                currWindowType = type;
            }
        }

        if (type == DeckStoreWindowType.SpecificHero)
        {
            cardgroupGrid.gameObject.SetActive(true);
            savedgroupGrid.gameObject.SetActive(false);
            filterBtns.SetActive(false);
            mShareBtn.gameObject.SetActive(false);

            // Uses the stored hero id, so a call without heroId repeats the last hero.
            ReqDeckRecommendList(specificHeroId);
        }
        else if (type == DeckStoreWindowType.NeedFilter)
        {
            cardgroupGrid.gameObject.SetActive(true);
            savedgroupGrid.gameObject.SetActive(false);
            filterBtns.SetActive(true);

            // Job 0 requests every hero and keeps all system decks in the reply.
            ReqDeckRecommendList(0);
        }
        else if (type == DeckStoreWindowType.MyGroup)
        {
            cardgroupGrid.gameObject.SetActive(false);
            savedgroupGrid.gameObject.SetActive(true);
            filterBtns.SetActive(false);
        }
    }

    private void CloseSelf(GameObject obj)
    {
        DestroyImmediate(this.gameObject);
    }

    /// <summary>
    /// The first two calls, from either popup, only clear the two first-run flags and return;
    /// filtering starts with the third call.
    /// </summary>
    private void OnCardgroupFilter()
    {
        if (isHeroFilterFirstRun)
        {
            isHeroFilterFirstRun = false;
            return;
        }

        if (isGradeFilterFirstRun)
        {
            isGradeFilterFirstRun = false;
            return;
        }

        // Nothing to filter until a request reply has arrived.
        if (recommendList == null)
            return;
        var result = recommendList.Where((data) =>
        {
            // Data 0 on either popup drops that condition.
            return ((int)heroPoplist.data == 0 || data.jobId.Value == (int)heroPoplist.data) &&
                ((int)stairPopupList.data == 0 || StairFilterFunc(data.stair.Value) == (int)stairPopupList.data);
        });
        rdMdl.serverRecommendList.Value = new System.Collections.Generic.List<TCG.ServerRecommendDeckData>(result);
    }

    /// <summary>
    /// Maps a stair to its bucket bound. With bounds 10, 20 and 30: stair 5 gives 10, 15 gives 20,
    /// 25 gives 30 and 31 gives -1. A stair equal to a bound stays in that bucket, so 20 gives 20.
    /// </summary>
    private int StairFilterFunc(int stair)
    {
        if (stair > CARDGROUP_GRADE_DAN3_LOWLIMIT)
        {
            return -1;
        }
        else if (stair > CARDGROUP_GRADE_DAN2_LOWLIMIT)
        {
            return CARDGROUP_GRADE_DAN3_LOWLIMIT;
        }
        else if (stair > CARDGROUP_GRADE_DAN1_LOWLIMIT)
        {
            return CARDGROUP_GRADE_DAN2_LOWLIMIT;
        }
        else
        {
            return CARDGROUP_GRADE_DAN1_LOWLIMIT;
        }
    }

    private void SwitchShareState(GameObject obj)
    {
        // SetWindowType moves the current type into lastWindowType, so each click swaps the two
        // most recent types.
        SetWindowType(lastWindowType);
    }

    /// <summary>
    /// Each child is detached before Destroy because Destroy only takes effect at the end of the
    /// frame; without detaching, childCount would not drop and the loop would not end.
    /// </summary>
    private void ClearGridChild()
    {
        while (cardgroupGrid.transform.childCount > 0)
        {
            Transform child = cardgroupGrid.transform.GetChild(0);
            child.parent = null;
            Destroy(child.gameObject);
        }
    }

    /// <summary>
    /// On error code 0 the reply copies the module's list and appends one system deck for each
    /// config row of nJobID (0 matches all). It then assigns the merge back, which feeds the bound
    /// grid and becomes the unfiltered source. Other codes change nothing.
    /// </summary>
    private void ReqDeckRecommendList(int nJobID)                    
    {
        Singleton<NetSender>.Instance.C2S_SHOW_CARD_INFO(nJobID, (error) =>
        {
            if (error == 0)
            {
                recommendList = new List<ServerRecommendDeckData>(rdMdl.serverRecommendList.Value);

                for (int i = 0; i < sysDeckList.Count; i++)
                {
                    if (nJobID == 0 || nJobID == sysDeckList[i].JobID)
                    {
                        ServerRecommendDeckData data = new ServerRecommendDeckData();
                        data.jobId.Value = sysDeckList[i].JobID;
                        // System decks show a fixed player name and the deck's localized name.
                        data.playerName.Value = MessageManager.Instance.GetMessageInfo(9400);
                        data.showCardIndex.Value = sysDeckList[i].DeckID;
                        data.showCardName.Value = MultiLanguageMgr.Instance.GetStr(sysDeckList[i].Name);
                        // Starts empty; the four slots are added only when both the deck and its
                        // equip config exist.
                        data.equips.Value = new System.Collections.Generic.List<int>();

                        if (deckDic.ContainsKey(sysDeckList[i].DeckID) &&
                            heroEquipDic.ContainsKey(deckDic[sysDeckList[i].DeckID].nEquipIndex))
                        {
                            HeroEquipConfig heg = heroEquipDic[deckDic[sysDeckList[i].DeckID].nEquipIndex];
                            data.equips.Value.Add(heg.Weapon);
                            data.equips.Value.Add(heg.Armor);
                            data.equips.Value.Add(heg.Jewelry);
                            data.equips.Value.Add(heg.Artifact);
                        }

                        recommendList.Add(data);
                    }
                }
                
                rdMdl.serverRecommendList.Value = recommendList;
            }
        });
    }
}

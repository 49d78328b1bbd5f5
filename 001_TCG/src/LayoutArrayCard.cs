/*
 * Drives a card collection screen with three exclusive modes held in deckstat: browsing owned
 * cards and saved decks (NORMAL), editing one deck for a hero (BUILD_GROUP), and crafting missing
 * cards (MAKE). gotoCardView, gotoGroupCard and gotoMakeCard rebuild cardViewList from static card
 * data only when the mode changes. They then pass it through filterCardView with the shared cost,
 * alignment, rarity and search state, fill a fresh "pageCard" object and slide the old page away.
 * Card pictures come from Prerender and are cached in rebackTexture and rebackTextureDict, which
 * CreateCardListTex empties and refills for every shown page. Deck edits go into the shared
 * DeckDetailData module through drag and drop and reach the server on finish or rename, while
 * crafts queue in makeCardNum and are sent together when the big card view closes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Linq;
using UnityEngine;
using System.IO;
using TCG;

public class LayoutArrayCard : UIBase
{
    /// <summary>
    /// Resource folder prefix for the banner texture loaded in OnSafeAwake; the file name
    /// "cardgroupBanner" is appended to it.
    /// </summary>
    private const string AD_PATH = "Opening/Ad/";

    private const int MAKE_CARD_PRERENDER_LIMIT = 6;
    /// <summary>
    /// Passed to CreatePage as maxPerLine for make-mode pages, so with six cards per page the grid
    /// lays them out in two lines of three.
    /// </summary>
    private const int MAKE_CARD_GRID_ROW_LIMIT = 3;
    /// <summary>
    /// Cards per page in deck-building mode; gotoGroupCard turns a card's index in the filtered
    /// list into its page with it, e.g. index 6 gives (6 + 6) / 6 = page 2.
    /// </summary>
    private const int GROUP_CARD_PRERENDER_LIMIT = 6;
    /// <summary>
    /// Passed to CreatePage as maxPerLine in deck-building mode, so each line of the page grid
    /// holds at most two cards.
    /// </summary>
    private const int GROUP_CARD_GRID_ROW_LIMIT = 2;
    /// <summary>
    /// maxPerLine for normal-mode pages; with nine cards per page this gives three lines of three.
    /// </summary>
    private const int NORMAL_CARD_GRID_ROW_LIMIT = 3;
    /// <summary>
    /// Cards per page in normal mode; gotoCardView finds the page holding a requested card with it,
    /// e.g. index 17 gives (17 + 9) / 9 = page 2.
    /// </summary>
    private const int NORMAL_CARD_PRERENDER_LIMIT = 9;

    /// <summary>
    /// Root of this layout, set to gameObject in OnSafeAwake and used as the base of every path
    /// lookup made there and in the handlers.
    /// </summary>
    private GameObject m_obj;
    //窗口基本部件
    public GameObject m_backbtn;//返回按钮 
    public GameObject m_cardView_panel;  //整体卡片显示页面
    public GameObject m_groupCard_panel;  //组卡显示页面
    public GameObject m_makeCard_panel;    // 制造卡显示页面
    //页面成员变量
    private UIGrid m_cardViewGrid;  //存在卡片的Grid-总
    private UIGrid m_groupCardGrid;  //存在卡片的Grid-组卡
    private UIGrid m_makeCardGrid;  //存在卡片的Grid-制作卡

    //页面动态部件
    private GameObject returnBtn;  // 返回按钮

    /// <summary>
    /// OnTestClick shows exactly one of DeckSection and LibrarySection at a time.
    /// </summary>
    private GameObject DeckSection;  // 卡组切页
    private GameObject LibrarySection;  // 卡库切页

    private GameObject DecksBtn;  // 点击切换卡组
    private GameObject HelpBtn;   // 帮助按钮

    private GameObject HelpBtn2;   // 帮助按钮2

    private GameObject LibraryBtn;   // 点击切换卡库
    private GameObject CardPage;   // 页卡
    private GameObject BaseCard; // 基础卡
    private GameObject DeckChoose;  // 可选组卡

    /// <summary>
    /// Holds "viewPage/totalPage"; OnTestClick splits this text on '/' and parses both halves, so
    /// it must keep that form.
    /// </summary>
    private UILabel PageNum;  // 页码
    /// <summary>
    /// Grid of the page last made by CreatePage; CreateCard adds every new card into it, so
    /// CreatePage has to run before any CreateCard call for that page.
    /// </summary>
    private UIGrid pagegrid; //存任一页的Grid
    private GameObject LeftArrow;  // 左箭头
    private GameObject RightArrow;   // 右箭头
    private GameObject CreatNewDeckBtn;   // 可用的新组卡按钮
    /// <summary>
    /// Holds one panel per saved deck, each named "groupCardHero_" plus its slot index;
    /// gotoCardView rebuilds it when entering normal mode.
    /// </summary>
    private UIGrid DeckGrid;   // 卡组Grid
    private UITable DeckTable;  // 卡组Table

    /// <summary>
    /// Shows the saved deck count over GameDefine.MAX_GROUPCARD_COUNT.
    /// </summary>
    private UILabel DeckNum;  // 卡组格数

    GameObject OwnGroupCard;

    // 卡片显示页面
    private UIScrollView NormalScrollView;
    private UIScrollView MakeScrollView;

    /// <summary>
    /// In make mode, while on, cards whose nMake is 0 are left out of the list even when they name
    /// a source.
    /// </summary>
    UIToggle HideInvalidBtn;

    // 组卡相关
    private GameObject GroupCardEquipGrid;   //装备显示组
    /// <summary>
    /// Its setTemplateDeck and UpdateGridAndNum calls redraw the deck panel after deckDetailData
    /// changes; the handlers call them after each add, remove or rename.
    /// </summary>
    TemplateDeckInfo TemplateDeck;  // 上面的卡组信息
    private GameObject GroupCardHeroGrid;  //英雄显示
    private GameObject GroupCardEditPanel;  // 组卡编辑窗口
    private GameObject DeleteGroupBtn;  // 删除组卡按钮
    private GameObject RenameGroupBtn;  // 重命名组卡按钮
    private GameObject EquipBtn;  // 拿卡组装备按钮

    // 添加组卡的Banner
    GameObject Dragcard;//整个拖拽卡的gameobject
    // 组卡选择
    private GameObject ChooseWindowPth;  // 组卡UI
    /// <summary>
    /// Instantiated for the banner click and for quick sort when the deck lookup finds nothing;
    /// both wire OnSaveSharedGroup to GotoGroupPageWhenSaveShared.
    /// </summary>
    private GameObject DeckStoreWindowPfb;  // 卡组商店窗口

    /// <summary>
    /// Drop target for adding a card to the deck; DragCard shows it while a page card is dragged
    /// and DragOver hides it again.
    /// </summary>
    GameObject DeckArea;  // 可拖拽区域
    GameObject OKBtn;   // 组卡完成按钮
    /// <summary>
    /// DragOver disables this button once the deck reaches CARD_MAX_NUM cards and enables it again
    /// below that.
    /// </summary>
    GameObject QuickSortBtn;  // 快速组卡
    // 刷选项
    private GameObject SearchWidget; //搜索widget
    private GameObject EquipGrid;   //装备显示组

    // 刷选UI
    private GameObject TemplateFilterUI;  // 刷选UI
                                          // 页码控制
    private GameObject PageNumObj;
    // 卡组名字控制
    private UIInput GroupCardName;
    private UIInput SearchName;
    private UILabel CurSearchLab;

    GameObject DragOutArea;    // 拖出区域
    /// <summary>
    /// True while a drag is over DragOutArea, set by its onDragOver and cleared by onDragOut or a
    /// finished removal; DragCard's remove branch reads it to decide whether the drag image follows
    /// the pointer.
    /// </summary>
    bool m_isout;

    /// <summary>
    /// True while the hero panel (GroupCardEquipGrid) is shown in deck building; ClickReturn closes
    /// that panel first, and DragOver ignores removals while it is open.
    /// </summary>
    private bool isViewHero;
    // 查看大卡相关
    private int makeCardId;
    /// <summary>
    /// Crafts queued for makeCardId but not yet sent. Materials shown and checked are reduced by
    /// this count times each cost, and closeOneBigCard sends it and resets it to 0 on success.
    /// </summary>
    private int makeCardNum;
    /// <summary>
    /// Index of the big-view card within the filtered list, so the big-view arrows step through the
    /// same order as the pages.
    /// </summary>
    private int bigViewCardIndex;
    private GameObject Equip0;
    private GameObject Equip1;
    private GameObject Equip2;
    private GameObject Equip3;
    private GameObject ShowCardView;
    private GameObject CardObj;
    private GameObject BigCardViewLeft;  // 箭头左
    private GameObject BigCardViewRight;  // 箭头右
    /// <summary>
    /// Set by the build button click and cleared when MakeThisCard returns early or its animation
    /// ends; while set, the build button and CloseShowCardView do nothing.
    /// </summary>
    private bool isCardMaking;  // 是否正在制造卡
    private UIGrid ResouceGrid;
    /// <summary>
    /// Card count of a complete deck, read from global config; finishing with fewer cards asks for
    /// confirmation, and dragging in stops at this count.
    /// </summary>
    private int CARD_MAX_NUM;
    /// <summary>
    /// Copies allowed per card for cards with nRare below 4, read from global config; cards of
    /// rarity 4 or more allow one copy throughout this class.
    /// </summary>
    private int NORMAL_CARD_USE_LIMIT;
    /// <summary>
    /// Makes one drag of the normal scroll view flip at most one page; OnNormalScrollViewStopped
    /// clears it when the view stops moving.
    /// </summary>
    private bool normalPageHasChangeed;
    private bool makePageHasChangeed;
    // 卡片排布状态变量（同一时间只能启用一种查看方式）
    public enum DECK_STATE_TYPE
    {
        NONE = 0,
        NORMAL,  // 正常查看卡片
        BUILD_GROUP,  // 制造卡组
        MAKE,  // 制造单卡
    }
    /// <summary>
    /// The switch methods compare this with their own mode: only a change rebuilds cardViewList,
    /// closes filter lists and drops the old page objects. Setting it to NONE forces that rebuild
    /// and also makes the new page appear without sliding.
    /// </summary>
    private DECK_STATE_TYPE deckstat;  // 当前状态的枚举

    // 筛选按钮
    public enum FLITER_TYPE
    {
        NONE = 0,
        COST,
        ALIGNMENT,
        RARE,
        SEARCH,
    }
    GameObject CostSelectBtn;
    GameObject CostSelectArea;
    GameObject AliSelectBtn;
    GameObject AliSelectArea;
    GameObject RareSelectBtn;
    GameObject RareSelectArea;
    GameObject CostFliterFrame;
    GameObject AliFliterFrame;
    GameObject RareFliterFrame;
    GameObject CostChoose;
    GameObject AliChoose;
    GameObject RareChoose;
    /// <summary>
    /// Full-area catcher shown while a filter list is open; clicking it closes the lists through
    /// ClearFliter.
    /// </summary>
    GameObject TouchFliter;
    UIGrid AliSelGrid;
    UIGrid CostSelGrid;
    UIGrid RareSelGrid;
    UILabel CostNumShow;
    UILabel AliSelShow;
    UILabel RareSelShow;

    // 基础数据
    int totalPage;
    /// <summary>
    /// Current page, 1-based; set by setCostAlignmentPage and clamped to totalPage by each switch
    /// method.
    /// </summary>
    int viewPage;
    /// <summary>
    /// Cost filter: -1 means none, 1 also keeps cheaper cards, 7 also keeps dearer ones, any other
    /// value needs an exact cost match.
    /// </summary>
    int coststat;
    GameDefine.RARE curRare;
    /// <summary>
    /// Alignment filter: -1 means none and -2 keeps only alignments 6 to 15; see filterCardView for
    /// the other values.
    /// </summary>
    int m_AlignmentStat;
    /// <summary>
    /// Search text; an empty string disables the search filter.
    /// </summary>
    string strSearchContent;
    /// <summary>
    /// Slot index of the deck being edited, sent with save and delete requests; it stays -1 when
    /// gotoGroupCard finds no free slot, and ClickDeleteGroupCard sends nothing then.
    /// </summary>
    int m_GroupIndex;
    /// <summary>
    /// Hero of the deck being edited, or -1 outside a deck. gotoCardView resets it to -1;
    /// ClickReturn and ClickGotoMakeCard in make mode use it to pick between the card view and the
    /// deck.
    /// </summary>
    int m_heroId;

    // 卡牌信息结构
    private class CardView
    {
        public int cardId;  // 卡牌ID
        public int cardNum;  // 卡牌数量
        public int chip;  // 碎片数
    }
    /// <summary>
    /// Unfiltered list for the current mode, rebuilt only on a mode change; filterCardView derives
    /// every shown list and the big-view order from it.
    /// </summary>
    List<CardView> cardViewList;  // 关于卡牌信息显示的结构
    /// <summary>
    /// Shared deck module from the data repository. GotoGroupPageWhenSaveShared fetches it again
    /// after registering a new one, so the rest of the class reads it through this field rather
    /// than a local copy.
    /// </summary>
    DeckDetailData deckDetailData;  //  存储卡组信息

    // 缓存纹理共用
    private List<Texture> rebackTexture = new List<Texture>();
    private Dictionary<int, Texture> rebackTextureDict = new Dictionary<int, Texture>();

    /// <summary>
    /// Registers this layout as LayoutArrayCard at layout depth with the UI base class.
    /// </summary>
    public LayoutArrayCard() : base(UIDefine.LAYOUT_TYPE.LayoutArrayCard, UIDefine.UI_DEPTH.LAYOUT)
    {
    }

    /// <summary>
    /// Loads the craft effect prefab through Resources.Load on every read; MakeThisCard reads it
    /// once per craft.
    /// </summary>
    private GameObject MakeSpine
    {
        get
        {
            return Resources.Load<GameObject>("Effect/UIEffect/Card/UI_hechengtexiao");
        }
    }
    /// <summary>
    /// Builds the card view before showing the deck tab: gotoCardView moves deckstat from NONE to
    /// NORMAL and writes PageNum as "1/n", which OnTestClick parses when the library tab is chosen
    /// later.
    /// </summary>
    protected override void OnSafeStart()
    {
        deckDetailData = DataRepository.GlobalRepo.FetchDataModule<DeckDetailData>();
        gotoCardView(page: 1);
        this.OnTestClick(DecksBtn);
    }
    /// <summary>
    /// Unregisters the two events registered in OnSafeAwake, then releases every cached card
    /// texture through Prerender before asking Unity and the data manager to drop unused assets.
    /// </summary>
    protected override void OnSafeDestroy()
    {
        EventManager.UnRegisterEvent(global::GameEvent.EventType.TEACH_CARDGROUP_GOTO_PAGE_BYID, OnGotoSpecifyCardPage);
        EventManager.UnRegisterEvent(GameEvent.EventType.UI_UPDATE_CARDGROUPLIST, UpdateCardGroupList);

        rebackTextureDict.Clear();
        int count = rebackTexture.Count;
        Prerender.ReleaseTexture(rebackTexture);

        Resources.UnloadUnusedAssets();

        Singleton<GameDataManager>.Instance.UnloadCachedAssets();
    }
    /// <summary>
    /// Fills static labels, caches widgets and prefabs, wires every handler and sets the default
    /// filter state. The handlers call the switch methods, but nothing is shown until OnSafeStart
    /// calls gotoCardView.
    /// </summary>
    protected override void OnSafeAwake()
    {
        MGUtility.GetCompt<UILabel>(gameObject, "TemplateAllCardViewUI/DecksBtn/Label").text = MessageManager.Instance.GetMessageInfo(4200);
        MGUtility.GetCompt<UILabel>(gameObject, "TemplateAllCardViewUI/LibraryBtn/Label").text = MessageManager.Instance.GetMessageInfo(4201);
        MGUtility.GetCompt<UILabel>(gameObject, "TemplateAllCardViewUI/LibrarySection/BuildBtn/Label").text = MessageManager.Instance.GetMessageInfo(4202);
        MGUtility.GetCompt<UILabel>(gameObject, "TemplateAllCardViewUI/MainWidget/ScrollViewGroup/Table/NewBtn/Label").text = MessageManager.Instance.GetMessageInfo(4203);
        MGUtility.GetCompt<UILabel>(gameObject, "BlackFrame/Label").text = MessageManager.Instance.GetMessageInfo(4204);
        MGUtility.GetCompt<UILabel>(gameObject, "TemplateGroupCardUI/TemplateDeckInfo/EquipBtnPanel/EquipBtn/Label").text = MessageManager.Instance.GetMessageInfo(4205);
        MGUtility.GetCompt<UILabel>(gameObject, "TemplateGroupCardUI/TemplateDeckInfo/QuickSortBtn/BuildName").text = MessageManager.Instance.GetMessageInfo(4206);
        MGUtility.GetCompt<UILabel>(gameObject, "TemplateGroupCardUI/TemplateDeckInfo/FinishBtn/BuildName").text = MessageManager.Instance.GetMessageInfo(4207);
        MGUtility.GetCompt<UILabel>(gameObject, "TemplateFilterUI/FilterSelPanel/RareSelect/RareLabel").text = MessageManager.Instance.GetMessageInfo(4208);
        MGUtility.GetCompt<UILabel>(gameObject, "TemplateFilterUI/FilterSelPanel/CampSelect/CampLabel").text = MessageManager.Instance.GetMessageInfo(4209);
        MGUtility.GetCompt<UILabel>(gameObject, "TemplateFilterUI/FilterSelPanel/CostSelect/CostLabel").text = MessageManager.Instance.GetMessageInfo(4210);
        MGUtility.GetCompt<UILabel>(gameObject, "TemplateFilterUI/FilterSelPanel/SearchWidget/SearchBtn/Label").text = MessageManager.Instance.GetMessageInfo(4211);
        MGUtility.GetCompt<UILabel>(gameObject, "TemplateFilterUI/FilterSelPanel/SearchWidget/ClearBtn/Label").text = MessageManager.Instance.GetMessageInfo(4220);
        MGUtility.GetCompt<UILabel>(gameObject, "TemplateGroupCardUI/TemplateDeckInfo/DeckSetup/Title/Label").text = MessageManager.Instance.GetMessageInfo(4212);
        MGUtility.GetCompt<UILabel>(gameObject, "TemplateGroupCardUI/TemplateDeckInfo/DeckSetup/BtnSave/Label").text = MessageManager.Instance.GetMessageInfo(4213);
        MGUtility.GetCompt<UILabel>(gameObject, "TemplateMakeCardUI/TemplateBuildItemList/MainWidget/FramWidget/Background/Label").text = MessageManager.Instance.GetMessageInfo(4214);
        MGUtility.GetCompt<UILabel>(gameObject, "TemplateMakeCardUI/BuildBtn/Label").text = MessageManager.Instance.GetMessageInfo(4215);
        MGUtility.GetCompt<UILabel>(gameObject, "TemplateShowCardView/TemplateBuildUI/MainWidget/BuildingBtn/Label").text = MessageManager.Instance.GetMessageInfo(4202);


        m_obj = gameObject;
        DeckSection = MGUtility.GetObj(m_obj, "TemplateAllCardViewUI/MainWidget");
        LibrarySection = MGUtility.GetObj(m_obj, "TemplateAllCardViewUI/LibrarySection");

        returnBtn = MGUtility.GetObj(m_obj, "TemplateAllCardViewUI/MainWidget/ReturnBtn");
        // Swipe paging: a finished drag checks how far the clip moved and may flip one page, and
        // the stopped callback re-arms that check for the next drag.
        NormalScrollView = MGUtility.GetCompt<UIScrollView>(m_obj, "TemplateAllCardViewUI/LibrarySection/CardBgList");
        NormalScrollView.onDragFinished = OnNormalScrollViewDragged;
        NormalScrollView.onStoppedMoving = OnNormalScrollViewStopped;
        MakeScrollView = MGUtility.GetCompt<UIScrollView>(m_obj, "TemplateMakeCardUI/CardBgList");
        MakeScrollView.onDragFinished = OnMakeScrollViewDragged;
        MakeScrollView.onStoppedMoving = OnMakeScrollViewStopped;
        TemplateFilterUI = MGUtility.GetObj(m_obj, "TemplateFilterUI");
        m_backbtn = MGUtility.GetObj(m_obj, "TemplateFilterUI/FilterSelPanel/ReturnCardGroupBtn");

        DecksBtn = MGUtility.GetObj(m_obj, "TemplateAllCardViewUI/DecksBtn");
        HelpBtn = MGUtility.GetObj(m_obj, "TemplateAllCardViewUI/HelpBtn");
        HelpBtn2 = MGUtility.GetObj(m_obj, "TemplateMakeCardUI/HelpBtn");
        LibraryBtn = MGUtility.GetObj(m_obj, "TemplateAllCardViewUI/LibraryBtn");

        m_cardView_panel = MGUtility.GetObj(m_obj, "TemplateAllCardViewUI");
        m_groupCard_panel = MGUtility.GetObj(m_obj, "TemplateGroupCardUI");
        m_makeCard_panel = MGUtility.GetObj(m_obj, "TemplateMakeCardUI");

        m_cardViewGrid = MGUtility.GetCompt<UIGrid>(m_obj, "TemplateAllCardViewUI/LibrarySection/CardBgList/Grid");
        m_groupCardGrid = MGUtility.GetCompt<UIGrid>(m_obj, "TemplateGroupCardUI/CardBgList/Grid");
        m_makeCardGrid = MGUtility.GetCompt<UIGrid>(m_obj, "TemplateMakeCardUI/CardBgList/DragScrollView/Grid");

        // Prefabs used by CreateCard, CreatePage and the saved-deck list built in gotoCardView.
        this.BaseCard = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/TypeCardUI/TemplateBaseArrayCard");
        CardPage = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/ArrayCard/TemplateCardPage");
        OwnGroupCard = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/TemplateGroupListPanel");

        HideInvalidBtn = MGUtility.GetCompt<UIToggle>(m_obj, "TemplateMakeCardUI/HideInvalidBtn");
        // Rebuilds the make list with the toggle's new value; deckstat is set to NONE first so
        // gotoMakeCard rebuilds the list instead of only refiltering the old one.
        this.HideInvalidBtn.onChange.Add(new EventDelegate(() =>
        {
            // hideBtnInit starts true, so the first onChange call is swallowed and does not
            // trigger a rebuild.
            if (hideBtnInit)
            {
                hideBtnInit = false;
                return;
            }
            this.deckstat = DECK_STATE_TYPE.NONE;
            var hideMakeInvalid = this.HideInvalidBtn.value;
            gotoMakeCard(page: 1, hideMakeInvalid: hideMakeInvalid);
        }));

        // Prefabs for filter list entries and popups, instantiated later by OpenFliterList,
        // CreateNewDeck and the deck store openers.
        CostChoose = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/ArrayCard/TemplateCostChoose");
        AliChoose = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/ArrayCard/TemplateCampSelect");
        RareChoose = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/ArrayCard/TemplateRareSelect");
        ChooseWindowPth = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/ArrayCard/TemplateChoseBuildHeroGroup");
        DeckStoreWindowPfb = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/ArrayCard/TemplateDeckStoreWindow");

        PageNumObj = MGUtility.GetObj(m_obj, "BlackFrame");
        PageNum = MGUtility.GetCompt<UILabel>(m_obj, "BlackFrame/PageNum");
        LeftArrow = MGUtility.GetObj(m_obj, "ArrowPanel/LeftArrow");
        RightArrow = MGUtility.GetObj(m_obj, "ArrowPanel/RightArrow");

        CreatNewDeckBtn = MGUtility.GetObj(m_obj, "TemplateAllCardViewUI/MainWidget/ScrollViewGroup/Table/NewBtn");

        DeckTable = MGUtility.GetCompt<UITable>(m_obj, "TemplateAllCardViewUI/MainWidget/ScrollViewGroup/Table");  // Table
        DeckGrid = MGUtility.GetCompt<UIGrid>(m_obj, "TemplateAllCardViewUI/MainWidget/ScrollViewGroup/Table/GridGroup");
        GroupCardEquipGrid = MGUtility.GetObj(m_obj, "TemplateGroupCardUI/TemplateDeckInfo/HeroView"); // 英雄类表
        DeckNum = MGUtility.GetCompt<UILabel>(m_obj, "TemplateAllCardViewUI/MainWidget/DeckNumFram/Name"); // 卡组数

        TemplateDeck = MGUtility.GetObj(m_obj, "TemplateGroupCardUI/TemplateDeckInfo").GetComponent<TemplateDeckInfo>();
        GroupCardHeroGrid = MGUtility.GetObj(m_obj, "TemplateGroupCardUI/TemplateDeckInfo/HeroTitle/GroupList"); // 卡组grid
        GroupCardEditPanel = MGUtility.GetObj(m_obj, "TemplateGroupCardUI/TemplateDeckInfo/DeckSetup"); // 卡组编辑panel
        EquipBtn = MGUtility.GetObj(m_obj, "TemplateGroupCardUI/TemplateDeckInfo/EquipBtnPanel/EquipBtn"); // 装备按钮

        Dragcard = MGUtility.GetObj(m_obj, "DragCardPanel/DragCard");
        EquipGrid = MGUtility.GetObj(m_obj, "TemplateGroupCardUI/EquipPanel/EquipGrid"); // 装备显示

        CostSelectBtn = MGUtility.GetObj(m_obj, "TemplateFilterUI/FilterSelPanel/CostSelect");
        CostSelectArea = MGUtility.GetObj(m_obj, "TemplateFilterUI/FilterSelPanel/CostWidget");
        CostSelGrid = MGUtility.GetCompt<UIGrid>(m_obj, "TemplateFilterUI/FilterSelPanel/CostWidget/CostGrid");
        CostFliterFrame = MGUtility.GetObj(m_obj, "TemplateFilterUI/FilterSelPanel/CostWidget/BackFrame");
        AliSelectBtn = MGUtility.GetObj(m_obj, "TemplateFilterUI/FilterSelPanel/CampSelect");
        AliSelectArea = MGUtility.GetObj(m_obj, "TemplateFilterUI/FilterSelPanel/AliWidget");
        AliSelGrid = MGUtility.GetCompt<UIGrid>(m_obj, "TemplateFilterUI/FilterSelPanel/AliWidget/AliGrid");
        AliFliterFrame = MGUtility.GetObj(m_obj, "TemplateFilterUI/FilterSelPanel/AliWidget/BackFrame");
        RareSelectBtn = MGUtility.GetObj(m_obj, "TemplateFilterUI/FilterSelPanel/RareSelect");
        RareSelectArea = MGUtility.GetObj(m_obj, "TemplateFilterUI/FilterSelPanel/RareWidget");
        RareSelGrid = MGUtility.GetCompt<UIGrid>(m_obj, "TemplateFilterUI/FilterSelPanel/RareWidget/RareGrid");
        RareFliterFrame = MGUtility.GetObj(m_obj, "TemplateFilterUI/FilterSelPanel/RareWidget/BackFrame");

        CostNumShow = MGUtility.GetCompt<UILabel>(m_obj, "TemplateFilterUI/FilterSelPanel/CostSelect/CostLabel");
        AliSelShow = MGUtility.GetCompt<UILabel>(m_obj, "TemplateFilterUI/FilterSelPanel/CampSelect/CampLabel");
        RareSelShow = MGUtility.GetCompt<UILabel>(m_obj, "TemplateFilterUI/FilterSelPanel/RareSelect/RareLabel");
        TouchFliter = MGUtility.GetObj(m_obj, "TemplateFilterUI/FilterPanel/TouchFliter");


        SearchWidget = MGUtility.GetObj(m_obj, "TemplateFilterUI/FilterSelPanel/SearchWidget");
        CurSearchLab = MGUtility.GetCompt<UILabel>(m_obj, "TemplateFilterUI/FilterSelPanel/FindBtn/SearchLab");
        SearchName = MGUtility.GetCompt<UIInput>(m_obj, "TemplateFilterUI/FilterSelPanel/SearchWidget/SearchName/Input");
        SearchName.defaultText = MessageManager.Instance.GetMessageInfo(4216);
        // A character is rejected once the text reaches 16 bytes in the default encoding;
        // returning '\0' tells NGUI to drop the character.
        SearchName.onValidate =
            (string text, int charIndex, char addedChar) =>
            {
                // Counts the text before the new character, so with 15 bytes already typed one
                // more character is still accepted whatever its byte size.
                int charLen = Encoding.Default.GetBytes(text).Length;
                if (charLen >= 16)
                {
                    return char.Parse("\0");
                }
                else
                {
                    return addedChar;
                }
            };

        // Clicking the touch catcher outside the lists closes every open filter list.
        UIEventListener filterUiListener = TouchFliter.GetComponent<UIEventListener>();
        filterUiListener.onClick =
            (GameObject go) =>
            {
                ClearFliter();
            };
        TouchFliter.SetActive(false);

        DeckArea = MGUtility.GetObj(m_obj, "TemplateFilterUI/FilterPanel/DragWidget");
        OKBtn = MGUtility.GetObj(m_obj, "TemplateGroupCardUI/TemplateDeckInfo/FinishBtn");
        QuickSortBtn = MGUtility.GetObj(m_obj, "TemplateGroupCardUI/TemplateDeckInfo/QuickSortBtn");
        GroupCardName = MGUtility.GetCompt<UIInput>(m_obj, "TemplateGroupCardUI/TemplateDeckInfo/DeckSetup/InputName/Filed");
        ResouceGrid = MGUtility.GetCompt<UIGrid>(m_obj, "TemplateShowCardView/TemplateBuildUI/MainWidget/Grid");

        DragOutArea = MGUtility.GetObj(m_obj, "DragCardPanel/DragWidget");
        UIEventListener dragOutArea = DragOutArea.GetComponent<UIEventListener>();
        // m_isout tracks whether a drag is currently over the drag-out area; DragCard reads it
        // while removing a card from the deck.
        dragOutArea.onDragOver += (GameObject go) =>
        {
            m_isout = true;
        };
        dragOutArea.onDragOut += (GameObject go) =>
        {
            m_isout = false;
        };

        // Same 16-byte rule as the search box, applied to deck names.
        this.GroupCardName.onValidate =
            (string text, int charIndex, char addedChar) =>
            {
                int charLen = Encoding.Default.GetBytes(text).Length;
                if (charLen >= 16)
                {
                    return char.Parse("\0");
                }
                else
                {
                    return addedChar;
                }
            };

        // Drag helpers start hidden with m_isout false; DragCard shows them during a drag and
        // DragOver hides them when it ends.
        DragOutArea.SetActive(false);
        DeckArea.SetActive(false);
        m_isout = false;

        // 英雄栏
        UIEventListener equip0 = MGUtility.GetObj(m_obj, "TemplateGroupCardUI/TemplateDeckInfo/HeroView/HeroEq/Skill0/SkillFrame").AddComponent<UIEventListener>();
        UIEventListener equip1 = MGUtility.GetObj(m_obj, "TemplateGroupCardUI/TemplateDeckInfo/HeroView/HeroEq/Skill1/SkillFrame").AddComponent<UIEventListener>();
        UIEventListener equip2 = MGUtility.GetObj(m_obj, "TemplateGroupCardUI/TemplateDeckInfo/HeroView/HeroEq/Skill2/SkillFrame").AddComponent<UIEventListener>();
        UIEventListener equip3 = MGUtility.GetObj(m_obj, "TemplateGroupCardUI/TemplateDeckInfo/HeroView/HeroEq/Skill3/SkillFrame").AddComponent<UIEventListener>();
        equip0.onClick = (GameObject go) => { OpenEquipList(0); };
        equip1.onClick = (GameObject go) => { OpenEquipList(1); };
        equip2.onClick = (GameObject go) => { OpenEquipList(2); };
        equip3.onClick = (GameObject go) => { OpenEquipList(3); };
        ShowCardView = MGUtility.GetObj(m_obj, "TemplateShowCardView");
        // Clicking the dark area outside the big card closes it, unless a craft animation is
        // playing.
        UIEventListener showCardViewListener = MGUtility.GetObj(this.ShowCardView, "BlackGlass").AddComponent<UIEventListener>();
        showCardViewListener.onClick = (GameObject go) =>
        {
            this.CloseShowCardView();
        };
        CardObj = MGUtility.GetObj(m_obj, "TemplateShowCardView/ShowCard");
        BigCardViewLeft = MGUtility.GetObj(m_obj, "TemplateShowCardView/MainWidget/LeftArrow");
        BigCardViewRight = MGUtility.GetObj(m_obj, "TemplateShowCardView/MainWidget/RightArrow");

        // Default filters: no cost, alignment or rarity filter, no search and no hero.
        strSearchContent = string.Empty;
        deckstat = DECK_STATE_TYPE.NONE;
        coststat = -1;
        curRare = GameDefine.RARE.RARE_NONE;
        m_AlignmentStat = -1;
        m_heroId = -1;
        GroupCardEquipGrid.SetActive(false);
        GroupCardEditPanel.SetActive(false);

        // 设定按钮相应事件
        // 基础功能
        RespondButtonClick(DecksBtn, OnTestClick);
        RespondButtonClick(LibraryBtn, OnTestClick);
        RespondButtonClick(HelpBtn, OnHelpWindowAction);
        RespondButtonClick(HelpBtn2, OnHelpWindowAction);
        RespondButtonClick(CreatNewDeckBtn, CreateNewDeck);
        RespondButtonClick(LeftArrow, ClickLeftBtn);
        RespondButtonClick(RightArrow, ClickRightBtn);
        RespondButtonClick(returnBtn, ClickReturn);
        RespondButtonClick(m_backbtn, ClickReturn);
        // ClickReturn acts by mode; bound to the finish button it closes the hero panel if open,
        // otherwise saves the deck and leaves.
        RespondButtonClick(OKBtn, ClickReturn);
        RespondButtonClick(QuickSortBtn, OnQuickSortBtnClicked);
        // ClickGotoMakeCard toggles make mode on from the card view or deck building and back off
        // again.
        RespondButtonClick("TemplateAllCardViewUI/LibrarySection/BuildBtn", ClickGotoMakeCard);
        RespondButtonClick("TemplateMakeCardUI/BuildBtn", ClickGotoMakeCard);

        // Clicking the hero card refreshes the deck panel and opens the name editor, if it is not
        // already open.
        RespondButtonClick(GroupCardHeroGrid, _ =>
        {
            if (!GroupCardEditPanel.activeSelf)
            {
                TemplateDeck.setTemplateDeck();
                GroupCardEditPanel.SetActive(true);
            }
        });
        RespondButtonClick("TemplateGroupCardUI/TemplateDeckInfo/DeckSetup/CloseBtn", _ =>
        {
            GroupCardEditPanel.SetActive(false);
        });
        // Saves the deck under the typed name. An empty name does nothing, an unchanged name just
        // closes the editor, and a name failing CheckWord keeps it open; only a reply of 0 stores
        // the name locally and updates the hero card.
        RespondButtonClick("TemplateGroupCardUI/TemplateDeckInfo/DeckSetup/BtnSave", _ =>
        {
            if (!string.IsNullOrEmpty(GroupCardName.value))
            {
                // 和之前名字一样 就不改了
                if (this.deckDetailData.groupCardName.Value == GroupCardName.value)
                {
                    GroupCardEditPanel.SetActive(false);
                    return;
                }
                if (!Singleton<UIToolsClass>.Instance.CheckWord(GroupCardName.value,
                                                                UIToolsClass.ShieldType.NAME,
                                                                true))
                {
                    return;
                }
                // The whole deck is sent along with the new name, so its current cards and equips
                // are saved too.
                Singleton<NetSender>.Instance.C2S_GROUPCARD_INFO(m_GroupIndex,
                                                                 m_heroId,
                                                                 deckDetailData.cardList.Value,
                                                                 GroupCardName.value,
                                                                 deckDetailData.equips.Value,
                                                                 errorCode =>
                                                                 {
                                                                     if (errorCode == 0)
                                                                     {
                                                                         deckDetailData.groupCardName.Value = GroupCardName.value;
                                                                         GroupBaseCard grupBaseCard = GroupCardHeroGrid.GetComponent<GroupBaseCard>();
                                                                         grupBaseCard.SetHeroName(deckDetailData.groupCardName.Value);
                                                                         TemplateDeck.UpdateGridAndNum();
                                                                         Singleton<UIManager>.Instance.CreateConfirm(
                                                                             UIDefine.CONFIRM_TYPE.NORMAL, // 提示框类型（只有提示、提示＋是否）
                                                                             179, // 要显示的提示字符串
                                                                             null, // 若有是否，确定按钮回调 
                                                                             null, // 若有是否，取消按钮回调
                                                                             1// 设置弹窗层级所需的深度参数
                                                                         );
                                                                     }
                                                                     else
                                                                     {
                                                                         Singleton<UIManager>.Instance.CreateConfirm(
                                                                              UIDefine.CONFIRM_TYPE.NORMAL, // 提示框类型（只有提示、提示＋是否）
                                                                              180, // 要显示的提示字符串
                                                                              null, // 若有是否，确定按钮回调 
                                                                              null, // 若有是否，取消按钮回调
                                                                              1// 设置弹窗层级所需的深度参数
                                                                          );
                                                                     }
                                                                 },
                                                                 true);
            }
        });
        // The equip button uses the same handler and also toggles make mode.
        RespondButtonClick(EquipBtn, ClickGotoMakeCard);
        RespondButtonClick(BigCardViewLeft, ViewOneBigCardLeft);
        RespondButtonClick(BigCardViewRight, ViewOneBigCardRight);

        // The find button closes filter lists and opens the search box prefilled with the current
        // search and focused.
        RespondButtonClick(MGUtility.GetObj(m_obj, "TemplateFilterUI/FilterSelPanel/FindBtn"), _ =>
        {
            if (!SearchWidget.activeSelf)
            {
                this.ClearFliter();
                SearchWidget.SetActive(true);
                SearchName.value = this.strSearchContent;
                SearchName.isSelected = true;
            }
        });
        RespondButtonClick(MGUtility.GetObj(m_obj, "TemplateFilterUI/FilterSelPanel/SearchWidget/CloseBtn"), _ =>
        {
            SearchWidget.SetActive(false);
        });
        // Clear runs an empty search, which setCostAlignmentPage turns into no search and a reset
        // search label.
        RespondButtonClick(MGUtility.GetObj(m_obj, "TemplateFilterUI/FilterSelPanel/SearchWidget/ClearBtn"), _ =>
        {
            SearchWidget.SetActive(false);
            this.CardFliter(FLITER_TYPE.SEARCH, -1, string.Empty);
        });
        // Searches the typed text in the current mode, starting from page 1.
        RespondButtonClick(MGUtility.GetObj(m_obj, "TemplateFilterUI/FilterSelPanel/SearchWidget/SearchBtn"), _ =>
        {
            SearchWidget.SetActive(false);
            this.CardFliter(FLITER_TYPE.SEARCH, -1, SearchName.value);
        });

        CostSelectArea.SetActive(false);
        AliSelectArea.SetActive(false);
        ShowCardView.SetActive(false);
        SearchWidget.SetActive(false);

        // Default filter labels; CardFliter replaces them with the chosen entry's name.
        CurSearchLab.text = MessageManager.Instance.GetMessageInfo(181);
        CostNumShow.text = MessageManager.Instance.GetMessageInfo(1018);
        AliSelShow.text = MessageManager.Instance.GetMessageInfo(1019);
        RareSelShow.text = MessageManager.Instance.GetMessageInfo(1020);
        // Each filter button opens its own list for the current mode, closing the other two.
        UIEventListener listener = UIEventListener.Get(AliSelectBtn);
        listener.onClick = (GameObject go) =>
        {
            this.OpenFliterList(FLITER_TYPE.ALIGNMENT, deckstat);
        };
        listener = UIEventListener.Get(CostSelectBtn);
        listener.onClick = (GameObject go) =>
        {
            this.OpenFliterList(FLITER_TYPE.COST, deckstat);
        };
        listener = UIEventListener.Get(RareSelectBtn);
        listener.onClick = (GameObject go) =>
        {
            this.OpenFliterList(FLITER_TYPE.RARE, deckstat);
        };

        // isCardMaking blocks a second craft until MakeThisCard returns early or its animation
        // ends.
        UIEventListener showCardViewUiListener = MGUtility.GetObj(this.ShowCardView, "TemplateBuildUI/MainWidget/BuildingBtn").AddComponent<UIEventListener>();
        showCardViewUiListener.onClick = (GameObject go) =>
        {
            if (!isCardMaking)
            {
                isCardMaking = true;
                MakeThisCard();
            }
        };
        // Takes back one queued craft.
        UIEventListener showCardViewUiListener2 = MGUtility.GetObj(this.ShowCardView, "TemplateBuildUI/MainWidget/ReturnBuildBtn").AddComponent<UIEventListener>();
        showCardViewUiListener2.onClick = (GameObject go) =>
        {
            ReBuildCard();
        };
        UIEventListener showCardViewUiListener4 = MGUtility.GetObj(this.ShowCardView, "TemplateBuildUI/MainWidget/LinkBtn").AddComponent<UIEventListener>();
        showCardViewUiListener4.onClick = (GameObject go) =>
        {
            OnBigCardLink();
        };

        // Both events are unregistered in OnSafeDestroy.
        EventManager.RegisterEvent(global::GameEvent.EventType.TEACH_CARDGROUP_GOTO_PAGE_BYID, OnGotoSpecifyCardPage);
        EventManager.RegisterEvent(GameEvent.EventType.UI_UPDATE_CARDGROUPLIST, UpdateCardGroupList);

        // Deck size and per-card copy limit, both read from global config once per awake.
        CARD_MAX_NUM = GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.GLOBAL_TYPE_CARDNUM_MAX);
        NORMAL_CARD_USE_LIMIT = GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.NORMAL_SINGLE_CARDNUM_MAX);

        // 添加活动banner
        UIEventListener cardgroupBannerListener = MGUtility.GetCompt<UIEventListener>(this.gameObject, "TemplateAllCardViewUI/MainWidget/CardgroupBanner");

        // 载入banner
        UITexture texture = MGUtility.GetCompt<UITexture>(this.gameObject, "TemplateAllCardViewUI/MainWidget/CardgroupBanner");
        // The banner's collider is sized to the texture after MakePixelPerfect, so the whole image
        // is clickable.
        texture.mainTexture = Singleton<GameDataManager>.Instance.LoadObject(AD_PATH + "cardgroupBanner") as Texture;
        texture.MakePixelPerfect();
        MGUtility.GetCompt<BoxCollider>(this.gameObject, "TemplateAllCardViewUI/MainWidget/CardgroupBanner").size = new Vector3(texture.width, texture.height);

        // Opens the deck store above this layout at depth +7 with a filter; saving a shared deck
        // there lands in GotoGroupPageWhenSaveShared.
        cardgroupBannerListener.onClick = (GameObject go) =>
        {
            // 打开事件popup
            GameObject win = GameObject.Instantiate(DeckStoreWindowPfb) as GameObject;
            win.name = "TemplateDeckStoreWindow";
            win.transform.parent = m_obj.transform;
            win.transform.localPosition = Vector3.zero;
            win.transform.localScale = Vector3.one;
            win.GetComponent<UIPanel>().depth = m_nDepth + 7;

            win.GetComponent<TemplateDeckStoreWindow>().SetWindowType(TemplateDeckStoreWindow.DeckStoreWindowType.NeedFilter);
            win.GetComponent<TemplateDeckStoreWindow>().OnSaveSharedGroup = GotoGroupPageWhenSaveShared;
        };
    }

    void ReleaseTex()
    {
    }

    /// <summary>
    /// Keeps the big card open while a craft animation runs; otherwise closeOneBigCard closes it,
    /// sending queued crafts first.
    /// </summary>
    private void CloseShowCardView()
    {
        if (this.isCardMaking)
        {
            return;
        }
        this.closeOneBigCard();
    }

    /// <summary>
    /// Loads a deck saved from the deck store into deck building: opens deck building for its hero,
    /// then registers a new deck module with the shared cards, name, ids and equips, swapping
    /// equips for owned ones where needed.
    /// </summary>
    private void GotoGroupPageWhenSaveShared(DeckDetailData data)
    {
        // Replacement data is set for heroes the player has, or for hero id 100.
        if (Globals.Instance.m_favorInfo.AllHeroId.Contains(data.heroId.Value) || data.heroId.Value == 100)
        {
            CardReplaceData compt = DataRepository.GlobalRepo.FetchDataModule<CardReplaceData>();
            if (compt != null)
            {
                compt.SetHeroCardReplace(data.heroId.Value);
            }
        }

        // Snapshot of the shared deck with fresh lists, taken before gotoGroupCard runs, since
        // from normal mode that call clears and refills deckDetailData.
        DeckDetailData temp = new DeckDetailData();
        temp.cardList.Value = new List<DeckCardData>(data.cardList.Value);
        temp.equips.Value = new List<int>(data.equips.Value);
        temp.groupCardName.Value = data.groupCardName.Value;
        temp.groupId.Value = data.groupId.Value;
        temp.heroId.Value = data.heroId.Value;
        temp.deckIndex.Value = data.deckIndex.Value;
        temp.deckType.Value = data.deckType.Value;

        // Opens deck building for the shared deck's hero with no cost or alignment filter; from
        // normal mode this also picks a free slot, a default name and default equips.
        this.gotoGroupCard(costNum: -1, alignment: -1, page: 1, heroId: data.heroId.Value);
        deckDetailData = TCG.DataRepository.GlobalRepo.FetchDataModule<DeckDetailData>();
        if (deckDetailData == null)
        {
            return;
        }
        // 清空数据
        DeckDetailData tempData = new DeckDetailData();
        tempData.Clear();
        tempData.cardList.Value = temp.cardList.Value;
        tempData.heroId.Value = temp.heroId.Value;
        tempData.groupCardName.Value = temp.groupCardName.Value;
        tempData.groupId.Value = temp.groupId.Value;
        tempData.deckIndex.Value = temp.deckIndex.Value;
        tempData.deckType.Value = temp.deckType.Value;

        // Equips sit in four slots indexed by equip type, with -1 marking an empty slot.
        tempData.equips.Value = new List<int> { -1, -1, -1, -1 };
        // Each shared equip is kept when owned; otherwise the first owned equip of the same type
        // whose alignment the hero can use takes that slot. Unknown equip ids are skipped.
        foreach (int id in data.equips.Value)
        {
            EquipInfo einfo;
            StaticData.ms_equipDic.TryGetValue(id, out einfo);
            if (einfo != null && Globals.Instance.m_Items.AllEquip.Contains(einfo.nID))
            {
                tempData.equips.Value[einfo.nEquipType] = einfo.nID;
            }
            else
            {
                if (einfo == null)
                {
                    continue;
                }
                foreach (int equipid in Globals.Instance.m_Items.AllEquip)
                {
                    EquipInfo temp2 = StaticData.ms_equipDic[equipid];
                    if (temp2.nEquipType != einfo.nEquipType)
                    {
                        continue;
                    }
                    if (!canUseAlignment(data.heroId.Value, temp2.nAlignment))
                    {
                        continue;
                    }
                    tempData.equips.Value[temp2.nEquipType] = temp2.nID;
                    break;
                }
            }
        }

        // UpdateNewCardGroupList then gives the deck an unused name and refreshes the hero card
        // and the page markers.
        DataRepository.GlobalRepo.RegisterDataModule(tempData);
        deckDetailData = TCG.DataRepository.GlobalRepo.FetchDataModule<DeckDetailData>();
        UpdateNewCardGroupList();
    }

    private void OnChangeGroupCardNameText(GameObject obj)
    {
    }

    /// <summary>
    /// Back closes one overlay if any is open; only when none is does it act like the return
    /// button.
    /// </summary>
    public override void OnUIBack()
    {
        if (!this.CloseTemplateView())
        {
            ClickReturn(returnBtn);
        }
    }

    /// <summary>
    /// Closes one overlay per back press, in the order big card, deck setup, search. It reports
    /// whether one was open; the big card closes through CloseShowCardView, which sends the
    /// queued crafts first and keeps it open while a craft plays.
    /// </summary>
    private bool CloseTemplateView()
    {
        GameObject[] allWindows = {
            ShowCardView, GroupCardEditPanel, SearchWidget
        };
        for (int i = 0; i < allWindows.Count(); i++)
        {
            if (allWindows[i].activeSelf)
            {
                if (allWindows[i] == ShowCardView)
                {
                    this.CloseShowCardView();
                    return true;
                }
                allWindows[i].SetActive(false);
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Return by mode: normal mode leaves the layout; deck building closes the hero panel if open,
    /// else saves through ClickFinishGroupCard; make mode goes back to the deck when a hero is set,
    /// else to the card view.
    /// </summary>
    public void ClickReturn(GameObject obj)
    {
        if (this.deckstat == DECK_STATE_TYPE.NORMAL)
        {
            base.OnUIBack();
        }
        else if (this.deckstat == DECK_STATE_TYPE.BUILD_GROUP)
        {
            if (isViewHero)
            {
                ClickGroupCardHero(null);
            }
            else
            {
                ClickFinishGroupCard(null);
            }
        }
        else if (this.deckstat == DECK_STATE_TYPE.MAKE)
        {
            if (this.m_heroId == -1)
            {
                gotoCardView(page: 1);
            }
            else
            {
                gotoGroupCard(page: 1);
            }
        }
    }

    /// <summary>
    /// Enters make mode from normal mode or deck building, closing the hero panel first; from make
    /// mode it returns exactly as ClickReturn does.
    /// </summary>
    public void ClickGotoMakeCard(GameObject obj)
    {
        if (this.deckstat == DECK_STATE_TYPE.NORMAL)
        {
            gotoMakeCard(page: 1);
        }
        else if (this.deckstat == DECK_STATE_TYPE.BUILD_GROUP)
        {
            if (this.isViewHero)
            {
                isViewHero = false;
                GroupCardEquipGrid.SetActive(false);
            }
            gotoMakeCard(page: 1);
        }
        else if (this.deckstat == DECK_STATE_TYPE.MAKE)
        {
            if (this.m_heroId == -1)
            {
                gotoCardView(page: 1);
            }
            else
            {
                gotoGroupCard(page: 1);
            }
        }
    }

    /// <summary>
    /// Toggles the hero panel; opening it first redraws the mana bars from the current deck.
    /// </summary>
    public void ClickGroupCardHero(GameObject obj)
    {
        if (isViewHero)
        {
            isViewHero = false;
            GroupCardEquipGrid.SetActive(false);
        }
        else
        {
            isViewHero = true;

            //刷新数据显示
            int i = 0;
            // One bucket per cost 1 to 7; costs below 1 count as 1 and above 7 as 7, and only
            // owned entries (isHave) are summed with their copy counts.
            List<int> cost_card_num = new List<int> { 0, 0, 0, 0, 0, 0, 0 };
            for (int card_seat = 0; card_seat < deckDetailData.cardList.Value.Count; card_seat++)
            {
                DeckCardData data = deckDetailData.cardList.Value.ElementAt(card_seat);
                if (!data.isHave.Value)
                {
                    continue;
                }
                int cost = StaticData.ms_cardConfigDic[data.cardId.Value].nCost;
                if (cost < 1)
                {
                    cost = 1;
                }
                if (cost > 7)
                {
                    cost = 7;
                }
                cost_card_num[cost - 1] = cost_card_num[cost - 1] + data.num.Value;
            }

            // i becomes the largest bucket, which scales every bar below.
            for (int co = 0; co < cost_card_num.Count; co++)
            {
                if (cost_card_num[co] > i)
                {
                    i = cost_card_num[co];
                }
            }
            for (int j = 0; j < 7; j++)
            {
                MGUtility.GetCompt<UILabel>(m_obj, "TemplateGroupCardUI/TemplateDeckInfo/HeroView/ManaLine/Grid/" + (j + 1) + "/CostNum").text = cost_card_num[j].ToString();
                UISlider slider = MGUtility.GetCompt<UISlider>(m_obj, "TemplateGroupCardUI/TemplateDeckInfo/HeroView/ManaLine/Grid/" + (j + 1));

                // Bars are scaled so the largest reaches 0.95, and a non-empty bar is raised to at
                // least 0.186. E.g. with buckets 10 and 1: 10 * 0.95 / 10 = 0.95, and 1 * 0.95 /
                // 10 = 0.095 is shown as 0.186.
                if (i != 0)
                {
                    slider.value = (float)(cost_card_num[j] * 0.95 / i);
                    if (slider.value > 0 && slider.value < 0.186)
                    {
                        slider.value = 0.186f;
                    }

                }
                else
                {
                    slider.value = 0;
                }
            }
            GroupCardEquipGrid.SetActive(true);

            // During the main tutorial the panel opening is reported to the tutorial through its
            // state event.
            if (Singleton<TeachManager>.Instance.IsHaveTeach(TeachManager.TEACH_TYPE.MAIN_TEACH))
            {
                EventManager.SendEvent(global::GameEvent.EventType.TEACH_UPDATE_MAIN_STATE_DATA, new object[]
                                       {
                                           TeachManager.MAIN_STATE_TYPE.OPEN_LAYOUT_UI,
                                           54
                                       });
            }
        }
    }
    /// <summary>
    /// Closes the name editor and, after confirmation, deletes the deck on the server; nothing is
    /// sent without a slot index. On success the hero panel closes and gotoCardView rebuilds the
    /// saved-deck list, since the mode changes to normal.
    /// </summary>
    public void ClickDeleteGroupCard(GameObject obj)
    {
        GroupCardEditPanel.SetActive(false);
        if (m_GroupIndex == -1)
        {
            return;
        }
        Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.NORMAL,           // 提示框类型（只有提示、提示＋是否）
                                                    153,                                    // 要显示的提示字符串
                                                    () =>
                                                    {
                                                        Singleton<NetSender>.Instance.C2S_GROUP_CARD_DELETE(m_GroupIndex, errorCode =>
                                                        {
                                                            if (errorCode == 0)
                                                            {
                                                                if (isViewHero)
                                                                {
                                                                    isViewHero = false;
                                                                    GroupCardEquipGrid.SetActive(false);
                                                                }
                                                                gotoCardView(page: 1);
                                                            }
                                                        });
                                                    },
                                                    null,
                                                    1                                       // 设置弹窗层级所需的深度参数
        );
    }
    /// <summary>
    /// Saves the deck and returns to the deck tab. Below CARD_MAX_NUM cards the player confirms
    /// first, and the confirm callback saves only if the mode is still deck building.
    /// </summary>
    public void ClickFinishGroupCard(GameObject obj)
    {
        int count = deckDetailData.GetCardNum();
        if (count < CARD_MAX_NUM)
        {
            // Message 154 takes the required deck size as its argument.
            string message = MessageManager.Instance.GetMessageInfo(154, CARD_MAX_NUM.ToString());
            Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.SELECT,           // 提示框类型（只有提示、提示＋是否）
                                                        message,                                // 要显示的提示字符串
                                                        () =>
                                                        {
                                                            if (this.deckstat == DECK_STATE_TYPE.BUILD_GROUP)
                                                            {
                                                                Singleton<NetSender>.Instance.C2S_GROUPCARD_INFO(this.m_GroupIndex,
                                                                                                                 this.m_heroId,
                                                                                                                 this.deckDetailData.cardList.Value,
                                                                                                                 this.deckDetailData.groupCardName.Value,
                                                                                                                 this.deckDetailData.equips.Value,
                                                                                                                 errorCode =>
                                                                                                                 {
                                                                                                                     if (errorCode == 0)
                                                                                                                     {
                                                                                                                         // gotoCardView rebuilds the saved-deck list from the
                                                                                                                         // group data, then the deck tab is shown.
                                                                                                                         gotoCardView(page: 1);
                                                                                                                         this.OnTestClick(this.DecksBtn);

                                                                                                                         // 新手序作数据
                                                                                                                         if (Singleton<TeachManager>.Instance.IsHaveTeach(TeachManager.TEACH_TYPE.MAIN_TEACH))
                                                                                                                         {
                                                                                                                             EventManager.SendEvent(global::GameEvent.EventType.TEACH_UPDATE_MAIN_STATE_DATA, new object[]
                                                                                                                                                    {
                                                                                                                                                    TeachManager.MAIN_STATE_TYPE.OPEN_LAYOUT_UI,
                                                                                                                                                    3
                                                                                                                                                    });
                                                                                                                         }
                                                                                                                     }
                                                                                                                 },
                                                                                                                 true
                                                                );
                                                            }
                                                        },                                                                          // 若有是否，确定按钮回调  
                                                        null,                               // 若有是否，取消按钮回调
                                                        1                                       // 设置弹窗层级所需的深度参数
            );
        }
        else
        {
            // A full deck is saved without asking.
            if (this.deckstat == DECK_STATE_TYPE.BUILD_GROUP)
            {
                Singleton<NetSender>.Instance.C2S_GROUPCARD_INFO(this.m_GroupIndex,
                                                                 this.m_heroId,
                                                                 deckDetailData.cardList.Value,
                                                                 deckDetailData.groupCardName.Value,
                                                                 deckDetailData.equips.Value,
                                                                 errorCode =>
                                                                 {
                                                                     if (errorCode == 0)
                                                                     {
                                                                         gotoCardView(page: 1);
                                                                         this.OnTestClick(this.DecksBtn);
                                                                         // 新手序作数据
                                                                         if (Singleton<TeachManager>.Instance.IsHaveTeach(TeachManager.TEACH_TYPE.MAIN_TEACH))
                                                                         {
                                                                             EventManager.SendEvent(global::GameEvent.EventType.TEACH_UPDATE_MAIN_STATE_DATA, new object[]
                                                                                                    {
                                                                                                        TeachManager.MAIN_STATE_TYPE.OPEN_LAYOUT_UI,
                                                                                                        3
                                                                                                    });
                                                                         }
                                                                     }
                                                                 },
                                                                 true
                );
            }
        }
    }
    private void ClickRenameGroupCard(GameObject obj)
    {
        GroupCardName.value = string.Empty;
        GroupCardName.isSelected = true;
    }
    /// <summary>
    /// The element table is indexed by position with the alignment value, so alignment must be a
    /// valid index into it. The hero matches when its id appears in strHeroID as a whole id.
    /// </summary>
    private bool canUseAlignment(int heroId, int Alignment)
    {
        List<ElementInfo> list = StaticData.GetDataList<ElementInfo>(StaticData.DataType.DT_ElementInfo);

        // E.g. with strHeroID "3,13", heroes 3 and 13 match and hero 1 does not, because the 1
        // inside 13 is followed by a digit.
        return Regex.IsMatch(list[Alignment].strHeroID, "(?<!\\d)" + Regex.Escape(heroId.ToString()) + "(?!\\d)");
    }
    /// <summary>
    /// Called after crafts are saved: resetting deckstat to NONE makes the switch method rebuild
    /// the list with the new counts, while filters and page stay because no arguments are passed.
    /// </summary>
    private void AfterMakeCardRefresh()
    {
        if (this.deckstat == DECK_STATE_TYPE.MAKE)
        {
            deckstat = DECK_STATE_TYPE.NONE;
            gotoMakeCard();
        }
        else if (this.deckstat == DECK_STATE_TYPE.BUILD_GROUP)
        {
            deckstat = DECK_STATE_TYPE.NONE;
            gotoGroupCard();
        }
    }

    /// <summary>
    /// Shows the make page. Arguments left at -99, or a null search, keep the current filter and
    /// page. The list of cards still short of their copy limit is rebuilt only when coming from
    /// another mode, and hideMakeInvalid takes effect only in that rebuild.
    /// </summary>
    public void gotoMakeCard(int heroId = -1,
                             int costNum = -99,
                             int alignment = -99,
                             int page = -99,
                             int rare = -99,
                             string searchContent = null,
                             bool hideMakeInvalid = false)
    {
        PageNumObj.SetActive(true);
        m_backbtn.SetActive(false);
        PageNumObj.transform.localPosition = new Vector3(0, -450, 0);
        RightArrow.transform.localPosition = new Vector3(290.0f, 120.0f, 0.0f);
        RightArrow.transform.localRotation = Quaternion.Euler(0, 0, 90);
        LeftArrow.transform.localPosition = new Vector3(-290.0f, 120.0f, 0.0f);
        LeftArrow.transform.localRotation = Quaternion.Euler(0, 0, 90);

        // Keeps the toggle in step with the list being built.
        this.HideInvalidBtn.value = hideMakeInvalid;

        //检查反转
        int WhichWay = -1;
        if (deckstat == DECK_STATE_TYPE.NONE)
        {
            WhichWay = 0;
        }
        else
        {
            if (deckstat == DECK_STATE_TYPE.MAKE && costNum == -99 && alignment == -99 && page < this.viewPage)
            {
                WhichWay = 1;
            }
        }

        // 设置条件
        this.setCostAlignmentPage(costNum, alignment, page, rare, searchContent);

        // 如果卡牌集合类型和当前类型不符，需要重新载入一次Grid
        if (this.deckstat != DECK_STATE_TYPE.MAKE)
        {
            this.ClearFliter();

            // 删除当前显示的Page
            GameObject currentPage = GameObject.Find("pageCard");
            if (currentPage != null)
            {
                GameObject.Destroy(currentPage);
            }

            // 清空之前缓存的Transform
            while (this.m_cardViewGrid.transform.childCount > 0)
            {
                GameObject.DestroyImmediate(m_cardViewGrid.transform.GetChild(0).gameObject);
            }
        }

        // 卷起旧页
        ClosePage(WhichWay, 1000f, false);

        // 删除组卡界面上可能遗留的英雄
        for (int i = 0; i < 10; i++)
        {
            GameObject gb = GameObject.Find("groupCardHero_" + i);
            if (gb != null)
            {
                GameObject.DestroyImmediate(gb);
            }
        }

        // 排序筛选
        if (this.deckstat != DECK_STATE_TYPE.MAKE)
        {
            if (this.deckstat == DECK_STATE_TYPE.NORMAL)
            {
                for (int i = 0; i < 10; i++)
                {
                    GameObject gb = GameObject.Find("groupCardHero_" + i);
                    if (gb != null)
                    {
                        GameObject.DestroyImmediate(gb);
                    }
                }
            }

            // 设置状态
            this.deckstat = DECK_STATE_TYPE.MAKE;

            // 写入需要展示的卡牌数据
            this.cardViewList = new List<CardView>();

            List<CardInfo> temp = StaticData.GetDataList<CardInfo>(StaticData.DataType.DT_CardInfo);

            for (int i = 0; i < temp.Count; i++)
            {
                CardInfo info = temp[i];

                // 筛选英雄
                if (this.m_heroId != -1 && !this.canUseAlignment(this.m_heroId, info.nAlignment))
                {
                    continue;
                }

                // 筛选来源，不合符限制的卡牌不给显示
                if (info.nMake == 0 && (hideMakeInvalid == true || string.IsNullOrEmpty(info.strMakeSource) || info.strMakeSource == "0"))
                {
                    continue;
                }

                // Only cards below their copy limit are listed: with a limit of 2, a common card
                // owned once is listed and one owned twice is not, and a card with nRare 4 or more
                // is listed only while unowned.
                int num = Globals.Instance.m_userCardGroupData.GetCardNum(info.nID);
                if (num < (info.nRare < 4 ? NORMAL_CARD_USE_LIMIT : 1))
                {
                    CardView cardView = new CardView();
                    cardView.cardId = info.nID;
                    cardView.cardNum = num;
                    this.cardViewList.Add(cardView);
                }
            }
        }

        List<CardView> filterCardViewList = this.filterCardView(this.cardViewList);

        // 根据当前挑选要点，重新载入列表
        this.totalPage = (filterCardViewList.Count + 5) / 6 < 1 ? 1 : (filterCardViewList.Count + 5) / 6;

        // 修正页码
        if (this.totalPage < this.viewPage)
        {
            this.viewPage = this.totalPage;
        }

        // 控制页码显示
        if (page == 1)
        {
            LeftArrow.SetActive(false);
        }
        else
        {
            LeftArrow.SetActive(true);
        }
        if (this.totalPage == this.viewPage)
        {
            RightArrow.SetActive(false);
        }
        else
        {
            RightArrow.SetActive(true);
        }

        // 生成并显示
        GameObject showPage = this.CreatePage(MAKE_CARD_GRID_ROW_LIMIT);
        this.PageNum.text = this.viewPage + "/" + this.totalPage;
        ShowPage(filterCardViewList, this.viewPage, showPage, WhichWay, 1000f, false);

        // 显示制造卡挂件
        for (int i = 0; i < GameDefine.CARD_SOURCE_ITEM.Count; i++)
        {
            UISprite itemIcon = MGUtility.GetCompt<UISprite>(m_obj, "TemplateMakeCardUI/TemplateBuildItemList/"
                                                                   + "MainWidget/ItemGrid/" + i + "/MainWidget/PieceIcon");
            string strBaseIcon = StaticData.ms_itemInfoDic[GameDefine.CARD_SOURCE_ITEM[i]].strIcon;
            itemIcon.spriteName = "0" + strBaseIcon[1];

            UILabel itemNum = MGUtility.GetCompt<UILabel>(m_obj, "TemplateMakeCardUI/TemplateBuildItemList/"
                                                                       + "MainWidget/ItemGrid/" + i + "/MainWidget/PieceNum");
            itemNum.text = Globals.Instance.m_Items.getItemNum(GameDefine.CARD_SOURCE_ITEM[i]).ToString();

            // 元素悬浮提示
            UIEventListener.Get(itemIcon.gameObject).onPress = (obj, state) =>
            {
                if (state == true)
                {
                    int index = -1;
                    int.TryParse(obj.transform.parent.transform.parent.name, out index);
                    int[] message = { 171, 172, 173, 174, 175, 176, 177 };
                    if (index >= 0 && index < message.Length)
                    {
                        string msg = MessageManager.Instance.GetMessageInfo(message[index]);
                        TipsManager.Instance.Show(msg, obj, TipsManager.TIPS_ANCHOR_TYPE.BOTTOM);
                    }
                }
                else
                {
                    TipsManager.Instance.Hide();
                }
            };
        }

        this.m_cardView_panel.SetActive(false);
        this.m_groupCard_panel.SetActive(false);
        this.m_makeCard_panel.SetActive(true);
    }

    /// <summary>
    /// Shows deck building. From normal mode it loads the saved deck at groupId, or with groupId -1
    /// starts a new deck for heroId in the lowest free slot; from make mode or NONE the current
    /// deck is kept and only the card list is rebuilt. A cardId above 0 jumps to the page holding
    /// that card.
    /// </summary>
    public void gotoGroupCard(int groupId = -1,
                              int costNum = -99,
                              int alignment = -99,
                              int page = -99,
                              int heroId = -99,
                              int cardId = -99,
                              int rare = -99,
                              string searchContent = null,
                              string cardGroupName = null)
    {
        this.TemplateFilterUI.SetActive(true);
        this.PageNumObj.SetActive(true);
        this.m_backbtn.SetActive(true);
        this.PageNumObj.transform.localPosition = new Vector3(-111, -544, 0);
        RightArrow.transform.localPosition = new Vector3(2f, -450f, 0);
        RightArrow.transform.localRotation = Quaternion.Euler(0, 0, 90);
        LeftArrow.transform.localPosition = new Vector3(-233f, -450f, 0.0f);
        LeftArrow.transform.localRotation = Quaternion.Euler(0, 0, 90);

        //检查反转
        int WhichWay = -1;
        if (deckstat == DECK_STATE_TYPE.NONE)
        {
            WhichWay = 0;
        }
        else
        {
            if (deckstat == DECK_STATE_TYPE.BUILD_GROUP && costNum == -99 && alignment == -99 && page < this.viewPage)
            {
                WhichWay = 1;
            }
        }

        // 设置条件
        this.setCostAlignmentPage(costNum, alignment, page, rare, searchContent);

        // 如果卡牌集合类型和当前类型不符，需要重新载入一次Grid
        if (this.deckstat != DECK_STATE_TYPE.BUILD_GROUP)
        {
            this.ClearFliter();

            // 删除当前显示的Page
            GameObject currentPage = GameObject.Find("pageCard");
            if (currentPage != null)
            {
                GameObject.Destroy(currentPage);
            }

            // 清空之前缓存的Transform
            while (this.m_cardViewGrid.transform.childCount > 0)
            {
                GameObject.DestroyImmediate(m_cardViewGrid.transform.GetChild(0).gameObject);
            }
        }

        // 卷起旧页
        ClosePage(WhichWay, 1500f, false);

        if (this.deckstat != DECK_STATE_TYPE.BUILD_GROUP)
        {
            if (this.deckstat == DECK_STATE_TYPE.NORMAL)
            {
                // The shared deck is emptied before a saved deck is loaded or a new one is
                // started.
                deckDetailData.Clear();

                // 删除卡牌界面界面上以前的遗留的英雄
                for (int i = 0; i < 10; i++)
                {
                    GameObject gb = GameObject.Find("groupCardHero_" + i);
                    if (gb != null)
                    {
                        GameObject.DestroyImmediate(gb);
                    }
                }

                // 选择状态
                if (groupId != -1)
                {
                    // Copies hero, name, cards and equips from the saved group whose slot index
                    // equals groupId.
                    GroupListData targetGroupData = Globals.Instance.m_userCardGroupData.grouplistinfo.Find(x => x.m_nCardIndex == groupId);
                    this.m_heroId = deckDetailData.heroId.Value = targetGroupData.m_nJobId;
                    deckDetailData.groupCardName.Value = targetGroupData.m_strGroupName;
                    this.TemplateDeck.SetOriginalName(targetGroupData.m_strGroupName);

                    for (int i = 0; i < targetGroupData.m_listCardInfo.Count; i++)
                    {
                        // Each saved card id is added with its count and marked as owned (true).
                        deckDetailData.AddCard(targetGroupData.m_listCardInfo.ElementAt(i).Key, true, targetGroupData.m_listCardInfo.ElementAt(i).Value);
                    }

                    for (int i = 0; i < targetGroupData.m_listEquipData.Count; i++)
                    {
                        deckDetailData.equips.Value.Add(targetGroupData.m_listEquipData[i]);
                    }
                }
                else
                {
                    // 获得一个当前没有使用的卡位
                    for (int i = 1; i <= GameDefine.MAX_GROUPCARD_COUNT; i++)
                    {
                        bool bFree = true;
                        for (int j = 0; j < Globals.Instance.m_userCardGroupData.grouplistinfo.Count; j++)
                        {
                            GroupListData data = Globals.Instance.m_userCardGroupData.grouplistinfo[j];
                            if (data.m_nCardIndex == i)
                            {
                                bFree = false;
                                break;
                            }
                        }

                        if (bFree)
                        {
                            groupId = i;
                            break;
                        }
                    }

                    // 设置名字
                    if (string.IsNullOrEmpty(cardGroupName))
                    {
                        deckDetailData.groupCardName.Value = this.GetNewGroupName(StaticData.ms_heroDic[heroId].strHeroName);
                        GroupCardName.value = deckDetailData.groupCardName.Value;
                    }
                    else
                    {
                        deckDetailData.groupCardName.Value = this.GetNewGroupName(cardGroupName);
                        GroupCardName.value = deckDetailData.groupCardName.Value;
                    }

                    // 设置装备
                    deckDetailData.equips.Value = new List<int> { -1, -1, -1, -1 };
                    for (int i = 0; i < Globals.Instance.m_Items.AllEquip.Count; i++)
                    {
                        int EquipId = Globals.Instance.m_Items.AllEquip[i];
                        EquipInfo equip = StaticData.ms_equipDic[EquipId];

                        // 遍历之后的结果并不是第一件，而是属性相符的最后一件装备
                        if (!canUseAlignment(heroId, equip.nAlignment))
                        {
                            continue;
                        }
                        deckDetailData.equips.Value[equip.nEquipType] = EquipId;
                    }

                    this.m_heroId = deckDetailData.heroId.Value = heroId;
                }

                // 装备和组卡编号为了清空数据也要随之更新。
                this.m_GroupIndex = groupId;
            }

            // An alignment filter the hero cannot use is dropped and its label reset; filter
            // values of 0 or below stay.
            if (this.m_AlignmentStat > 0 && !this.canUseAlignment(this.m_heroId, this.m_AlignmentStat))
            {
                this.AliSelShow.text = MessageManager.Instance.GetMessageInfo(1019);
                this.m_AlignmentStat = -1;
            }

            // 设置状态
            this.deckstat = DECK_STATE_TYPE.BUILD_GROUP;

            // 设置英雄信息
            this.cardViewList = new List<CardView>();

            // 设置卡牌信息
            GroupBaseCard groupBaseCard = GroupCardHeroGrid.GetComponent<GroupBaseCard>();
            // The hero card shows the hero and the deck name.
            groupBaseCard.SetHeoBaseCard(this.m_heroId, deckDetailData.groupCardName.Value);
            List<CardInfo> temp = StaticData.GetDataList<CardInfo>(StaticData.DataType.DT_CardInfo);
            for (int i = 0; i < temp.Count; i++)
            {
                CardInfo info = temp[i];
                // 这里设置只有同一阵营的卡牌才能放入组卡
                if (!canUseAlignment(this.m_heroId, info.nAlignment))
                {
                    continue;
                }

                // Free cards count as fully owned: one copy when nRare is above 3, else
                // NORMAL_CARD_USE_LIMIT. Other cards use the owned count and are listed only when
                // at least one copy is owned.
                int card_num = 0;
                if (info.nFree == 1)
                {
                    card_num = info.nRare > 3 ? 1 : NORMAL_CARD_USE_LIMIT;
                }
                else
                {
                    card_num = Globals.Instance.m_userCardGroupData.GetCardNum(info.nID);
                }
                if (card_num > 0)
                {
                    CardView cardView = new CardView();
                    cardView.cardId = info.nID;
                    cardView.cardNum = card_num;
                    cardView.chip = 0;
                    this.cardViewList.Add(cardView);
                }
            }


            // 设置装备信息
            EquipInfo equipEachOne = null;
            // Shows each set equip in the EquipGrid child at its equip type index; unknown ids and
            // -1 are skipped.
            for (int i = 0; i < 4; i++)  //4代表装备的数量
            {
                StaticData.ms_equipDic.TryGetValue(deckDetailData.equips.Value[i], out equipEachOne);
                if (equipEachOne == null)
                {
                    continue;
                }
                EquipGrid.transform.GetChild(equipEachOne.nEquipType).GetComponent<EquipComponent>().SetItemData(deckDetailData.equips.Value[i], deckDetailData.heroId.Value);
            }

            TemplateDeck.setTemplateDeck();
        }

        List<CardView> filterCardViewList = this.filterCardView(this.cardViewList);
        // Finds the card in the filtered list and jumps to its page, e.g. index 7 gives (7 + 6) /
        // 6 = page 2; when the card is absent, the page is unchanged.
        if (cardId > 0)
        {
            for (int i = 0; i < filterCardViewList.Count; i++)
            {
                CardView view = filterCardViewList[i];
                if (view == null)
                {
                    continue;
                }
                if (view.cardId != cardId)
                {
                    continue;
                }
                page = (i + GROUP_CARD_PRERENDER_LIMIT) / GROUP_CARD_PRERENDER_LIMIT;
                this.viewPage = page;
                break;
            }
        }

        // 根据当前挑选要点，重新载入列表
        this.totalPage = (filterCardViewList.Count + 5) / 6 < 1 ? 1 : (filterCardViewList.Count + 5) / 6;

        // 修正页码
        if (this.totalPage < this.viewPage)
        {
            this.viewPage = this.totalPage;
        }

        // 控制页码显示
        if (page == 1)
        {
            LeftArrow.SetActive(false);
        }
        else
        {
            LeftArrow.SetActive(true);
        }
        if (this.totalPage == this.viewPage)
        {
            RightArrow.SetActive(false);
        }
        else
        {
            RightArrow.SetActive(true);
        }

        // 生成并显示
        GameObject showPage = this.CreatePage(GROUP_CARD_GRID_ROW_LIMIT);
        this.PageNum.text = this.viewPage + "/" + this.totalPage;
        ShowPage(filterCardViewList, this.viewPage, showPage, WhichWay, 1500f, false);

        // Shows only the deck-building panel; the hero panel starts hidden.
        this.m_cardView_panel.SetActive(false);
        this.m_makeCard_panel.SetActive(false);
        this.GroupCardEquipGrid.SetActive(false);
        this.m_groupCard_panel.SetActive(true);
    }

    private string GenerateGroupName(string HeroName)
    {
        if (string.IsNullOrEmpty(HeroName))
        {
            return MessageManager.Instance.GetMessageInfo(188);
        }
        int index = 1;
        while (Globals.Instance.m_userCardGroupData.grouplistinfo.Find(_group => _group.m_strGroupName == HeroName + " " + index) != null)
        {
            index++;
        }
        return HeroName + " " + index;
    }
    /// <summary>
    /// Only in deck building: renames the deck through GetNewGroupName, so a name "X" becomes "X 1"
    /// unless a saved group already has that. It then redraws the hero card and deck panel, and
    /// re-checks the markers of page cards whose object name contains an owned deck entry's id.
    /// </summary>
    public void UpdateNewCardGroupList()
    {
        if (this.deckstat == DECK_STATE_TYPE.BUILD_GROUP)
        {
            this.deckDetailData.groupCardName.Value = this.GetNewGroupName(this.deckDetailData.groupCardName.Value);
            GroupBaseCard groupBaseCard = GroupCardHeroGrid.GetComponent<GroupBaseCard>();
            groupBaseCard.SetHeoBaseCard(deckDetailData.heroId.Value, deckDetailData.groupCardName.Value);
            this.TemplateDeck.setTemplateDeck();
            var list = pagegrid.GetChildList();
            for (int index = 0; index < list.Count; index++)
            {
                var tran = list[index];
                for (int i = 0; i < deckDetailData.cardList.Value.Count; i++)
                {
                    DeckCardData data = deckDetailData.cardList.Value.ElementAt(i);
                    if (!data.isHave.Value)
                    {
                        continue;
                    }
                    if (!tran.gameObject.name.Contains(data.cardId.Value.ToString()))
                    {
                        continue;
                    }
                    CheckCardCanDrag(tran.gameObject, data.cardId.Value);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Appends " n" with the smallest n from 1 not used by a saved group name: with "Alpha 1" and
    /// "Alpha 2" saved, "Alpha" becomes "Alpha 3". An empty base gives message 188 without a
    /// number.
    /// </summary>
    private string GetNewGroupName(string strBaseName)
    {
        if (string.IsNullOrEmpty(strBaseName))
        {
            return MessageManager.Instance.GetMessageInfo(188);
        }
        int index = 1;
        while (Globals.Instance.m_userCardGroupData.grouplistinfo.Find(_group => _group.m_strGroupName == strBaseName + " " + index) != null)
        {
            index++;
        }
        return strBaseName + " " + index;
    }
    /// <summary>
    /// -99 keeps the current cost, alignment, page or rarity, and null keeps the search. A non-null
    /// search replaces the stored one: an empty one resets the search label to its default,
    /// otherwise the label shows the search box text.
    /// </summary>
    private void setCostAlignmentPage(int costNum = -99,
                                      int alignment = -99,
                                      int page = -99,
                                      int rare = -99,
                                      string searchContent = null)
    {
        if (costNum != -99)
        {
            this.coststat = costNum;
        }
        if (alignment != -99)
        {
            this.m_AlignmentStat = alignment;
        }
        if (page != -99)
        {
            this.viewPage = page;
        }
        if (rare != -99)
        {
            this.curRare = (GameDefine.RARE)rare;
        }
        if (searchContent != null)
        {
            this.strSearchContent = searchContent;
            if (string.IsNullOrEmpty(this.strSearchContent))
            {
                this.CurSearchLab.text = MessageManager.Instance.GetMessageInfo(181);
            }
            else
            {
                this.CurSearchLab.text = this.SearchName.value;
            }
        }
    }

    /// <summary>
    /// Tutorial event handler: jumps to the page of the card id in args[0] in normal mode or deck
    /// building; ids of 0 or less, and make mode, are ignored.
    /// </summary>
    private void OnGotoSpecifyCardPage(object[] args)
    {
        int cardId = (int)args[0];
        if (cardId <= 0)
            return;

        switch (deckstat)
        {
            case DECK_STATE_TYPE.NORMAL:
                gotoCardView(page: 1, cardId: cardId);
                break;
            case DECK_STATE_TYPE.BUILD_GROUP:
                // Passes the current slot; since deckstat is already BUILD_GROUP, the deck is not
                // reloaded.
                gotoGroupCard(m_GroupIndex, page: 1, cardId: cardId);
                break;
            case DECK_STATE_TYPE.MAKE:

                break;
        }
    }

    /// <summary>
    /// Shows the library and deck list. Coming from another mode it rebuilds cardViewList from
    /// owned, free and fragment counts and rebuilds the saved-deck panels. Arguments at -99 keep
    /// the current filters and page, and a positive cardId jumps to its page.
    /// </summary>
    public void gotoCardView(int costNum = -99,
                             int alignment = -99,
                             int page = -99,
                             int cardId = -99,
                             int rare = -99,
                             string searchContent = null)
    {
        PageNumObj.SetActive(true);
        m_backbtn.SetActive(true);
        PageNumObj.transform.localPosition = new Vector3(0, -450, 0);
        RightArrow.transform.localPosition = new Vector3(290.0f, 120.0f, 0.0f);
        RightArrow.transform.localRotation = Quaternion.Euler(0, 0, 90);
        LeftArrow.transform.localPosition = new Vector3(-290.0f, 120.0f, 0.0f);
        LeftArrow.transform.localRotation = Quaternion.Euler(0, 0, 90);

        //检查反转
        int WhichWay = -1;
        if (deckstat == DECK_STATE_TYPE.NONE)
        {
            WhichWay = 0;
        }
        else
        {
            if (deckstat == DECK_STATE_TYPE.NORMAL && costNum == -99 && alignment == -99 && page < this.viewPage)
            {
                WhichWay = 1;
            }
        }

        // Runs before setCostAlignmentPage, so it reacts to the alignment already stored, not to
        // the argument.
        if (this.m_AlignmentStat == -2)
        {
            this.AliSelShow.text = MessageManager.Instance.GetMessageInfo(1017);
        }
        this.setCostAlignmentPage(costNum, alignment, page, rare, searchContent);

        // 如果卡牌集合类型和当前类型不符，需要重新载入一次Grid
        if (this.deckstat != DECK_STATE_TYPE.NORMAL)
        {
            this.ClearFliter();
            // 删除当前显示的Page
            GameObject currentPage = GameObject.Find("pageCard");
            if (currentPage != null)
            {
                GameObject.Destroy(currentPage);
            }
        }

        this.ClosePage(WhichWay, 1500f, false);

        // 排序筛选
        if (this.deckstat != DECK_STATE_TYPE.NORMAL)
        {
            // Leaving a deck: m_heroId -1 drops the hero alignment limit used by the filter lists
            // and make mode.
            this.deckstat = DECK_STATE_TYPE.NORMAL;
            this.m_heroId = -1;

            this.cardViewList = new List<CardView>();

            List<CardInfo> temp = StaticData.GetDataList<CardInfo>(StaticData.DataType.DT_CardInfo);
            for (int i = 0; i < temp.Count; i++)
            {
                CardInfo info = temp[i];
                int card_num = 0;
                int chip = 0;
                // Free cards count as fully owned (one copy above rarity 3, else the limit). Other
                // cards also read their fragment item, and a card with both copies and fragments
                // gives two entries.
                if (info.nFree == 1)
                {
                    card_num = info.nRare > 3 ? 1 : NORMAL_CARD_USE_LIMIT;
                }
                else
                {
                    card_num = Globals.Instance.m_userCardGroupData.GetCardNum(info.nID);
                    if (info.nFragmentID != 0)
                    {
                        chip = Globals.Instance.m_Items.getItemNum(info.nFragmentID);
                    }
                }
                if (card_num > 0)
                {
                    CardView cardView = new CardView();
                    cardView.cardId = info.nID;
                    cardView.cardNum = card_num;
                    cardView.chip = 0;
                    this.cardViewList.Add(cardView);
                }
                if (chip > 0)
                {
                    CardView cardView = new CardView();
                    cardView.cardId = info.nID;
                    cardView.cardNum = 0;
                    cardView.chip = chip;
                    this.cardViewList.Add(cardView);
                }
            }
            // 刷新出站卡组
            for (int i = DeckGrid.GetChildList().Count - 1; i >= 0; i--)
            {
                DestroyImmediate(DeckGrid.GetChild(i).gameObject);
            }

            // 刷新卡组号
            int num_G = Globals.Instance.m_userCardGroupData.grouplistinfo.Count;
            DeckNum.text = num_G.ToString() + "/" + GameDefine.MAX_GROUPCARD_COUNT;
            for (int i = 0; i < Globals.Instance.m_userCardGroupData.grouplistinfo.Count; i++)
            {
                GroupListData data = Globals.Instance.m_userCardGroupData.grouplistinfo[i];
                GameObject groupObj = GameObject.Instantiate(OwnGroupCard) as GameObject;
                // Named by slot index; gotoMakeCard and gotoGroupCard remove these panels by name.
                groupObj.transform.name = "groupCardHero_" + data.m_nCardIndex;
                TemplateGroupListPanel groupPanel = groupObj.GetComponentInChildren<TemplateGroupListPanel>();
                groupPanel.SetGroup(data);
                // Deleting from a panel removes it and repositions the list without a full
                // rebuild.
                groupPanel.OnDeleted = DeleteGroupAndReposition;
                DeckGrid.AddChild(groupObj.transform);
                UIPanel temppanel = groupObj.GetComponent<UIPanel>();
                if (null != temppanel)
                {
                    // Deck panels draw at +2, above the deck scroll view at +1.
                    temppanel.depth = m_nDepth + 2;
                }
                // Clicking a deck opens it for editing from page 1 and sends a menu toggle event.
                UIEventListener.Get(groupPanel.gameObject).onClick = ob =>
                {
                    gotoGroupCard(groupId: data.m_nCardIndex, page: 1);

                    // 切换事件状态
                    EventManager.SendEvent(GameEvent.EventType.UI_MAINMENU_TOGGLE_STATE_CHANGE, new object[] { MainMenuToggleType.ToggleBattle, false });

                    // 新手序作数据
                    if (Singleton<TeachManager>.Instance.IsHaveTeach(TeachManager.TEACH_TYPE.MAIN_TEACH))
                    {
                        EventManager.SendEvent(global::GameEvent.EventType.TEACH_UPDATE_MAIN_STATE_DATA, new object[]
                                               {
                                                TeachManager.MAIN_STATE_TYPE.OPEN_LAYOUT_UI,
                                                52
                                               });
                    }
                };
                groupObj.transform.localScale = new Vector3(1.05f, 1.05f, 1.05f);
            }
            // RepositionCardgroupGrid turns the new-deck button on, so the limit check has to come
            // after it.
            this.RepositionCardgroupGrid(); //+按钮位置设置

            if (Globals.Instance.m_userCardGroupData.grouplistinfo.Count >= GameDefine.MAX_GROUPCARD_COUNT)
            {
                CreatNewDeckBtn.SetActive(false);
            }
            else
            {
                CreatNewDeckBtn.SetActive(true);
            }
        }
        List<CardView> filterCardViewList = this.filterCardView(this.cardViewList);

        // 定位显示CardId所在的位置
        if (cardId > 0)
        {
            for (int i = 0; i < filterCardViewList.Count; i++)
            {
                CardView view = filterCardViewList[i];
                if (view == null)
                {
                    continue;
                }
                if (view.cardId != cardId)
                {
                    continue;
                }
                page = (i + NORMAL_CARD_PRERENDER_LIMIT) / NORMAL_CARD_PRERENDER_LIMIT;
                this.viewPage = page;
                break;
            }
        }

        // 根据当前挑选要点
        this.totalPage = (filterCardViewList.Count + 8) / 9;
        // 修正显示非常规数值的Bug
        if (this.totalPage < 1)
        {
            this.totalPage = 1;
        }

        // 修正页码
        if (this.totalPage < this.viewPage)
        {
            this.viewPage = this.totalPage;
        }

        // 控制页码显示
        if (page < 2)
        {
            LeftArrow.SetActive(false);
        }
        else
        {
            LeftArrow.SetActive(true);
        }
        if (this.totalPage == this.viewPage || this.totalPage == 0)
        {
            RightArrow.SetActive(false);
        }
        else
        {
            RightArrow.SetActive(true);
        }

        // 正常轮播
        GameObject showPage = null;
        // deckstat is NORMAL by this point, so the three-per-line layout is used.
        if (this.deckstat == DECK_STATE_TYPE.NORMAL)
        {
            showPage = this.CreatePage(NORMAL_CARD_GRID_ROW_LIMIT);
        }
        else
        {
            showPage = this.CreatePage(GROUP_CARD_GRID_ROW_LIMIT);
        }

        this.PageNum.text = this.viewPage + "/" + this.totalPage;
        ShowPage(filterCardViewList, this.viewPage, showPage, WhichWay, 1500f, false);

        this.m_makeCard_panel.SetActive(false);
        this.m_groupCard_panel.SetActive(false);
        this.m_cardView_panel.SetActive(true);
    }

    /// <summary>
    /// Lays out the deck panels and puts the new-deck button under the last one at y = -cellHeight
    /// * count, e.g. -300 with three panels of height 100; with none it sits at -cellHeight. It
    /// enables the button, so any limit check must come afterwards.
    /// </summary>
    private void RepositionCardgroupGrid()
    {
        DeckGrid.Reposition();
        UIScrollView scrollView = MGUtility.GetCompt<UIScrollView>(m_obj, "TemplateAllCardViewUI/MainWidget/ScrollViewGroup");
        DeckTable.repositionNow = true;
        float count = DeckGrid.cellHeight * DeckGrid.GetChildList().Count;
        CreatNewDeckBtn.SetActive(true);
        if (DeckGrid.transform.childCount > 0)
        {
            CreatNewDeckBtn.transform.localPosition = new Vector3(0, -count, 0);
        }
        else
        {
            CreatNewDeckBtn.transform.localPosition = new Vector3(0, -DeckGrid.cellHeight, 0);
        }
    }
    /// <summary>
    /// Unparents and destroys the deleted deck's panel at once, so the reposition counts only the
    /// remaining panels, then invalidates the scroll panel to redraw it.
    /// </summary>
    private void DeleteGroupAndReposition(GameObject obj)
    {
        obj.transform.parent = null;
        GameObject.DestroyImmediate(obj);
        RepositionCardgroupGrid();
        UIPanel up = MGUtility.GetCompt<UIPanel>(m_obj, "TemplateAllCardViewUI/MainWidget/ScrollViewGroup");
        up.Invalidate(true);
    }
    /// <summary>
    /// Slides the shown page away over 0.3 s and destroys it at the end. A page still named
    /// "pageCard_old" from an earlier slide is destroyed first, so at most one old page remains.
    /// Horizontal moves go to x = showType * rollOffset, e.g. -1500 forward, +1500 back.
    /// </summary>
    private void ClosePage(int showType, float rollOffset, bool isVertical = true)
    {
        // 删除旧页
        ReleaseTex();
        GameObject oldpage = GameObject.Find("pageCard_old");
        if (oldpage != null)
        {
            GameObject.DestroyImmediate(oldpage);
        }
        GameObject deletepage = GameObject.Find("pageCard");
        if (deletepage != null)
        {
            deletepage.name = "pageCard_old";
            TweenPosition temp = UITweener.Begin<TweenPosition>(deletepage, 0.3f);
            temp.from = new Vector3(0, 0, 0);

            temp.to = isVertical ? new Vector3(0, showType * rollOffset, 0)
                      : new Vector3(showType * rollOffset, 0, 0);
            temp.onFinished.Add(new EventDelegate(delegate
            {
                // The null check covers the page having been destroyed already by a later
                // ClosePage call.
                if (deletepage != null)
                {
                    GameObject.Destroy(deletepage);
                }
            }));
        }
    }
    /// <summary>
    /// 抬起页面
    /// </summary>
    /// <param name="showType">Show type.</param>
    /// <param name="rollOffset">Roll offset.</param>
    /// <param name="isVertical">If set to <c>true</c> is vertical.</param>
    private void ShowPage(List<CardView> filterCardViewList,
                          int page,
                          GameObject Page,
                          int showType,
                          float rollOffset,
                          bool isVertical = true)
    {
        int baseCardCount = 9; // 正常情况下1每页显示卡组数
        // Make mode and deck building show six cards per page; normal mode shows nine.
        if (this.deckstat == DECK_STATE_TYPE.MAKE || this.deckstat == DECK_STATE_TYPE.BUILD_GROUP)
        {
            baseCardCount = 6;
        }
        List<GameObject> cardList = new List<GameObject>();
        List<int> idList = new List<int>();
        List<int> cardnumList = new List<int>();

        // Builds a full page when enough entries remain, else the tail: with 20 entries and nine
        // per page, page 3 gets 20 - 18 = 2 cards.
        if (filterCardViewList.Count >= page * baseCardCount)
        {
            for (int i = 0; i < baseCardCount; i++)
            {
                CardView m_info = filterCardViewList[(page - 1) * baseCardCount + i];
                GameObject Card = this.CreateCard(m_info.cardId,
                                                  m_info.cardNum,
                                                  m_info.chip);
                // The object name holds the card id; GroupCardAdd and GroupCardRemove parse it
                // back, and the marker refreshes match against it.
                Card.name = m_info.cardId.ToString();
                cardList.Add(Card);
                idList.Add(m_info.cardId);
                cardnumList.Add(m_info.cardNum);

                BaseArrayCard arrayCard = Card.GetComponent<BaseArrayCard>();
                arrayCard.SetCardid(m_info.cardId);
                UIEventListener listener = Card.GetComponent<UIEventListener>();
                // A click opens the big view; only in deck building can cards also be dragged
                // toward the deck, as drag type 1.
                listener.onClick += (GameObject go) =>
                {
                    this.ViewOneBigCard(Card);
                };

                if (deckstat == DECK_STATE_TYPE.BUILD_GROUP)
                {
                    listener.onDrag += (GameObject go, Vector2 delta) =>
                    {
                        DragCard(Card, delta, m_info.cardId, 1, true);
                    };

                    listener.onDragEnd += (GameObject go) =>
                    {
                        DragOver(Card, m_info.cardId, 1, true);
                    };
                }
            }
        }
        else
        {
            for (int i = 0; i < filterCardViewList.Count - (page - 1) * baseCardCount; i++)
            {
                CardView m_info = filterCardViewList[(page - 1) * baseCardCount + i];
                GameObject Card = this.CreateCard(m_info.cardId,
                                                  m_info.cardNum,
                                                  m_info.chip);
                Card.name = m_info.cardId.ToString();
                cardList.Add(Card);
                idList.Add(m_info.cardId);
                cardnumList.Add(m_info.cardNum);

                BaseArrayCard arrayCard = Card.GetComponent<BaseArrayCard>();
                arrayCard.SetCardid(m_info.cardId);


                UIEventListener listener = Card.GetComponent<UIEventListener>();
                listener.onClick += (GameObject go) =>
                {
                    this.ViewOneBigCard(Card);
                };

                if (deckstat == DECK_STATE_TYPE.BUILD_GROUP)
                {
                    listener.onDrag += (GameObject go, Vector2 delta) =>
                    {
                        DragCard(Card, delta, m_info.cardId, 1, true);
                    };

                    listener.onDragEnd += (GameObject go) =>
                    {
                        DragOver(Card, m_info.cardId, 1, true);
                    };
                }
            }
        }

        // Textures for all cards on the page are rendered, then prerenderCard applies them
        // together.
        this.CreateCardListTex(cardList, idList, cardnumList, prerenderCard);

        // The new page slides in from the opposite side of the old one, from x = -showType *
        // rollOffset to 0.
        TweenPosition roll = UITweener.Begin<TweenPosition>(Page, 0.3f);
        roll.from = isVertical ? new Vector3(0, showType * rollOffset, 0)
                    : new Vector3(-showType * rollOffset, 0, 0);

        roll.to = new Vector3(0, 0, 0);

        // 预渲染下一页
        if (page < this.totalPage)
        {
            ++page;
            if (filterCardViewList.Count >= page * baseCardCount)
            {
                for (int i = 0; i < baseCardCount; i++)
                {
                    CardView m_info = filterCardViewList[(page - 1) * baseCardCount + i];

                    StartCoroutine(wait(m_info.cardId));
                }
            }
            else
            {
                for (int i = 0; i < filterCardViewList.Count - (page - 1) * baseCardCount; i++)
                {
                    CardView m_info = filterCardViewList[(page - 1) * baseCardCount + i];
                    StartCoroutine(wait(m_info.cardId));
                }
            }
        }
    }

    /// <summary>
    /// Delays one pre-render by 0.3 s, the length of the page slide.
    /// </summary>
    private IEnumerator wait(int cardId)
    {
        yield return new WaitForSeconds(0.3f);
        prePrerender(cardId);
    }
    /// <summary>
    /// Returns the position of the first filtered entry with this id, or 0 when none matches.
    /// </summary>
    private int getIndexByCardId(int cardId)
    {
        List<CardView> filterCardViewList = this.filterCardView(this.cardViewList);
        for (int i = 0; i < filterCardViewList.Count; i++)
        {
            if (filterCardViewList[i].cardId == cardId)
            {
                return i;
            }
        }
        return 0;
    }
    /// <summary>
    /// Steps back through the filtered list, wrapping from the first entry to the last.
    /// </summary>
    public void ViewOneBigCardLeft(GameObject o)
    {
        bigViewCardIndex--;
        List<CardView> filterCardViewList = this.filterCardView(cardViewList);
        if (bigViewCardIndex < 0)
        {
            bigViewCardIndex = filterCardViewList.Count - 1;
        }
        this.ShowBigCard(filterCardViewList[bigViewCardIndex].cardId);
    }
    /// <summary>
    /// Steps forward through the filtered list, wrapping from the last entry to the first.
    /// </summary>
    public void ViewOneBigCardRight(GameObject o)
    {
        bigViewCardIndex++;
        List<CardView> filterCardViewList = this.filterCardView(cardViewList);
        if (bigViewCardIndex >= filterCardViewList.Count)
        {
            bigViewCardIndex = 0;
        }
        this.ShowBigCard(filterCardViewList[bigViewCardIndex].cardId);
    }
    /// <param name="obj">Object.</param>
    /// <param name="cardid">Cardid.</param>
    /// <param name="stat">If set to <c>true</c> stat. 判定是否拖到了不可以放的部分</param>
    public void ViewSmallCard(GameObject obj, int cardid, bool stat, bool bIsHaveCard)
    {
        if (stat)
        {
            if (!Dragcard.activeSelf)
            {
                this.CreateCardTex(Dragcard, cardid, () =>
                 {
                     if (Input.GetMouseButton(0))
                     {
                         Dragcard.SetActive(true);
                         if (bIsHaveCard)
                         {
                             Dragcard.GetComponent<UITexture>().Gray = false;
                         }
                         else
                         {
                             Dragcard.GetComponent<UITexture>().Gray = true;
                         }
                     }
                 });
            }
            Dragcard.transform.localPosition = new Vector3(DragOutArea.transform.localPosition.x + 70, 0, 0);
        }
        else
        {
            Dragcard.SetActive(false);
        }
    }
    /// <summary>
    /// Opens the big view for a page card. When the main tutorial check with 32 passes, the click
    /// is reported to the tutorial instead and nothing opens.
    /// </summary>
    public void ViewOneBigCard(GameObject obj)
    {
        BaseArrayCard baseCard = obj.GetComponent<BaseArrayCard>();
        int cardId = baseCard.GetCardid();

        //新手教学检查
        if (Singleton<TeachManager>.Instance.IsHaveTeach(TeachManager.TEACH_TYPE.MAIN_TEACH, 32, false))
        {
            EventManager.SendEvent(GameEvent.EventType.TEACH_UPDATE_MAIN_STATE_DATA,
                                 new object[]
                                 {
                                    TeachManager.MAIN_STATE_TYPE.ON_CLICK_CARD_BY_ARRAYCARD,
                                    cardId
                                 });
            return;
        }

        // Hides the three card textures so none shows until the new one is rendered.
        this.ShowCardView.transform.Find("ShowCard/Texture0").gameObject.SetActive(false);
        this.ShowCardView.transform.Find("ShowCard/Texture1").gameObject.SetActive(false);
        this.ShowCardView.transform.Find("ShowCard/Texture2").gameObject.SetActive(false);
        this.ShowCardView.transform.Find("ShowCard/CardNumImage").gameObject.SetActive(true);

        bigViewCardIndex = getIndexByCardId(cardId);
        ShowBigCard(cardId);
    }

    /// <summary>
    /// Clears the card's new marker in PlayerPrefs and, when the card's page is on screen, hides
    /// NewTips on its grid child. The slot comes from bigViewCardIndex: nine per page, six in make
    /// mode, so index 10 in normal mode is page 2, slot 1.
    /// </summary>
    private void CheckNewCardTip(int cardId)
    {
        int baseCardCount = 9;
        if (deckstat == DECK_STATE_TYPE.MAKE)
        {
            baseCardCount = 6;
        }
        int page = bigViewCardIndex / baseCardCount + 1;
        int index = bigViewCardIndex % baseCardCount;
        if (PlayerPrefs.HasKey("newCard_" + Globals.Instance.m_userData.m_nUserID + cardId))
        {
            PlayerPrefs.DeleteKey("newCard_" + Globals.Instance.m_userData.m_nUserID + cardId);
            if (viewPage == page)
            {
                var tran = pagegrid.GetChild(index);
                tran.gameObject.transform.Find("NewTips").gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Clears the new marker and hides NewTips directly on the given card object.
    /// </summary>
    private void CheckNewCardTip(GameObject go, int cardId)
    {
        if (PlayerPrefs.HasKey("newCard_" + Globals.Instance.m_userData.m_nUserID + cardId))
        {
            PlayerPrefs.DeleteKey("newCard_" + Globals.Instance.m_userData.m_nUserID + cardId);
            go.transform.Find("NewTips").gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Fills and opens the big view. In make mode a card short of its copy limit gets the craft
    /// layout: craft costs when nMake is 1, its source otherwise. Every other case gets the plain
    /// view, with arrows only in normal mode. Textures arrive in callbacks.
    /// </summary>
    private void ShowBigCard(int cardId)
    {
        var tempCardInfo = StaticData.ms_cardConfigDic[cardId];
        if (tempCardInfo == null)
        {
            return;
        }
        GameObject cardGroup = this.ShowCardView.transform.Find("ShowCard").gameObject;
        int card_num = Globals.Instance.m_userCardGroupData.GetCardNum(cardId);
        this.ShowCardView.transform.Find("ShowCard/CardNumImage").gameObject.SetActive(card_num != 0);
        UILabel card_num_label = this.ShowCardView.transform.Find("ShowCard/CardNumImage/CardNum").GetComponent<UILabel>();
        card_num_label.text = card_num.ToString();
        this.ShowCardView.transform.Find("ShowCard/Texture0").gameObject.SetActive(false);
        this.ShowCardView.transform.Find("ShowCard/Texture1").gameObject.SetActive(false);
        this.ShowCardView.transform.Find("ShowCard/Texture2").gameObject.SetActive(false);

        this.ShowCardView.transform.Find("CardTipsWidget").gameObject.SetActive(false);

        // Owned here means at the copy limit: NORMAL_CARD_USE_LIMIT copies below rarity 4, one
        // copy at 4 or more.
        bool bOwned = card_num >= ((tempCardInfo.nRare < 4) ? NORMAL_CARD_USE_LIMIT : 1);

        if (this.deckstat == DECK_STATE_TYPE.MAKE && !bOwned)  // 制造可用卡牌的方式
        {
            this.makeCardId = cardId;

            this.ShowCardView.transform.Find("MainWidget/LeftArrow").gameObject.SetActive(false);
            this.ShowCardView.transform.Find("MainWidget/RightArrow").gameObject.SetActive(false);
            this.ShowCardView.transform.Find("TemplateBuildUI/MainWidget/LinkBtn").gameObject.SetActive(false);
            this.ShowCardView.transform.Find("TemplateBuildUI/MainWidget/BuildingBtn").gameObject.SetActive(false);
            this.ShowCardView.transform.Find("TemplateBuildUI/MainWidget/ReturnBuildBtn").gameObject.SetActive(false);

            this.ShowCardView.transform.Find("TemplateBuildUI/MainWidget/SourceExplain").GetComponent<UILabel>().text = string.Empty;

            // 判断是否可以制造
            if (tempCardInfo.nMake == 1)
            {
                this.RefreshViewBigCard();
            }
            else
            {
                this.ShowCardView.transform.Find("TemplateBuildUI/MainWidget/Grid/Item1Widget").gameObject.SetActive(false);
                this.ShowCardView.transform.Find("TemplateBuildUI/MainWidget/Grid/Item2Widget").gameObject.SetActive(false);
                this.ShowCardView.transform.Find("TemplateBuildUI/MainWidget/ReturnBuildBtn").gameObject.SetActive(false);

                // Texture0 is used when at least one copy is owned, Texture2 otherwise, and the
                // count badge is then hidden.
                if (card_num > 0)
                {
                    this.CreateCardTex(ShowCardView.transform.Find("ShowCard/Texture0").gameObject, cardId, () =>
                    {
                        this.ShowCardView.transform.Find("ShowCard/Texture0").gameObject.SetActive(true);
                        this.ShowBigCardTips(tempCardInfo);
                    });
                }
                else
                {
                    this.CreateCardTex(ShowCardView.transform.Find("ShowCard/Texture2").gameObject, cardId, () =>
                    {
                        this.ShowCardView.transform.Find("ShowCard/Texture2").gameObject.SetActive(true);
                        this.ShowBigCardTips(tempCardInfo);
                    });
                    this.ShowCardView.transform.Find("ShowCard/CardNumImage").gameObject.SetActive(false);
                }

                // strMakeSource is "type,value"; the type is read only when both parts exist, so a
                // lone number gives type 0 and no link or source text.
                if (!string.IsNullOrEmpty(tempCardInfo.strMakeSource))
                {
                    string[] strSource = tempCardInfo.strMakeSource.Split(',');
                    if (strSource.Length > 0)
                    {
                        int nSourceType = 0;
                        if (strSource.Length >= 2)
                        {
                            int.TryParse(strSource[0], out nSourceType);
                        }

                        // 检测获得渠道
                        if (nSourceType > 0 && nSourceType < 8)
                        {
                            this.ShowCardView.transform.Find("TemplateBuildUI/MainWidget/LinkBtn").gameObject.SetActive(true);

                            int[] nClinkDescMsgId = { 0, 155, 156, 157, 158, 159, 160, 161 };
                            this.ShowCardView.transform.Find("TemplateBuildUI/MainWidget/LinkBtn/Label").GetComponent<UILabel>().text = MessageManager.Instance.GetMessageInfo(nClinkDescMsgId[nSourceType]);

                            int[] nSourceDescMsgId = { 0, 163, 164, 165, 166, 167, 168, 169 };
                            // Type 2 names a map: an entry point shown white when the player's
                            // level and elite stage meet its unlock level and stage, red
                            // otherwise; failing that a chapter name, failing that a generic text.
                            if (nSourceType == 2)
                            {
                                int nMapID = 0;
                                if (strSource.Length >= 2)
                                {
                                    int.TryParse(strSource[1], out nMapID);
                                }
                                BattleEnterInfo battleEnterInfo = null;
                                StaticData.ms_dicEnterInfo.TryGetValue(nMapID, out battleEnterInfo);
                                if (battleEnterInfo == null)
                                {
                                    var chapterInfo = StaticData.GetDataList<ChapterInfo>(StaticData.DataType.DT_Chapter_Config).Find(x => x.nChapterID == nMapID);
                                    if (chapterInfo == null)
                                    {
                                        this.ShowCardView.transform.Find("TemplateBuildUI/MainWidget/SourceExplain").GetComponent<UILabel>().text = MessageManager.Instance.GetMessageInfo(nSourceDescMsgId[nSourceType]);
                                    }
                                    else
                                    {
                                        this.ShowCardView.transform.Find("TemplateBuildUI/MainWidget/SourceExplain").GetComponent<UILabel>().text = string.Format(MessageManager.Instance.GetMessageInfo(170), chapterInfo.strChapterName);
                                    }
                                }
                                else
                                {
                                    string nameColor = (Globals.Instance.m_userData.m_nLv >= battleEnterInfo.nUnlockLv && ModuleGIMainMenu.Instance.m_pveData.m_nEliteStage >= battleEnterInfo.nStageNum) ? GameDefine.GetColorStr(GameDefine.COLOR_TYPE.COLOR_WHITE) : GameDefine.GetColorStr(GameDefine.COLOR_TYPE.COLOR_RED);
                                    this.ShowCardView.transform.Find("TemplateBuildUI/MainWidget/SourceExplain").GetComponent<UILabel>().text = nameColor + string.Format(MessageManager.Instance.GetMessageInfo(170), battleEnterInfo.strEnterName);
                                }
                            }
                            else if (nSourceType == 5)
                            {
                                int nHeroId = 0;
                                if (strSource.Length >= 2)
                                {
                                    int.TryParse(strSource[1], out nHeroId);
                                }
                                HeroInfo heroInfo = null;
                                StaticData.ms_heroDic.TryGetValue(nHeroId, out heroInfo);
                                if (heroInfo == null)
                                {
                                    this.ShowCardView.transform.Find("TemplateBuildUI/MainWidget/SourceExplain").GetComponent<UILabel>().text = MessageManager.Instance.GetMessageInfo(nSourceDescMsgId[nSourceType]);
                                }
                                else
                                {
                                    this.ShowCardView.transform.Find("TemplateBuildUI/MainWidget/SourceExplain").GetComponent<UILabel>().text = string.Format(MessageManager.Instance.GetMessageInfo(178), heroInfo.strHeroName);
                                }
                            }
                            else if (nSourceType == 3)
                            {
                                int shopCardID = 0;
                                if (strSource.Length >= 2)
                                {
                                    int.TryParse(strSource[1], out shopCardID);
                                }
                                TCG.ShopCardInfo cardInfo = null;
                                StaticData.ms_shopcardbagDic.TryGetValue(shopCardID, out cardInfo);
                                if (cardInfo == null)
                                {
                                    this.ShowCardView.transform.Find("TemplateBuildUI/MainWidget/SourceExplain").GetComponent<UILabel>().text = MessageManager.Instance.GetMessageInfo(nSourceDescMsgId[nSourceType]);
                                }
                                else
                                {
                                    this.ShowCardView.transform.Find("TemplateBuildUI/MainWidget/SourceExplain").GetComponent<UILabel>().text = string.Format(MessageManager.Instance.GetMessageInfo(182), cardInfo.Name);
                                }
                            }
                            else
                            {
                                this.ShowCardView.transform.Find("TemplateBuildUI/MainWidget/SourceExplain").GetComponent<UILabel>().text = MessageManager.Instance.GetMessageInfo(nSourceDescMsgId[nSourceType]);
                            }
                        }
                    }
                }
            }
        }
        else
        {
            // Arrows show only in normal mode, where the big view can be browsed.
            this.ShowCardView.transform.Find("MainWidget/LeftArrow").gameObject.SetActive(this.deckstat == DECK_STATE_TYPE.NORMAL);
            this.ShowCardView.transform.Find("MainWidget/RightArrow").gameObject.SetActive(this.deckstat == DECK_STATE_TYPE.NORMAL);
            this.ShowCardView.transform.Find("MainWidget").gameObject.SetActive(true);
            // Texture0 for owned cards, Texture1 otherwise, with the count badge hidden.
            if (card_num > 0)
            {
                this.CreateCardTex(ShowCardView.transform.Find("ShowCard/Texture0").gameObject, cardId, () =>
                {
                    this.ShowCardView.transform.Find("ShowCard/Texture0").gameObject.SetActive(true);
                    this.ShowBigCardTips(tempCardInfo, this.deckstat != DECK_STATE_TYPE.NORMAL);
                });
            }
            else
            {
                this.CreateCardTex(ShowCardView.transform.Find("ShowCard/Texture1").gameObject, cardId, () =>
                {
                    this.ShowCardView.transform.Find("ShowCard/Texture1").gameObject.SetActive(true);
                    this.ShowBigCardTips(tempCardInfo, this.deckstat != DECK_STATE_TYPE.NORMAL);
                });
                this.ShowCardView.transform.Find("ShowCard/CardNumImage").gameObject.SetActive(false);
            }
            this.ShowCardView.transform.Find("TemplateBuildUI/MainWidget/Grid/Item1Widget").gameObject.SetActive(false);
            this.ShowCardView.transform.Find("TemplateBuildUI/MainWidget/Grid/Item2Widget").gameObject.SetActive(false);
            this.ShowCardView.transform.Find("TemplateBuildUI/MainWidget/BuildingBtn").gameObject.SetActive(false);
            this.ShowCardView.transform.Find("TemplateBuildUI/MainWidget/ReturnBuildBtn").gameObject.SetActive(false);
            this.ShowCardView.transform.Find("TemplateBuildUI/MainWidget/LinkBtn").gameObject.SetActive(false);
            this.ShowCardView.transform.Find("TemplateBuildUI/MainWidget/SourceExplain").GetComponent<UILabel>().text = string.Empty;
        }
        // The painter credit shows only when the card names one.
        if (string.IsNullOrEmpty(tempCardInfo.strPainter))
        {
            this.ShowCardView.transform.Find("TemplateBuildUI/MainWidget/Painter").GetComponent<UILabel>().text = string.Empty;
        }
        else
        {
            this.ShowCardView.transform.Find("TemplateBuildUI/MainWidget/Painter").GetComponent<UILabel>().text = string.Format(MessageManager.Instance.GetMessageInfo(162), tempCardInfo.strPainter);
        }
        this.ShowCardView.transform.Find("TemplateBuildUI/MainWidget/PropAndGender").GetComponent<UILabel>().text = this.GetPropAndGender(tempCardInfo);
        this.ShowCardView.SetActive(true);
        this.ResouceGrid.Reposition();
        // Viewing a card clears its new marker.
        CheckNewCardTip(cardId);
    }

    /// <summary>
    /// Hides old tips first. With bIsRight true, TipsManager shows the card's tips at a fixed
    /// offset; otherwise the card moves up to y 170 and keyword panels, numbered from 1, are filled
    /// one per keyword of the rule text.
    /// </summary>
    private void ShowBigCardTips(CardInfo cardInfo, bool showTip = true, bool bIsRight = true)
    {
        TipsManager.Instance.Hide();
        this.ShowCardView.transform.Find("CardTipsWidget/CardDescTips").gameObject.SetActive(false);
        for (int i = 1; i <= 4; i++)
        {
            this.ShowCardView.transform.Find("CardTipsWidget/KeyWordTips" + i).gameObject.SetActive(false);
        }

        GameObject card = this.ShowCardView.transform.Find("ShowCard").gameObject;
        if (card == null || cardInfo == null)
        {
            return;
        }

        if (bIsRight)
        {
            TipsManager.Instance.ShowCardTips(cardInfo, card, new Vector3(1f, 1f, 1f), true, new Vector2(-40f, 120f));
        }
        else
        {
            card.transform.localPosition = new Vector3(0, 170, 0);
            Dictionary<string, string> info = KeywordInfo.GetKeywordTips(cardInfo.strRuleText);
            if (info == null)
            {
                return;
            }
            int index = 1;
            for (int i = 0; i < info.Keys.Count; i++)
            {
                string word = info.Keys.ElementAt(i);
                this.ShowCardView.transform.Find("CardTipsWidget/KeyWordTips" + index + "/MainWidget/KeyWords").GetComponent<UILabel>().text = word;
                this.ShowCardView.transform.Find("CardTipsWidget/KeyWordTips" + index + "/MainWidget/Tips").GetComponent<UILabel>().text = info[word];
                this.ShowCardView.transform.Find("CardTipsWidget/KeyWordTips" + index).gameObject.SetActive(true);
                index++;
            }
            this.ShowCardView.transform.Find("CardTipsWidget").gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// Returns the element name, plus " · " and the gender when the card has one.
    /// </summary>
    private string GetPropAndGender(CardInfo card)
    {
        string strProperty = property(card.nAlignment);
        string strGender = gender(card.nSex);
        return string.IsNullOrEmpty(strGender) ? strProperty : strProperty + " · " + strGender;
    }

    /// <summary>
    /// Looks up the element by its nID and returns an empty string when none matches.
    /// </summary>
    private string property(int nAlignment)
    {
        string strReturn = string.Empty;
        List<ElementInfo> list = StaticData.GetDataList<ElementInfo>(StaticData.DataType.DT_ElementInfo);
        ElementInfo info = list.Find(x => x.nID == nAlignment);
        if (info != null)
        {
            strReturn = info.strElementName;
        }
        return strReturn;
    }
    /// <summary>
    /// nSex 1 and 2 map to two messages; any other value gives null, so no gender is appended.
    /// </summary>
    private string gender(int nSex)
    {
        if (nSex == 1)
        {
            return MessageManager.Instance.GetMessageInfo(185);
        }
        else if (nSex == 2)
        {
            return MessageManager.Instance.GetMessageInfo(186);
        }
        return null;
    }
    /// <summary>
    /// 显示制作界面
    /// </summary>
    private void RefreshViewBigCard()
    {
        var tempCardInfo = StaticData.ms_cardConfigDic[this.makeCardId];
        if (tempCardInfo == null)
        {
            return;
        }

        int cardId = this.makeCardId;
        int card_num = Globals.Instance.m_userCardGroupData.GetCardNum(cardId);
        // Owned plus queued copies.
        int totalNum = this.makeCardNum + card_num;

        this.ShowCardView.transform.Find("TemplateBuildUI/MainWidget/BuildingBtn").gameObject.SetActive(true);
        this.ShowCardView.transform.Find("TemplateBuildUI/MainWidget/ReturnBuildBtn").gameObject.SetActive(this.makeCardNum != 0);
        this.ShowCardView.transform.Find("TemplateBuildUI/MainWidget/Grid/Item1Widget").gameObject.SetActive(false);
        this.ShowCardView.transform.Find("TemplateBuildUI/MainWidget/Grid/Item2Widget").gameObject.SetActive(false);

        bool bCanMake = true;
        if (tempCardInfo.nBuild_Resource1 > 0)
        {
            this.ShowCardView.transform.Find("TemplateBuildUI/MainWidget/Grid/Item1Widget").gameObject.SetActive(true);
            UISprite item1 = this.ShowCardView.transform.Find("TemplateBuildUI/MainWidget/Grid/Item1Widget/Item1").GetComponent<UISprite>();
            item1.spriteName = "0" + StaticData.ms_itemInfoDic[tempCardInfo.nBuild_Resource1].strIcon[1];
            UILabel items1 = this.ShowCardView.transform.Find("TemplateBuildUI/MainWidget/Grid/Item1Widget/Item1Need").GetComponent<UILabel>();

            int build0 = tempCardInfo.nBuild_Resource1_Num;
            items1.text = build0.ToString();

            UILabel item1Num = this.ShowCardView.transform.Find("TemplateBuildUI/MainWidget/Grid/Item1Widget/Item1Num").GetComponent<UILabel>();
            int bulidCost = Globals.Instance.m_Items.getItemNum(tempCardInfo.nBuild_Resource1);
            // Materials left after queued crafts: holding 100 at a cost of 40 shows 100 - 1 * 40 =
            // 60 with one queued, enough for another; with two queued only 20 remain and the
            // button greys.
            item1Num.text = (bulidCost - this.makeCardNum * build0).ToString();
            if (bulidCost - this.makeCardNum * build0 < build0)
            {
                bCanMake = false;
            }
        }
        // The second material follows the same rule when the card needs one.
        if (tempCardInfo.nBuild_Resource2 > 0)
        {
            this.ShowCardView.transform.Find("TemplateBuildUI/MainWidget/Grid/Item2Widget").gameObject.SetActive(true);
            UISprite item2 = this.ShowCardView.transform.Find("TemplateBuildUI/MainWidget/Grid/Item2Widget/Item2").GetComponent<UISprite>();
            item2.spriteName = "0" + StaticData.ms_itemInfoDic[tempCardInfo.nBuild_Resource2].strIcon[1];
            UILabel item2s = this.ShowCardView.transform.Find("TemplateBuildUI/MainWidget/Grid/Item2Widget/Item2Need").GetComponent<UILabel>();
            int build0_2 = tempCardInfo.nBuild_Resource2_Num;
            item2s.text = build0_2.ToString();
            UILabel item2Num = this.ShowCardView.transform.Find("TemplateBuildUI/MainWidget/Grid/Item2Widget/Item2Num").GetComponent<UILabel>();
            int bulidCost_2 = Globals.Instance.m_Items.getItemNum(tempCardInfo.nBuild_Resource2);
            item2Num.text = (bulidCost_2 - this.makeCardNum * build0_2).ToString();
            if (bulidCost_2 - this.makeCardNum * build0_2 < build0_2)
            {
                bCanMake = false;
            }
        }

        // The build button hides once owned plus queued copies reach the copy limit, and greys
        // while materials fall short.
        if (totalNum >= ((tempCardInfo.nRare > 3) ? 1 : NORMAL_CARD_USE_LIMIT))
        {
            this.ShowCardView.transform.Find("TemplateBuildUI/MainWidget/BuildingBtn").gameObject.SetActive(false);
        }
        else
        {
            this.ShowCardView.transform.Find("TemplateBuildUI/MainWidget/BuildingBtn").gameObject.SetActive(true);
            this.ShowCardView.transform.Find("TemplateBuildUI/MainWidget/BuildingBtn").GetComponent<UISprite>().Gray = false;
            if (!bCanMake)
            {
                this.ShowCardView.transform.Find("TemplateBuildUI/MainWidget/BuildingBtn").GetComponent<UISprite>().Gray = true;
            }
        }

        this.ShowCardView.transform.Find("ShowCard/Texture0").gameObject.SetActive(false);
        this.ShowCardView.transform.Find("ShowCard/Texture1").gameObject.SetActive(false);
        this.ShowCardView.transform.Find("ShowCard/Texture2").gameObject.SetActive(false);
        // Texture0 once any copy is owned or queued; otherwise Texture1 if a craft is possible,
        // Texture2 if not.
        if (totalNum > 0)
        {
            this.CreateCardTex(ShowCardView.transform.Find("ShowCard/Texture0").gameObject, this.makeCardId, () =>
            {
                this.ShowCardView.transform.Find("ShowCard/Texture0").gameObject.SetActive(true);
                this.ShowBigCardTips(tempCardInfo, false);
            });
        }
        else
        {
            if (!bCanMake)
            {
                this.CreateCardTex(ShowCardView.transform.Find("ShowCard/Texture2").gameObject, this.makeCardId, () =>
                {
                    this.ShowCardView.transform.Find("ShowCard/Texture2").gameObject.SetActive(true);
                    this.ShowBigCardTips(tempCardInfo, false);
                });
            }
            else
            {
                this.CreateCardTex(ShowCardView.transform.Find("ShowCard/Texture1").gameObject, this.makeCardId, () =>
                {
                    this.ShowCardView.transform.Find("ShowCard/Texture1").gameObject.SetActive(true);
                    this.ShowBigCardTips(tempCardInfo, false);
                });
            }
        }
    }
    /// <summary>
    /// Queues one craft locally after re-checking the copy limit and the materials; nothing is sent
    /// until closeOneBigCard. Each early return clears isCardMaking, so the button works again.
    /// </summary>
    private void MakeThisCard()
    {
        int card_num = Globals.Instance.m_userCardGroupData.GetCardNum(this.makeCardId);
        int totalNum = this.makeCardNum + card_num;
        if (totalNum >= ((StaticData.ms_cardConfigDic[this.makeCardId].nRare > 3) ? 1 : NORMAL_CARD_USE_LIMIT))
        {
            isCardMaking = false;
            return;
        }
        int need1 = StaticData.ms_cardConfigDic[this.makeCardId].nBuild_Resource1;
        int need1Num = StaticData.ms_cardConfigDic[this.makeCardId].nBuild_Resource1_Num;
        var myNum1 = Globals.Instance.m_Items.getItemNum(need1);
        int need2 = StaticData.ms_cardConfigDic[this.makeCardId].nBuild_Resource2;
        // Same remaining-material rule as RefreshViewBigCard.
        if (myNum1 - this.makeCardNum * need1Num < need1Num)
        {
            isCardMaking = false;
            return;
        }

        if (need2 != 0)
        {
            int need2Num = StaticData.ms_cardConfigDic[this.makeCardId].nBuild_Resource2_Num;
            var myNum2 = Globals.Instance.m_Items.getItemNum(need2);
            if (myNum2 - this.makeCardNum * need2Num < need2Num)
            {
                isCardMaking = false;
                return;
            }
        }

        ShowCardView.transform.Find("TemplateBuildUI/MainWidget/BuildingBtn").gameObject.SetActive(false);
        ShowCardView.transform.Find("TemplateBuildUI/MainWidget/ReturnBuildBtn").gameObject.SetActive(false);
        // Incremented before RefreshViewBigCard, so the view already reflects the new queue.
        makeCardNum++;

        // One effect object named SpineWidget sits under the card; an old one is removed before a
        // new one is added.
        GameObject oldSpine = MGUtility.GetObj(CardObj, "SpineWidget");
        if (oldSpine != null)
        {
            GameObject.DestroyImmediate(oldSpine);
        }

        GameObject MakeSpineObj = GameObject.Instantiate(MakeSpine) as GameObject;
        MakeSpineObj.transform.parent = CardObj.transform;
        MakeSpineObj.name = "SpineWidget";
        MakeSpineObj.transform.localPosition = Vector3.zero;
        MakeSpineObj.transform.localScale = Vector3.one;

        RefreshViewBigCard();
        // Animator parameters: HaveCard tells whether a copy existed before this craft, and State
        // carries the rarity.
        var arm = CardObj.GetComponent<Animator>();
        arm.Rebind();
        Singleton<SoundManager>.Instance.PlaySFXWithAnim(arm, "HaveCard", totalNum > 0 ? true : false);
        Singleton<SoundManager>.Instance.PlaySFXWithAnim(arm, "State", StaticData.ms_cardConfigDic[this.makeCardId].nRare, true);
        arm.enabled = true;

        // When the animation reaches END: remove the effect, reset the animator, redraw and show
        // the count, then allow the next craft. The count is totalNum from before the increment
        // plus one.
        StartCoroutine(AnimatorTracerHelper.OnAnimationFinished(arm, "END", () =>
        {
            GameObject.DestroyImmediate(MakeSpineObj);
            arm.enabled = false;
            arm.Rebind();
            RefreshViewBigCard();
            ShowCardView.transform.Find("ShowCard/CardNumImage/CardNum").GetComponent<UILabel>().text = (totalNum + 1).ToString();
            ShowCardView.transform.Find("ShowCard/CardNumImage").gameObject.SetActive(true);
            isCardMaking = false;
        }));
    }
    /// <summary>
    /// Takes back one queued craft; with none queued it only resets the count to 0. With nothing
    /// owned or queued left, the card shows the Texture1 look without a count.
    /// </summary>
    public void ReBuildCard()
    {
        if (this.makeCardNum <= 0)
        {
            this.makeCardNum = 0;
            return;
        }

        int card_num = Globals.Instance.m_userCardGroupData.GetCardNum(this.makeCardId);
        this.makeCardNum--;
        RefreshViewBigCard();
        int totalNum = this.makeCardNum + card_num;
        if (this.makeCardNum == 0)
        {
            this.ShowCardView.transform.Find("TemplateBuildUI/MainWidget/ReturnBuildBtn").gameObject.SetActive(false);
        }
        if (totalNum == 0)
        {
            ShowCardView.transform.Find("ShowCard/Texture1").gameObject.SetActive(true);
            ShowCardView.transform.Find("ShowCard/Texture0").gameObject.SetActive(false);
            ShowCardView.transform.Find("ShowCard/CardNumImage").gameObject.SetActive(false);
        }
        ShowCardView.transform.Find("ShowCard/CardNumImage/CardNum").GetComponent<UILabel>().text = totalNum.ToString();
        this.ShowCardView.transform.Find("TemplateBuildUI/MainWidget/BuildingBtn").gameObject.SetActive(true);
    }

    /// <summary>
    /// Removes any craft effect left under the card, then hides the given window.
    /// </summary>
    public void CloseWindow(GameObject obj)
    {
        GameObject oldSpine = MGUtility.GetObj(this.CardObj, "SpineWidget");
        if (oldSpine != null)
        {
            GameObject.DestroyImmediate(oldSpine);
        }
        obj.SetActive(false);
    }

    /// <summary>
    /// Closes at once in normal mode or with nothing queued. Otherwise it sends the queued craft
    /// count; on success it clears the queue, rebuilds the current list and closes, and on failure
    /// the view stays open with the queue kept.
    /// </summary>
    public void closeOneBigCard()
    {
        TipsManager.Instance.Hide();
        if (this.deckstat == DECK_STATE_TYPE.NORMAL)
        {
            this.CloseWindow(ShowCardView);
        }
        else if (this.makeCardNum == 0)
        {
            this.CloseWindow(ShowCardView);
        }
        else
        {
            Singleton<NetSender>.Instance.CS_MAKE_CARD_INFO(this.makeCardId,
                                                            this.makeCardNum,
                                                            errorCode =>
                                                            {
                                                                if (errorCode == 0)
                                                                {
                                                                    this.makeCardNum = 0;
                                                                    this.AfterMakeCardRefresh();
                                                                    this.CloseWindow(ShowCardView);
                                                                }
                                                            }
            );
        }
    }
    /// <summary>
    /// Handles one drag step. Type 1 drags a page card toward the deck; type 2 drags a deck entry
    /// out. Over DragOutArea the image follows the pointer and the entry's scroll drag is off;
    /// elsewhere scrolling resumes and the image hides.
    /// </summary>
    public void DragCard(GameObject obj, Vector2 vector, int cardId, int dragtype, bool bIsHave)
    {
        // Under the main tutorial check with 32 the drag is reported, and a condition check can
        // end the step here.
        if (Singleton<TeachManager>.Instance.IsHaveTeach(TeachManager.TEACH_TYPE.MAIN_TEACH, 32, true))
        {
            EventManager.SendEvent(global::GameEvent.EventType.TEACH_UPDATE_MAIN_STATE_DATA,
                                 new object[]
                                 {
                                    TeachManager.MAIN_STATE_TYPE.ON_CLICK_CARD_BY_ARRAYCARD,
                                    cardId
                                 });
            if (Singleton<TeachManager>.Instance.CheckConditionByMainTeach(MainTeachInfo.TRIGGER_TYPE.ON_CLICK_UICARD_REVERSE,
                                                                           MainTeachInfo.TRIGGER_TYPE.ON_TEACH_UNACTIVE))
            {
                return;
            }
        }

        // Type 1 stops when the card fails CheckCardCanDrag, unless m_heroId is 100, or when the
        // deck is full; otherwise it shows DeckArea and moves the image.
        if (dragtype == 1)
        {
            // 野卡不限制
            if (m_heroId != 100)
            {
                int nCanDrag = this.CheckCardCanDrag(cardId, bIsHave);
                if (nCanDrag != 0)
                {
                    return;
                }
            }
            // 查看数量是否超过上限
            int curCardNum = deckDetailData.GetCardNum();
            if (curCardNum >= CARD_MAX_NUM)
            {
                return;
            }
            DeckArea.SetActive(true);
            if (!Dragcard.activeSelf)
            {
                // Uses the cached texture when present; otherwise it is rendered and applied when
                // ready.
                this.CreateCardTex(Dragcard, cardId);
                Dragcard.SetActive(true);
            }
            // The pointer is converted to world space through the UI camera at depth 1, and the
            // image is scaled to 0.586.
            Dragcard.transform.localScale = new Vector3(0.586f, 0.586f, 0.586f);
            Vector3 target = UICamera.currentCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 1));
            Dragcard.transform.position = target;
        }
        else if (dragtype == 2)
        {
            DragOutArea.SetActive(true);
            if (m_isout)
            {
                UIScrollView sv = MGUtility.GetCompt<UIScrollView>(m_obj, "TemplateGroupCardUI/TemplateDeckInfo/CardInGroupList/ScrollViewCard");
                sv.RestrictWithinBounds(false);
                obj.GetComponent<UIDragScrollView>().enabled = false;
                if (!Dragcard.activeSelf)
                {
                    CreateCardTex(Dragcard, cardId, () =>
                     {
                         Dragcard.SetActive(false);
                     });
                }
                Vector3 target = UICamera.currentCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 1));
                Dragcard.transform.localScale = new Vector3(0.586f, 0.586f, 0.586f);

                Dragcard.SetActive(true);
                Dragcard.transform.position = target;
            }
            else
            {
                obj.GetComponent<UIDragScrollView>().enabled = true;
                Dragcard.transform.localPosition = new Vector3(DragOutArea.transform.localPosition.x
                                                               + DragOutArea.GetComponent<UIWidget>().localSize.x + 50, 0, 0);
                Dragcard.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Shows a page card's markers from the int overload: CantuseImage for 1, NoCardImage for 2,
    /// none for 0 or -1. It also clears the card's new marker.
    /// </summary>
    public void CheckCardCanDrag(GameObject obj, int cardId, bool isDrag = false)
    {
        obj.transform.FindChild("CantuseImage").gameObject.SetActive(false);
        obj.transform.FindChild("NoCardImage").gameObject.SetActive(false);

        int checkvalue = this.CheckCardCanDrag(cardId, true);
        switch (checkvalue)
        {
            case -1:
            case 0:
                break;
            case 1:
                obj.transform.FindChild("CantuseImage").gameObject.SetActive(true);
                break;
            case 2:
                obj.transform.FindChild("NoCardImage").gameObject.SetActive(true);
                break;
        }
        CheckNewCardTip(obj, cardId);
    }
    /// <summary>
    /// 检查是否可以拖动
    /// </summary>
    /// <param name="cardId">卡牌ID</param>
    /// <returns>
    /// 0-允许拖动
    /// 1-超过使用上限
    /// 2-卡组中使用的卡牌数大于拥有数量
    /// </returns>
    public int CheckCardCanDrag(int cardId, bool isHave)
    {
        CardInfo info = StaticData.ms_cardConfigDic[cardId];
        if (info == null)
        {
            return -1;
        }

        CardInfo baseInfo = StaticData.ms_cardConfigDic[info.nBaseCardID];
        if (baseInfo == null)
        {
            return -1;
        }

        List<int> temp = null;
        CardInfo.ms_sameBaseCardIDDic.TryGetValue(baseInfo.nID, out temp);
        if (temp == null)
            return -1;

        // Counts owned and deck copies across every card sharing the base id. E.g. with a limit of
        // 2, two versions with one deck copy each give 2, so the result is 1; below the limit, a
        // deck using as many as are owned gives 2.
        int deckCardNum = 0;
        int haveCardNum = 0;
        for (int i = 0; i < temp.Count; i++)
        {
            haveCardNum += Globals.Instance.m_userCardGroupData.GetCardNum(temp[i]);
            DeckCardData data = deckDetailData.GetDeckCardData(temp[i]); // 检查单卡
            if (data != null)
            {
                deckCardNum += data.num.Value;
            }
        }

        int nCanDrag = 0;
        if (deckCardNum >= (baseInfo.nRare < 4
                            ? NORMAL_CARD_USE_LIMIT : 1))
        {
            nCanDrag = 1;
        }
        else if (deckCardNum >= haveCardNum)
        {
            nCanDrag = 2;
        }
        return nCanDrag;
    }
    /// <summary>
    /// 拖动结束
    /// </summary>
    /// <param name="cardId">卡牌ID</param>
    /// <param name="type">1-拖动区域类型NONE， 2-删除卡组中卡牌</param>
    public void DragOver(GameObject obj, int cardId, int type, bool bIsHave)
    {
        // Bounds are flattened to z 0 so only x and y decide the overlap; type 1 tests against
        // DeckArea, type 2 against DragOutArea.
        var card = Dragcard.collider as BoxCollider;
        Bounds tempbound = card.bounds;
        var carddeckarea = DeckArea.collider as BoxCollider;
        Bounds tempbound2 = carddeckarea.bounds;
        var card2 = DragOutArea.collider as BoxCollider;
        Bounds tempbound3 = card2.bounds;
        tempbound = new Bounds(new Vector3(tempbound.center.x, tempbound.center.y, 0), tempbound.size);
        tempbound2 = new Bounds(new Vector3(tempbound2.center.x, tempbound2.center.y, 0), tempbound2.size);
        tempbound3 = new Bounds(new Vector3(tempbound3.center.x, tempbound3.center.y, 0), tempbound3.size);
        bool bResult = tempbound.Intersects(type == 1 ? tempbound2 : tempbound3);

        // Adding re-checks the copy and deck limits at drop time, then greys quick sort once the
        // deck fills.
        if (type == 1 && bResult)
        {
            // 野卡不限制
            if (m_heroId != 100)
            {
                int nCanDrag = this.CheckCardCanDrag(cardId, true);
                if (nCanDrag != 0)
                {
                    return;
                }
            }

            // 查看数量是否超过上限
            int curCardNum = deckDetailData.GetCardNum();
            if (curCardNum >= CARD_MAX_NUM)
            {
                return;
            }

            GroupCardAdd(obj, cardId);
            curCardNum = deckDetailData.GetCardNum();
            if (curCardNum >= CARD_MAX_NUM)
            {
                QuickSortBtn.GetComponent<UIButton>().isEnabled = false;
            }
            else
            {
                QuickSortBtn.GetComponent<UIButton>().isEnabled = true;
            }
        }
        // Removal is ignored while the hero panel is open.
        if (type == 2 && bResult)
        {
            if (!isViewHero)
            {
                obj.GetComponent<UIDragScrollView>().enabled = true;
                GroupCardRemove(cardId, bIsHave);
                m_isout = false;
            }
        }
        // Hides the drop area, drag image and drag-out area after a completed check.
        DeckArea.SetActive(false);
        Dragcard.SetActive(false);
        DragOutArea.SetActive(false);
    }

    /// <summary>
    /// Sets a new page card's markers and counts. Outside deck building the markers hide; NewTips
    /// hides unless PlayerPrefs holds its key. An entry with no copies outside make mode shows a
    /// fragment bar instead of a count, e.g. 3 of 10 fragments gives 0.3.
    /// </summary>
    private void setCardInfo(GameObject card, int cardId, int cardNum, int chip = 0)
    {
        if (this.deckstat != DECK_STATE_TYPE.BUILD_GROUP)
        {
            card.transform.FindChild("NoCardImage").gameObject.SetActive(false);
            card.transform.FindChild("CantuseImage").gameObject.SetActive(false);
        }
        else
        {
            CheckCardCanDrag(card, cardId);
        }

        if (!PlayerPrefs.HasKey("newCard_" + Globals.Instance.m_userData.m_nUserID + cardId))
        {
            card.transform.FindChild("NewTips").gameObject.SetActive(false);
        }

        if (cardNum > 0 || this.deckstat == DECK_STATE_TYPE.MAKE)
        {
            card.transform.FindChild("BuildCardSlider").gameObject.SetActive(false);

        }
        else
        {
            card.transform.FindChild("CardNumImage").gameObject.SetActive(false);
            card.transform.Find("BuildCardSlider/PieceNow").GetComponent<UILabel>().text = chip.ToString();
            card.transform.Find("BuildCardSlider/PieceNeed").GetComponent<UILabel>().text = StaticData.ms_cardConfigDic[cardId].nFragmentNum.ToString();
            card.transform.Find("BuildCardSlider").GetComponent<UISlider>().value = chip / (float)StaticData.ms_cardConfigDic[cardId].nFragmentNum;
        }
        UILabel cardNumLabel = card.transform.Find("CardNumImage/CardNum").GetComponent<UILabel>();
        cardNumLabel.text = cardNum.ToString();
    }

    /// <summary>
    /// Returns the entries of cardViewList that pass the cost, alignment, rarity and search
    /// filters, in their original order.
    /// </summary>
    private List<CardView> filterCardView(List<CardView> cardView)
    {
        List<CardView> filteredCardView = new List<CardView>();
        for (int i = 0; i < cardViewList.Count; i++)
        {
            CardView view = cardViewList[i];
            CardInfo cardconfig = StaticData.ms_cardConfigDic[view.cardId];

            // 费用筛选
            if (this.coststat != -1)
            {
                if (this.coststat == 1 && cardconfig.nCost > 1)
                {
                    continue;
                }
                else if (this.coststat == 7)
                {
                    if (cardconfig.nCost < 7)
                        continue;
                }
                else if (cardconfig.nCost != this.coststat)
                {
                    continue;
                }
            }

            // 阵营
            if (this.m_AlignmentStat == -2)
            {
                if (cardconfig.nAlignment < 6 || cardconfig.nAlignment > 15)
                {
                    continue;
                }
            }
            else if (this.m_AlignmentStat != -1)
            {
                if (cardconfig.nAlignment >= 6 && cardconfig.nAlignment <= 15)
                {
                    continue;
                }
                if (this.m_AlignmentStat == 0)
                {
                    // 如果需要选择无属性卡牌，那么0号属性才可以使用
                    if (cardconfig.nAlignment != this.m_AlignmentStat)
                    {
                        continue;
                    }
                }
                else if (cardconfig.nAlignment != this.m_AlignmentStat)
                {
                    ElementInfo info = null;
                    StaticData.ms_elementDic.TryGetValue(cardconfig.nAlignment, out info);
                    if (info != null)
                    {
                        string[] layers = info.nElementLibrary.Split(',');
                        bool bil = Array.Exists(layers, str =>
                            {
                                int a = -1;
                                int.TryParse(str, out a);
                                return a != -1 && a == this.m_AlignmentStat;
                            });
                        if (!bil)
                        {
                            continue;
                        }
                    }
                }
            }

            // 稀有度
            if (this.curRare != GameDefine.RARE.RARE_NONE && curRare != GameDefine.RARE.RARE_FLICKER_ORANGE)
            {
                if (cardconfig.nRare != (int)this.curRare - 1)
                {
                    continue;
                }
            }
            else if (curRare == GameDefine.RARE.RARE_FLICKER_ORANGE)
            {
                if (cardconfig.nRare != (int)this.curRare)
                {
                    continue;
                }
            }

            // 搜索
            if (!string.IsNullOrEmpty(this.strSearchContent))
            {
                // 种族搜索
                bool bSearch = false;
                List<RaceInfo> raceList = StaticData.GetDataList<RaceInfo>(StaticData.DataType.DT_RaceInfo);
                if (raceList != null)
                {
                    RaceInfo raceInfo = raceList.Find(race => race.nID == cardconfig.nRace1);
                    if (raceInfo != null && !string.IsNullOrEmpty(raceInfo.strName) && raceInfo.strName.Contains(this.strSearchContent))
                    {
                        bSearch = true;
                    }

                    // 第二种族
                    RaceInfo raceInfo2 = raceList.Find(race => race.nID == cardconfig.nRace2);
                    if (raceInfo2 != null && !string.IsNullOrEmpty(raceInfo2.strName) && raceInfo2.strName.Contains(this.strSearchContent))
                    {
                        bSearch = true;
                    }
                }

                // 名字等有关字段搜索
                if (!cardconfig.strName.Contains(this.strSearchContent)
                    && !cardconfig.strRuleText.Contains(this.strSearchContent)
                    && !bSearch)
                {
                    continue;
                }
            }

            filteredCardView.Add(view);
        }
        return filteredCardView;
    }
    /// <summary>
    /// Creates the next page under the grid of the current mode and makes its grid the target of
    /// CreateCard. The page is named "pageCard", the name ClosePage and the deck handlers look up.
    /// </summary>
    public GameObject CreatePage(int rowLimit = 0)
    {
        GameObject newCardPage = GameObject.Instantiate(CardPage) as GameObject;
        if (deckstat == DECK_STATE_TYPE.NORMAL)
        {
            m_cardViewGrid.AddChild(newCardPage.transform);
        }
        else if (deckstat == DECK_STATE_TYPE.BUILD_GROUP)
        {
            m_groupCardGrid.AddChild(newCardPage.transform);
        }
        else if (this.deckstat == DECK_STATE_TYPE.MAKE)
        {
            this.m_makeCardGrid.AddChild(newCardPage.transform);
        }
        newCardPage.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        pagegrid = MGUtility.GetCompt<UIGrid>(newCardPage, "Grid");
        pagegrid.maxPerLine = rowLimit;
        newCardPage.name = "pageCard";
        return newCardPage;
    }

    /// <summary>
    /// 两个切换卡片的按钮
    /// </summary>
    /// <param name="obj"></param>
    private void OnTestClick(GameObject obj)
    {
        if (obj.name == "DecksBtn")
        {
            DeckSection.SetActive(true);
            LibrarySection.SetActive(false);
            LeftArrow.SetActive(false);
            RightArrow.SetActive(false);
            TemplateFilterUI.SetActive(false);
            PageNumObj.SetActive(false);
            // 切换事件状态
            EventManager.SendEvent(GameEvent.EventType.UI_MAINMENU_TOGGLE_STATE_CHANGE, new object[] { MainMenuToggleType.ToggleDeckStore, true });
        }
        else if (obj.name == "LibraryBtn")
        {
            DeckSection.SetActive(false);
            LibrarySection.SetActive(true);

            string[] str = PageNum.text.Split('/');
            int showPage = int.Parse(str[0]);
            int totalPage = int.Parse(str[1]);
            if (showPage < 2)
            {
                LeftArrow.SetActive(false);
            }
            else
            {
                LeftArrow.SetActive(true);
            }
            if (totalPage == showPage || totalPage == 0)
            {
                RightArrow.SetActive(false);
            }
            else
            {
                RightArrow.SetActive(true);
            }


            TemplateFilterUI.SetActive(true);
            PageNumObj.SetActive(true);
            // 切换事件状态
            EventManager.SendEvent(GameEvent.EventType.UI_MAINMENU_TOGGLE_STATE_CHANGE, new object[] { MainMenuToggleType.ToggleBattle, false });
        }
    }

    /// <summary>
    /// 帮助信息窗口的弹出
    /// </summary>
    /// <param name="obj"></param>
    private void OnHelpWindowAction(GameObject obj)
    {
        // The help popup is parented to the scene's UI Root at unit scale.
        TemplateArrayCardHelpInfo helpObj = TemplateArrayCardHelpInfo.Create(MessageManager.Instance.GetMessageInfo(4219));
        helpObj.transform.parent = GameObject.Find("/UI Root").transform;
        helpObj.transform.localScale = Vector3.one;
    }

    /// <summary>
    /// 组卡的一键构卡
    /// </summary>
    /// <param name="obj"></param>
    private void OnQuickSortBtnClicked(GameObject obj)
    {
        DeckCardData data = deckDetailData.GetDeckCardData(0, false);
        CardReplaceData replaceComponent = DataRepository.GlobalRepo.FetchDataModule<CardReplaceData>();
        if (data == null)
        {
            // 填充了数据模型，可以直接跳转显示。
            GameObject cardSortPopup = GameObject.Instantiate(DeckStoreWindowPfb) as GameObject;
            cardSortPopup.name = "TemplateDeckStoreWindow";
            cardSortPopup.transform.parent = m_obj.transform;
            cardSortPopup.transform.localPosition = Vector3.zero;
            cardSortPopup.transform.localScale = Vector3.one;
            cardSortPopup.GetComponent<UIPanel>().depth = m_nDepth + 7;

            cardSortPopup.GetComponent<TemplateDeckStoreWindow>().SetWindowType(TemplateDeckStoreWindow.DeckStoreWindowType.SpecificHero, deckDetailData.heroId.Value);
            cardSortPopup.GetComponent<TemplateDeckStoreWindow>().OnSaveSharedGroup = GotoGroupPageWhenSaveShared;
            return;
        }

        while (data != null)
        {
            replaceComponent.SetReplaceData(data);
            CardReplace(replaceComponent.replaceCardList1.Value);
            data = deckDetailData.GetDeckCardData(0, false);
        }
    }
    /// <summary>
    /// Adds every replacement card, then removes each replaced card by the total added: two
    /// replacements of one copy each remove two of each replaced card. The list-update event then
    /// refreshes the deck panel and page markers.
    /// </summary>
    private void CardReplace(List<DeckCardData> replaceList)
    {
        CardReplaceData replaceComponent = DataRepository.GlobalRepo.FetchDataModule<CardReplaceData>();
        int num = 0;
        for (int i = 0; i < replaceList.Count; i++)
        {
            deckDetailData.AddCard(replaceList[i].cardId.Value, replaceList[i].isHave.Value, replaceList[i].num.Value);
            num += replaceList[i].num.Value;
        }
        for (int i = 0; i < replaceComponent.beReplaceCardList.Value.Count; i++)
        {
            deckDetailData.RemoveCard(replaceComponent.beReplaceCardList.Value[i].cardId.Value, replaceComponent.beReplaceCardList.Value[i].isHave.Value, num);
        }
        EventManager.SendEvent(GameEvent.EventType.UI_UPDATE_CARDGROUPLIST);
    }

    /// <summary>
    /// Instantiates a page card, sets its markers and counts, and adds it to pagegrid; CreatePage
    /// must have run first.
    /// </summary>
    public GameObject CreateCard(int id, int cardnum, int chip)
    {
        GameObject newCard = GameObject.Instantiate(this.BaseCard) as GameObject;

        // cardNum
        this.setCardInfo(newCard, id, cardnum, chip);
        GameObject showCardNum = newCard.transform.Find("CardNumImage").gameObject;
        showCardNum.SetActive(cardnum == 0 ? false : true);
        pagegrid.AddChild(newCard.transform);
        return newCard;
    }

    /// <summary>
    /// Steps back one page in the current mode; in make mode the toggle's value is passed on, so
    /// gotoMakeCard keeps it.
    /// </summary>
    public void ClickLeftBtn(GameObject obj)
    {
        if (this.viewPage <= 1)
        {
            return;
        }
        switch (deckstat)
        {
            case DECK_STATE_TYPE.NORMAL:
                int normalPage = this.viewPage - 1;
                gotoCardView(page: normalPage);
                break;
            case DECK_STATE_TYPE.BUILD_GROUP:
                int groupPage = this.viewPage - 1;
                gotoGroupCard(page: groupPage);
                break;
            case DECK_STATE_TYPE.MAKE:
                int makePage = this.viewPage - 1;
                var hideMakeInvalid = this.HideInvalidBtn.value;
                gotoMakeCard(page: makePage, hideMakeInvalid: hideMakeInvalid);
                break;
        }
    }

    /// <summary>
    /// Steps forward one page in the current mode; it does nothing on the last page.
    /// </summary>
    public void ClickRightBtn(GameObject obj)
    {
        if (this.viewPage >= totalPage)
        {
            return;
        }

        switch (deckstat)
        {
            case DECK_STATE_TYPE.NORMAL:
                int normalPage = this.viewPage + 1;
                gotoCardView(page: normalPage);
                break;
            case DECK_STATE_TYPE.BUILD_GROUP:
                int groupPage = this.viewPage + 1;
                gotoGroupCard(page: groupPage);
                break;
            case DECK_STATE_TYPE.MAKE:
                int makePage = this.viewPage + 1;
                var hideMakeInvalid = this.HideInvalidBtn.value;
                gotoMakeCard(page: makePage, hideMakeInvalid: hideMakeInvalid);
                break;
        }
    }

    /// <summary>
    /// 点击空的组卡位
    /// </summary>
    /// <param name="obj"></param>
    public void CreateNewDeck(GameObject obj)
    {
        GameObject chooseWindow = GameObject.Instantiate(ChooseWindowPth) as GameObject;
        chooseWindow.transform.parent = m_obj.transform;
        chooseWindow.transform.localPosition = Vector3.zero;
        chooseWindow.transform.localScale = Vector3.one;
        chooseWindow.GetComponent<UIPanel>().depth = m_nDepth + 7;
        chooseWindow.transform.Find("MainWidget/Scroll View").GetComponent<UIPanel>().depth = m_nDepth + 8;
    }

    // 打开特定英雄推荐组卡界面
    public void OpenRecommendDeck(int heroID)
    {
        TCG.RecommendDeckModule compt =
            TCG.DataRepository.GlobalRepo.FetchDataModule<TCG.RecommendDeckModule>();

        if (compt != null)
        {
            compt.curHeroID.Value = heroID;

            TCG.CardReplaceData compt2 = TCG.DataRepository.GlobalRepo.FetchDataModule<TCG.CardReplaceData>();
            if (compt2 != null)
            {
                compt2.SetHeroCardReplace(heroID);
            }

            GameObject winObj = Singleton<UIManager>.Instance.Popup("Prefab/UI/TemplateUI/ArrayCard/RecommendDeck/TemplateRecommendDeck");
            Singleton<UIManager>.Instance.Attach(gameObject, winObj);
        }
    }

    public void RefreshDeck(int num)
    {

    }

    /// <summary>
    /// 根据筛选状态打开筛选项
    /// </summary>
    /// <param name="fliterType"></param>
    public void OpenFliterList(FLITER_TYPE fliterType, DECK_STATE_TYPE deckstat)
    {
        // Toggles one list and closes the other two; TouchFliter shows while the chosen list is
        // open.
        switch (fliterType)
        {
            case FLITER_TYPE.COST:
                CostSelectArea.SetActive(!CostSelectArea.activeSelf);
                AliSelectArea.SetActive(false);
                RareSelectArea.SetActive(false);
                TouchFliter.SetActive(CostSelectArea.activeSelf);

                // Cost entries are built once: eight of them, the first -1 for no filter, then 1
                // to 7.
                if (CostSelectArea.activeSelf && CostSelGrid.GetChildList().Count == 0)
                {
                    for (int i = 0; i < 8; i++)
                    {
                        GameObject fliter = GameObject.Instantiate(CostChoose) as GameObject;
                        Singleton<UIManager>.Instance.Attach(CostSelGrid.gameObject, fliter);
                        fliter.transform.name = "CostChoose" + i;
                        fliter.GetComponent<ChoseCardByCost>().SetCostIndex((i == 0) ? -1 : i, this.coststat);
                    }
                    CostSelGrid.Reposition();
                    CostFliterFrame.GetComponent<UIWidget>().height = (int)(CostSelGrid.cellHeight * 8);  // 8代表费用的数量
                }
                break;

            case FLITER_TYPE.ALIGNMENT:
                AliSelectArea.SetActive(!AliSelectArea.activeSelf);
                CostSelectArea.SetActive(false);
                RareSelectArea.SetActive(false);
                TouchFliter.SetActive(AliSelectArea.activeSelf);

                // 清空之前可能残存的筛选项
                while (AliSelGrid.GetChildList().Count > 0)
                {
                    GameObject go = AliSelGrid.GetChildList()[0].gameObject;
                    DestroyImmediate(go);
                }

                // Without a hero, eight entries cover -1 to 6. With a hero, five are built: -1, up
                // to three usable alignments from 0 to 5 in rising order, then the hero's own id.
                // E.g. a hero using 1 and 4 gets -1, 1, 4, an unset entry and its id.
                if (AliSelectArea.activeSelf)
                {
                    if (this.m_heroId == -1)
                    {
                        // 排序详解: id为0的是无属性卡，无属性卡使用此筛选UI范围为-1~7
                        for (int i = -1; i < 7; i++)
                        {
                            GameObject al = GameObject.Instantiate(AliChoose) as GameObject;
                            Singleton<UIManager>.Instance.Attach(AliSelGrid.gameObject, al);
                            al.transform.name = "CampSelect0" + (i + 1);
                            al.GetComponent<ChoseCardByAlign>().SetAlignArrayList(i, this.m_AlignmentStat, this.m_heroId);
                        }
                    }
                    else if (this.m_heroId > -1)
                    {
                        //只列出船长显示的阵营和可操作的阵营
                        int alignMaxOrder = -1;
                        for (int i = -1; i < 4; i++)
                        {
                            GameObject al = GameObject.Instantiate(AliChoose) as GameObject;
                            Singleton<UIManager>.Instance.Attach(AliSelGrid.gameObject, al);
                            al.transform.name = "CampSelect0" + (i + 1);
                            ChoseCardByAlign alignChose = al.GetComponent<ChoseCardByAlign>();
                            if (i == -1)
                            {
                                alignChose.SetAlignArrayList(-1, this.m_AlignmentStat, this.m_heroId);
                            }
                            else if (i == 3)
                            {
                                alignChose.SetAlignArrayList(this.m_heroId, this.m_AlignmentStat, this.m_heroId);
                            }
                            else
                            {
                                for (int n = 0; n < 6; n++)
                                {
                                    if (canUseAlignment(this.m_heroId, n) && alignMaxOrder < n)
                                    {
                                        alignChose.SetAlignArrayList(n, this.m_AlignmentStat, this.m_heroId);
                                        alignMaxOrder = n;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    AliSelGrid.Reposition();
                    // The frame height fits eight or five entries.
                    AliFliterFrame.GetComponent<UIWidget>().height = (int)(AliSelGrid.cellHeight * (this.m_heroId == -1 ? 8 : 5));  // 修改为显示自己阵营的数据
                }
                break;

            case FLITER_TYPE.RARE:
                RareSelectArea.SetActive(!RareSelectArea.activeSelf);
                AliSelectArea.SetActive(false);
                CostSelectArea.SetActive(false);
                TouchFliter.SetActive(RareSelectArea.activeSelf);

                // 清空之前可能残存的筛选项
                while (RareSelGrid.GetChildList().Count > 0)
                {
                    DestroyImmediate(RareSelGrid.GetChildList()[0].gameObject);
                }

                // Six rarity entries, from RARE_NONE upwards.
                if (RareSelectArea.activeSelf)
                {
                    for (GameDefine.RARE i = GameDefine.RARE.RARE_NONE; (int)i < 6; i++)
                    {
                        GameObject rareName = GameObject.Instantiate(RareChoose) as GameObject;
                        Singleton<UIManager>.Instance.Attach(RareSelGrid.gameObject, rareName);
                        rareName.transform.name = "RareChoose" + (int)i;
                        rareName.GetComponent<ChoseCardByRare>().SetSelectionArrayList(i, this.curRare);
                    }
                    RareSelGrid.Reposition();
                    RareFliterFrame.GetComponent<UIWidget>().height = (int)(RareSelGrid.cellHeight * 6);  // 6 代表卡牌稀有度分类
                }
                break;
        }
    }

    /// <summary>
    /// 发送请求排序信息
    /// </summary>
    public void CardFliter(FLITER_TYPE fliterType, int flitervalue, string name)
    {
        ClearFliter();
        switch (fliterType)
        {
            case FLITER_TYPE.COST:
                CostNumShow.text = name;
                switch (this.deckstat)
                {
                    case DECK_STATE_TYPE.NORMAL:
                        gotoCardView(costNum: flitervalue, page: 1);
                        break;
                    case DECK_STATE_TYPE.BUILD_GROUP:
                        gotoGroupCard(costNum: flitervalue, page: 1);
                        break;
                    case DECK_STATE_TYPE.MAKE:
                        gotoMakeCard(costNum: flitervalue, page: 1);
                        break;
                }
                break;

            case FLITER_TYPE.ALIGNMENT:
                AliSelShow.text = name;
                switch (this.deckstat)
                {
                    case DECK_STATE_TYPE.NORMAL:
                        gotoCardView(alignment: flitervalue, page: 1);
                        break;
                    case DECK_STATE_TYPE.BUILD_GROUP:
                        gotoGroupCard(alignment: flitervalue, page: 1);
                        break;
                    case DECK_STATE_TYPE.MAKE:
                        gotoMakeCard(alignment: flitervalue, page: 1);
                        break;
                }
                break;

            case FLITER_TYPE.RARE:
                RareSelShow.text = name;
                switch (deckstat)
                {
                    case DECK_STATE_TYPE.NORMAL:
                        gotoCardView(page: 1, rare: flitervalue);
                        break;
                    case DECK_STATE_TYPE.BUILD_GROUP:
                        gotoGroupCard(page: 1, rare: flitervalue);
                        break;
                    case DECK_STATE_TYPE.MAKE:
                        gotoMakeCard(page: 1, rare: flitervalue);
                        break;
                }
                break;

            case FLITER_TYPE.SEARCH:
                switch (deckstat)
                {
                    case DECK_STATE_TYPE.NORMAL:
                        string normalCard = name;
                        gotoCardView(page: 1, searchContent: normalCard);
                        break;
                    case DECK_STATE_TYPE.BUILD_GROUP:
                        string groupCard = name;
                        gotoGroupCard(page: 1, searchContent: groupCard);
                        break;
                    case DECK_STATE_TYPE.MAKE:
                        string makeCard = name;
                        gotoMakeCard(page: 1, searchContent: makeCard);
                        break;
                }
                break;
        }
    }

    /// <summary>
    /// Hides all three filter lists and the touch catcher.
    /// </summary>
    public void ClearFliter()
    {
        CostSelectArea.SetActive(false);
        AliSelectArea.SetActive(false);
        RareSelectArea.SetActive(false);
        TouchFliter.SetActive(false);
    }

    /// <summary>
    /// Orders the panels by depth above m_nDepth: filter lists and big view on top at +12, arrows
    /// at +11, library list at +10, then drag image, editors and lower panels, with the deck list
    /// and card grids at +1.
    /// </summary>
    public override void ReInit()
    {
        UIPanel lib = MGUtility.GetCompt<UIPanel>(m_obj, "TemplateAllCardViewUI/LibrarySection/CardBgList");
        lib.depth = m_nDepth + 10;
        UIPanel arrow = MGUtility.GetCompt<UIPanel>(m_obj, "ArrowPanel");
        arrow.depth = m_nDepth + 11;
        UIPanel deck = MGUtility.GetCompt<UIPanel>(m_obj, "TemplateAllCardViewUI/MainWidget/ScrollViewGroup");
        deck.depth = m_nDepth + 1;
        UIPanel group = MGUtility.GetCompt<UIPanel>(m_obj, "TemplateGroupCardUI/CardBgList");
        group.depth = m_nDepth + 1;
        UIPanel make = MGUtility.GetCompt<UIPanel>(m_obj, "TemplateMakeCardUI/CardBgList");
        make.depth = m_nDepth + 1;
        UIPanel filter = MGUtility.GetCompt<UIPanel>(m_obj, "TemplateFilterUI/FilterSelPanel");
        filter.depth = m_nDepth + 12;
        UIPanel filter_main = MGUtility.GetCompt<UIPanel>(m_obj, "TemplateFilterUI/FilterPanel");
        filter_main.depth = m_nDepth + 5;
        UIPanel groupcard_main = MGUtility.GetCompt<UIPanel>(m_obj, "TemplateGroupCardUI/TemplateDeckInfo");
        groupcard_main.depth = m_nDepth + 3;
        UIPanel groupcard_main_hero = MGUtility.GetCompt<UIPanel>(m_obj, "TemplateGroupCardUI/EquipPanel");
        groupcard_main_hero.depth = m_nDepth + 2;
        UIPanel groupcard_main_edit = MGUtility.GetCompt<UIPanel>(m_obj, "TemplateGroupCardUI/TemplateDeckInfo/DeckEditPanel");
        groupcard_main_edit.depth = m_nDepth + 5;
        UIPanel group_main_card = MGUtility.GetCompt<UIPanel>(m_obj, "TemplateGroupCardUI/TemplateDeckInfo/CardInGroupList/ScrollViewCard");
        group_main_card.depth = m_nDepth + 4;
        UIPanel dragCard = MGUtility.GetCompt<UIPanel>(m_obj, "DragCardPanel");
        dragCard.depth = m_nDepth + 6;
        UIPanel showcard = ShowCardView.GetComponent<UIPanel>();
        showcard.depth = m_nDepth + 12;
        UIPanel equip = MGUtility.GetCompt<UIPanel>(m_obj, "TemplateGroupCardUI/TemplateDeckInfo/EquipBtnPanel");
        equip.depth = m_nDepth + 4;
    }

    // 根据不同的路线增加不同的方法来加载贴图
    /// <summary>
    /// 直接返回纹理
    /// </summary>
    /// <param name="obj">Object.</param>
    /// <param name="cardId">Card identifier.</param>
    /// <param name="callback">Callback.</param>
    private void CreateCardTex(GameObject obj, int cardId, Action callback = null)
    {
        // A cached texture is applied and the callback runs at once. Otherwise a 512 render is
        // applied when ready, but only if the object still exists; it is cached unless another
        // render cached the id first, and is then released.
        if (rebackTextureDict.ContainsKey(cardId))
        {
            obj.GetComponent<UITexture>().mainTexture = rebackTextureDict[cardId];
            obj.GetComponent<UITexture>().MakePixelPerfect();
            if (callback != null)
            {
                callback();
            }
        }
        else
        {
            Prerender.CreateCardTex(cardId, 512, tex =>
            {
                if (obj != null)
                {
                    obj.GetComponent<UITexture>().mainTexture = tex;
                    obj.GetComponent<UITexture>().MakePixelPerfect();
                    if (callback != null)
                    {
                        callback();
                    }
                }
                if (!rebackTextureDict.ContainsKey(cardId))
                {
                    rebackTexture.Add(tex);
                    rebackTextureDict[cardId] = tex;
                }
                else
                {
                    Prerender.ReleaseTexture(tex);
                }
            }, null);
        }
    }
    /// <summary>
    /// 返回列表的纹理
    /// </summary>
    /// <param name="obj">Object.</param>
    /// <param name="idList">Identifier list.</param>
    /// <param name="callback">Callback.</param>
    private void CreateCardListTex(List<GameObject> objList, List<int> idList, List<int> cardnumList, Action<GameObject, Texture, int, int> callback = null)
    {
        // Releases all cached textures, then renders one per id; once finished renders equal the
        // list length it calls back for every surviving object and scales it to 0.7. A repeated id
        // can find the cache already filled and counts at once.
        Prerender.ReleaseTexture(rebackTexture);
        rebackTexture.Clear();

        rebackTextureDict.Clear();
        int len = idList.Count;
        int CardIndex = 0;
        for (int i = 0; i < len; ++i)
        {
            int id = idList[i];
            if (rebackTextureDict.ContainsKey(id))
            {
                ++CardIndex;
                // 使用索引来表示结果
                if (CardIndex == len)
                {
                    for (int j = 0; j < len; j++)
                    {
                        if (objList[j] != null)
                        {
                            callback(objList[j], rebackTextureDict[idList[j]], idList[j], cardnumList[j]);
                            objList[j].transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
                        }
                    }
                }
            }
            else
            {
                Prerender.CreateCardTex(id, 512, tex =>
                {
                    ++CardIndex;
                    if (!rebackTextureDict.ContainsKey(id))
                    {
                        rebackTexture.Add(tex);
                        rebackTextureDict[id] = tex;
                    }
                    else
                    {
                        Prerender.ReleaseTexture(tex);
                    }
                    // 使用索引来表示结果
                    if (CardIndex == len)
                    {
                        for (int j = 0; j < len; j++)
                        {
                            if (objList[j] != null)
                            {
                                callback(objList[j], rebackTextureDict[idList[j]], idList[j], cardnumList[j]);
                                objList[j].transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
                            }
                        }
                    }
                }, null);
            }
        }
    }
    /// <summary>
    /// 判断材料卡是不是能用
    /// </summary>
    private void prerenderCard(GameObject obj, Texture tex, int id, int cardnum)
    {
        if (cardnum > 0)
        {
            obj.transform.FindChild("Texture0").GetComponent<UITexture>().mainTexture = tex;
            obj.transform.FindChild("Texture0").GetComponent<UITexture>().MakePixelPerfect();
        }
        else
        {
            bool bIsCanMake = false;
            var cardInfo = StaticData.ms_cardConfigDic[id];
            if (cardInfo != null && this.deckstat == DECK_STATE_TYPE.MAKE && cardInfo.nMake == 1)
            {
                bIsCanMake = true;

                if (cardInfo.nBuild_Resource1 != 0 && Globals.Instance.m_Items.getItemNum(cardInfo.nBuild_Resource1) < cardInfo.nBuild_Resource1_Num)
                {
                    bIsCanMake = false;
                }

                if (cardInfo.nBuild_Resource2 != 0 && Globals.Instance.m_Items.getItemNum(cardInfo.nBuild_Resource2) < cardInfo.nBuild_Resource2_Num)
                {
                    bIsCanMake = false;
                }

            }
            if (bIsCanMake)
            {
                obj.transform.FindChild("Texture1").GetComponent<UITexture>().mainTexture = tex;
                obj.transform.FindChild("Texture1").GetComponent<UITexture>().MakePixelPerfect();
            }
            else
            {
                obj.transform.FindChild("Texture2").GetComponent<UITexture>().mainTexture = tex;
                obj.transform.FindChild("Texture2").GetComponent<UITexture>().MakePixelPerfect();
            }
        }
    }
    /// <summary>
    /// 预渲染单卡，只制作一张纹理
    /// </summary>
    /// <param name="id"></param>
    private void prePrerender(int id)
    {
        if (!rebackTextureDict.ContainsKey(id))
        {
            Prerender.CreateCardTex(id, 512, tex =>
            {
                if (!rebackTextureDict.ContainsKey(id))
                {
                    rebackTexture.Add(tex);
                    rebackTextureDict[id] = tex;
                }
                else
                {
                    Prerender.ReleaseTexture(tex);
                }
            }, null);
        }
    }
    /// <summary>
    /// 信息更新处理函数事件
    /// </summary>
    /// <param name="args"></param>
    private void UpdateCardGroupList(object[] args)
    {
        TemplateDeck.UpdateGridAndNum();
        GameObject obj = GameObject.Find("pageCard");
        var list = MGUtility.GetCompt<UIGrid>(obj, "Grid").GetChildList();
        for (int index = 0; index < list.Count; index++)
        {
            var tran = list[index];
            for (int i = 0; i < deckDetailData.cardList.Value.Count; i++)
            {
                DeckCardData data = deckDetailData.cardList.Value.ElementAt(i);
                if (!data.isHave.Value)
                {
                    continue;
                }
                if (!tran.gameObject.name.Contains(data.cardId.Value.ToString()))
                {
                    continue;
                }
                CheckCardCanDrag(tran.gameObject, data.cardId.Value);
                break;
            }
        }
    }
    /// <summary>
    /// Adds one owned copy, redraws the deck panel, then re-checks every card on the page by the id
    /// in its object name.
    /// </summary>
    private void GroupCardAdd(GameObject obj, int cardId)
    {
        if (Singleton<TeachManager>.Instance.IsHaveTeach(TeachManager.TEACH_TYPE.MAIN_TEACH, 32, true))
        {
            EventManager.SendEvent(global::GameEvent.EventType.TEACH_UPDATE_MAIN_STATE_DATA,
                                     new object[]
                                     {
                                     TeachManager.MAIN_STATE_TYPE.ON_ADD_CARD_BY_BUILDCARD,
                                     cardId
                                     });
        }

        deckDetailData.AddCard(cardId, true, 1);
        TemplateDeck.UpdateGridAndNum();
        GameObject obj2 = GameObject.Find("pageCard");
        var list = MGUtility.GetCompt<UIGrid>(obj2, "Grid").GetChildList();
        for (int index = 0; index < list.Count; index++)
        {
            var tran = list[index];
            int id = 0;
            int.TryParse(tran.gameObject.name, out id);
            if (id > 0)
            {
                CheckCardCanDrag(tran.gameObject, id, true);
            }
        }
    }
    /// <summary>
    /// Removes one copy, redraws the deck panel, then re-checks every card on the page by the id in
    /// its object name.
    /// </summary>
    private void GroupCardRemove(int cardId, bool bIsHave)
    {
        deckDetailData.RemoveCard(cardId, bIsHave, 1);
        TemplateDeck.UpdateGridAndNum();
        GameObject obj = GameObject.Find("pageCard");
        var list = MGUtility.GetCompt<UIGrid>(obj, "Grid").GetChildList();
        for (int index = 0; index < list.Count; index++)
        {
            var tran = list[index];
            int id = 0;
            int.TryParse(tran.gameObject.name, out id);
            if (id > 0)
            {
                CheckCardCanDrag(tran.gameObject, id);
            }
        }
    }

    /// <summary>
    /// 组卡装备
    /// </summary>
    /// <param name="equiptype"></param>
    private void OpenEquipList(int equiptype)
    {
        GameObject go = Singleton<UIManager>.Instance.Popup("Prefab/TemplateEquipList");
        if (go != null)
        {
            Singleton<UIManager>.Instance.SetCurPopupWindow(go);
            Singleton<UIManager>.Instance.Attach(GroupCardEquipGrid, go);
            TemplateEquipList equipList = go.GetComponent<TemplateEquipList>();
            equipList.SetParentDepth(m_nDepth + 9);
            equipList.SetEquipList(this.m_heroId, equiptype, deckDetailData.equips.Value[equiptype]);
        }
    }
    /// <summary>
    /// Every slot whose current item has the same type is replaced; when none has, slot
    /// equiptype takes it. An unknown new id returns without changes.
    /// </summary>
    public void ChangeEquip(int equiptype, int equipid)
    {
        EquipInfo einfo;
        StaticData.ms_equipDic.TryGetValue(equipid, out einfo);
        EquipInfo teinfo = null;
        bool bStored = false;
        // E.g. slots [10, -1, 12, -1] where 12 is type 2 and the new item 15 is type 2: slot 2
        // becomes 15. Had no slot held type 2, slot equiptype would get 15.
        for (int i = 0; i < 4; i++)
        {
            StaticData.ms_equipDic.TryGetValue(deckDetailData.equips.Value[i], out teinfo);
            if (einfo == null)
            {
                return;
            }
            if (teinfo == null)
            {
                continue;
            }
            if (teinfo.nEquipType != einfo.nEquipType)
            {
                continue;
            }
            deckDetailData.equips.Value[i] = equipid;
            bStored = true;
        }
        if (!bStored)
        {
            deckDetailData.equips.Value[equiptype] = equipid;
        }
        EquipGrid.transform.FindChild("equip" + equiptype).GetComponent<EquipComponent>().SetItemData(equipid, deckDetailData.heroId.Value);
    }

    /// <summary>
    /// Finds a card object on the shown page: id 0 returns the first card, a positive id the
    /// matching one, otherwise null.
    /// </summary>
    public GameObject GetUICardObjByID(int nCardID)
    {
        GameObject cardObj = null;

        GameObject curPage = GameObject.Find("pageCard");
        if (curPage == null)
        {
            return cardObj;
        }

        BaseArrayCard[] allCardObj = curPage.GetComponentsInChildren<BaseArrayCard>();
        if (allCardObj == null)
        {
            return cardObj;
        }

        for (int index = 0; index < allCardObj.Length; ++index)
        {
            var pCardObj = allCardObj[index];
            if (pCardObj == null)
            {
                continue;
            }

            if ((nCardID == 0) || (nCardID > 0 && pCardObj.GetCardid() == nCardID))
            {
                cardObj = pCardObj.gameObject;
                break;
            }
        }

        return cardObj;
    }

    /// <summary>
    /// Opens where the big card can be obtained, by the first field of strMakeSource: 1 and 3 the
    /// shop, 2 a battle map, 4 the rank shop aimed at an item. 6 and 7 open their offers or show an
    /// error message. It then closes the big card, sending queued crafts.
    /// </summary>
    private void OnBigCardLink()
    {
        var tempCardInfo = StaticData.ms_cardConfigDic[this.makeCardId];
        if (tempCardInfo == null)
        {
            return;
        }
        if (string.IsNullOrEmpty(tempCardInfo.strMakeSource) || tempCardInfo.strMakeSource == "0")
        {
            return;
        }
        string[] strSource = tempCardInfo.strMakeSource.Split(',');
        if (strSource.Length == 0)
        {
            return;
        }
        string strFirst = strSource[0];
        switch (strFirst)
        {
            case "1":
                Singleton<UIManager>.Instance.QuickEntrance(UIDefine.LAYOUT_TYPE.LayoutShopUI, 0);
                break;
            case "2":
                int nMapId = 0;
                if (strSource.Length >= 2)
                {
                    int.TryParse(strSource[1], out nMapId);
                }
                Singleton<UIManager>.Instance.QuickEntrance(UIDefine.LAYOUT_TYPE.LayoutBattlePVE, nMapId);
                break;
            case "3":
                Singleton<UIManager>.Instance.QuickEntrance(UIDefine.LAYOUT_TYPE.LayoutShopUI, 0);
                break;
            case "4":
                int nItemID = 0;
                if (strSource.Length >= 2)
                {
                    int.TryParse(strSource[1], out nItemID);
                }
                if (nItemID > 0)
                {
                    TemplateRankShop.nTargetItemID = nItemID;
                    GameObject rankObj = Singleton<UIManager>.Instance.Popup("Prefab/UI/TemplateUI/ShopUI/TemplateRankShop");
                    Singleton<UIManager>.Instance.Attach(gameObject, rankObj);
                }
                break;
            case "6":
                var firstTopUpModule = Globals.Instance.m_AdvanceRewardMgr.FirstTopUpModule;
                if (!firstTopUpModule.hasDeposit.Value || !firstTopUpModule.hasFirstDeposit.Value)
                {
                    Globals.Instance.m_AdvertiseMgr.CreateAdvertiseFirstTopUpUI();
                }
                else
                {
                    Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, // 提示框类型（只有提示、提示＋是否）
                                                                1046, // 要显示的提示字符串
                                                                null, // 若有是否，确定按钮回调 
                                                                null, // 若有是否，取消按钮回调
                                                                1// 设置弹窗层级所需的深度参数
                                                                );
                }
                break;
            case "7":
                if (!Globals.Instance.m_SevenBagMgr.isSevenBagOver.Value)
                {
                    Singleton<UIManager>.Instance.AddPopupWindowData2(UIDefine.POPUPWINDOW_TYPE.Seven_Bag, true);
                }
                else
                {
                    Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, // 提示框类型（只有提示、提示＋是否）
                                                                1047, // 要显示的提示字符串
                                                                null, // 若有是否，确定按钮回调 
                                                                null, // 若有是否，取消按钮回调
                                                                1// 设置弹窗层级所需的深度参数
                                                                );
                }
                break;
        }
        this.closeOneBigCard();
    }
    // scrollView 翻页检测
    private void OnNormalScrollViewDragged()
    {
        if (!normalPageHasChangeed)
        {
            normalPageHasChangeed = true;
            float clipPixel, unitPixel;
            Vector2 clipOffset = this.NormalScrollView.GetComponent<UIPanel>().clipOffset;
            clipPixel = clipOffset.x;
            Bounds bounds = this.NormalScrollView.bounds;
            Vector3 size = bounds.size;
            unitPixel = size.x / 4;
            if (Mathf.Abs(clipPixel) > unitPixel)
            {
                if (clipPixel > 0)
                {
                    var curPage = this.viewPage + 1;
                    this.gotoCardView(page: curPage);
                }
                else
                {
                    if (this.viewPage >= 2)
                    {
                        var curPage = this.viewPage - 1;
                        this.gotoCardView(page: curPage);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Re-arms the swipe check for the next drag.
    /// </summary>
    private void OnNormalScrollViewStopped()
    {
        normalPageHasChangeed = false;
    }

    /// <summary>
    /// Same swipe rule for make mode, passing the toggle's value on.
    /// </summary>
    private void OnMakeScrollViewDragged()
    {
        if (!makePageHasChangeed)
        {
            makePageHasChangeed = true;
            float clipPixel, unitPixel;
            Vector2 clipOffset = this.MakeScrollView.GetComponent<UIPanel>().clipOffset;
            clipPixel = clipOffset.x;
            Bounds bounds = this.MakeScrollView.bounds;
            Vector3 size = bounds.size;
            unitPixel = size.x / 4;
            var hideMakeInvalid = this.HideInvalidBtn.value;
            if (Mathf.Abs(clipPixel) > unitPixel)
            {
                if (clipPixel > 0)
                {
                    var curPage = this.viewPage + 1;
                    this.gotoMakeCard(page: curPage, hideMakeInvalid: hideMakeInvalid);
                }
                else
                {
                    if (this.viewPage >= 2)
                    {
                        var curPage = this.viewPage - 1;
                        this.gotoMakeCard(page: curPage, hideMakeInvalid: hideMakeInvalid);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Re-arms the make-mode swipe check for the next drag.
    /// </summary>
    private void OnMakeScrollViewStopped()
    {
        makePageHasChangeed = false;
    }
    /// <summary>
    /// Starts true so the toggle's first onChange is ignored; see OnSafeAwake.
    /// </summary>
    private bool hideBtnInit = true;
    public Dictionary<int, int> cardDict = new Dictionary<int, int>();      // card ID -> card number
    public Dictionary<int, int> cardChipDict = new Dictionary<int, int>(); // card ID -> card piece number

}

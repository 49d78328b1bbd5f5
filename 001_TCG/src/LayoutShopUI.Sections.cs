/*
 * Builds a tabbed shop screen and keeps it in step with server and game events. Init first makes a
 * card-bag tab from card-shop config rows. It then makes one tab and section for every other shop
 * tab group and records each pair in TabSectionMap, which later drives toggling, empty labels and
 * click handlers. Non-equip sections are filled at once by SetShopGoods. The equip section only
 * stores its entries in equipTabIndexList; InitEquip later binds them to a recycling custom grid
 * whose rows RefreshEquipItem fills by index. Handlers registered in OnSafeAwake rebuild the
 * preferential section, drop timed-out chests, reset the equip grid and add up smelted card-bag
 * rewards, which ClickBack shows when the draw view closes.
 */
using System.Collections.Generic;
using System.Linq;
using TCG;
using UnityEngine;
using ProtoBuf;

public partial class LayoutShopUI
{
    /// <summary>
    /// Group of the shop tab that Init turns into the card-bag tab; the loop over the remaining
    /// tabs skips this group so it is not built twice.
    /// </summary>
    public const int DrawCardGroupID = 100;
    private GameObject m_obj;
    /// <summary>
    /// Tab button to section. AttachContentToToggledObj uses it to make each tab show its own
    /// section, and ClearShopGrid walks its values to update empty labels. Init walks its keys to
    /// attach click handlers.
    /// </summary>
    private Dictionary<TemplateShopTab, TemplateShopSection> TabSectionMap = new Dictionary<TemplateShopTab, TemplateShopSection>();
    private int togglestat;
    /// <summary>
    /// Reference line used by isOutLine, which treats any value from 10 below it upward as outside.
    /// </summary>
    private float lineposition;
    /// <summary>
    /// True while a card bag's draw view is open. The bag's start callback in Init sets it and
    /// ClickBack clears it; its value decides whether Back closes the draw view or leaves the
    /// layout.
    /// </summary>
    private bool m_bIsShowDrawCardUI;
    private TemplateShopSection equipSection;
    /// <summary>
    /// Stays null until SetShopGoods shows a visible item in a preferential section, so
    /// RefreshShopList and ChestTimeOut do nothing before that.
    /// </summary>
    private TemplateShopSection preferSection;
    /// <summary>
    /// Makes InitEquip build the custom grid only once; RepositionEquip clears it to force a
    /// rebuild.
    /// </summary>
    private bool initEquip;
    /// <summary>
    /// Row data for the equip custom grid, indexed by row. DeleteItem removes entries by a row's
    /// dataIdx, so every later index shifts down by one after a delete.
    /// </summary>
    private List<TCG.ITabIndex> equipTabIndexList = new List<TCG.ITabIndex>();
    /// <summary>
    /// Card-bag section; ClickBack expects each child of its grid to carry a TemplateCardBag.
    /// </summary>
    private TemplateShopSection shopSectionCard;

    protected override void OnSafeAwake()
    {
        // The shop manager's own events are registered before anything else here, ahead of the
        // first Init.
        Globals.Instance.m_ShopMgr.RegistEvent();
        m_obj = this.gameObject;
        togglestat = 1;
        // When a limit chest exists, this asks the server to start it and runs Init from the
        // reply, whatever the OnSafeStart check decides.
        this.CheckChestInfo();

        EventManager.RegisterEvent(GameEvent.EventType.CHEST_IS_TIMEOUT, this.ChestTimeOut);
        EventManager.RegisterEvent(GameEvent.EventType.REPOSITION_EQUIP_GRID, this.RepositionEquipGrid);
        EventManager.RegisterEvent(GameEvent.EventType.REFRESH_SHOP_LIST, this.RefreshShopList);
        // Each of these four registrations is matched by an unregistration in OnSafeDestroy, so
        // the event manager keeps no handlers that point into a destroyed layout.
        EventManager.RegisterEvent(GameEvent.EventType.UI_DRAWCARD_GET_REWARD, this.ReceiveCardbagRewards);
    }

    protected override void OnSafeStart()
    {
        // Builds right away when no limit chest id is set or a chest end time is already known;
        // otherwise only the CheckChestInfo reply, if one was requested, calls Init.
        if (Globals.Instance.m_limitChestID == 0 || Globals.Instance.m_chestEndTime != 0)
            Init();
    }

    protected override void OnSafeDestroy()
    {
        EventManager.UnRegisterEvent(GameEvent.EventType.CHEST_IS_TIMEOUT, this.ChestTimeOut);
        EventManager.UnRegisterEvent(GameEvent.EventType.REPOSITION_EQUIP_GRID, this.RepositionEquipGrid);
        EventManager.UnRegisterEvent(GameEvent.EventType.REFRESH_SHOP_LIST, this.RefreshShopList);
        EventManager.UnRegisterEvent(GameEvent.EventType.UI_DRAWCARD_GET_REWARD, this.ReceiveCardbagRewards);
    }

    private void RepositionEquipGrid(object[] args)
    {
        this.RepositionEquip();
    }

    private void RepositionEquip()
    {
        // The flag has to be reset before InitEquip, which otherwise returns at once; the grid is
        // cleared first so it is rebuilt from the current equipTabIndexList.
        initEquip = false;
        this.equipSection.m_SectionCustomGrid.Clear();
        this.InitEquip();
    }

    private void ChestTimeOut(object[] args)
    {
        if (this.preferSection == null)
            return;
        // args[0] must be the chest's transform in the preferential grid. It is detached before it
        // is destroyed so that Reposition lays out the remaining items without it.
        Transform box = args[0] as Transform;
        this.preferSection.m_SectionGrid.RemoveChild(box);
        NGUITools.Destroy(box.gameObject);
        this.preferSection.m_SectionGrid.Reposition();
    }

    private void CheckChestInfo()
    {
        if (Globals.Instance.m_hadLimitChest)
        {
            Singleton<NetSender>.Instance.C2S_LIMIT_CHEST_START(delegate(int i)
            {
                Init();
            });
        }
    }

    private void AttachContentToToggledObj()
    {
        // Adds each section to its tab's UIToggledObjects.activate list so that toggling a tab
        // shows or hides its section. Init calls this last, after every pair is in the map.
        foreach (var kvp in TabSectionMap)
        {
            UIToggledObjects togeldObj = kvp.Key.GetComponent<UIToggledObjects>();
            togeldObj.activate.Add(kvp.Value.gameObject);
        }
    }

    /// <summary>
    /// Rebuilds the whole preferential section and is ignored until the preferential section has
    /// shown a good.
    /// </summary>
    private void RefreshShopList(object[] args)
    {
        if (preferSection == null)
            return;
        // Walks backwards because each step removes a child; the list is fetched again on every
        // pass.
        for (int i = preferSection.m_SectionGrid.GetChildList().Count - 1; i >= 0; --i)
        {
            Transform child = preferSection.m_SectionGrid.GetChildList()[i];
            preferSection.m_SectionGrid.RemoveChild(child);
            NGUITools.Destroy(child.gameObject);
        }
        // The rebuild always uses the tab at index 1 of ShopTabNameDatas and passes group 1.
        var prefertab = Globals.Instance.m_ShopMgr.ShopTabNameDatas[1];
        List<TCG.ITabIndex> tabIndexList = Globals.Instance.m_ShopMgr.GetTabIndex(prefertab);
        SetShopGoods(preferSection, tabIndexList, 1);
        preferSection.m_SectionGrid.Reposition();
        // Besides the immediate Reposition, this also asks the grid to lay out again on its next
        // update.
        preferSection.m_SectionGrid.repositionNow = true;
    }

    /// <summary>
    /// Resource id mapped to the summed sell price of smelted draws. It builds up over draws until
    /// ClickBack shows it and clears it.
    /// </summary>
    private Dictionary<int, int> cardbagResolveResult = new Dictionary<int, int>();
    private void ReceiveCardbagRewards(object[] args)
    {
		CardShopData.DrawCardData msg = args[0] as CardShopData.DrawCardData;
		List<CardInfo> cards = StaticData.GetDataList<CardInfo>(StaticData.DataType.DT_CardInfo);
		// Only rewards with split == 1 count. The card's first sell resource is used when its id
		// is positive, otherwise the second one. For example, two such rewards of a card that
		// sells for resource 5 at price 30 give {5: 60}.
		msg.rewards.ForEach(info =>
		{
			if (info.split == 1)	// 熔炼
			{
				CardInfo card = cards.Find(_info => _info.nID == info.rewardId);
				if (card.nSell_Resource1 > 0)
				{
					if (cardbagResolveResult.ContainsKey(card.nSell_Resource1))
						cardbagResolveResult[card.nSell_Resource1] += card.nSell_Resource1_Price;
					else
						cardbagResolveResult[card.nSell_Resource1] = card.nSell_Resource1_Price;
				}
				else if (card.nSell_Resource2 > 0)
				{
					if (cardbagResolveResult.ContainsKey(card.nSell_Resource2))
						cardbagResolveResult[card.nSell_Resource2] += card.nSell_Resource2_Price;
					else
						cardbagResolveResult[card.nSell_Resource2] = card.nSell_Resource2_Price;
				}
			}
		});
    }

    private void SetShopGoods(TemplateShopSection shopSection, List<TCG.ITabIndex> tabIndexList, int group)
    {
        // Both activity lookups happen once per call and are shared by every entry built below.
        ActivityMgr.ActivityData seasonActivityData = Globals.Instance.m_ActivityMgr.mActivityClasses.GetActiveActivityByServerType((int)ActivityMgr.ActivityType.ExchangeShopActivity);
        ActivityMgr.ActivityData timeLimitCardbag = Globals.Instance.m_ActivityMgr.mActivityClasses.GetActiveActivityByServerType((int)ActivityMgr.ActivityType.TimeLimitCardbagActivity);

        // Only the card group is reordered; every other group keeps the list order it came in.
        tabIndexList = SortShopCardList(group, tabIndexList);
        for (int i = 0; i < tabIndexList.Count; i++)
        {
            TCG.ITabIndex info = tabIndexList[i];
            if (info == null)
                continue;
            if (info is TCG.IStageUnlockable)
            {
                // A stage-unlock entry gets a blank UIWidget placed right after it in the grid.
                // The blank is linked through ElementBlock so the entry knows which filler belongs
                // to it.
                TemplateStageShopUnlock Stage = TemplateStageShopUnlock.Create(info as TCG.IStageUnlockable);
                shopSection.m_SectionGrid.AddChild(Stage.transform);
                Stage.transform.localScale = Vector3.one;
                Stage.transform.localPosition = Vector3.zero;

                GameObject block = new GameObject();
                block.AddComponent<UIWidget>();
                shopSection.m_SectionGrid.AddChild(block.transform);
                block.transform.localScale = Vector3.one;
                Stage.ElementBlock = new GameObject[] { block };

            }
            else
            {
                bool showCard = true;
                IShopCardInfo item = info.Assign<TCG.ShopCardInfo>() as IShopCardInfo;
                var isChestinfo = item.BagType == (uint)EBagType.LimitChest;
                if (item != null)
                {
                    bool isAddShop = false;
                    // Visibility rules: a chest entry shows only when its ID equals the current
                    // limit chest id and that chest has not timed out. For other entries, with
                    // valueEnablePay 0 (isAddShop true) ShowType 1 is hidden and ShowType 2 is
                    // shown; with any other value it is the reverse.
                    int valueEnablePay = GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.IS_ENABLE_PAY);
                    if (valueEnablePay == 0)
                        isAddShop = true;
                    if (isChestinfo)
                    {
                        showCard = item.ID == Globals.Instance.m_limitChestID && !Globals.Instance.m_limitChestTimeOut;
                    }
                    else if ((isAddShop && item.ShowType == 1)
                        || (!isAddShop && item.ShowType == 2))
                        showCard = false;
                }
                if (showCard)
                {
                    // Points at the preferential section once it gets a visible item; the refresh
                    // and timeout handlers work on this section.
                    if (shopSection.goodsType == EGoodsType.Preferential)
                        preferSection = shopSection;

                    TCG.IUIStyle uistyleItem = info as TCG.IUIStyle;

                    // Entries that implement IUIStyle pick their template by Style; all others use
                    // "Normal".
                    TemplateHeroBuyUI t = uistyleItem != null ? TemplateHeroBuyUI.Create(uistyleItem.Style) : TemplateHeroBuyUI.Create("Normal");
                    t.transform.parent = shopSection.m_SectionGrid.transform;
                    t.Assign(info);

                    // Shop items get the exchange-shop activity without the chest flag; card
                    // entries get the time-limit card-bag activity together with the chest flag.
                    if (info is IShopItemInfo)
                    {
                        t.SetActivityData(seasonActivityData, false);
                    }
                    else if (info is IShopCardInfo)    // 限时卡包UI脚本是隶属于TemplateHeroBuyUI
                    {
                        t.SetActivityData(timeLimitCardbag, isChestinfo);
                    }

                    t.transform.localScale = Vector3.one;
                    t.transform.localPosition = Vector3.zero;
                    t.SetGoodsType((EGoodsType)group);
                    // An entry that takes a whole line is raised by 50 units and followed by a
                    // blank UIWidget, linked through ElementBlock, that fills the next grid cell.
                    if (uistyleItem != null && uistyleItem.IsStandWholeLine)
                    {
                        t.transform.localPosition = new Vector3(0, 50, 0);
                        GameObject block = new GameObject();
                        block.AddComponent<UIWidget>();
                        block.transform.parent = shopSection.m_SectionGrid.transform;
                        block.transform.localScale = Vector3.one;
                        block.transform.localPosition = new Vector3(0, block.transform.localPosition.y, block.transform.localPosition.z);
                        t.ElementBlock = new GameObject[] { block };
                    }
                }
            }
        }
        //add blank widget
        GameObject blank = new GameObject();
        blank.AddComponent<UIWidget>();
        blank.transform.parent = shopSection.m_SectionGrid.transform;
        blank.transform.localScale = Vector3.one;
        blank.transform.localPosition = new Vector3(0, blank.transform.localPosition.y, blank.transform.localPosition.z);
    }

    /// <summary>
    /// For the card group, each entry is converted with Assign&lt;ShopCardInfo&gt; and sorted by
    /// ascending SortID (for example 3, 1, 2 becomes 1, 2, 3). The returned list holds the
    /// converted objects, not the originals. List.Sort is not stable, so entries with equal SortID
    /// may change order.
    /// </summary>
    private List<TCG.ITabIndex> SortShopCardList(int type, List<TCG.ITabIndex> tabIndexList)
    {
        if (type != (int)EGoodsType.Card)
            return tabIndexList;

        List<IShopCardInfo> tempCardInfoList = tabIndexList.ConvertAll<IShopCardInfo>(x => x.Assign<TCG.ShopCardInfo>() as IShopCardInfo);
        tempCardInfoList.Sort((x, y) =>
        {
            return x.SortID.CompareTo(y.SortID);
        }
        );
        return tempCardInfoList.ConvertAll<TCG.ITabIndex>(x => x);     // 转为ITabIndex会丢失SortID的值,故最后将其转ITabIndex
    }

    /// <summary>
    /// Builds the whole layout. The card-bag tab comes first and is switched on, so it is selected
    /// when the layout opens. The other tabs follow with a group counter that starts at 2. Init
    /// then attaches tab and Back handlers, updates empty labels, schedules the equip grid build
    /// and ties each section to its tab.
    /// </summary>
    [ContextMenu("Init")]
    public void Init()
    {
        m_bIsShowDrawCardUI = false;
        // The DrawCardGroupID tab supplies the label text of the card-bag tab.
        var Tabinfo = Globals.Instance.m_ShopMgr.ShopTabNameDatas.Find(info => info.Group == DrawCardGroupID);
        GameObject TemplateBagObj = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/ShopUI/TemplateCardBagUI");
        GameObject TemplateBag2Obj = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/ShopUI/TemplateCardBag2UI");
        GameObject TemplateHeroBuyUIObj = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/ShopUI/TemplateHeroBuyUI");
        // 卡包Tab下的内容
        shopSectionCard = TemplateShopSection.Create(EGoodsType.Card, m_nDepth + 1);
        shopSectionCard.m_SectionCustomGrid.gameObject.SetActive(false);
        // Created with the total tab count and group 1, and switched on so it is the selected tab
        // when the layout opens.
        var btnkvp = TemplateShopTab.Create(Globals.Instance.m_ShopMgr.ShopTabNameDatas.Count, 1, false);
        btnkvp.GetComponent<UIToggle>().value = true;
        var toggleLabel = btnkvp.m_Label1;
        var labelText = Tabinfo.GroupName;
        btnkvp.m_Label2.text = labelText;
        toggleLabel.text = labelText;
        btnkvp.transform.localPosition = Vector3.zero;
        btnkvp.UpdateAnchor();
        btnkvp.goodsType = EGoodsType.Card;
        // A single vertical column with 200 units per cell, so the bags stack one below another.
        shopSectionCard.m_SectionGrid.arrangement = UIGrid.Arrangement.Vertical;
        shopSectionCard.m_SectionGrid.maxPerLine = 0;
        shopSectionCard.m_SectionGrid.cellHeight = 200;
        m_BtnGrid.AddChild(btnkvp.transform);
        btnkvp.transform.localScale = UnityEngine.Vector3.one;
        shopSectionCard.transform.parent = Content.transform;
        shopSectionCard.transform.localPosition = Vector3.zero;
        shopSectionCard.transform.localScale = UnityEngine.Vector3.one;
        TabSectionMap[btnkvp] = shopSectionCard;
        List<CardShopInfo> tabCardInfoList = StaticData.GetDataList<CardShopInfo>(StaticData.DataType.DT_CardShop_Config);
        for (int index = 0; index < tabCardInfoList.Count; index++)
        {
            TemplateCardBag bagUI = null;
            CardShopInfo cardShopInfo = tabCardInfoList[index];
            // 限时卡包还需检查是否是进行中
            if (cardShopInfo.PackType == (uint)EBagType.LimitCardbag)
            {
                var activityData = Globals.Instance.m_ActivityMgr.mActivityClasses
                    .GetActiveActivbityByClientType(
                    ActivityClassInfo.ActivityClassType.TimeLimitCardbag,
                        _data => _data.Activity.Var == cardShopInfo.ID);
                // A time-limit bag with no matching active activity gets no UI at all.
                if (activityData == null)
                    continue;
            }
            // HasTenCall chooses which of the two card-bag prefabs loaded above is used.
            if (cardShopInfo.HasTenCall)
                bagUI = (Instantiate(TemplateBagObj) as GameObject).GetComponent<TemplateCardBag>();
            else
                bagUI = (Instantiate(TemplateBag2Obj) as GameObject).GetComponent<TemplateCardBag>();
            if (cardShopInfo.ID != 2)   // 龙城箱红点
            {
                bagUI.m_DrawOneBtn.transform.FindChild("TemplateRedPoint").gameObject.SetActive(false);
                bagUI.m_DrawTenBtn.transform.FindChild("TemplateRedPoint").gameObject.SetActive(false);
            }
            bagUI.SetParentDepth(m_nDepth);
            // The first callback enters draw mode: it shows the mask, greys and disables Back,
            // sets m_bIsShowDrawCardUI, and moves the tutorial on when either shop tutorial step
            // is active. The second callback, in the onDrawCardAniOver position of
            // ITemplateCardBag, hides the mask and enables Back again.
            bagUI.SetCardBagInfo(cardShopInfo, () =>
            {
                textureMask.enabled = true ;
                m_BackBtn.Gray = true;
                m_BackBtn.collider.enabled = false;
                MGUtility.GetCompt<UISprite>(gameObject, "BackBtnPanel/BackBtn/Fram").Gray = true;
                m_bIsShowDrawCardUI = true;
                if (Singleton<TeachManager>.Instance.IsHaveTeach(TeachManager.TEACH_TYPE.MAIN_TEACH, (int)TeachManager.MainTeachId.ENTER_UI_SHOP)
                    || Singleton<TeachManager>.Instance.IsHaveTeach(TeachManager.TEACH_TYPE.MAIN_TEACH, (int)TeachManager.MainTeachId.ENTER_UI_SHOP2))
                {
                    EventManager.SendEvent(GameEvent.EventType.TEACH_UPDATE_MAIN_STATE_DATA, TeachManager.MAIN_STATE_TYPE.ON_TARGET_UI_CLICK);
                    EventManager.SendEvent(GameEvent.EventType.TEACH_UPDATE_MAIN_STATE_DATA, new object[] { TeachManager.MAIN_STATE_TYPE.OPEN_LAYOUT_UI, (int)UIDefine.LAYOUT_TYPE.LayoutCraftsman });
                }
            }, () =>
            {
				textureMask.enabled = false;
                m_BackBtn.Gray = false;
                m_BackBtn.collider.enabled = true;
                MGUtility.GetCompt<UISprite>(gameObject, "BackBtnPanel/BackBtn/Fram").Gray = false;
            });
            shopSectionCard.m_SectionGrid.AddChild(bagUI.transform);
            // The bag's config ID is appended to its name, so each bag object can be told apart in
            // the hierarchy.
            bagUI.name = "TemplateCardBagUI_" + cardShopInfo.ID;
            bagUI.transform.localScale = new Vector3(1, 1, 1); ;
            UIEventListener tempListenerOne = MGUtility.GetCompt<UIEventListener>(bagUI.gameObject, "MainWidget/DrawOneBtnPanel/DrawOneBtn");
            UIEventListener tempListenerTen = MGUtility.GetCompt<UIEventListener>(bagUI.gameObject, "MainWidget/DrawTenBtn");
        }
        shopSectionCard.m_SectionGrid.Reposition();

        // The counter starts at 2 because the card tab already used 1. It only goes up for tabs
        // that end up in TabSectionMap.
        int group = 2;
        for (int i = 0; i < Globals.Instance.m_ShopMgr.ShopTabNameDatas.Count; ++i)
        {
            TCG.ShopTabNameInfo tabInfo = Globals.Instance.m_ShopMgr.ShopTabNameDatas[i];
            if (tabInfo.Group == DrawCardGroupID)
                continue;
            // The third argument is true only for the tab whose group is 1.
            var btn = TemplateShopTab.Create(Globals.Instance.m_ShopMgr.ShopTabNameDatas.Count, group, tabInfo.Group == 1);
            m_BtnGrid.AddChild(btn.transform);
            btn.transform.localScale = UnityEngine.Vector3.one;
            var label = btn.m_Label1;
            var lblText = tabInfo.GroupName;
            btn.m_Label2.text = lblText;
            label.text = lblText;
            btn.UpdateAnchor();
            btn.goodsType = (EGoodsType)tabInfo.Group;

            TemplateShopSection section = TemplateShopSection.Create((EGoodsType)tabInfo.Group, m_nDepth + 1);
            List<TCG.ITabIndex> tabIndexList = Globals.Instance.m_ShopMgr.GetTabIndex(tabInfo);
            // When GetTabIndex returns null, the tab is left out of TabSectionMap and does not
            // advance group.
            if (tabIndexList == null)
                continue;
            section.transform.parent = Content.transform;
            // Only the equip section uses its custom grid, so the custom grid of every other
            // section is hidden.
            section.m_SectionCustomGrid.gameObject.SetActive(section.goodsType == EGoodsType.Equip);
            if (section.goodsType == EGoodsType.Preferential)
            {
                section.m_SectionGrid.transform.localPosition = new Vector3(-132, 266);
                section.m_SectionGrid.cellHeight = 160;
            }
            // Equip entries are copied into equipTabIndexList and drawn later by InitEquip; every
            // other section is filled now.
            if (section.goodsType != EGoodsType.Equip)
                SetShopGoods(section, tabIndexList, tabInfo.Group);
            else
            {
                equipTabIndexList.Clear();
                equipTabIndexList.AddRange(tabIndexList);
                equipSection = section;
            }

            section.m_SectionGrid.Reposition();
            section.transform.localScale = UnityEngine.Vector3.one;
            section.transform.localPosition = Vector3.zero;
            TabSectionMap[btn] = section;
            ++group;
        }
        // On a tab click, only the equip tab does any work. It calls InitEquip, which builds the
        // grid only once.
        for (int i = 0; i < TabSectionMap.Keys.Count; i++)
        {

            TemplateShopTab k = TabSectionMap.Keys.ElementAt(i);
            UIToggle _item_toggle = k.GetComponent<UIToggle>();
            UIEventListener.Get(k.gameObject).onClick = delegate(GameObject go)
            {
                EGoodsType type = go.GetComponent<TemplateShopTab>().goodsType;
                if (type == EGoodsType.Equip)
                {
                    this.InitEquip();
                }
            };

        }
        UIEventListener.Get(m_BackBtn.gameObject).onClick = delegate(GameObject go)
        {
            ClickBack();
            return;
        };
        ClearShopGrid();
        // Builds the equip grid after one second even if its tab is never clicked; initEquip
        // prevents a second build. This relies on an equip section having been found above,
        // because InitEquip uses equipSection.
        Invoke("InitEquip", 1);
        AttachContentToToggledObj();
    }

    public override void OnUIBack()
    {
        ClickBack();
    }

    /// <summary>
    /// While a draw view is open, Back first closes a share-card popup if one exists. If none
    /// exists, it tells every bag to go back, leaves draw mode and shows any smelted rewards
    /// collected so far. Outside draw mode, it reports the UI stay time and leaves the layout
    /// through the base class.
    /// </summary>
    private void ClickBack()
    {
        if (m_bIsShowDrawCardUI)
        {
            var kvp = GameObject.Find("TemplateShareCard(Clone)");
            if (kvp != null)
            {
                Singleton<UIManager>.Instance.Popdown(kvp);
            }
            else
            {
				textureMask.enabled = true;
                m_BackBtn.Gray = true;
                m_BackBtn.collider.enabled = false;
                shopSectionCard.m_SectionGrid.GetChildList().ForEach(child => child.GetComponent<TemplateCardBag>().OnBack());
                m_bIsShowDrawCardUI = false;
                // 炼金屋结果展示（全部开启完此UI才可见 :-/ 
                if (cardbagResolveResult.Count > 0)
                {
                    List<RewardObjectData> rewardList = new List<RewardObjectData>();
                    foreach (KeyValuePair<int, int> info in cardbagResolveResult)
                    {
                        RewardObjectData resitst = new RewardObjectData(info.Key, info.Value);
                        rewardList.Add(resitst);
                    }

                    TemplateRewardUI UI = TemplateRewardUI.Create(MessageManager.Instance.GetMessageInfo(4100));     // 抽卡回礼界面
                    UI.Init(cardbagResolveResult);
                    UI.transform.parent = Singleton<UIManager>.Instance.Root;
                    UI.transform.localScale = UnityEngine.Vector3.one;
                    // Cleared after the reward panel is created, so the next draw session starts
                    // its totals from nothing.
                    cardbagResolveResult.Clear();
                }
            }
        }
        else
        {
            // Stay time is sent only when an event type was recorded. The type is then reset to
            // None so the same stay is not reported twice.
            if (Globals.Instance.m_eventType != UIDefine.UIEventType.None)
            {
                Singleton<UIStayManager>.Instance.SendUIStayTime(Globals.Instance.m_eventType,
                    Globals.Instance.nUIStayStartTime);
            }
            Globals.Instance.m_eventType = UIDefine.UIEventType.None;
            base.OnUIBack();
        }
    }

    /// <summary>
    /// Binds the shared TemplateHeroBuyUI template and the row callback, then sizes the grid to the
    /// current equipTabIndexList count. Later list changes need RepositionEquip or DeleteItem to
    /// reach the grid.
    /// </summary>
    private void InitEquip()
    {
        if (!initEquip)
        {
            GameObject TemplateHeroBuyUIObj = TemplateHeroBuyUI.GetTemplateGo();
            equipSection.m_SectionCustomGrid.SetTemplate(TemplateHeroBuyUIObj, 2, 270, 300, 0, 0);
            equipSection.m_SectionCustomGrid.onRefreshItem = this.RefreshEquipItem;
            equipSection.m_SectionCustomGrid.Init(equipTabIndexList.Count);
            initEquip = true;
        }
    }

    private void RefreshEquipItem(GameObject go, int idx)
    {
        // The grid can ask for rows beyond the list; those rows are left untouched.
        if (idx >= equipTabIndexList.Count)
            return;
        var info = equipTabIndexList[idx];
        if (info == null)
            return;

        ActivityMgr.ActivityData seasonActivityData = Globals.Instance.m_ActivityMgr.mActivityClasses.GetActiveActivityByServerType((int)ActivityMgr.ActivityType.ExchangeShopActivity);
        TemplateHeroBuyUI t = go.GetComponent<TemplateHeroBuyUI>();
        t.SetGoodsType(EGoodsType.Equip);
        // The row index is stored so that DeleteItem can map the row back to its entry in
        // equipTabIndexList.
        t.dataIdx = idx;
        t.Assign(info);

        IShopItemInfo item = info.Assign<ShopItemInfo>() as IShopItemInfo;
        t.SetEquipInfo(item);
    }

    /// <summary>
    /// Orders panel depths relative to the layout: the Back panel at 150 plus the open layout
    /// count, the content one above m_nDepth, and the title and mask two above it. The mask starts
    /// hidden.
    /// </summary>
    public override void ReInit()
    {
        UIPanel backBtn = MGUtility.GetCompt<UIPanel>(base.gameObject, "BackBtnPanel");
        if (backBtn != null)
        {
            backBtn.depth = 150 + Singleton<UIManager>.Instance.m_nLayoutCount;
        }

        UIPanel contentPanel = MGUtility.GetCompt<UIPanel>(gameObject, LayoutShopUI.Content_PATH);
        if (contentPanel != null)
        {
            contentPanel.depth = this.m_nDepth + 1;
        }
        this.m_ShopTitleWidget.depth = this.m_nDepth + 2;
        UIPanel maskPanel = MGUtility.GetCompt<UIPanel>(this.gameObject, "MaskPanel");
        if (maskPanel != null)
        {
            maskPanel.depth = this.m_nDepth + 2;
        }
        this.textureMask.enabled = false;
    }

    public void DeleteItem(GameObject go)
    {
        TemplateHeroBuyUI script = go.GetComponent<TemplateHeroBuyUI>();
        if (script == null)
            return;
        int idx = script.dataIdx;
        if (script.goodsType == EGoodsType.Equip)
        {
            // Equip rows are removed from both the list and the grid by the same index, so the two
            // stay aligned.
            this.equipTabIndexList.RemoveAt(idx);
            this.equipSection.m_SectionCustomGrid.DeleteItem(idx);

        }
        else
        {
            // DestroyImmediate takes the object out of the hierarchy now, so the childCount check
            // in ClearShopGrid already sees it gone; Destroy would wait until the end of the
            // frame.
            GameObject.DestroyImmediate(go);
        }
        ClearShopGrid();
    }

    /// <summary>
    /// Only updates each section's empty label and repositions the non-equip grids. The equip
    /// section judges emptiness by its list count, the others by the number of grid children.
    /// </summary>
    public void ClearShopGrid()
    {
        for (int i = 0; i < this.TabSectionMap.Values.Count; ++i)
        {
            TemplateShopSection shopSection = this.TabSectionMap.Values.ElementAt(i);

            if (shopSection.goodsType == EGoodsType.Equip)
            {
                shopSection.ShowLabel(this.equipTabIndexList.Count <= 0);
            }
            else
            {
                if (shopSection.m_SectionGrid.transform.childCount == 0)
                    shopSection.ShowLabel(true);
                else
                    shopSection.ShowLabel(false);
                shopSection.m_SectionGrid.Reposition();
            }
        }
    }
    private bool isOutLine(float value)
    {
        // Example: with lineposition 100, a value of 90 returns true and 89.9 returns false.
        if (value >= this.lineposition - 10)
            return true;
        return false;
    }
}

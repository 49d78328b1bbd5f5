/*
 * Builds the shop's goods lists from static config tables and filters them by what the player
 * already owns in Globals. It also refreshes the shop UI when resource-change or card-bag-purchase
 * events arrive. Every property getter rebuilds its list on each read, except ShopTabNameDatas,
 * which sorts the tab config once and caches it. GetTabIndex and the obsolete ShopTab2ItemsMap
 * both gather a tab's goods by matching Group, then put styled entries before unstyled ones.
 * RegistEvent attaches OnResourceChanged to two events, and UnReigstEvent detaches it from the
 * same two.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using TCG;
using DG.Tweening;
using System.Linq;
using UniRx;
public class ShopMgr
{
    /// <summary>
    /// 当前已买卡包张数
    /// </summary>
    public Dictionary<int, int> cardBagCurBuyCount = new Dictionary<int, int>();
    /// <summary>
    /// 当前已买入门费
    /// </summary>
    public List<int> buyedDepositList = new List<int>();

    /// <summary>
    /// key：左侧Tab；value：item是TCG.ShopHeroInfo、TCG.ShopCardInfo、TCG.ShopItemInfo之中一种
    /// </summary>
    public Dictionary<TCG.ShopTabNameInfo, UniRx.ReactiveCollection<ITabIndex>> _reactShopTab2ItemsMapList = new Dictionary<TCG.ShopTabNameInfo, UniRx.ReactiveCollection<ITabIndex>>();
    /// <summary>
    /// These factory methods return new empty shop entries behind interfaces; the card variant
    /// returns a ShopCardBagInfo.
    /// </summary>
    public IShopHeroInfo CreateShopHero()
    {
        return new ShopHeroInfo();
    }
    public IShopItemInfo CreateShopItem()
    {
        return new ShopItemInfo();
    }
    public IShopCardInfo CreateShopCard()
    {
        return new ShopCardBagInfo();
    }
    #region GET方法
    /// <summary>
    /// 英雄数量
    /// </summary>
    public List<ShopHeroInfo> ShopHeroDatas
    {
        get
        {
            // The result holds two groups in this order. First come heroes from the hero table
            // that are not owned, are not ID 100 and are not in the shop hero list; they are added
            // as non-buyable entries in Group 2. Then come shop-listed heroes that are not owned,
            // again excluding ID 100.
            List<HeroInfo> herolist = StaticData.GetDataList<HeroInfo>(StaticData.DataType.DT_HeroInfo);
            List<ShopHeroInfo> heroShopInfos = new List<ShopHeroInfo>(StaticData.ms_shopherolistDic.Values);
            List<ShopHeroInfo> ShopHeros = new List<ShopHeroInfo>();
            // 将已购买英雄配置表中删除，免得出现两份
            List<HeroInfo> purchasedShopInfo = herolist.FindAll(m =>
              {
                  return (!Globals.Instance.m_favorInfo.AllHeroId.Contains(m.nID)) &&
                      (m.nID != 100) &&
                      (!heroShopInfos.Exists(heroInfo => { return heroInfo.ID == m.nID; }));
              });
            purchasedShopInfo.ForEach(info =>
            {
                ShopHeroInfo shopHero = new ShopHeroInfo();
                shopHero.ID = info.nID;
                // Tabs select goods by equal Group, so these non-buyable heroes appear under the
                // tab whose Group is 2.
                shopHero.Group = 2;
                shopHero.heroBuyable = false;
                ShopHeros.Add(shopHero);
            });
            List<ShopHeroInfo> canbuyHeroInfos = heroShopInfos.FindAll(info =>
                {
                    return (!Globals.Instance.m_favorInfo.AllHeroId.Contains(info.ID)) && (info.ID != 100);
                });
            ShopHeros.AddRange(canbuyHeroInfos);
            return ShopHeros;
        }
    }
    /// <summary>
    /// 卡包数量
    /// </summary>
    public List<ShopCardInfo> ShopCardDatas
    {
        get
        {
            List<ShopCardInfo> shopcardlist = new List<ShopCardInfo>(StaticData.ms_shopcardbagDic.Values);
            // Card bags whose ID is in the player's owned card bag collection are dropped. Unlike
            // GetTabIndex, this does not check the Unlock prerequisite.
            shopcardlist = shopcardlist.FindAll(info => { return !Globals.Instance.m_havecardbag.Contains(info.ID); });
            return shopcardlist;
        }
    }

    public List<ShopItemInfo> ShopItemDatas
    {
        get
        {
            List<ShopItemInfo> shopitemlist = new List<ShopItemInfo>(StaticData.ms_shopitemDic.Values);
            // An item stays listed only while the player holds none of it and it is not flagged
            // hidden.
            shopitemlist = shopitemlist.FindAll(info => { return Globals.Instance.m_Items.getItemNum(info.ID) == 0 && !info.bIsHide; });

            return shopitemlist;
        }
    }



    public List<ShopStageUnlock> ShopStageUnlock
    {
        get
        {
            // Reads OwnedStagePackage from the global shop manager instance rather than from this
            // object, so any ShopMgr instance filters by the global one's list.
            List<ShopStageUnlock> notBought = StaticData.ms_shopStageUnlock.FindAll(unlock => !Globals.Instance.m_ShopMgr.OwnedStagePackage.Exists(id => id == unlock.ID));
            return notBought;
        }
    }

    public List<ShopTabNameInfo> ShopTabNameDatas
    {
        get
        {
            // The sorted copy is built only once, so later changes to the tab config table are not
            // picked up.
            if (sortedTabInfoList == null)
            {
                sortedTabInfoList = new List<ShopTabNameInfo>(StaticData.ms_shopTabName);
                // Sorts by ascending Order; for example, Orders 3, 1, 2 become 1, 2, 3.
                sortedTabInfoList.Sort((info, nameInfo) =>
                {
                    if (info.Order < nameInfo.Order)
                        return -1;
                    if (info.Order > nameInfo.Order)
                        return 1;
                    return 0;
                });
            }
            return this.sortedTabInfoList;
        }

    }

    private List<ShopTabNameInfo> sortedTabInfoList;
    #region Tab方法
    /// <summary>
    /// key：左侧Tab；value：该Tab下的商品，以Tab为单位进行分割
    /// </summary>
    [Obsolete]
    public Dictionary<ShopTabNameInfo, List<ITabIndex>> ShopTab2ItemsMap
    {
        get
        {
            // Every read rebuilds the whole map and queries all four goods lists again for each
            // tab.
            Dictionary<ShopTabNameInfo, List<ITabIndex>> map = new Dictionary<ShopTabNameInfo, List<ITabIndex>>();
            this.ShopTabNameDatas.ForEach(info =>
            {
                if (!map.ContainsKey(info))
                {
                    map[info] = new List<ITabIndex>();
                }
                List<ShopHeroInfo> heroInfoList = this.ShopHeroDatas.FindAll(child => { return info.Group == child.Group; });
                map[info].AddRange(heroInfoList.ToArray());

                List<ShopCardInfo> cardInfoList = this.ShopCardDatas.FindAll(child => { return info.Group == child.Group; });
                map[info].AddRange(cardInfoList.ToArray());

                List<ShopItemInfo> itemInfoList = this.ShopItemDatas.FindAll(child => { return info.Group == child.Group; });
                map[info].AddRange(itemInfoList.ToArray());

                List<ShopStageUnlock> stageUnlockList = this.ShopStageUnlock.FindAll((unlock) => { return info.Group == unlock.Group; });
                map[info].AddRange(stageUnlockList.ToArray());

                List<ITabIndex> oldOrder = new List<ITabIndex>(map[info]);
                // 根据是否占据整行进行排序
                map[info].Sort((A, tabIndex) =>
                {
                    // Entries implementing IUIStyle come before plain ones, and whole-line styles
                    // come before other styles. Two plain entries fall back to their positions in
                    // oldOrder. Two styled entries with the same whole-line flag compare as equal
                    // here, whereas GetTabIndex gives them a snapshot tie-break.
                    IUIStyle style1 = A as IUIStyle;
                    IUIStyle style2 = tabIndex as IUIStyle;
                    if (style1 == null && style2 == null)
                    {
                        int aIndex = oldOrder.IndexOf(A);
                        int tabIndexIndex = oldOrder.IndexOf(tabIndex);
                        if (aIndex == tabIndexIndex)
                            return 0;
                        return aIndex < tabIndexIndex ? -1 : 1;
                    }
                    if (style1 != null && style2 != null)
                    {
                        if ((style1.IsStandWholeLine && style2.IsStandWholeLine) || (!style1.IsStandWholeLine && !style2.IsStandWholeLine))
                        {
                            return 0;
                        }
                        return style1.IsStandWholeLine ? -1 : 1;
                    }

                    if (style1 != null)
                        return -1;
                    return 1;
                });
            });
            return map;
        }

    }

    /// <summary>
    /// Collects one tab's goods from the card bag table, the item table and the not-owned stage
    /// unlocks, all matched by the tab's Group; heroes are not included.
    /// </summary>
    public List<ITabIndex> GetTabIndex(TCG.ShopTabNameInfo info)
    {
        List<ITabIndex> tabIndexList = new List<ITabIndex>();

        foreach (var keyValue in StaticData.ms_shopcardbagDic)
        {
            if (keyValue.Value != null && keyValue.Value.Group == info.Group)
            {
                if (Globals.Instance.m_havecardbag.Contains(keyValue.Value.ID))
                {
                    continue;
                }

                // A card bag with a nonzero Unlock is shown only once the player owns the card bag
                // with that ID; an Unlock of 0 means there is no prerequisite.
                if (keyValue.Value.Unlock != 0 && !Globals.Instance.m_havecardbag.Contains(keyValue.Value.Unlock))
                {
                    continue;
                }
                tabIndexList.Add(keyValue.Value);
            }
        }
        foreach (var keyValue in StaticData.ms_shopitemDic)
        {
            if (keyValue.Value != null && keyValue.Value.Group == info.Group)
            {
                if (keyValue.Value.bIsHide)
                {
                    continue;
                }

                // Items the player holds any of are left out, so each item is offered only while
                // its count is zero.
                if (Globals.Instance.m_Items.getItemNum(keyValue.Value.ID) != 0)
                {
                    continue;
                }

                tabIndexList.Add(keyValue.Value);
            }
        }

        // Stage unlocks are appended after the card bags and items, before sorting.
        List<ShopStageUnlock> stageUnlockList = this.ShopStageUnlock.FindAll((unlock) => { return info.Group == unlock.Group; });
        tabIndexList.AddRange(stageUnlockList.ToArray());

        // 根据是否占据整行进行排序
        List<ITabIndex> oldOrder = new List<ITabIndex>(tabIndexList);
        // Worked example: [plain A, styled whole-line B, styled C, plain D] sorts to [B, C, A, D].
        // Styled entries come before plain ones, whole-line before not, and entries of the same
        // kind keep their snapshot order.
        tabIndexList.Sort((A, tabIndex) =>
        {
            IUIStyle style1 = A as IUIStyle;
            IUIStyle style2 = tabIndex as IUIStyle;
            if (style1 == null && style2 == null)
            {
                // The tie-break reads positions from a snapshot taken before sorting, so the
                // original order survives.
                int aIndex = oldOrder.IndexOf(A);
                int tabIndexIndex = oldOrder.IndexOf(tabIndex);
                if (aIndex == tabIndexIndex)
                    return 0;
                return aIndex < tabIndexIndex ? -1 : 1;
            }
            if (style1 != null && style2 != null)
            {
                if ((style1.IsStandWholeLine && style2.IsStandWholeLine) || (!style1.IsStandWholeLine && !style2.IsStandWholeLine))
                {
                    int aIndex = oldOrder.IndexOf(A);
                    int tabIndexIndex = oldOrder.IndexOf(tabIndex);
                    if (aIndex == tabIndexIndex)
                        return 0;
                    return aIndex < tabIndexIndex ? -1 : 1;
                }
                return style1.IsStandWholeLine ? -1 : 1;
            }

            if (style1 != null)
                return -1;
            return 1;
        });
        return tabIndexList;
    }


    #endregion Tab方法

    #endregion GET方法
    /// <summary>
    /// 资源数据改变收到协议后执行该方法
    /// </summary>
    /// <param name="args"></param>
    void OnResourceChanged(object[] args)
    {

        // The shop list refresh event fires on every call, before the arguments are checked.
        EventManager.SendEvent(GameEvent.EventType.UI_UPDATE_SHOP_LIST);
        if (args != null && args != null && args.Length > 0)
        {
            // The card-bag-open popup, tagged as coming from the shop, is queued only when the
            // first argument's string form is BuyCardBag.
            if (args[0].ToString() == "BuyCardBag")
                Singleton<UIManager>.Instance.AddPopupWindowData(UIDefine.POPUPWINDOW_TYPE.CARD_BAG_OPEN, new object[] { TemplateCardBagOpen.TYPE.FROM_SHOP });
        }

    }
    public void RegistEvent()
    {
        // Resource changes and card bag purchases both go to the same handler.
        EventManager.RegisterEvent(GameEvent.EventType.UI_CHAR_INFO_CHANGED, new Action<object[]>(OnResourceChanged));
        EventManager.RegisterEvent(GameEvent.EventType.UI_Buy_Card_Bag, new Action<object[]>(OnResourceChanged));
    }

    public void UnReigstEvent()
    {
        EventManager.UnRegisterEvent(GameEvent.EventType.UI_CHAR_INFO_CHANGED, new Action<object[]>(OnResourceChanged));
        EventManager.UnRegisterEvent(GameEvent.EventType.UI_Buy_Card_Bag, new Action<object[]>(OnResourceChanged));
    }
    /// <summary>
    /// Holds the IDs of stage packages the player owns. The reference is readonly, but its contents
    /// can still change, and ShopStageUnlock filters against the global instance's list.
    /// </summary>
    public readonly List<int> OwnedStagePackage = new List<int>();
}

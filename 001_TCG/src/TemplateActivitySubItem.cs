/*
 * Builds and drives one row of the activity list: a prefab instance that shows an activity's
 * description, progress text, action button and reward cells, and reacts to clicks. Create
 * instantiates the row and stores the activity and its class type. OnSafeStart later reads both to
 * pick button text, enabled state and progress text per type, fill the rewards grid and wire the
 * button. A click either claims a reward, buys a limited-shop entry or jumps to another UI layout.
 * Each server reply broadcasts UI_REFRESH_ITEM, which every live row receives through RefreshUI
 * until OnSafeDestroy unregisters it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[BindInterface(typeof(ITemplateActivitySubItem))]
public class TemplateActivitySubItem : TemplateBase
{ 
    /// <summary>
    /// Child paths relative to this row's transform. Each widget property and each RespondData
    /// wrapper passes one of them to a lookup, so renaming a child in the prefab means changing the
    /// matching path here.
    /// </summary>
    private const string m_BGTexture_PATH = "BGTexture";
    private const string m_Rewards_PATH = "Rewards";
    private const string m_ProgressLabel_PATH = "ProgressLabel";
    private const string m_GetRewards_PATH = "Get";
    private const string m_GetRewardLab_PATH = "Get/Label";
    private const string m_Description_PATH = "Description";
    private const string m_ExchangeTypeUI_PATH = "ExchangeTypeUI";
    private const string m_itemLeftNum_PATH = "ExchangeTypeUI/ItemLeft/Label";
    private const string m_needCoinNum_PATH = "ExchangeTypeUI/Currency/Label";
    private const string m_currencyIcon_PATH = "ExchangeTypeUI/Currency/CurrencyIcon";  
    /// <summary>
    /// Resource paths loaded through GameDataManager: the row prefab itself, the item reward cell,
    /// the card cell, the system-icon cell and the hero cell.
    /// </summary>
    private const string PrefabPath = "Prefab/UI/TemplateUI/Activity/TemplateActivitySubItem";
    private const string TemplatePVEReward2 = "Prefab/UI/TemplateUI/MailUI/TemplateMailRewardUI";
    private const string TemplateBaseArrayCard = "Prefab/UI/TemplateUI/TypeCardUI/TemplateBaseArrayCard"; 
    private const string ActivityUIIconPath = "Prefab/UI/TemplateUI/Activity/ActivityUIIcon";
    private const string HeroIconPath = "Prefab/UI/TemplateUI/Activity/TemplateHeroUI";

    /// <summary>
    /// Maps a property name such as "m_Rewards" to a weak reference to the object found for it, so
    /// repeated property reads skip the transform search.
    /// </summary>
    private Dictionary<string, WeakReference> _componentCache = new Dictionary<string, WeakReference>();
    public virtual Dictionary<string, WeakReference> componentCache
    {
        get
        {
            return _componentCache;
        }
    }
    /// <summary>
    /// Each widget property below resolves its child through searchComponent, keyed by the
    /// property's own name. The first read searches the hierarchy, and later reads return the
    /// cached object.
    /// </summary>
    public virtual UISprite m_BGTexture
    {
        get
        {
            return this.searchComponent<UISprite>("m_BGTexture", m_BGTexture_PATH);
        }
    }
    public virtual UIGrid m_Rewards
    {
        get
        {
            return this.searchComponent<UIGrid>("m_Rewards", m_Rewards_PATH);
        }
    }
    public virtual UILabel m_ProgressLabel
    {
        get
        {
            return this.searchComponent<UILabel>("m_ProgressLabel", m_ProgressLabel_PATH);
        }
    }
    public virtual UIButton m_GetRewards
    {
        get
        {
            return this.searchComponent<UIButton>("m_GetRewards", m_GetRewards_PATH);
        }
    }
    public virtual UILabel m_GetRewardLab
    {
        get
        {
            return this.searchComponent<UILabel>("m_GetRewardLab", m_GetRewardLab_PATH);
        }
    }
    public virtual UILabel m_Description
    {
        get
        {
            return this.searchComponent<UILabel>("m_Description", m_Description_PATH);
        }
    }
    /// <summary>
    /// Returns the child GameObject itself rather than a component, so it uses the non-generic
    /// lookup.
    /// </summary>
    public virtual GameObject m_ExchangeTypeUI
    {
        get
        {
            return this.searchComponent("m_ExchangeTypeUI", m_ExchangeTypeUI_PATH);
        }
    }
    public virtual UILabel m_itemLeftNum
    {
        get
        {
            return this.searchComponent<UILabel>("m_itemLeftNum", m_itemLeftNum_PATH);
        }
    }
    public virtual UILabel m_needCoinNum
    {
        get
        {
            return this.searchComponent<UILabel>("m_needCoinNum", m_needCoinNum_PATH);
        }
    }
    public virtual UISprite m_currencyIcon
    {
        get
        {
            return this.searchComponent<UISprite>("m_currencyIcon", m_currencyIcon_PATH);
        }
    }
    
    
    /// <summary>
    /// Searches only when the name has no cache entry or the entry's target is a null reference.
    /// object.Equals(null, x) compares references, so Unity's overloaded null test is not applied
    /// here. On a miss it finds the child by path, takes its T component and stores a new weak
    /// reference under the name, replacing any stale one. The path must exist under this transform,
    /// because FindChild's result is dereferenced directly.
    /// </summary>
    private T searchComponent<T>(string name, string path)
        where T : UnityEngine.Component
    {
        UnityEngine.Object findComponent = null;
        WeakReference componentRef;
        this.componentCache.TryGetValue(name, out componentRef);
        if (object.Equals(null, componentRef) || object.Equals(null, componentRef.Target))
        {
            findComponent = this.transform.FindChild(path).GetComponent<T>();
            componentRef = new WeakReference(findComponent);
            this.componentCache[name] = componentRef;
        }
        else
        {
            findComponent = (T)(componentRef.Target);
        }
        return (T)((object)findComponent);
    }
    /// <summary>
    /// Uses the same caching scheme as the generic overload, but stores and returns the child's
    /// GameObject.
    /// </summary>
    private GameObject searchComponent(string name, string path)
    {
        UnityEngine.Object findComponent = null;
        WeakReference componentRef;
        this.componentCache.TryGetValue(name, out componentRef);
        if (object.Equals(null, componentRef) || object.Equals(null, componentRef.Target))
        {
            findComponent = this.transform.FindChild(path).gameObject;
            componentRef = new WeakReference(findComponent);
            this.componentCache[name] = componentRef;
        }
        else
        {
            findComponent = (GameObject)(componentRef.Target);
        }
        return (GameObject)((object)findComponent);
    }
    
    
    /// <summary>
    /// These thin wrappers forward the matching child path to the base RespondData, typed for that
    /// widget, so a data module field can be tied to a responder for one child.
    /// </summary>
    private void RespondData_BGTexture(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UISprite> responder)
    {
        this.RespondData<UISprite>(m_BGTexture_PATH, interestDataMdl, interestDataField, responder);
    }
    private void RespondData_Rewards(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UIGrid> responder)
    {
        this.RespondData<UIGrid>(m_Rewards_PATH, interestDataMdl, interestDataField, responder);
    }
    private void RespondData_ProgressLabel(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UILabel> responder)
    {
        this.RespondData<UILabel>(m_ProgressLabel_PATH, interestDataMdl, interestDataField, responder);
    }
    private void RespondData_GetRewards(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UIButton> responder)
    {
        this.RespondData<UIButton>(m_GetRewards_PATH, interestDataMdl, interestDataField, responder);
    }
    private void RespondData_GetRewardLab(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UILabel> responder)
    {
        this.RespondData<UILabel>(m_GetRewardLab_PATH, interestDataMdl, interestDataField, responder);
    }
    private void RespondData_Description(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UILabel> responder)
    {
        this.RespondData<UILabel>(m_Description_PATH, interestDataMdl, interestDataField, responder);
    }
    private void RespondData_itemLeftNum(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UILabel> responder)
    {
        this.RespondData<UILabel>(m_itemLeftNum_PATH, interestDataMdl, interestDataField, responder);
    }
    private void RespondData_needCoinNum(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UILabel> responder)
    {
        this.RespondData<UILabel>(m_needCoinNum_PATH, interestDataMdl, interestDataField, responder);
    }
    private void RespondData_currencyIcon(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UISprite> responder)
    {
        this.RespondData<UISprite>(m_currencyIcon_PATH, interestDataMdl, interestDataField, responder);
    }

    /// <summary>
    /// Passes the template UI depth to the base constructor.
    /// </summary>
    public TemplateActivitySubItem() : base(UIDefine.UI_DEPTH.TEMPLATE)
    { 

    }

    /// <summary>
    /// Activity data and class type are set by Create and read by OnSafeStart, the click handler
    /// and RefreshUI.
    /// </summary>
    private ActivityMgr.ActivityData activity;
    private ActivityClassInfo.ActivityClassType UIType;
    /// <summary>
    /// The enclosing grid is found at start and repositioned after this row deletes itself.
    /// </summary>
    UIGrid m_parentGrid;
    private Action OnBtnBehaviour;
    /// <summary>
    /// Loads and instantiates the row prefab and names the instance after the activity ID, so ID 12
    /// gives "TemplateActivitySubItem12". It reuses the prefab's component or adds one, then stores
    /// the activity and type on it. The object is not parented here, and OnSafeStart later reads
    /// the two stored fields.
    /// </summary>
    public static TemplateActivitySubItem Create(ActivityMgr.ActivityData activity, ActivityClassInfo.ActivityClassType ClassType)
    {
        GameObject prefab = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(PrefabPath);
        GameObject obj = GameObject.Instantiate(prefab) as GameObject;
        obj.name = "TemplateActivitySubItem" + activity.Activity.ID;
        TemplateActivitySubItem templateActivitySubItem = obj.GetComponent<TemplateActivitySubItem>() ?? obj.AddComponent<TemplateActivitySubItem>();
        templateActivitySubItem.activity = activity;
        templateActivitySubItem.UIType = ClassType;
        return templateActivitySubItem;
    }

    /// <summary>
    /// Runs the whole setup in order: event registration, description, per-type button state, click
    /// wiring, then reward cells. The registration here is paired with the unregister in
    /// OnSafeDestroy.
    /// </summary>
    protected override void OnSafeStart()
    {
        // Listens for the refresh broadcast that every claim or purchase reply sends, so this row
        // can update its shop counters.
        EventManager.RegisterEvent(GameEvent.EventType.UI_REFRESH_ITEM, RefreshUI, false);
        m_Description.text = activity.Activity.Description;
        // Searches from this object upward, so the click handler can relayout the list after
        // removing this row.
        m_parentGrid = NGUITools.FindInParents<UIGrid>(gameObject);

        // Picks button text and enabled state per class type; types not listed keep the prefab's
        // defaults. Most progress types enable the button once Num reaches MaxNum and show
        // "Num/MaxNum", for example 3/5, through a type-specific message format.
        switch (UIType)
        {
            case ActivityClassInfo.ActivityClassType.Recharge:
                m_GetRewardLab.text = MessageManager.Instance.GetMessageInfo(2103);
                // The row is claimable once Num reaches MaxNum. The progress label shows the
                // remaining amount MaxNum - Num, so Num 30 with MaxNum 100 gives 70, and the label
                // is hidden once the row is claimable.
                if(activity.Num >= activity.MaxNum)
                {
                    m_GetRewards.isEnabled = true;
                    m_ProgressLabel.gameObject.SetActive(false);
                    m_ProgressLabel.text = string.Format(MessageManager.Instance.GetMessageInfo(2105), activity.MaxNum - activity.Num);
                }
                else
                {
                    m_GetRewards.isEnabled = false;
                    m_ProgressLabel.gameObject.SetActive(true);
                    m_ProgressLabel.text = string.Format(MessageManager.Instance.GetMessageInfo(2105), activity.MaxNum - activity.Num);
                } 
                break;
            case ActivityClassInfo.ActivityClassType.Discount:
                m_GetRewardLab.text = MessageManager.Instance.GetMessageInfo(2102); 
                break;
            case ActivityClassInfo.ActivityClassType.Arena:
                m_GetRewardLab.text = MessageManager.Instance.GetMessageInfo(2102);  
                break;
            case ActivityClassInfo.ActivityClassType.Double: 
                // A row with a jump target keeps its button as a shortcut; without one the button
                // is hidden.
                if (!string.IsNullOrEmpty(activity.Activity.Jump2UI))
                {
                    m_GetRewardLab.text = MessageManager.Instance.GetMessageInfo(2102); 
                }
                else
                {
                    m_GetRewards.gameObject.SetActive(false);
                }
                break;
            case ActivityClassInfo.ActivityClassType.VsBattle :
                m_GetRewards.isEnabled = activity.Num >= activity.MaxNum;
                m_GetRewardLab.text = MessageManager.Instance.GetMessageInfo(2103);
                m_ProgressLabel.text = string.Format(MessageManager.Instance.GetMessageInfo(2108), activity.Num + "/" + activity.MaxNum);
                break;
            case ActivityClassInfo.ActivityClassType.ItemExchange:
                {
                    // Looks up the limited-shop entry tied to this activity. The button is enabled
                    // only when the owned currency covers the cost and purchases remain, so owning
                    // 50 against a cost of 80 disables it.
                    LimitShopItemInfo Iteminfo = StaticData.ms_limitShopItemConfig.Find(_item => _item.ActivityID == activity.Activity.ID);
                    m_GetRewards.isEnabled = getCurrency(Iteminfo.UseItemID) >= Iteminfo.UseItemNum && (activity.LimitShopBuyCountLeft > 0);
                    m_GetRewardLab.text = MessageManager.Instance.GetMessageInfo(2107);
                    break; 
                }
            case ActivityClassInfo.ActivityClassType.DealDamage : 
                m_GetRewardLab.text = MessageManager.Instance.GetMessageInfo(2103);
                m_GetRewards.isEnabled = (activity.Num >= activity.MaxNum);
                m_ProgressLabel.text = string.Format(MessageManager.Instance.GetMessageInfo(2109), activity.Num + "/" + activity.MaxNum);
                break;
            case ActivityClassInfo.ActivityClassType.SummonMinion :
                m_GetRewardLab.text = MessageManager.Instance.GetMessageInfo(2103);
                m_GetRewards.isEnabled = (activity.Num >= activity.MaxNum);
                m_ProgressLabel.text = string.Format(MessageManager.Instance.GetMessageInfo(2110), activity.Num + "/" + activity.MaxNum);
                break;
            case ActivityClassInfo.ActivityClassType.StairReward:
                m_GetRewardLab.text = MessageManager.Instance.GetMessageInfo(2102);
                break;
            case ActivityClassInfo.ActivityClassType.Login:
                m_GetRewardLab.text = MessageManager.Instance.GetMessageInfo(2103);
				break;
            case ActivityClassInfo.ActivityClassType.DrawCards:
                m_GetRewards.isEnabled = (activity.Num >= activity.MaxNum); 
				m_GetRewardLab.text = MessageManager.Instance.GetMessageInfo(2103); 
				m_ProgressLabel.text = string.Format(MessageManager.Instance.GetMessageInfo(2112),activity.Num + "/" + activity.MaxNum);
                break;
            case ActivityClassInfo.ActivityClassType.PVEProgress:
                // The button is enabled only when Num equals MaxNum exactly. Num and MaxNum are
                // keys into ms_dicEnterInfo, and an absent key throws from the indexer.
                m_GetRewards.isEnabled = (activity.Num == activity.MaxNum);
                m_GetRewardLab.text = MessageManager.Instance.GetMessageInfo(2103);
                BattleEnterInfo battleCur = null, battleMax = StaticData.ms_dicEnterInfo[activity.MaxNum];
                // Num 0 means no stage yet, so a fixed start text is shown instead of a lookup.
                if (activity.Num == 0)
                {
                    m_ProgressLabel.text = string.Format(MessageManager.Instance.GetMessageInfo(2113), "0-3 / " + battleMax.nChapter + "-" + battleMax.nMapArea);
                }
                else
                {
                    battleCur = StaticData.ms_dicEnterInfo[activity.Num]; 
                    // Chapters are shown one lower than stored, so nChapter 3 with nMapArea 5 is
                    // written as "2-5".
                    m_ProgressLabel.text = string.Format(MessageManager.Instance.GetMessageInfo(2113), (battleCur.nChapter-1) + "-" + battleCur.nMapArea + " / " + (battleMax.nChapter - 1) + "-" + battleMax.nMapArea);
                }
                break;
            case ActivityClassInfo.ActivityClassType.ArenaWinStreak:
                m_GetRewards.isEnabled = (activity.Num >= activity.MaxNum);
                m_GetRewardLab.text = MessageManager.Instance.GetMessageInfo(2103);
                m_ProgressLabel.text = string.Format(MessageManager.Instance.GetMessageInfo(2104), activity.Num + "/" + activity.MaxNum);
                break;
            case ActivityClassInfo.ActivityClassType.DrawCardsCount:
                m_GetRewards.isEnabled = (activity.Num >= activity.MaxNum);
                m_GetRewardLab.text = MessageManager.Instance.GetMessageInfo(2103);
                m_ProgressLabel.text = string.Format(MessageManager.Instance.GetMessageInfo(2111), activity.Num + "/" + activity.MaxNum);
                break;
            case ActivityClassInfo.ActivityClassType.UnlockHero:
                // As with PVEProgress, the button needs an exact match of Num and MaxNum rather
                // than Num reaching it.
                m_GetRewards.isEnabled = (activity.Num == activity.MaxNum);
                m_GetRewardLab.text = MessageManager.Instance.GetMessageInfo(2103);
                break;
            case ActivityClassInfo.ActivityClassType.ArenaDiscount:
                m_GetRewardLab.text = MessageManager.Instance.GetMessageInfo(2102);
                break;
            case ActivityClassInfo.ActivityClassType.ArenaFree:
                m_GetRewardLab.text = MessageManager.Instance.GetMessageInfo(2102);
                break;
            case ActivityClassInfo.ActivityClassType.StairRank:
                Debug.Log("______ " + activity.Num);
                Debug.Log(activity.MaxNum);
                // Unlike the other types, the button is enabled while Num is at most MaxNum, so
                // Num 4 with MaxNum 10 enables it.
                m_GetRewards.isEnabled = (activity.Num <= activity.MaxNum);
                m_GetRewardLab.text = MessageManager.Instance.GetMessageInfo(2103);
                break;
            case ActivityClassInfo.ActivityClassType.TimeLimitCardbag:
                // Follows the same rule as Double: a jump target keeps the button, and no target
                // hides it.
                if (!string.IsNullOrEmpty(activity.Activity.Jump2UI))
                {
                    m_GetRewardLab.text = MessageManager.Instance.GetMessageInfo(2102);
                }
                else
                {
                    m_GetRewards.gameObject.SetActive(false);
                }
                break;
        }

        // Wires the single button. The branch taken depends on UIType and the activity's reward
        // flags at click time.
        RespondButtonClick(m_GetRewards.gameObject, (go) => {
            // && binds tighter than ||, so StairRank always takes the claim path. The listed
            // progress types take it only when HasReward is true and HasReward2Get holds true.
            // HasReward is checked first, so HasReward2Get.Value is read only in that case.
            if (UIType == ActivityClassInfo.ActivityClassType.StairRank || ((activity.HasReward && activity.HasReward2Get.Value))
                && (UIType == ActivityClassInfo.ActivityClassType.Recharge || UIType == ActivityClassInfo.ActivityClassType.VsBattle
                || UIType == ActivityClassInfo.ActivityClassType.DealDamage || UIType == ActivityClassInfo.ActivityClassType.SummonMinion
                || UIType == ActivityClassInfo.ActivityClassType.DrawCards || UIType == ActivityClassInfo.ActivityClassType.DrawCardsCount
                || UIType == ActivityClassInfo.ActivityClassType.UnlockHero || UIType == ActivityClassInfo.ActivityClassType.PVEProgress
                || UIType == ActivityClassInfo.ActivityClassType.ArenaWinStreak))
            {
                // Claims the reward by activity ID. On success (err 0) it opens the reward popup
                // under the UI root with AllRewards, deletes this row at once and relayouts the
                // grid. DestroyImmediate comes first so Reposition no longer counts this row.
                Singleton<NetSender>.Instance.C2S_ACTIVITY_REWARD(activity.Activity.ID, (err) =>
                {
                    if (err == 0)
                    {
                        TemplateRewardUI reward = TemplateRewardUI.Create(MessageManager.Instance.GetMessageInfo(2101), true);
                        reward.Init(activity.AllRewards);
                        reward.transform.parent = Singleton<UIManager>.Instance.Root;
                        reward.transform.localScale = Vector3.one;
                        DestroyImmediate(gameObject);
                        m_parentGrid.Reposition();
                    }
                    // Sent whether or not the claim succeeded, so every registered row refreshes.
                    EventManager.SendEvent(GameEvent.EventType.UI_REFRESH_ITEM);
                });
            }
            else if (UIType == ActivityClassInfo.ActivityClassType.ItemExchange)
            {
                // A missing shop entry makes the click do nothing.
                LimitShopItemInfo _itemInfo = StaticData.ms_limitShopItemConfig.Find(_item => _item.ActivityID == activity.Activity.ID);

                if (_itemInfo == null)
                {
                    return;
                }

                // Buys the shop entry by its own ID, not the activity ID. The popup shows only
                // ItemID with ItemNum.
                Singleton<NetSender>.Instance.C2S_LIMIT_SHOP_BUY(_itemInfo.ID, (err) =>
                {
                    if (err == 0)
                    {
                        TemplateRewardUI reward = TemplateRewardUI.Create(MessageManager.Instance.GetMessageInfo(2101), true);
                        Dictionary<int, int> dictionary = new Dictionary<int, int>();
                        dictionary[_itemInfo.ItemID] = _itemInfo.ItemNum;
                        reward.Init(dictionary);
                        reward.transform.parent = Singleton<UIManager>.Instance.Root;
                        reward.transform.localScale = Vector3.one;

                        // The row stays while purchases remain. When none are left it is removed,
                        // and the grid is flagged to relayout on its next update instead of
                        // immediately.
                        if (activity.LimitShopBuyCountLeft <= 0)
                        {
                            DestroyImmediate(gameObject);
                            m_parentGrid.repositionNow = true;
                        }

                    }
                    EventManager.SendEvent(GameEvent.EventType.UI_REFRESH_ITEM);
                }
                );
            }
            else if (UIType == ActivityClassInfo.ActivityClassType.Login)
            {
                // Login claims without the reward-flag check of the first branch and is otherwise
                // handled the same.
                Singleton<NetSender>.Instance.C2S_ACTIVITY_REWARD(activity.Activity.ID, (err) =>
                {
                    if (err == 0)
                    {
                        TemplateRewardUI reward = TemplateRewardUI.Create(MessageManager.Instance.GetMessageInfo(2101), true);
                        reward.Init(activity.AllRewards);
                        reward.transform.parent = Singleton<UIManager>.Instance.Root;
                        reward.transform.localScale = Vector3.one;
                        DestroyImmediate(gameObject);
                        m_parentGrid.Reposition();
                    }
                    EventManager.SendEvent(GameEvent.EventType.UI_REFRESH_ITEM);
                });

            }
            else
            {
                // Any other type acts as a shortcut. Jump2UI must name a LAYOUT_TYPE member,
                // because Enum.Parse throws otherwise. The activity layout is destroyed before the
                // target layout is opened.
                if (!string.IsNullOrEmpty(activity.Activity.Jump2UI))
                {
                    UIDefine.LAYOUT_TYPE layoutJump = (UIDefine.LAYOUT_TYPE)System.Enum.Parse(typeof(UIDefine.LAYOUT_TYPE), activity.Activity.Jump2UI);
                    Singleton<UIManager>.Instance.DestroyUI(UIDefine.LAYOUT_TYPE.LayoutActivity);
                    Singleton<UIManager>.Instance.QuickEntrance(layoutJump);
                }
            }  
        });

		// Fills the rewards grid. The branch depends on the type and the reward flags, in the same
		// spirit as the click logic.
		if (UIType == ActivityClassInfo.ActivityClassType.VsBattle)
		{
			// A nonzero Var2 shows a single hero cell built from it instead of the reward list.
			if (activity.Activity.Var2 != 0)
			{
				TemplateHeroUI heroUI = TemplateHeroUI.Create(activity.Activity.Var2);
				heroUI.transform.parent = m_Rewards.gameObject.transform;
				m_Rewards.Reposition();
			}
			else
			{
				GameObject prefab = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(TemplatePVEReward2);
				List<ItemInfo> itemInfo = StaticData.GetDataList<ItemInfo>(StaticData.DataType.DT_Item_Config);
				// Only entries found in the item table get a cell here. Keys of zero or below are
				// skipped, and card IDs are not shown in this branch.
				foreach (var reward in activity.AllRewards)
				{
					if (reward.Key <= 0)
						continue;
					if (itemInfo.Exists(info => info.nID == reward.Key))
					{
						GameObject obj = GameObject.Instantiate(prefab) as GameObject;
						UIWidget wdg = obj.GetComponent<UIWidget>();
						wdg.depth = 6;
						TemplateRewardItem rewardObj = obj.GetComponent<TemplateRewardItem>();
						rewardObj.SetRewardAtt(new RewardItemData(reward.Key), true, reward.Value);
						rewardObj.transform.parent = m_Rewards.gameObject.transform;
						rewardObj.transform.localScale = Vector3.one;
					}
				}
				m_Rewards.Reposition();
			}
		}
        else if (UIType == ActivityClassInfo.ActivityClassType.ItemExchange)
        {
            GameObject prefab = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(TemplatePVEReward2);
            GameObject prefabCard = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(TemplateBaseArrayCard);
            List<ItemInfo> itemInfo = StaticData.GetDataList<ItemInfo>(StaticData.DataType.DT_Item_Config);
            List<CardInfo> cardInfo = StaticData.GetDataList<CardInfo>(StaticData.DataType.DT_CardInfo);
            
            // The single exchange reward is shown as an item cell if its ID is in the item table,
            // otherwise as a card cell if it is in the card table.
            LimitShopItemInfo _itemInfo = StaticData.ms_limitShopItemConfig.Find(_item => _item.ActivityID == activity.Activity.ID);

            if (_itemInfo != null)
            {
                if (itemInfo.Exists(info => info.nID == _itemInfo.ItemID))
                {
                    GameObject obj = GameObject.Instantiate(prefab) as GameObject;
                    UIWidget wdg = obj.GetComponent<UIWidget>();
                    wdg.depth = 6;
                    TemplateRewardItem rewardObj = obj.GetComponent<TemplateRewardItem>();
                    rewardObj.SetRewardAtt(new RewardItemData(_itemInfo.ItemID), true, _itemInfo.ItemNum);
                    m_Rewards.AddChild(rewardObj.transform);
                    rewardObj.transform.localScale = Vector3.one;
                }
                else if (cardInfo.Exists(info => info.nID == _itemInfo.ItemID))
                    {
                        GameObject itemObj = GameObject.Instantiate(prefabCard) as GameObject;
                        BaseArrayCard card = itemObj.GetComponent<BaseArrayCard>();
                        card.SetArrayCardData(_itemInfo.ItemID, 0);
                        m_Rewards.AddChild(card.transform);
                        card.transform.localScale = new Vector3(0.3f, 0.3f,0);
                        UIEventListener.Get(itemObj).onPress = ShowCardTip;
                    }
                }
                //库存标签添加
                m_ExchangeTypeUI.SetActive(true);
                // Shows purchases left and "owned/cost" for the paying currency, for example
                // "50/80". RefreshUI later rewrites both with the same formulas.
                m_itemLeftNum.text = string.Format(MessageManager.Instance.GetMessageInfo(2106), activity.LimitShopBuyCountLeft);
                m_needCoinNum.text = getCurrency(_itemInfo.UseItemID) + "/" + _itemInfo.UseItemNum;
                GameDefine.SpecialIconData iconData;
                // Called for its icon data. A price type of 1 or 2 selects that special icon type,
                // and any other ID uses COUNT with the ID passed along.
                CanDrawContinue(_itemInfo.UseItemID, _itemInfo.UseItemNum, out iconData);
                MGUtility.ChangeAtlas(m_currencyIcon, iconData.m_strAtlasName, iconData.m_strIconName);

        }
        else if (activity.HasReward == false
            || (UIType == ActivityClassInfo.ActivityClassType.DealDamage || UIType == ActivityClassInfo.ActivityClassType.SummonMinion))
        {
            if (!string.IsNullOrEmpty(activity.Activity.SystemIcon))
            {
                m_Rewards.gameObject.SetActive(true);
                GameObject prefab = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(ActivityUIIconPath);
                GameObject obj = GameObject.Instantiate(prefab) as GameObject;
                obj.GetComponent<UISprite>().spriteName = activity.Activity.SystemIcon;
                obj.transform.parent = m_Rewards.gameObject.transform;
                // Called after the sprite name is set, so the cell takes that sprite's native
                // size.
                obj.GetComponent<UISprite>().MakePixelPerfect();
                m_Rewards.Reposition();
            }
            else
            {
                m_Rewards.gameObject.SetActive(false); 
            }
        }
        else
        {
            // The default branch adds one cell per positive reward key: an item cell if the key is
            // in the item table, otherwise a card cell if it is in the card table. Other keys get
            // nothing. Cells are added through AddChild, and this branch makes no Reposition call.
            GameObject prefab = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(TemplatePVEReward2);
            GameObject prefabCard = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(TemplateBaseArrayCard);
            List<ItemInfo> itemInfo = StaticData.GetDataList<ItemInfo>(StaticData.DataType.DT_Item_Config);
            List<CardInfo> cardInfo = StaticData.GetDataList<CardInfo>(StaticData.DataType.DT_CardInfo);
            foreach (var reward in activity.AllRewards)
            {
                if (reward.Key <= 0)
                    continue;
                if (itemInfo.Exists(info => info.nID == reward.Key))
                {
                    GameObject obj = GameObject.Instantiate(prefab) as GameObject;
                    UIWidget wdg = obj.GetComponent<UIWidget>();
                    wdg.depth = 6;
                    TemplateRewardItem rewardObj = obj.GetComponent<TemplateRewardItem>();
                    rewardObj.SetRewardAtt(new RewardItemData(reward.Key), true, reward.Value);
                    m_Rewards.AddChild(rewardObj.transform);
                    rewardObj.transform.localScale = Vector3.one;
                }
                else if (cardInfo.Exists(info => info.nID == reward.Key))
                {
                    GameObject itemObj = GameObject.Instantiate(prefabCard) as GameObject;
                    BaseArrayCard card = itemObj.GetComponent<BaseArrayCard>();
                    card.SetArrayCardData(reward.Key, 0);
                    m_Rewards.AddChild(card.transform);
                    // Cards are drawn at 0.3 scale in the grid, and pressing one opens the full
                    // preview through ShowCardTip.
                    card.transform.localScale = new Vector3(0.3f, 0.3f,0);
                    UIEventListener.Get(itemObj).onPress = ShowCardTip;
                }
            }
        }
    }
    /// <summary>
    /// Holds the card preview currently open from this row, or null when none is open.
    /// </summary>
    GameObject m_objCardView;
    /// <summary>
    /// A press opens one preview under "/UI Root" for the pressed card's ID, and a second press
    /// while one is open does nothing. Release destroys the preview and clears the field. Cards
    /// without card info are ignored.
    /// </summary>
    private void ShowCardTip(GameObject go, bool state)
    {
        if (go.GetComponent<BaseArrayCard>().m_cardInfo == null)
            return;
        if (state)
        {
            if (m_objCardView != null)
                return;
            GameObject cardViewPrefab = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/ShopUI/CardView");
            m_objCardView = NGUITools.AddChild(GameObject.Find("/UI Root"), cardViewPrefab);
            TemplateCardView cview = m_objCardView.GetComponent<TemplateCardView>();
            cview.DisplayCard(go.GetComponent<BaseArrayCard>().m_cardInfo.nID);
            return;
        } else
        {
            Singleton<GameDataManager>.Instance.DestroyObject(m_objCardView);
            m_objCardView = null;
            return;
        }
    }
    /// <summary>
    /// IDs 1 and 2 read the user's m_nRmb and m_nGold fields through the array, whose slot 0 is
    /// never reached. Any other ID is counted as an inventory item, so getCurrency(2) returns
    /// m_nGold.
    /// </summary>
    private int getCurrency(int id)
    {
        if(id > 0 && id < 3)
        {
            int[] currency = new int[] { 0, Globals.Instance.m_userData.m_nRmb, Globals.Instance.m_userData.m_nGold };
            return currency[id];
        }

        return Globals.Instance.m_Items.getItemNum(id);

    }

    /// <summary>
    /// Resolves the icon for a price type and reports whether the owned amount covers the price.
    /// For example, type 1 with price 100 is true when m_nRmb is at least 100.
    /// </summary>
    private bool CanDrawContinue(int priceType, int price, out GameDefine.SpecialIconData iconData)
    {
        GameDefine.SpecialIconType iconType = priceType > 0 && priceType < 3 ? (GameDefine.SpecialIconType)priceType : GameDefine.SpecialIconType.COUNT;
        iconData = GameDefine.GetSpecialIconData(iconType, priceType);
        return this.getCurrency(priceType) >= price;
    }

    /// <summary>
    /// Handles UI_REFRESH_ITEM, which reaches every live row. Rows whose activity has no shop entry
    /// return at once. Exchange rows recompute purchases left, the owned/cost text and the button
    /// state by the same rule as OnSafeStart.
    /// </summary>
    public void RefreshUI(object[] objs)
    {
        LimitShopItemInfo _itemInfo = StaticData.ms_limitShopItemConfig.Find(_item => _item.ActivityID == activity.Activity.ID);
        if (_itemInfo == null)
        {
            return;
        }
        m_itemLeftNum.text = string.Format(MessageManager.Instance.GetMessageInfo(2106), activity.LimitShopBuyCountLeft);
        m_needCoinNum.text = getCurrency(_itemInfo.UseItemID) + "/" + _itemInfo.UseItemNum;
        m_GetRewards.isEnabled = getCurrency(_itemInfo.UseItemID) >= _itemInfo.UseItemNum && (activity.LimitShopBuyCountLeft > 0);
    }

    /// <summary>
    /// Removes the handler registered in OnSafeStart, so a destroyed row is no longer called by the
    /// broadcast.
    /// </summary>
    protected override void OnSafeDestroy()
    {
        EventManager.UnRegisterEvent(GameEvent.EventType.UI_REFRESH_ITEM, RefreshUI);
    }
}

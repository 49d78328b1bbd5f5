/*
 * Fills the five reward slots of the end-of-arena reward panel and lets the player close or share
 * it. OnSafeAwake caches the slot objects, their Animators and the buttons, so it must run before
 * OnShowArenaRewardAtt. That method walks Globals.Instance.m_arenaData.m_listReward, builds an
 * item or card view for each reward, attaches it to the matching slot and passes an effect level
 * of 1 to 3 to the slot's Animator. The rarest card of rarity 4 or higher is remembered for
 * sharing, and SetShareState decides whether the share widget shows. OnClickOK tears the panel
 * down and sends the arena layout back to its start.
 */
using System;
using tcgNetwork;
using UnityEngine;

public class TemplateArenaReward : TemplateBase
{
	// enums
	public enum REWARD_TYPE
	{
		/// <summary>
		/// ReturnEffectNum chooses a threshold table by this kind; only ITEM, TICKET and GOLD have
		/// one, and the others get level 1.
		/// </summary>
		NONE	= 0,
		ITEM	= 1,
		CARD	= 2,
		TICKET  = 3,
		GOLD    = 4,
	}

	//
	private const string REWARD_ITEM_PATH = "Prefab/UI/TemplateUI/ShopUI/TemplateDrawItemUI";
	private const string BASE_ARRAYCARD_PATH = "Prefab/UI/TemplateUI/TypeCardUI/TemplateBaseArrayCard";
	
	//
	private GameObject[] 	m_objArenaRewardItem 	= new GameObject[5];
	/// <summary>
	/// Animator of each slot, index-matched with m_objArenaRewardItem; the reward view's effect
	/// level is set on it.
	/// </summary>
	private Animator[]      m_aniRewardItem 		= new Animator[5];
	private GameObject      m_btnOK 				= null;
	private GameObject      m_shareWidget			= null;
	private UILabel 		m_labOK 				= null;
    /// <summary>
    /// Card preview shown while a card reward is held down; at most one exists at a time.
    /// </summary>
    private GameObject cardViewObj = null;
	
	// 
	private int m_nShareCardID						= 0;
	
	// For default
	public TemplateArenaReward() : base(UIDefine.UI_DEPTH.TEMPLATE) 
	{
	}

	protected override void OnSafeAwake() 
	{
		MGUtility.GetCompt<UILabel>(this.gameObject, "MainWidget/OKBtn/Label").text = MessageManager.Instance.GetMessageInfo(6300);
		
		MGUtility.GetCompt<UILabel>(this.gameObject, "MainWidget/ShareContainer/ShareBtn/Label").text = MessageManager.Instance.GetMessageInfo(6301);
		MGUtility.GetCompt<UILabel>(this.gameObject, "MainWidget/ShareContainer/desc").text = MessageManager.Instance.GetMessageInfo(6302);
		

		// Slots are named "01" to "05" under ArenaRewardWidget, hence the i+1.
		for(int i=0; i<5; ++i)
		{
			m_objArenaRewardItem[i]	= MGUtility.GetObj(this.gameObject, "MainWidget/ArenaRewardWidget/0"+(i+1).ToString());
			m_aniRewardItem[i]		= m_objArenaRewardItem[i].GetComponent<Animator>();
		}

		m_btnOK = MGUtility.GetObj(this.gameObject, "MainWidget/OKBtn");
		
		m_shareWidget = MGUtility.GetObj(this.gameObject, "MainWidget/ShareContainer");
		// Stays hidden until SetShareState runs at the end of OnShowArenaRewardAtt.
		m_shareWidget.SetActive(false);

		m_labOK = MGUtility.GetCompt<UILabel>(m_btnOK, "Label");
		RespondButtonClick(m_btnOK, 						this.OnClickOK);
		RespondButtonClick(MGUtility.GetObj(m_shareWidget, "ShareBtn"), this.OnClickShare);
		
		// Tapping the backdrop acts the same as the OK button.
		RespondButtonClick("MainWidget/BackBG", this.OnClickOK);
	}

	/// <summary>
	/// 竞技场全部结束的奖励
	/// </summary>
	public void OnShowArenaRewardAtt()
	{
		// Reset so a share card from an earlier showing does not carry over.
		m_nShareCardID			= 0;
		int nRewardTopRare		= 0;
		m_labOK.text = MessageManager.Instance.GetMessageInfo(404);
		// Reward i goes to slot i, so the reward list must hold at most five entries.
		for(int i=0; i<Globals.Instance.m_arenaData.m_listReward.Count; ++i)
		{
			int id				= Globals.Instance.m_arenaData.m_listReward[i].m_nRewardId;
			int nRewardNum		= Globals.Instance.m_arenaData.m_listReward[i].m_nRewardNum;
			Debug.Log("奖励物品id："+id);
            GameObject arenaRewardItem = null;
			int nEffectID = 0;
            // Any id absent from the card config is treated as an item.
            if (!StaticData.ms_cardConfigDic.ContainsKey(id))
            {
                RewardItemData itemData = new RewardItemData(id);
                arenaRewardItem = UnityEngine.Object.Instantiate(Singleton<GameDataManager>.Instance.LoadObject<GameObject>(REWARD_ITEM_PATH)) as GameObject;
                arenaRewardItem.name = "TemplateDrawItemUI";
                TemplateDrawItemUI item = arenaRewardItem.GetComponent<TemplateDrawItemUI>();
                if (itemData.m_itemInfo == null)
                {
                    LogMgr.Log("配的奖励Item配表里找不到，ID是：" + itemData.m_nID, LogType.Log);
                    // Returning here stops the whole walk: later slots stay empty and
                    // SetShareState is not reached.
                    return;
                }
				nEffectID = ReturnItemEffect(itemData, nRewardNum);
                item.ReInit(id, nRewardNum);
            }
            else
            {
                CardInfo cardInfo = null;
                StaticData.ms_cardConfigDic.TryGetValue(id, out cardInfo);
                if (cardInfo == null)
                {
                    LogMgr.Log("配的奖励卡牌配表里找不到，ID是：" + id, LogType.Log);
                    return;
                }
                arenaRewardItem = UnityEngine.Object.Instantiate(Singleton<GameDataManager>.Instance.LoadObject<GameObject>(BASE_ARRAYCARD_PATH)) as GameObject;
                arenaRewardItem.name = "TemplateBaseArrayCard";
                // Only cards of rarity 4 or more can be shared; the strictly-greater test keeps
                // the first of equal rarity, so rarities 4, 5, 5 share the first rarity-5 card.
                if (cardInfo.nRare >= 4)
                {
                    if (cardInfo.nRare > nRewardTopRare)
                    {
                        m_nShareCardID = cardInfo.nID;
                        nRewardTopRare = cardInfo.nRare;
                    }
                }
				nEffectID = ReturnEffectRare(cardInfo.nRare);
                BaseArrayCard arrayCard = arenaRewardItem.GetComponent<BaseArrayCard>();                
                arrayCard.SetArrayCardData(cardInfo.nID);

                // Pressing shows a full card preview; releasing destroys it.
                UIEventListener.Get(arenaRewardItem).onPress = (GameObject obj, bool state) => 
                {
                    if (state)
                    {
                        // Prevents a second preview while one is already open.
                        if (cardViewObj != null)
                            return;
                        GameObject RES_OBJ = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/ShopUI/CardView");
                        cardViewObj = NGUITools.AddChild(this.gameObject, RES_OBJ);
                        TemplateCardView cardView = cardViewObj.GetComponent<TemplateCardView>();
                        cardView.DisplayCard(cardInfo.nID);
                    }
                    else
                    {
                        if (cardViewObj != null)
                        {
                            Singleton<GameDataManager>.Instance.DestroyObject(cardViewObj);
                            cardViewObj = null;  
                        }
                    }

                };
            }
			// Each view starts turned 90 degrees about the Y axis before it is attached; the slot
			// Animator then gets the effect level through its State integer.
			arenaRewardItem.transform.eulerAngles	= new Vector3(0, 90, 0);
            UIManager.Instance.Attach(m_objArenaRewardItem[i], arenaRewardItem);
			m_aniRewardItem[i].SetInteger("State", nEffectID);
		}
		
		SetShareState();
	}
	
	/// <summary>
	/// 设置奖励的分享状态
	/// 条件：1.开关开启（后台控制）
	///		  2.胜场数大于等于9
	/// </summary>
	private void SetShareState()
	{
		m_shareWidget.SetActive(GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.SHARE_GAME_CONTENT_STATE) == 1 && Globals.Instance.m_arenaData.m_nBestWinNum >= 9);
	}
	
	/// <summary>
	/// 增加竞技场奖励的动画
	/// </summary>
	public void OpenRewardAni()
	{
	}

	private void OnClickOK(GameObject obj)
	{
        // The reward type is set to OVER before the panel is destroyed and the layout returns to
        // its start.
        LayoutArenaUI.Instance.m_getRewardType = GET_REWARD_TYPE.OVER;
        // Destroys the parent object at once, taking this template with it.
        UnityEngine.Object.DestroyImmediate(transform.parent.gameObject);
        LayoutArenaUI.Instance.ReturnToStart();
    }
	
	private void OnClickShare(GameObject obj)
	{
		// The share image address is the PF_Image_Web misc entry plus "arena_" and the card id;
		// with no card of rarity 4 or more the id is 0.
		NativeUtil.Call("FBshare", new object[]{string.Empty, string.Empty, StaticData.ms_misc["PF_Image_Web"]+"arena_"+m_nShareCardID, string.Empty});
	}

	/// <summary>
	/// 获取物品奖励
	/// </summary>
	private int ReturnItemEffect(RewardItemData rewardData, int nNum)
	{
		// Crystal (BUILD) items, gold (id 2) and tickets (id 3) get amount-based levels; any other
		// item keeps level 1. BUILD is tested first, so it takes precedence over the id checks.
		int nEffectID = 1;
		if(rewardData.m_itemInfo.itemType == ItemInfo.ITEM_TYPE.BUILD)//水晶
		{
			nEffectID = ReturnEffectNum(nNum, REWARD_TYPE.ITEM);
		}
		else if(rewardData.m_itemInfo.nID == 2)//金币
		{
			nEffectID = ReturnEffectNum(nNum, REWARD_TYPE.GOLD);
		}
		else if(rewardData.m_itemInfo.nID == 3)//点券
		{
			nEffectID = ReturnEffectNum(nNum, REWARD_TYPE.TICKET);
		}
		return nEffectID;
	}
	
	/// <summary>
	/// 获取卡牌奖励
	/// </summary>
	/// <returns>The effect card.</returns>
	/// <param name="nRare">N rare.</param>
	private int ReturnEffectRare(int nRare)
	{
		int nEffectID = 1;
		// Rarity below 3 gives 1, rarity 3 or 4 gives 2 and exactly 5 gives 3; any rarity above 5
		// keeps the default 1.
		if(nRare < 3)
		{
			nEffectID = 1;
		}
		else if(nRare >= 3 && nRare < 5)
		{
			nEffectID = 2;
		}
		else if(nRare == 5)
		{
			nEffectID = 3;
		}
		return nEffectID;
	}
	
	/// <summary>
	/// 根据奖励物品类型，获取物品数量
	/// </summary>
	/// <returns>物品数量</returns>
	/// <param name="nNum">数量</param>
	/// <param name="rewardType">类型</param>
	private int ReturnEffectNum(int nNum, REWARD_TYPE rewardType)
	{
		int nEffectID = 1;
		switch (rewardType)
		{
		//点券
		case REWARD_TYPE.TICKET:
			// Tickets: up to 999 gives 1, 1000 to 1999 gives 2 and 2000 or more gives 3; for
			// example 1500 gives 2.
			if(nNum <= 999)
			{
				nEffectID = 1;
			}
			else if(nNum >= 1000 && nNum < 2000)
			{
				nEffectID = 2;
			}
			else if(nNum >= 2000)
			{
				nEffectID = 3;
			}
			break;
		//水晶
		case REWARD_TYPE.ITEM:
			// Crystals: below 150 gives 1, 150 to 299 gives 2 and 300 or more gives 3; for example
			// 200 gives 2.
			if(nNum <  150)
			{
				nEffectID = 1;
			}
			else if(nNum >= 150 && nNum < 300)
			{
				nEffectID = 2;
			}
			else if(nNum >= 300)
			{
				nEffectID = 3;
			}
			break;
		//金币
		case REWARD_TYPE.GOLD:
			// Gold has only two levels: 2500 gives 1 and 3000 gives 2.
			if(nNum <  3000)
			{
				nEffectID = 1;
			}
			else
			{
				nEffectID = 2;
			}
			break;
		// NONE and CARD land here and keep level 1.
		default:
			break;
		}
		return nEffectID;
	}
}

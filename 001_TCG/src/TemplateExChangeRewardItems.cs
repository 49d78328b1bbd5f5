/*
 * Fills a reward popup's grid from a list of reward entries and closes the popup when either of
 * its two buttons is pressed. OnSafeAwake caches the grid, the buttons and two prefabs.
 * SetRewardInfo then builds one grid child per entry, picking a card view or an item view by
 * reward id, and repositions the grid once at the end. Each card entry also gets a press-and-hold
 * preview that is spawned under the popup root and removed on release.
 */
using UnityEngine;
using System.Collections.Generic;

public class TemplateExchangeRewardItems : TemplateBase
{
	#region members
	private const string REWARD_ITEM_PATH = "Prefab/UI/TemplateUI/PVEPrefab/TemplatePVEReward2";
	
	private UIGrid m_gridReward;
	private GameObject m_objBackBtn;
	private GameObject m_objFinishBtn;

	
	private GameObject m_obj;
	private GameObject m_CardPath;
	private GameObject m_CardViewPath;
	#endregion
	#region Unity lifecycle
	public TemplateExchangeRewardItems() : base(UIDefine.UI_DEPTH.TEMPLATE){ }
	
	protected override void OnSafeAwake()
	{
		m_obj = gameObject;
		m_gridReward = MGUtility.GetCompt<UIGrid>(m_obj,"RewardScrollView/RewardGrid");
		m_objBackBtn = MGUtility.GetObj(m_obj,"BackBtn");
		m_objFinishBtn = MGUtility.GetObj(m_obj,"GetRewardBtn");
		// Both prefabs are loaded once here and only cloned later, so awake must have run before
		// SetRewardInfo is called.
		m_CardPath = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/TypeCardUI/TemplateBaseArrayCard");

		m_CardViewPath = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/ShopUI/CardView");

		RespondButtonClick(m_objFinishBtn,delegate(GameObject obj) {
			DestroyImmediate(gameObject);
		});

		RespondButtonClick(m_objBackBtn,delegate(GameObject obj) {
			DestroyImmediate(gameObject);
		});
			
		

	}
	
	public override void ReInit ()
	{
		m_nDepth = 332;
	}
	#endregion
	#region public
	public void SetRewardInfo(List<RewardObjectData> listRewardData)
	{
		for(int i =0;i<listRewardData.Count;i++)
		{
			int rewardid = listRewardData[i].m_nRewardId;
			// Ids strictly between 10000 and 20000 are shown as cards: 10500 takes this branch,
			// while 10000 and 20000 both go to the item branch.
			if(10000<rewardid&&rewardid<20000)
			{
				CardInfo cardInfoInClient = null;
				StaticData.ms_cardConfigDic.TryGetValue(rewardid, out cardInfoInClient);
				GameObject cardObj = Instantiate(m_CardPath) as GameObject;
				
				m_gridReward.AddChild(cardObj.transform);

				BaseArrayCard cardView = cardObj.GetComponent<BaseArrayCard>();

				// The card's button scale effect is turned off when the component is present; a
				// card without it is left unchanged.
				UIButtonScale uiScale = cardView.GetComponent<UIButtonScale>();
				
				if(uiScale != null)
				{
					uiScale.enabled = false;
				}
				
				cardView.SetArrayCardData(rewardid);
				
				m_gridReward.AddChild(cardObj.transform);
				
					cardObj.transform.localPosition = Vector3.zero;
					cardObj.transform.localScale = Vector3.one * 0.4f;
					
					UIEventListener cardListener = UIEventListener.Get(cardView.gameObject);
					 // These locals are declared inside the loop, so each card's press handler
					 // captures its own flag, its own preview reference and its own rewardid.
					 bool isCardViewDisplayed = false;
					 TemplateCardView cardViewTemplate = null;
				    cardListener.onPress += delegate(GameObject go, bool state)
				    {
				        if(state)
				        {
				            // The flag stops a repeated press-down from spawning a second preview
				            // before the release destroys the first one.
				            if(isCardViewDisplayed)
				                return;
				
				            isCardViewDisplayed = true;
				
				            GameObject cardViewObj = Instantiate(m_CardViewPath) as GameObject;
				            cardViewObj.transform.parent = m_obj.transform;
				            cardViewObj.transform.localPosition = Vector3.zero;
				            cardViewObj.transform.localScale = Vector3.one;
				
				             cardViewTemplate = cardViewObj.GetComponent<TemplateCardView>();
				            cardViewTemplate.m_nDepth = 336;
				            cardViewTemplate.DisplayCard(rewardid);
				        }
				        else
				        {
				            isCardViewDisplayed = false;
				            // This branch relies on cardViewTemplate having been set by an earlier
				            // press-down on this same card.
				            Destroy(cardViewTemplate.gameObject);
				        }
				    };
			}
			else//道具
			{
				GameObject goReward = Instantiate(Singleton<GameDataManager>.Instance.LoadObject<GameObject>(REWARD_ITEM_PATH)) as GameObject;
				TemplateRewardItem trewardItem = goReward.GetComponent<TemplateRewardItem>();

				RewardItemData rewardItemData = new RewardItemData(listRewardData[i].m_nRewardId);
				
				trewardItem.SetRewardAtt(rewardItemData,true,listRewardData[i].m_nRewardNum,true,rewardItemData.m_itemInfo.strAtlas,true);

				goReward.name = "TemplateItem";
				
				Singleton<UIManager>.Instance.Attach(m_gridReward.gameObject,goReward);

			}
		}

		// A single reposition after the loop lays out every child added above, both cards and
		// items.
		m_gridReward.Reposition();

	}
	#endregion
}

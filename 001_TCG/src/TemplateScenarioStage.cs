/*
 * One stage entry in the scenario grid, created by TemplateScenario with an injected
 * ScenarioStageDataModule. Bindings on CurStageId set the name, description, new marker, chest,
 * boss avatar and button state. Holding the gift icon shows a preview of the stage reward on the
 * PVE layout until release. When the stage id updates while IsStageAwardEnabled is true, the stage
 * reward is claimed and a card-bag popup is queued.
 */
using UnityEngine;
using TCG;

public class TemplateScenarioStage : TemplateBase
{
	public const string RES_PATH = "Prefab/UI/TemplateUI/PVEPrefab/TemplateScenarioStage";
	public TemplateScenarioStage()
		: base(UIDefine.UI_DEPTH.TEMPLATE)
	{
	}

	[InjectData]
	TCG.ScenarioStageDataModule viewData;

	/// <summary>
	/// The preview instance shown while the gift icon is held; null when nothing is shown, which
	/// prevents a second preview on repeated presses.
	/// </summary>
	private GameObject objShowGift=null;//关卡奖励弹出物

	protected override void OnSafeStart()
	{
		SetParentDepth(20,true);

		RespondData<Transform>("MainWidget/NewIcon", viewData, viewData.CurStageId.Name,
		                       _ => { _.target.gameObject.SetActive(viewData.IsNewStage); });

		RespondData<UILabel>("MainWidget/NameTxt", viewData, viewData.CurStageId.Name,
		                       _ => { _.target.text = viewData.StageName; });

		RespondData<UILabel>("MainWidget/DescTxt", viewData, viewData.CurStageId.Name,
		                       _ => { _.target.text = viewData.StageDescription; });

		RespondData<UISprite>("MainWidget/GiftIconBg", viewData, viewData.CurStageId.Name,
		                      _ => 
		                      {
			// Stages that are neither new nor passed get a gray tint (111/255 per channel) and the
			// rest stay white; the open chest sprite appears once the stage is passed.
			bool isEnable = !viewData.IsNewStage && !viewData.IsStagePass;
			_.target.color = isEnable ? new Color(111f/255f, 111f/255f, 111f/255f) : Color.white;
			_.target.spriteName = viewData.IsStagePass ? "treasure1" : "treasure0";
		});

		RespondData<UITexture>("MainWidget/BossAvatar/Texture", viewData, viewData.CurStageId.Name,
		                       _ => 
		                       {
			_.target.mainTexture = Singleton<GameDataManager>.Instance.LoadObject<Texture>(viewData.StageBossAvatar);
			_.target.Gray = !viewData.IsStagePass && !viewData.IsNewStage;	
		});

		RespondData<UISprite>("MainWidget/ButtonArea", viewData, viewData.CurStageId.Name,
		                      _ => { _.target.Gray = !viewData.IsStagePass && !viewData.IsNewStage; });

		// Only passed or new stages keep a collider, so locked stages cannot start a battle.
		RespondData<Collider>("MainWidget/ButtonArea", viewData, viewData.CurStageId.Name,
		                      _ => { _.target.enabled = viewData.IsStagePass || viewData.IsNewStage; });

		RespondButtonClick("MainWidget/ButtonArea", go =>
		{
			LayoutBattlePVE.StageInterface(viewData.CurStageId.Value);
		});

		UIEventListener.Get(MGUtility.GetObj(gameObject, "MainWidget/GiftIconBg")).onPress =
			(GameObject obj, bool state) =>
			{
				if (state)
				{
					// The first reward is tried first, and the second is tried only when the first
					// produced no preview.
					if(objShowGift == null)
					if(!ShowRewardItem(viewData.info.nRewardItem1, viewData.info.nRewardItemNum1))
						ShowRewardItem(viewData.info.nRewardItem2, viewData.info.nRewardItemNum2);

				}
				else
				{
					//关闭
					if (objShowGift != null)
					{
						// Releasing the press destroys the preview and clears the reference so the
						// next press can create one.
						Singleton<GameDataManager>.Instance.DestroyObject(objShowGift);
						objShowGift = null;
					}
				}
			};

		RespondData(viewData, viewData.CurStageId.Name, _ => {
			// The claim request is sent on every stage id update, but only while the stage award
			// is enabled.
			if (!viewData.IsStageAwardEnabled) {
				return;
			}
			
			//领取关卡奖励
			Singleton<NetSender>.Instance.C2S_STAGE_REWARD(viewData.CurStageId.Value, (err) => {
			 		// Same reward handling as TemplateScenario.GetLeftReward: up to two
			 		// positive-id rewards are added, and the popup is queued only if the list is
			 		// non-empty.
			 		if (err == 0) {
				 		ModuleGIMainMenu.Instance.m_pveData.rewardContent.Clear();
				 		if(viewData.info != null) {
					 		if(viewData.info.nRewardItem1 > 0) {
					 			tcgNetwork.DrawReward reward0 =  new tcgNetwork.DrawReward();
					 			reward0.rewardId = viewData.info.nRewardItem1;
					 			reward0.rewardNum = viewData.info.nRewardItemNum1;
					 			ModuleGIMainMenu.Instance.m_pveData.rewardContent.Add(reward0);
					 			
					 		}
					 		if(viewData.info.nRewardItem2 > 0) {
					 			tcgNetwork.DrawReward reward1 =  new tcgNetwork.DrawReward();
					 			reward1.rewardId = viewData.info.nRewardItem2;
					 			reward1.rewardNum = viewData.info.nRewardItemNum2;
					 			ModuleGIMainMenu.Instance.m_pveData.rewardContent.Add(reward1);
					 		}

					 		if(ModuleGIMainMenu.Instance.m_pveData.rewardContent.Count > 0) {
						 		//弹出界面award
                                Singleton<UIManager>.Instance.AddPopupWindowData(
                                        UIDefine.POPUPWINDOW_TYPE.CARD_BAG_OPEN,
                                        TemplateCardBagOpen.TYPE.FROM_OTHER);
					 		}
				 		}
			 		}
			 	});
		 });
	}
	/// <summary>
	/// Returns false when no LayoutBattlePVE is open or when the id is in neither the item table
	/// nor the card table. Items are looked up first, so an id found in both shows as an item. The
	/// preview is added under the PVE layout two depths above it.
	/// </summary>
	private bool ShowRewardItem(int id, int num)
	{
		bool res = false;

		LayoutBattlePVE _pveLayout = Singleton<UIManager>.Instance.FindUI<LayoutBattlePVE>();
		if (_pveLayout == null) return res;

		//是否是道具
		ItemInfo _item = null;
		StaticData.ms_itemInfoDic.TryGetValue(id, out _item);

		if (_item != null)
		{
			res = true;
			//道具
			GameObject itemObj = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/ShopUI/TemplateDrawItemForPVE");
			this.objShowGift = NGUITools.AddChild(_pveLayout.gameObject, itemObj);
			TemplateDrawItemUI itemui = objShowGift.GetComponent<TemplateDrawItemUI>();
			itemui.SetParentDepth(_pveLayout.m_nDepth + 2, true);
			itemui.ReInit(_item.nID, num);
		}
		else
		{
			CardInfo _card = null;
			StaticData.ms_cardConfigDic.TryGetValue(id, out _card);
			if (_card != null)
			{
				res = true;
				//卡片
				GameObject itemObj = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/ShopUI/CardView");
				this.objShowGift = NGUITools.AddChild(_pveLayout.gameObject, itemObj);
				TemplateCardView cardui = objShowGift.GetComponent<TemplateCardView>();
				cardui.SetParentDepth(_pveLayout.m_nDepth + 2, true);
				cardui.DisplayCard(id);
			}
		}


		return res;
	}
}

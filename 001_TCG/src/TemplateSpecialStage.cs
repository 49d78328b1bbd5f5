/*
 * Shows one special PVE stage card with its name, description, boss avatar, start button and gift
 * icon. Init wraps a BattleEnterInfo in a TCG.ScenarioStageDataModule, and RefreshItem stores it
 * in _viewData and sets up the widgets. The handlers set in OnSafeStart read _viewData and do
 * nothing while it is null, so Init and start may come in either order. When the stage's special
 * award is enabled, RefreshItem also asks the server for the limit reward and, on success, queues
 * a card-bag popup listing the stage rewards. Holding the gift icon previews a reward under the
 * open LayoutBattlePVE.
 */
using UnityEngine;

public class TemplateSpecialStage : TemplateBase
{
	public const string RES_PATH = "Prefab/UI/TemplateUI/PVEPrefab/TemplateSpecialStage";

    /// <summary>
    /// Preview spawned while the gift icon is held; non-null means one is up, and it is destroyed
    /// on release.
    /// </summary>
    private GameObject objShowGift = null;
	
	private TCG.ScenarioStageDataModule _viewData = null;

	// Ctor
	public TemplateSpecialStage() : base(UIDefine.UI_DEPTH.TEMPLATE) 
	{
	}

	public void Init(BattleEnterInfo info)
	{
		TCG.ScenarioStageDataModule viewData = new TCG.ScenarioStageDataModule();
		viewData.Init(info);
		RefreshItem(viewData);
	}

	// safe Start
	protected override void OnSafeStart() 
	{
        // 开始战斗
        RespondButtonClick("MainWidget/ButtonArea", (GameObject go) =>
        {
            // Clicks before Init has supplied stage data are ignored.
            if(_viewData != null)
            {
                LayoutBattlePVE.StageInterface(_viewData.CurStageId.Value);
            }
        });

        // 鼠标指上去，显示关卡礼包
        UIEventListener.Get(MGUtility.GetObj(this.gameObject, "MainWidget/GiftIcon")).onPress = (GameObject obj, bool state) => 
		{
			if(_viewData == null)
			{
				return;
			}
			
			if (state) 
			{
				// Only one preview at a time; holding again while one exists adds nothing.
				if(objShowGift == null)
				{
                    // Reward 2 is shown only when reward 1 resolves to neither an item nor a card,
                    // or when no battle layout is open.
                    if(!ShowRewardItem(_viewData.info.nRewardItem1, _viewData.info.nRewardItemNum1))
                    {
                        ShowRewardItem(_viewData.info.nRewardItem2, _viewData.info.nRewardItemNum2);
                    }
				}
			}
			else
			{
				if(objShowGift != null)
				{
					Singleton<GameDataManager>.Instance.DestroyObject(objShowGift);
					objShowGift = null;
				}
			}
		};
	}
	
	private void RefreshItem (TCG.ScenarioStageDataModule viewData)
	{
		_viewData = viewData;
		
		MGUtility.GetCompt<Transform>(this.gameObject, "MainWidget/NewIcon").gameObject.SetActive(viewData.IsNewSpecialStage);
		
		MGUtility.GetCompt<UILabel>(this.gameObject, "MainWidget/NameTxt").text = viewData.StageName;
		MGUtility.GetCompt<UILabel>(this.gameObject, "MainWidget/DescTxt").text = viewData.StageDescription;

		MGUtility.GetCompt<UISprite> (this.gameObject, "MainWidget/GiftIcon").Gray = false;
		
		UITexture bossAva = MGUtility.GetCompt<UITexture>(this.gameObject, "MainWidget/BossAvatar/Texture");
		bossAva.mainTexture = Singleton<GameDataManager>.Instance.LoadObject<Texture>(viewData.StageBossAvatar);
		// Until the stage is passed, the avatar and button are greyed and the button's collider is
		// off, so it cannot be clicked.
		bossAva.Gray = !(viewData.IsSpecialStagePass);

        UISprite btnSprite = MGUtility.GetCompt<UISprite>(this.gameObject, "MainWidget/ButtonArea");
        btnSprite.Gray = !(viewData.IsSpecialStagePass);
        btnSprite.collider.enabled = viewData.IsSpecialStagePass;
       
        // Without the special award, no reward request is sent.
        if (!viewData.IsStageSpecialAwardEnabled)
        {
            return;
        }
		
		Singleton<NetSender>.Instance.C2S_STAGE_LIMIT_REWARD(viewData.CurStageId.Value, delegate (int err)
		{
			// An error code of 0 means the server granted the limit reward.
			if(err == 0)
			{
				MGUtility.GetCompt<UISprite> (this.gameObject, "MainWidget/GiftIcon").Gray = false;
				
				// The shared reward list is cleared first so rewards from an earlier popup are not
				// shown again.
				ModuleGIMainMenu.Instance.m_pveData.rewardContent.Clear();
                if (viewData.info != null)
                {
                    // Only ids above zero are added, so an unset reward slot adds nothing.
                    if (viewData.info.nRewardItem1 > 0)
                    {
                        tcgNetwork.DrawReward reward1 = new tcgNetwork.DrawReward();
                        reward1.rewardId = viewData.info.nRewardItem1;
                        reward1.rewardNum = viewData.info.nRewardItemNum1;

                        ModuleGIMainMenu.Instance.m_pveData.rewardContent.Add(reward1);
                    }

                    if (viewData.info.nRewardItem2 > 0)
                    {
                        tcgNetwork.DrawReward reward2 = new tcgNetwork.DrawReward();
                        reward2.rewardId = viewData.info.nRewardItem2;
                        reward2.rewardNum = viewData.info.nRewardItemNum2;

                        ModuleGIMainMenu.Instance.m_pveData.rewardContent.Add(reward2);
                    }

                    // The card-bag popup is queued only when at least one reward was added.
                    if (ModuleGIMainMenu.Instance.m_pveData.rewardContent.Count > 0)
                    {
                        UIManager.Instance.AddPopupWindowData(UIDefine.POPUPWINDOW_TYPE.CARD_BAG_OPEN, TemplateCardBagOpen.TYPE.FROM_OTHER);
                    }
                }
			}
		});
	}

    /// <summary>
    /// Returns true when id resolves to an item, or failing that a card, and a preview was added;
    /// an id found in both tables shows as an item. The preview is made a child of LayoutBattlePVE,
    /// not of this template, at that layout's depth plus 2. Returns false when no such layout is
    /// open.
    /// </summary>
    private bool ShowRewardItem(int id, int num)
    {
        bool ret = false;

        LayoutBattlePVE pve = Singleton<UIManager>.Instance.FindUI<LayoutBattlePVE>();
        if(pve == null)
        {
            return ret;
        }

        ItemInfo info = null;
        StaticData.ms_itemInfoDic.TryGetValue(id, out info);
        if(info != null)
        {
            ret = true;
            GameObject RES_OBJ = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/ShopUI/TemplateDrawItemForPVE");
            objShowGift = NGUITools.AddChild(pve.gameObject, RES_OBJ);
            TemplateDrawItemUI rewardItem = objShowGift.GetComponent<TemplateDrawItemUI>();
            rewardItem.SetParentDepth(pve.m_nDepth + 2, true);
            rewardItem.ReInit(info.nID,num);
        }
        else
        {
            CardInfo cardinfo = null;
            StaticData.ms_cardConfigDic.TryGetValue(id, out cardinfo);
            if (cardinfo != null)
            {
                ret = true;
                GameObject RES_OBJ = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/ShopUI/CardView");
                objShowGift = NGUITools.AddChild(pve.gameObject, RES_OBJ);
                TemplateCardView rewardItem = objShowGift.GetComponent<TemplateCardView>();
                rewardItem.SetParentDepth(pve.m_nDepth + 2, true);
                rewardItem.DisplayCard(id);
            }
        }

        return ret;
    }

}

/*
 * Shows the stage list of the current scenario chapter from the global ScenarioDataModule. On
 * start it checks for an unclaimed previous-stage reward, then binds the grid to StageList. Each
 * list update rebuilds the grid children as TemplateScenarioStage popups and places a next-chapter
 * lock panel under them when LockVisible is true. It then repositions the grid and starts
 * OffsetScroll, which aligns panel depths with the PVE layout and resets the scroll. Claimed
 * rewards fill the shared pve reward list and queue a card-bag popup.
 */
using System.Collections;
using UnityEngine;
using TCG;
using System;

public class TemplateScenario : TemplateBase
{
	public const string RES_PATH = "Prefab/UI/TemplateUI/PVEPrefab/TemplateScenario";
	public TemplateScenario()
		: base(UIDefine.UI_DEPTH.TEMPLATE)
	{
	}

	public delegate void GetLeftRewardCallback(TCG.ScenarioStageDataModule data);

	/// <summary>
	/// Fetched from the global repository on every access rather than cached.
	/// </summary>
	TCG.ScenarioDataModule viewData
	{
		get { return TCG.DataRepository.GlobalRepo.FetchDataModule<TCG.ScenarioDataModule>(); }
	}

	//LockView disply control
	private bool LockVisible{
		// True only when this is not the last chapter, the next chapter is not yet enabled, and
		// the last stage has been passed.
		get{
			if (viewData.IsLastChapter) return false;
			if (viewData.IsNextChapterEnabled) return false;
			if (!viewData.IsLastStagePassed) return false;
			return true;
		}
	}
	/// <summary>
	/// On error 0 it clears the shared rewardContent, adds up to two rewards whose ids are
	/// positive, and queues the popup only if one was added. A non-zero error leaves the list
	/// untouched.
	/// </summary>
	private void GetLeftReward(ScenarioStageDataModule value)
	{
		 Singleton<NetSender>.Instance.C2S_STAGE_REWARD(value.CurStageId.Value, (err) => {
		 		if(err == 0)
		 		{
			 		ModuleGIMainMenu.Instance.m_pveData.rewardContent.Clear();
			 		if(value.info != null)
			 		{
				 		if(value.info.nRewardItem1 > 0)
				 		{
				 			tcgNetwork.DrawReward reward0 =  new tcgNetwork.DrawReward();
				 			reward0.rewardId = value.info.nRewardItem1;
				 			reward0.rewardNum = value.info.nRewardItemNum1;
				 			ModuleGIMainMenu.Instance.m_pveData.rewardContent.Add(reward0);
				 			
				 		}
				 		if(value.info.nRewardItem2 > 0)
				 		{
				 			tcgNetwork.DrawReward reward1 =  new tcgNetwork.DrawReward();
				 			reward1.rewardId = value.info.nRewardItem2;
				 			reward1.rewardNum = value.info.nRewardItemNum2;
				 			ModuleGIMainMenu.Instance.m_pveData.rewardContent.Add(reward1);
				 		}
				 		if(ModuleGIMainMenu.Instance.m_pveData.rewardContent.Count > 0)
				 		{
					 		Singleton<UIManager>.Instance.AddPopupWindowData(
					 				UIDefine.POPUPWINDOW_TYPE.CARD_BAG_OPEN,
					 				TemplateCardBagOpen.TYPE.FROM_OTHER);
				 		}
			 		}
		 		}
		 });
	}	
	private void ScenarioInfo()
	{
		viewData.CheckRecPrevStageReward(GetLeftReward);

		RespondData<UIGrid>("MainWidget/ScrollRect/ScrollView/Container/Grid", viewData,
		             viewData.StageList.Name,
		             _ => {
			// When the update is not an IList the grid is not rebuilt, but the lock view below is
			// still updated.
			var list = _.updateData.Value as IList;
			if (list != null) {
				//清理之前的残余未使用的ScenarioStage
				foreach (var item in _.target.GetChildList())
				{
					// DestroyImmediate removes the old children at once, so the GetChildList count
					// used for the lock height further down counts only the new stages; a deferred
					// Destroy would still count them this frame.
					UnityEngine.Object.DestroyImmediate(item.gameObject);
				}
				
				for (int i = 0; i < list.Count; ++i) {
					var viewdata = list[i] as IDataModule;
					var obj = Singleton<UIManager>.Instance.Popup(TemplateScenarioStage.RES_PATH, viewdata);
					_.target.AddChild(obj.transform);
					obj.name = i.ToString();
					obj.transform.localPosition = Vector3.zero;
					obj.transform.localScale = Vector3.one;
				}
			}

			//Lock view visibility and position
			bool visible = LockVisible;
			var theLockView = MGUtility.GetObj(gameObject, "MainWidget/ScrollRect/ScrollView/Container/NextChapterLock");
			theLockView.SetActive(visible);
			MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/ScrollRect/ScrollView/Container/NextChapterLock/Text").text = 
					string.Format(MessageManager.Instance.GetMessageInfo(908), viewData.LevelOfUnlockNextChapter);
			if(visible)
			{
				//has new stage,lock view move down
				var container = MGUtility.GetCompt<UIGrid>(gameObject, "MainWidget/ScrollRect/ScrollView/Container/Grid");
				// The lock sits below the stages plus a 50 unit gap. For example, 4 children with
				// cellHeight 120 gives 530, so the lock goes to y -530.
				float height = container.GetChildList().Count * container.cellHeight + 50.0f;
				MGUtility.GetObj(gameObject, "MainWidget/ScrollRect/ScrollView/Container/NextChapterLock").transform.localPosition = new Vector3(0,-height,0);
			}
			else
			{
				MGUtility.GetObj(gameObject, "MainWidget/ScrollRect/ScrollView/Container/NextChapterLock").transform.localPosition = new Vector3(0,0,0);
			}
			_.target.repositionNow = true;
			_.target.Reposition();
			StartCoroutine(OffsetScroll());
			Singleton<TeachManager>.Instance.m_bIsStart = true;
		});
	}

	protected override void OnSafeStart()
	{
		ScenarioInfo();
		LogMgr.Log("tmpDepth " + MGUtility.GetCompt<UIPanel>(gameObject, "MainWidget/ScrollRect/ScrollView/Container/NextChapterLock").depth, LogType.Log);

	}

	protected override void OnSafeDestroy()
	{
	}

	/// <summary>
	/// Waits through two end-of-frame points before touching panels. If no LayoutBattlePVE is open
	/// it changes nothing. Otherwise the scroll view goes one depth above that layout, and the
	/// banner panels and every stage panel take the same depth.
	/// </summary>
	IEnumerator OffsetScroll()
	{
		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();
		UIPanel fk_sv = MGUtility.GetCompt<UIPanel>(gameObject, "MainWidget/ScrollRect/ScrollView");
		UIGrid fk_grid = MGUtility.GetCompt<UIGrid>(gameObject, "MainWidget/ScrollRect/ScrollView/Container/Grid");
		UIScrollBar fk_bar = MGUtility.GetCompt<UIScrollBar>(gameObject, "MainWidget/ScrollRect/ScrollBar");
		LayoutBattlePVE pve = Singleton<UIManager>.Instance.FindUI<LayoutBattlePVE>();
		if (pve != null) {
			fk_sv.depth = pve.m_nDepth + 1;
			MGUtility.GetCompt<UIPanel>(gameObject, "MainWidget/Banner/DailyAwardPanel").depth = fk_sv.depth;
			MGUtility.GetCompt<UIPanel>(gameObject, "MainWidget/Banner/AwardPanel").depth = fk_sv.depth;
			int tempdepth = 0;
			for (int i = 0; i < fk_grid.transform.childCount; ++i)
			{
				UIPanel _panel = fk_grid.transform.GetChild(i).GetComponent<UIPanel>();
				if(null != _panel)
				{
					_panel.depth = fk_sv.depth;
					tempdepth = _panel.depth;
				}
				
			}

			// The lock panel takes the depth of the last stage panel found, or 0 when no child has
			// a UIPanel.
			MGUtility.GetCompt<UIPanel>(gameObject, "MainWidget/ScrollRect/ScrollView/Container/NextChapterLock").depth = tempdepth;
			fk_sv.GetComponent<UIScrollView>().ResetPosition();

		}
	}
}

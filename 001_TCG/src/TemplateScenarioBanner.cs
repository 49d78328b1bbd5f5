/*
 * Chapter header for the scenario view. It binds the icon, number, name and award sprites to
 * CurChapterId of the global ScenarioDataModule, so changing chapter refreshes them, and it
 * updates the prev and next buttons on the same field. Clicks open the chapter reward panel,
 * request the daily reward, or move between chapters through GotoPrevChapter and GotoNextChapter.
 */
using UnityEngine;
using TCG;

public class TemplateScenarioBanner : TemplateBase
{
	public TemplateScenarioBanner()
		: base(UIDefine.UI_DEPTH.TEMPLATE)
	{
	}

	TCG.ScenarioDataModule viewData
	{
		get { return TCG.DataRepository.GlobalRepo.FetchDataModule<TCG.ScenarioDataModule>(); }
	}

	protected override void OnSafeStart()
	{
		RespondData<UITexture>("ChapterIcon", viewData, viewData.CurChapterId.Name,
							   _ => { _.target.mainTexture = Singleton<GameDataManager>.Instance.LoadObject<Texture>(viewData.ChapterBanner); });

		RespondData<UILabel>("ChapterNum", viewData, viewData.CurChapterId.Name,
							   _ => { _.target.text = viewData.chapterInfo.ChapterNum; });
		
		RespondData<UILabel>("ChapterName", viewData, viewData.CurChapterId.Name,
							   _ => { _.target.text = viewData.ChapterName;});

		// The award is grayed when the current chapter id is already in the shared
		// chapterRewardedList.
		RespondData<UISprite>("AwardPanel/Award", viewData, viewData.CurChapterId.Name,
		                      _ => { _.target.Gray = ModuleGIMainMenu.Instance.m_pveData.chapterRewardedList.Contains(viewData.CurChapterId.Value); });

		RespondData<UISprite>("DailyAwardPanel/DailyAward", viewData, viewData.CurChapterId.Name,
							   _ => { _.target.Gray = !viewData.IsChapterDailyAwardEnabled;});

		// A button is hidden on the first or last chapter. When it is visible but not enabled, it
		// is grayed and its collider is disabled, so it receives no clicks.
		RespondData(viewData,"CurChapterId",_ =>
			{
				MGUtility.GetCompt<UISprite>(gameObject, "PrevButton").Gray = !viewData.IsPrevChapterEnabled;
				MGUtility.GetCompt<BoxCollider>(gameObject, "PrevButton").enabled = viewData.IsPrevChapterEnabled;
				MGUtility.GetObj(gameObject, "PrevButton").SetActive(!viewData.IsFirstChapter);

				MGUtility.GetCompt<UISprite>(gameObject, "NextButton").Gray = !viewData.IsNextChapterEnabled;
				MGUtility.GetCompt<BoxCollider>(gameObject, "NextButton").enabled = viewData.IsNextChapterEnabled;
				MGUtility.GetObj(gameObject, "NextButton").SetActive(!viewData.IsLastChapter);
			});
		
		RespondButtonClick("AwardPanel/Award", _ =>
		{
			// The reward panel is attached under this banner. Its callback re-grays the award from
			// IsChapterAwardEnabled once the reward is handled.
			GameObject tmpgo = GameObject.Instantiate(Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/PVEPrefab/TemplateCRUI")) as GameObject;
			Singleton<UIManager>.Instance.Attach(gameObject, tmpgo);
			TemplateChapterReward chapterRewardInfo = tmpgo.GetComponent<TemplateChapterReward>();
			
			chapterRewardInfo.SetChapterReward(viewData.chapterInfo, () => {MGUtility.GetCompt<UISprite>(gameObject, "AwardPanel/Award").Gray = !viewData.IsChapterAwardEnabled;});
		});


		RespondButtonClick("DailyAwardPanel/DailyAward", _ =>
		{
			Singleton<NetSender>.Instance.C2S_CHAPTER_REWARD_DAY_REWARD(viewData.CurChapterId.Value,
				err =>
				{
					// On success the daily award is re-grayed and a card-bag popup is queued;
					// errors leave the sprite as it was.
					if (err == 0)
					{
						MGUtility.GetCompt<UISprite>(gameObject, "DailyAwardPanel/DailyAward").Gray = !viewData.IsChapterDailyAwardEnabled;
						Singleton<UIManager>.Instance.AddPopupWindowData(
									UIDefine.POPUPWINDOW_TYPE.CARD_BAG_OPEN,
									TemplateCardBagOpen.TYPE.FROM_OTHER);
					}
				});
		});

		RespondButtonClick("PrevButton", _ => { viewData.GotoPrevChapter(); });

		RespondButtonClick("NextButton", _ => { viewData.GotoNextChapter(); });
	}

	protected override void OnSafeDestroy()
	{
	}

}

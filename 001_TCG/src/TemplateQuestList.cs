/*
 * Shows the list of unfinished challenge quests and closes it through an animation.
 * QuestContantInit creates, fills and attaches one row per incomplete quest, then repositions the
 * grid. Clicking the background plays the "Finish" animation with sound. Update polls the Animator
 * until the "BlackOut" state has played to the end, then destroys the panel and, for a logged-in
 * user, starts the main menu's star animation.
 */
using System;
using System.Collections.Generic;

public class TemplateQuestList : TemplateBase
{
	private const string QUEST_CONTANT_PATH = "Prefab/UI/TemplateUI/QuestUI/TemplateQuestContant";
	private const string QUEST_FINSH_PATH = "Prefab/UI/TemplateUI/QuestUI/TemplateFinshQuestWindow";
	private UIGrid m_gridQuestContant;
	private UnityEngine.GameObject m_objBg;
	private UnityEngine.GameObject m_obj;
	private UnityEngine.Animator m_questani;

	public TemplateQuestList() : base(UIDefine.UI_DEPTH.TEMPLATE)
	{
	}

	protected override void OnSafeAwake()
	{
		this.m_obj = base.gameObject;
		this.m_gridQuestContant = MGUtility.GetCompt<UIGrid>(this.m_obj, "MainWidget/Scroll View/Grid");
		this.m_objBg = MGUtility.GetObj(this.m_obj, "MainWidget/Background");
		UIEventListener.Get(this.m_objBg).onClick = new UIEventListener.VoidDelegate(this.OnClickBack);
		this.m_questani = this.m_obj.GetComponent<UnityEngine.Animator>();
	}

	private void OnClickBack(UnityEngine.GameObject obj)
	{
		Singleton<SoundManager>.Instance.PlaySFXWithAnim(this.m_questani, "Finish", true);
	}

	private void Update()
	{
		if (this.m_questani.GetCurrentAnimatorStateInfo(0).IsName("BlackOut"))
		{
			// normalizedTime reaching 1 means one full pass of the state, so the panel closes only
			// after the fade has finished.
			if (this.m_questani.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1f)
			{
				// The destroy is immediate, but the rest of this Update still runs, so the
				// main-menu call happens in the same frame.
				UnityEngine.Object.DestroyImmediate(base.gameObject);
				if (Globals.Instance.m_userData.IsLogin)
				{
					LayoutMainMenu layoutMainMenu = Singleton<UIManager>.Instance.FindUI<LayoutMainMenu>();
					layoutMainMenu.PlayStarAnimation();
				}
			}
		}
	}

	public void QuestContantInit(List<QuestInfo.QuestInstance<QuestInfo.ChallengeQuestInfo>> listChangeQuestInfo, bool isContant = true)
	{
		// Completed quests are skipped while names keep the original index plus one. Example: with
		// only quests 1 and 3 incomplete, the rows are TemplateQuestContant1 and
		// TemplateQuestContant3.
		for (int i = 0; i < listChangeQuestInfo.Count; i++)
		{
			if (!listChangeQuestInfo[i].IsComplete)
			{
				UnityEngine.GameObject gameObject = (UnityEngine.Object.Instantiate(Singleton<GameDataManager>.Instance.LoadObject("Prefab/UI/TemplateUI/QuestUI/TemplateQuestContant")) as UnityEngine.GameObject);
				gameObject.name = "TemplateQuestContant" + (i + 1);
				TemplateQuestContant component = gameObject.GetComponent<TemplateQuestContant>();
				component.SetQuestContantInfo(listChangeQuestInfo[i], isContant);
				Singleton<UIManager>.Instance.Attach(this.m_gridQuestContant.gameObject, gameObject);
			}
		}
		// Repositions once after all rows are attached, so the grid lays them out in a single
		// pass.
		this.m_gridQuestContant.Reposition();
	}
}

/*
 * Builds a list entry for one quest. Create instantiates the prefab, reuses or adds the component
 * and calls SetType. SetType turns on one background for the quest type, and the completed types
 * also hide the sprite and the progress slider. Callers then fill in the title, icon and progress
 * with the SetDisplay methods and attach a click handler.
 */
using System;
using UnityEngine;
public class TemplateQuest : TemplateBase
{
	private const string PrefabPath = "Prefab/UI/TemplateUI/Quest/TemplateQuest";
	private eQuestType _questType = eQuestType.DailyTask;
	public eQuestType questType
	{
		get
		{
			return this._questType;
		}
	}
	public TemplateQuest() : base(UIDefine.UI_DEPTH.TEMPLATE)
	{
	}
	public static TemplateQuest Create(eQuestType type)
	{
		GameObject original = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/Quest/TemplateQuest");
		GameObject gameObject = UnityEngine.Object.Instantiate(original) as GameObject;
		TemplateQuest templateQuest = gameObject.GetComponent<TemplateQuest>() ?? gameObject.AddComponent<TemplateQuest>();
		templateQuest.SetType(type);
		return templateQuest;
	}
	protected override void OnSafeAwake()
	{
	}
	public void SetType(eQuestType type)
	{
		this._questType = type;
		// Only the objects for the chosen type are switched; the rest keep whatever state the
		// prefab gives them.
		switch (type)
		{
		case eQuestType.DailyCompleted:
			MGUtility.GetObj(base.gameObject, "MainWidget/Bg3").SetActive(true);
			MGUtility.GetObj(base.gameObject, "MainWidget/Sprite").SetActive(false);
			MGUtility.GetObj(base.gameObject, "MainWidget/Slider").SetActive(false);
			break;
		case eQuestType.NormalCompleted:
			// Daily and normal completed entries share the Bg3 object; the normal one first swaps
			// its sprite to Type2SmallCompleted from the MainMenu atlas.
			MGUtility.ChangeAtlas(MGUtility.GetObj(base.gameObject, "MainWidget/Bg3"), "MainMenu", "Type2SmallCompleted");
			MGUtility.GetObj(base.gameObject, "MainWidget/Bg3").SetActive(true);
			MGUtility.GetObj(base.gameObject, "MainWidget/Sprite").SetActive(false);
			MGUtility.GetObj(base.gameObject, "MainWidget/Slider").SetActive(false);
			break;
		case eQuestType.DailyTask:
			MGUtility.GetObj(base.gameObject, "MainWidget/Bg").SetActive(true);
			break;
		case eQuestType.NormalTask:
			MGUtility.GetObj(base.gameObject, "MainWidget/Bg2").SetActive(true);
			break;
		// NormalTask and MoreNormalTask look the same here, both using Bg2.
		case eQuestType.MoreNormalTask:
			MGUtility.GetObj(base.gameObject, "MainWidget/Bg2").SetActive(true);
			break;
		}
	}
	public void SetDisplayTitle(string title)
	{
		MGUtility.GetCompt<UILabel>(base.gameObject, "MainWidget/Label").text = title;
	}
	public void SetDisplayIcon(string AtlasName, string spriteName)
	{
		UISprite compt = MGUtility.GetCompt<UISprite>(base.gameObject, "MainWidget/Icon");
		// The icon is shown even when the atlas or sprite name is empty, and then it keeps the
		// sprite already set on it.
		compt.gameObject.SetActive(true);
		if (null != compt && !string.IsNullOrEmpty(AtlasName) && !string.IsNullOrEmpty(spriteName))
		{
			MGUtility.ChangeAtlas(compt, AtlasName, spriteName, false);
		}
	}
	public void SetDisplaySlider(int value, int total)
	{
		MGUtility.GetCompt<UILabel>(base.gameObject, "MainWidget/Slider/Label").text = string.Format("{0}/{1}", value, total);
		// Example: 3 of 4 shows "3/4" and sets the slider to 0.75; the float cast avoids integer
		// division.
		MGUtility.GetCompt<UISlider>(base.gameObject, "MainWidget/Slider").value = value / (float)total;
	}
	public void SetClickCallback(Action<GameObject, QuestInfo.QuestInstance<QuestInfo.ChallengeQuestInfo>> callback, QuestInfo.QuestInstance<QuestInfo.ChallengeQuestInfo> info)
	{
		// Assigning onClick replaces any earlier handler, and the delegate captures this call's
		// callback and info, so a later call rebinds both.
		UIEventListener.Get(MGUtility.GetObj(base.gameObject, "MainWidget")).onClick = delegate(GameObject go)
		{
			callback.Invoke(go, info);
		};
	}
}

/*
 * Shows a popup previewing one quest. Create instantiates the prefab and calls SetType, which
 * records the quest id and type, turns on the matching background, shows the reward grid and
 * refresh button only for daily quests, and sets the icon from the challenge quest table. Callers
 * then fill in the text and progress with SetDisplayBaseInfo and the rewards with ShowReward.
 * Clicking the background closes the popup; the refresh button asks the server to refresh the
 * daily quest and, on success, broadcasts an event and closes. Card rewards are baked into
 * textures kept in m_CachedTex, which are released on destroy.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public class QuestPreviewUI : TemplateBase
{
	private const string PrefabPath = "Prefab/UI/TemplateUI/Quest/TemplateQuestPreUI";
	private const string rewardIconPath = "Prefab/UI/TemplateUI/QuestUI/TemplateQRItem";
	private const string rewardCardIconPath = "Prefab/UI/TemplateUI/QuestUI/TemplateQRCard";
	private const int bakeTexSize = 256;
	/// <summary>
	/// Holds the baked card textures; released on destroy.
	/// </summary>
	public List<Texture> m_CachedTex = new List<Texture>();
	private eQuestType _questType = eQuestType.DailyTask;
	/// <summary>
	/// Set by SetType; the -1 default keeps OnRefreshDaily from sending a request before SetType
	/// has run.
	/// </summary>
	private int _questId = -1;
	public QuestPreviewUI() : base(UIDefine.UI_DEPTH.TEMPLATE)
	{
	}
	public static QuestPreviewUI Create(int questId, eQuestType type)
	{
		GameObject original = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/Quest/TemplateQuestPreUI");
		GameObject gameObject = UnityEngine.Object.Instantiate(original) as GameObject;
		// Reuses the component if the prefab already carries one, otherwise adds it.
		QuestPreviewUI questPreviewUI = gameObject.GetComponent<QuestPreviewUI>() ?? gameObject.AddComponent<QuestPreviewUI>();
		questPreviewUI.SetType(questId, type);
		return questPreviewUI;
	}
	protected override void OnSafeStart()
	{
		Singleton<UIManager>.Instance.SetCurPopupWindow(base.gameObject);
		UIEventListener.Get(MGUtility.GetObj(base.gameObject, "MainWidget/BG")).onClick = new UIEventListener.VoidDelegate(this.OnClose);
		UIEventListener.Get(MGUtility.GetObj(base.gameObject, "MainWidget/RefreshBtn")).onClick = new UIEventListener.VoidDelegate(this.OnRefreshDaily);
	}
	protected override void OnSafeDestroy()
	{
		if (this.m_CachedTex != null)
		{
			Prerender.ReleaseTexture(this.m_CachedTex);
		}
	}
	public override void ReInit()
	{
	}
	/// <summary>
	/// This empty override replaces TemplateBase.OnDisable, so disabling the popup leaves the
	/// shared template count and panel depth unchanged.
	/// </summary>
	protected override void OnDisable()
	{
	}
	private void OnClose(GameObject go)
	{
		Singleton<GameDataManager>.Instance.DestroyObject(base.gameObject);
	}
	private void OnRefreshDaily(GameObject go)
	{
		// Only positive ids are sent, and the popup stays open if the server returns a nonzero
		// code.
		if (this._questId > 0)
		{
			Singleton<NetSender>.Instance.C2S_FLUSH_DAILY_TASK(this._questId, delegate(int ec)
			{
				if (ec == 0)
				{
					EventManager.SendEvent(GameEvent.EventType.UI_QUEST_REFRESHED_DAILY, new object[0]);
					Singleton<GameDataManager>.Instance.DestroyObject(base.gameObject);
				}
			});
		}
	}
	public void SetType(int questId, eQuestType type)
	{
		this._questId = questId;
		this._questType = type;
		switch (type)
		{
		case eQuestType.DailyTask:
			MGUtility.GetObj(base.gameObject, "MainWidget/BG1").SetActive(true);
			break;
		case eQuestType.NormalTask:
			MGUtility.GetObj(base.gameObject, "MainWidget/BG2").SetActive(true);
			break;
		case eQuestType.MoreNormalTask:
			MGUtility.GetObj(base.gameObject, "MainWidget/BG2").SetActive(true);
			break;
		}
		MGUtility.GetObj(base.gameObject, "MainWidget/Reward").SetActive(type == eQuestType.DailyTask);
		// The refresh button needs both a daily quest and at least one refresh left in the
		// player's quest info.
		MGUtility.GetObj(base.gameObject, "MainWidget/RefreshBtn").SetActive(type == eQuestType.DailyTask && Globals.Instance.m_questInfo.flushNum > 0);
		// The icon comes from the challenge quest table, indexed by questId, for every quest type
		// including daily ones.
		MGUtility.ChangeAtlas(MGUtility.GetCompt<UISprite>(base.gameObject, "MainWidget/Icon"), StaticData.ms_challengeQuestInfoDic[questId].AtlasName, StaticData.ms_challengeQuestInfoDic[questId].SpriteName, false);
	}
	public void SetDisplayBaseInfo(string title, string des, string atlas, string icon, int value, int total)
	{
		MGUtility.GetCompt<UILabel>(base.gameObject, "MainWidget/Title").text = title;
		MGUtility.GetCompt<UILabel>(base.gameObject, "MainWidget/Des").text = des;
		MGUtility.GetCompt<UILabel>(base.gameObject, "MainWidget/Slider/Label").text = string.Format("{0}/{1}", value, total);
		// Example: value 3 and total 5 give the label "3/5" and a slider value of 0.6; the float
		// cast stops integer division from truncating the result to 0.
		MGUtility.GetCompt<UISlider>(base.gameObject, "MainWidget/Slider").value = value / (float)total;
	}
	public void ShowReward(QuestInfo.IQuest quest)
	{
		UIGrid rewardGrid = MGUtility.GetCompt<UIGrid>(base.gameObject, "MainWidget/Reward");
		// Item rewards are built and added to the grid at once, while each card reward is added
		// only when its Prerender texture callback runs.
		quest.AllRewards.ForEach(delegate(QuestInfo.IRewardList info)
		{
			if (info.isCard)
			{
				Prerender.CreateCardTex(info.RewardID, 256, delegate(Texture tex)
				{
					GameObject gameObject2 = UnityEngine.Object.Instantiate(Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/QuestUI/TemplateQRCard")) as GameObject;
					rewardGrid.AddChild(gameObject2.transform);
					// Scale and position are reset after AddChild, so each entry starts at unit
					// scale at the grid's origin.
					gameObject2.transform.localScale = Vector3.one;
					gameObject2.transform.localPosition = Vector3.zero;
					UITexture component = gameObject2.GetComponent<UITexture>();
					component.mainTexture = tex;
					// Each baked texture is recorded so that OnSafeDestroy can release it.
					this.m_CachedTex.Add(tex);
				}, null, 0);
			}
			else
			{
				GameObject gameObject = UnityEngine.Object.Instantiate(Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/QuestUI/TemplateQRItem")) as GameObject;
				TemplateRewardItem component2 = gameObject.GetComponent<TemplateRewardItem>();
				RewardItemData itemData = new RewardItemData(info.RewardID);
				component2.SetRewardAtt(itemData, true, info.RewardNum, false, string.Empty, true);
				rewardGrid.AddChild(component2.transform);
				gameObject.transform.localScale = Vector3.one;
				gameObject.transform.localPosition = Vector3.zero;
			}
		});
	}
}

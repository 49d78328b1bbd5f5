/// <summary>
/// Fills one quest row: OnSafeAwake caches the title, text, reward, icon and progress widgets.
/// SetQuestContantInfo then writes a challenge quest's name, comment, "+reward" amount and
/// "current/needed" progress into them. Example: progress 3 of 10 shows "3/10". The reward icon is
/// always the MONEY_NAME sprite, whatever the quest.
/// </summary>
public class TemplateQuestContant : TemplateBase
{
	private const string MONEY_NAME = "title_0";
	private UILabel m_labQuestTitle;
	private UILabel m_labQuestContant;
	private UILabel m_labMoneyNum;
	private UILabel m_labProgess;
	private UISprite m_sprMoneyIcon;
	private UnityEngine.GameObject m_obj;

	public TemplateQuestContant() : base(UIDefine.UI_DEPTH.TEMPLATE)
	{
	}

	protected override void OnSafeAwake()
	{
		this.m_obj = base.gameObject;
		this.m_labQuestTitle = MGUtility.GetCompt<UILabel>(this.m_obj, "MainWidget/QuestTitle");
		this.m_labQuestContant = MGUtility.GetCompt<UILabel>(this.m_obj, "MainWidget/ContantBg/Label");
		this.m_labMoneyNum = MGUtility.GetCompt<UILabel>(this.m_obj, "MainWidget/MoneyNum");
		this.m_sprMoneyIcon = MGUtility.GetCompt<UISprite>(this.m_obj, "MainWidget/MoneyIcon");
		this.m_labProgess = MGUtility.GetCompt<UILabel>(this.m_obj, "MainWidget/QuestNum");
	}

	/// <summary>
	/// Must be called after OnSafeAwake, since it writes to the cached widgets.
	/// </summary>
	public void SetQuestContantInfo(QuestInfo.QuestInstance<QuestInfo.ChallengeQuestInfo> info, bool isContant = true)
	{
		this.m_labQuestTitle.text = info.QuestInfo.Name;
		this.m_labQuestContant.text = info.QuestInfo.Comment;
		this.m_sprMoneyIcon.gameObject.SetActive(true);
		this.m_labMoneyNum.text = "+" + info.QuestInfo.RewardNum1.ToString();
		this.m_sprMoneyIcon.spriteName = "title_0";
		this.m_labProgess.text = string.Concat(new object[]
		{
			info.currentProgress,
			"/",
			info.QuestInfo.ProgressNeedNum
		});
	}
}

/*
 * Quest-completion template that looks up its title, description, money-count label and money icon
 * once on awake; SetFinshQuestInfo then writes the quest name into the title label and the money
 * amount as text into the count label.
 */
using TCG;
using UnityEngine;

public class TemplateFinishQuestWindow : TemplateBase
{
    const string MONEY_NAME = "title_0";


    UILabel m_labTitle;
    UILabel m_labDes;
    UILabel m_labMoneyNum;
    UISprite m_sprMoneyIcon;

    GameObject m_obj;

    public TemplateFinishQuestWindow()
        : base(UIDefine.UI_DEPTH.TEMPLATE) { }

    protected override void OnSafeAwake()
    {
        m_obj = gameObject;
        m_labTitle = MGUtility.GetCompt<UILabel>(m_obj, "MainWidget/QuestTitle");
        m_labDes = MGUtility.GetCompt<UILabel>(m_obj, "MainWidget/DescribeLab");
        m_labMoneyNum = MGUtility.GetCompt<UILabel>(m_obj, "MainWidget/MoneyNum");
        m_sprMoneyIcon = MGUtility.GetCompt<UISprite>(m_obj, "MainWidget/MoneyIcon");
    }

    public void SetFinshQuestInfo(int num,string questname)
    {
        m_labTitle.text = questname;
        m_labMoneyNum.text = num.ToString();

    }
}

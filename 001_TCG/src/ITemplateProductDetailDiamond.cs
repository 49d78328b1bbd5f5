/// <summary>
/// The diamond product detail popup: the same rows as ITemplateProductDetail plus the month card
/// and third-party payment rows.
/// </summary>
public interface ITemplateProductDetailDiamond : ITemplateProductDetail
{
    [BindTargetAttribute("MainWidget/MonthRewardCard")]
	UnityEngine.GameObject m_MonthRewardCard { get; }
    [BindTargetAttribute("MainWidget/MonthRewardCard/IconMonth")]
	UISprite m_MonthIcon { get; }
    [BindTargetAttribute("MainWidget/MonthRewardCard/RareMonth")]
	UISprite m_MonthRare { get; }
    [BindTargetAttribute("MainWidget/MonthRewardCard/NumMonth")]
	UILabel m_MonthNum { get; }
    [BindTargetAttribute("MainWidget/MonthRewardCard/IconIm")]
	UISprite m_MonthIconIm { get; }
    [BindTargetAttribute("MainWidget/MonthRewardCard/Rare")]
	UISprite m_MonthRareIm { get; }
    [BindTargetAttribute("MainWidget/MonthRewardCard/NumIm")]
	UILabel m_MonthNumIm { get; }
    [BindTargetAttribute("MainWidget/BtnGridThirdPayment")]
	UnityEngine.GameObject m_ThirdPayMent { get; }
    [BindTargetAttribute("MainWidget/LabelActivity")]
	UILabel m_LabelActivity { get; }
}

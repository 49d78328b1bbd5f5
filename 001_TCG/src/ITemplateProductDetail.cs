/// <summary>
/// The product detail popup: the item shown, its price buttons and the description.
/// </summary>
public interface ITemplateProductDetail
{
    [BindTargetAttribute("MainWidget/BackBtn")]
	UnityEngine.GameObject m_Back { get; }
    [BindTargetAttribute("MainWidget/Name")]
	UILabel m_Name { get; }
    /// <summary>
    /// Normal groups the item's icon, rarity frame and count, so deactivating it hides all three.
    /// </summary>
    [BindTargetAttribute("MainWidget/Normal")]
	UnityEngine.GameObject m_Normal { get; }
    [BindTargetAttribute("MainWidget/Normal/Icon")]
	UISprite m_Icon { get; }
    [BindTargetAttribute("MainWidget/Normal/Rare")]
	UISprite m_Rare { get; }
    [BindTargetAttribute("MainWidget/Normal/Num")]
	UILabel m_Num { get; }
    /// <summary>
    /// MainWidget/BtnGridNormal is bound twice: here as a GameObject, and below as the UIGrid that
    /// lays out the buy buttons.
    /// </summary>
    [BindTargetAttribute("MainWidget/BtnGridNormal")]
	UnityEngine.GameObject m_NormalPayment { get; }
    /// <summary>
    /// Each buy button is a UISprite whose Num, Icon and Money children carry the price; the gold
    /// button has only a Num bound.
    /// </summary>
    [BindTargetAttribute("MainWidget/BtnGridNormal/BuyByRMB")]
	UISprite m_BuyByRmb { get; }
    [BindTargetAttribute("MainWidget/BtnGridNormal/BuyByGold")]
	UISprite m_BuyByGold { get; }
    [BindTargetAttribute("MainWidget/BtnGridNormal/BuyByRMB/Num")]
	UILabel m_RmbNum { get; }
    [BindTargetAttribute("MainWidget/BtnGridNormal/BuyByRMB/Icon")]
	UISprite m_RmbIcon { get; }
    [BindTargetAttribute("MainWidget/BtnGridNormal/BuyByRMB/Money")]
	UILabel m_MoneyTag { get; }
    [BindTargetAttribute("MainWidget/BtnGridNormal/BuyByGold/Num")]
	UILabel m_GoldNum { get; }
    [BindTargetAttribute("MainWidget/BtnGridNormal")]
	UIGrid m_BtnGrid { get; }
    [BindTargetAttribute("MainWidget/Descriton")]
	UILabel m_Description { get; }
    /// <summary>
    /// BuyByOther is a third button in the same grid; this member has no m_ prefix.
    /// </summary>
    [BindTargetAttribute("MainWidget/BtnGridNormal/BuyByOther")]
	UISprite BuyByOther { get; }
    [BindTargetAttribute("MainWidget/Piece")]
	UISprite m_Piece { get; }
    [BindTargetAttribute("MainWidget/TipBtn")]
	UnityEngine.GameObject m_TipBtn { get; }
    /// <summary>
    /// The slider is read as a UIProgressBar, whose value runs from 0 to 1.
    /// </summary>
    [BindTargetAttribute("MainWidget/Slider")]
	UIProgressBar m_progress { get; }
}

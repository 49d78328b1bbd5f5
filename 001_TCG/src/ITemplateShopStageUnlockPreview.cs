/// <summary>
/// The stage unlock preview: the cards offered, the draw button and the gold and diamond costs,
/// with the same Center bindings as ITemplateDrawPopular and ITemplateFirstTopUp.
/// </summary>
public interface ITemplateShopStageUnlockPreview
{
    /// <summary>
    /// There are two card displays: this grid inside Center's scroll view, and the three fixed Card
    /// textures under Center/Cards.
    /// </summary>
    [BindTargetAttribute("Center/Scroll View/Cards")]
	UIGrid m_CardGrid { get; }
    [BindTargetAttribute("Center/Cards/Card1")]
	UITexture m_Card1 { get; }
    [BindTargetAttribute("Center/Cards/Card2")]
	UITexture m_Card2 { get; }
    [BindTargetAttribute("Center/Cards/Card3")]
	UITexture m_Card3 { get; }
    /// <summary>
    /// The draw button's NeedNum label and MoneyIcon sprite are its children.
    /// </summary>
    [BindTargetAttribute("Center/DrawSoulBtn")]
	UnityEngine.GameObject m_DrawBtn { get; }
    [BindTargetAttribute("Center/DrawSoulBtn/NeedNum")]
	UILabel m_NeedNum { get; }
    [BindTargetAttribute("Center/DrawSoulBtn/MoneyIcon")]
	UISprite m_MoneyIcon { get; }
    /// <summary>
    /// BackBtn is the one binding outside Center, so it stays visible when Center is hidden.
    /// </summary>
    [BindTargetAttribute("BackBtn")]
	UnityEngine.GameObject m_Back { get; }
    [BindTargetAttribute("Center/Tips")]
	UILabel m_Tips { get; }
    /// <summary>
    /// The gold and diamond costs share one shape: a sprite with an Icon sprite and a Cost label
    /// beneath it.
    /// </summary>
    [BindTargetAttribute("Center/gold")]
	UISprite m_gold { get; }
    [BindTargetAttribute("Center/gold/Icon")]
	UISprite m_goldIcon { get; }
    [BindTargetAttribute("Center/gold/Cost")]
	UILabel m_goldCost { get; }
    [BindTargetAttribute("Center/diamon")]
	UISprite m_diamon { get; }
    [BindTargetAttribute("Center/diamon/Icon")]
	UISprite m_diamonIcon { get; }
    [BindTargetAttribute("Center/diamon/Cost")]
	UILabel m_diamonCost { get; }
    [BindTargetAttribute("Center/BigImg")]
	UITexture m_BigImg { get; }
    [BindTargetAttribute("Center/MidImg")]
	UITexture m_MidImg { get; }
    [BindTargetAttribute("Center/Panel/Grid")]
	UIGrid m_Grid { get; }
    [BindTargetAttribute("Center/TopUp")]
	UnityEngine.GameObject m_topUpBtn { get; }
    /// <summary>
    /// Bound to Center itself. Every binding except BackBtn lies under it, so deactivating it hides
    /// them all at once.
    /// </summary>
    [BindTargetAttribute("Center")]
	UnityEngine.GameObject m_block { get; }
}

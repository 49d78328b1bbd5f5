/// <summary>
/// Binds one card pack panel: pack frame and image, type icon and name sprites, an introduction
/// sprite and a grid of special labels. It also binds draw one, draw ten and draw soul buttons,
/// each with a cost label and currency icon, free draw count, maximum and cooldown labels, a tip
/// button and a discount label.
/// </summary>
public interface ITemplateCardBag : IComBindExtension
{
    [BindTargetAttribute("MainWidget/BagFram")]
	UITexture m_BagFram { get; }
    [BindTargetAttribute("MainWidget/BagImage")]
	UITexture m_BagImage { get; }
    [BindTargetAttribute("MainWidget/BagTypeIcon")]
	UISprite m_BagTypeIcon { get; }
    [BindTargetAttribute("MainWidget/BagTypeName")]
	UISprite m_BagTypeName { get; }
    [BindTargetAttribute("MainWidget/BagIntroduce")]
	UISprite m_BagIntroduce { get; }
    [BindTargetAttribute("MainWidget/SpecialLabelGrid")]
	UIGrid m_SpecialLabelGrid { get; }
    /// <summary>
    /// The draw one button sits under its own DrawOneBtnPanel, while the draw ten and draw soul
    /// buttons are direct children of MainWidget, so their paths differ in depth.
    /// </summary>
    [BindTargetAttribute("MainWidget/DrawOneBtnPanel/DrawOneBtn")]
	UISprite m_DrawOneBtn { get; }
    [BindTargetAttribute("MainWidget/DrawOneBtnPanel/DrawOneBtn/NeedNum")]
	UILabel m_DrawOneNeedNum { get; }
    [BindTargetAttribute("MainWidget/DrawOneBtnPanel/DrawOneBtn/MoneyIcon")]
	UISprite m_DrawOneMoneyIcon { get; }
    [BindTargetAttribute("MainWidget/DrawTenBtn")]
	UISprite m_DrawTenBtn { get; }
    [BindTargetAttribute("MainWidget/DrawTenBtn/NeedNum")]
	UILabel m_DrawTenNeedNum { get; }
    [BindTargetAttribute("MainWidget/DrawTenBtn/MoneyIcon")]
	UISprite m_DrawTenMoneyIcon { get; }
    [BindTargetAttribute("MainWidget/FreeColdDown")]
	UILabel m_FreeColdDown { get; }
    [BindTargetAttribute("MainWidget/FreeNum")]
	UILabel m_FreeNum { get; }
    [BindTargetAttribute("MainWidget/FreeMax")]
	UILabel m_FreeMax { get; }
    [BindTargetAttribute("MainWidget/FreeTenColdDown")]
	UILabel m_TenFreeColdDown { get; }
    /// <summary>
    /// fadeout binds an Animator on MainWidget itself, the parent of every other node bound here.
    /// </summary>
    [BindTargetAttribute("MainWidget")]
	UnityEngine.Animator fadeout { get; }
    [BindTargetAttribute("MainWidget/DrawSoulBtn")]
	UIWidget m_DrawSoulBtn { get; }
    [BindTargetAttribute("MainWidget/DrawSoulBtn/MoneyIcon")]
	UISprite m_DrawSoulMoneyIcon { get; }
    [BindTargetAttribute("MainWidget/DrawSoulBtn/NeedNum")]
	UILabel m_DrawSoulNeedNum { get; }
    [BindTargetAttribute("MainWidget/TipBtn")]
	UnityEngine.GameObject m_TipBtn { get; }
    [BindTargetAttribute("MainWidget/Discount")]
    UILabel m_Discount { get; }
}

/// <summary>
/// Binds the shop screen: a title bar whose BtnGrid holds four tab toggles, and content whose
/// ItemTable holds card bag, hero, equipment and diamond sections. Each section is bound twice,
/// once as its frame object and once as the grid inside it, so a section can be shown or hidden
/// separately from filling its grid. The back button and the mask texture sit outside MainWidget.
/// </summary>
public interface ILayoutShopUI : IComBindExtension
{
    [BindTargetAttribute("MainWidget/Content/ItemTable/CardWidget/CardBagGrid")]
	UIGrid m_CardBagGrid { get; }
    [BindTargetAttribute("BackBtnPanel/BackBtn")]
	UISprite m_BackBtn { get; }
    [BindTargetAttribute("MainWidget/Content/ItemTable/HeroWidget/HeroGrid")]
	UIGrid m_HeroGrid { get; }
    [BindTargetAttribute("MainWidget/Content/ItemTable/EquipWidget/EquipGrid")]
	UIGrid m_EquipGrid { get; }
    [BindTargetAttribute("MainWidget/Content/ItemTable/CardWidget")]
	UnityEngine.GameObject CardBgFram { get; }
    [BindTargetAttribute("MainWidget/Content/ItemTable/HeroWidget")]
	UnityEngine.GameObject HeroFram { get; }
    [BindTargetAttribute("MainWidget/Content/ItemTable/EquipWidget")]
	UnityEngine.GameObject EquipFram { get; }
    /// <summary>
    /// NewFram and NewBagBtn point at the Diamond nodes, so these property names do not match the
    /// node names they bind to.
    /// </summary>
    [BindTargetAttribute("MainWidget/Content/ItemTable/DiamondWidget")]
	UnityEngine.GameObject NewFram { get; }
    [BindTargetAttribute("MainWidget/Content")]
	UnityEngine.GameObject Content { get; }
    /// <summary>
    /// HeroLabel and EquipLabel are bound as GameObjects rather than UILabels, so callers get the
    /// object, not a label component.
    /// </summary>
    [BindTargetAttribute("MainWidget/Content/ItemTable/HeroWidget/Label")]
	UnityEngine.GameObject HeroLabel { get; }
    [BindTargetAttribute("MainWidget/Content/ItemTable/EquipWidget/Label")]
	UnityEngine.GameObject EquipLabel { get; }
    [BindTargetAttribute("MainWidget/ShopTitleWidget")]
	UIPanel m_ShopTitleWidget { get; }
    [BindTargetAttribute("MainWidget/ShopTitleWidget/BtnGrid")]
	UIGrid m_BtnGrid { get; }
    [BindTargetAttribute("MainWidget/ShopTitleWidget/BtnGrid/CardBagBtn")]
	UIToggle CardBagBtn { get; }
    [BindTargetAttribute("MainWidget/ShopTitleWidget/BtnGrid/HeroBtn")]
	UIToggle HeroBtn { get; }
    [BindTargetAttribute("MainWidget/ShopTitleWidget/BtnGrid/EquipBtn")]
	UIToggle EquipBtn { get; }
    [BindTargetAttribute("MainWidget/ShopTitleWidget/BtnGrid/DiamondBtn")]
	UIToggle NewBagBtn { get; }
    [BindTargetAttribute("MainWidget/Content/ItemTable/DiamondWidget/DiamondGrid")]
	UIGrid DiamondGrid { get; }
    [BindTargetAttribute("MainWidget/TouchWidget")]
	UIWidget TouchWidget { get; }
    [BindTargetAttribute("MaskPanel/Mask")]
	UITexture textureMask { get; }
}

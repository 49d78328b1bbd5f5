/*
 * Describes a hero offer: the hero, a settable buyable flag, ViceAlign, atlas and icon names.
 */
using TCG;
public interface IShopHeroInfo : ISupporedBuyType, ITabIndex
{
	bool heroBuyable { get; set; }
	HeroInfo hero { get; }
    string ViceAlign { get; }
    string Atlas { get; set; }
    string Icon { get; set; }

    ShopHeroInfo.ShopHeroInfoModule Module { get; }
}

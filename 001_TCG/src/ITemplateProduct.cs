/// <summary>
/// One product in the diamond shop grid: name, icon, amount and its cost rows.
/// </summary>
public interface ITemplateProduct
{
    [BindTargetAttribute("HeroName")]
	UILabel m_HeroName { get; }
    [BindTargetAttribute("HeroIcon")]
	UISprite m_HeroIcon { get; }
    [BindTargetAttribute("ItemNun")]
	UILabel m_ItemNun { get; }
    /// <summary>
    /// CostGrid holds three cost rows. Cost1 has its icon, money and HeroCost labels bound, Cost3
    /// only its HeroCost label, and Cost2 nothing beyond the row itself.
    /// </summary>
    [BindTargetAttribute("CostGrid/Cost1")]
	UnityEngine.GameObject m_Cost1 { get; }
    [BindTargetAttribute("CostGrid/Cost1/Icon")]
	UISprite m_DiamondIcon { get; }
    [BindTargetAttribute("CostGrid/Cost1/Money")]
	UILabel m_MoneyTag { get; }
    [BindTargetAttribute("CostGrid/Cost2")]
	UnityEngine.GameObject m_Cost2 { get; }
    [BindTargetAttribute("CostGrid/Cost3")]
	UnityEngine.GameObject m_Cost3 { get; }
    [BindTargetAttribute("CostGrid/Cost1/HeroCost")]
	UILabel m_Costlab1 { get; }
    [BindTargetAttribute("CostGrid/Cost3/HeroCost")]
	UILabel m_Costlan2 { get; }
    /// <summary>
    /// Fram and IconFram are siblings of the cost grid, bound at the template root.
    /// </summary>
    [BindTargetAttribute("Fram")]
	UISprite m_Frambtn { get; }
    [BindTargetAttribute("IconFram")]
	UnityEngine.GameObject m_IconFram { get; }
    /// <summary>
    /// MonthReward is bound only as an object, for switching it on or off.
    /// </summary>
    [BindTargetAttribute("MonthReward")]
	UnityEngine.GameObject m_MonthRewardCard { get; }
}

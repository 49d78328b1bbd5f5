/// <summary>
/// Extends ITemplateFirstTopUp, so it also carries that template's Center bindings. It adds a card
/// grid, three card textures, a draw button with a cost label and currency icon, a back button and
/// a tips label.
/// </summary>
public interface ITemplateDrawPopular: ITemplateFirstTopUp, IComBindExtension
{
    /// <summary>
    /// The card grid lives under Center/Scroll View/Cards, while the three card textures use
    /// Center/Cards, a different parent.
    /// </summary>
    [BindTargetAttribute("Center/Scroll View/Cards")]
    UIGrid m_CardGrid { get; }

    [BindTargetAttribute("Center/Cards/Card1")]
    UITexture m_Card1 { get; }

    [BindTargetAttribute("Center/Cards/Card2")]
    UITexture m_Card2 { get; }

    [BindTargetAttribute("Center/Cards/Card3")]
    UITexture m_Card3 { get; }

    /// <target name="DrawSoulBtn" attributeType="UnityEngine.GameObject" />
    [BindTargetAttribute("Center/DrawSoulBtn")]
    UnityEngine.GameObject m_DrawBtn { get; }

    /// <target name="NeedNum" attributeType="UILabel"/>
    [BindTargetAttribute("Center/DrawSoulBtn/NeedNum")]
    UILabel m_NeedNum { get; }

    [BindTargetAttribute("Center/DrawSoulBtn/MoneyIcon")]
    UISprite m_MoneyIcon { get; }
	
	/// <target name="BackBtn" attributeType="UnityEngine.GameObject" />
	[BindTargetAttribute("BackBtn")]
	UnityEngine.GameObject m_Back { get; }

    [BindTargetAttribute("Center/Tips")]
    UILabel m_Tips { get; }
}

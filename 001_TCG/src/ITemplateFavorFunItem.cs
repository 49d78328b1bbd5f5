/// <summary>
/// One affection list entry. Paths are relative to the entry.
/// </summary>
public interface ITemplateFavorFunItem
{
    /// <target name="titleDiv" attributeType="UITexture" />
    [BindTargetAttribute("titleDiv")]
	UITexture m_titleBg { get; }

	/// <target name="titleDiv/Label" attributeType="UILabel"/>
	[BindTargetAttribute("titleDiv/Label")]
	UILabel m_LabTitle { get; }

	/// <target name="TexHeadIcon" attributeType="UITexture" />
	[BindTargetAttribute("TexHeadIcon")]
	UITexture m_TexHeadIcon { get; }

	/// <target name="SprHeadIcon" attributeType="UISprite" />
	[BindTargetAttribute("SprHeadIcon")]
	UISprite m_SprHeadIcon { get; }

	/// <target name="Heart" attributeType="UIProgressBar" />
	[BindTargetAttribute("Heart")]
	UIProgressBar m_HeartProgress { get; }

	/// <target name="Lock" attributeType="UISprite" />
	[BindTargetAttribute("Lock")]
	UISprite m_lock { get; }

    /// <summary>
    /// No doc tag, unlike the members above; binding relies only on the attribute.
    /// </summary>
    [BindTargetAttribute("New")]
	UISprite m_new { get; }

    [BindTargetAttribute("Bg")]
	UISprite m_bg { get; }

}

using UnityEngine;

/// <summary>
/// No behaviour beyond the base template.
/// </summary>
public class TemplateHeroView : TemplateBase
{
	public TemplateHeroView() : base(UIDefine.UI_DEPTH.TEMPLATE)
	{

	}
}

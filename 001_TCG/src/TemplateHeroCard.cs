/*
 * Template that stores an index set through SetType.
 */
using UnityEngine;

public class TemplateHeroCard : TemplateBase
{
	[HideInInspector] public int m_nIndex;

	public TemplateHeroCard() : base(UIDefine.UI_DEPTH.TEMPLATE)
	{
	
	}

	public void SetType(int nIndex)
	{
		m_nIndex = nIndex;
	}
}

/*
 * Sizes a frame sprite to its label. The text is re-wrapped every m_labelnumaline units, the
 * height becomes label height + m_highcomfirm, and the width becomes label width + m_widthcomfirm,
 * or a fixed m_widthcomfirm when m_islimit is set.
 */
using UnityEngine;

public class TemplateLabelandFram : TemplateBase {
	public	UISprite m_TalkFram;
	public	UILabel m_TalkLab;
	public int m_widthcomfirm;
	public int m_highcomfirm;
	public int m_labelnumaline;
	public bool m_islimit;
  public	TemplateLabelandFram()
 :base(UIDefine.UI_DEPTH.TEMPLATE)	
	{
		
	}
	protected override void OnSafeStart()
	{
		Rebind();
		
	}
	public void Rebind()
	{
		// Nothing changes when either widget is missing or m_labelnumaline is 0.
		if (m_TalkFram==null||m_TalkLab==null|| m_labelnumaline==0)
			return;
			m_TalkLab.text= Singleton<UIToolsClass>.Instance.GetNewlineString(m_TalkLab.text, m_labelnumaline, "\n");
		m_TalkFram.height= m_TalkLab.height+m_highcomfirm;
		if (!m_islimit)
		{
			m_TalkFram.width=m_TalkLab.width+m_widthcomfirm;
		}
		else
		{
			m_TalkFram.width=m_widthcomfirm;
		}
	
	}
}

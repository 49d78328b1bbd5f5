/*
 * A speech bubble template. SetTalkText fills the text, records its id and picks the bubble's
 * flip, and DestroyGameobject removes it.
 */
using UnityEngine;

public class TemplateTalkUI : TemplateBase
{
    /// <summary>
    /// Stays -1 until SetTalkText stores an id.
    /// </summary>
    [HideInInspector]
    public int m_nTextId = -1;
    private UILabel m_labText;
    private UISprite m_sprBg;
    private GameObject m_obj;
    public TemplateTalkUI()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    {

    }
    protected override void OnSafeAwake()
    {
        m_obj = gameObject;
        m_labText = MGUtility.GetCompt<UILabel>(m_obj, "MainWidget/TalkLab");
        m_sprBg = MGUtility.GetCompt<UISprite>(m_obj, "MainWidget/TalkFram");
    }
    public void SetTalkText(string strContent, int nIndex, int nTextId)
    {
        m_labText.text = strContent;
        m_nTextId = nTextId;
        // nIndex is cast straight to UIBasicSprite.Flip, so callers must pass a value of that
        // enum.
        m_sprBg.flip = (UIBasicSprite.Flip)nIndex;
    }

    public void DestroyGameobject()
    {
        Destroy(gameObject);
    }
}

/*
 * A popup whose back button and BalckBg background both close it by destroying the whole object at
 * once; the apply button is wired to a handler that does nothing.
 */
using UnityEngine;

public class TemplateTeamStartNotice : TemplateBase
{
    private GameObject m_objApplyBtn;
    private GameObject m_objBackBtn;
    private GameObject m_objBlackBg;
    private GameObject m_obj;

    public TemplateTeamStartNotice()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    {
    }

    protected override void OnSafeAwake()
    {
        m_obj = gameObject;

        m_objApplyBtn = MGUtility.GetObj(m_obj, "ApplyBtn");
        m_objBlackBg = MGUtility.GetObj(m_obj, "BalckBg");
        m_objBackBtn = MGUtility.GetObj(m_obj, "BackBtn");
        RespondButtonClick(m_objBackBtn, OnClickBack);
        // The background shares the back handler, so a click on it closes the popup too.
        RespondButtonClick(m_objBlackBg, OnClickBack);
        RespondButtonClick(m_objApplyBtn, OnApplyChanllege);
    }

    private void OnClickBack(GameObject obj)
    {
        DestroyImmediate(gameObject);
    }

    private void OnApplyChanllege(GameObject obj)
    {
    }
}

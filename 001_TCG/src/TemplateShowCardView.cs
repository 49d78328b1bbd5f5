/*
 * Card view template that, after the base awake, sets its depth type to TEMPLATE again.
 */
using UnityEngine;

public class TemplateShowCardView : TemplateBase
{
    public TemplateShowCardView()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    {

    }

    protected override void OnSafeAwake()
    {
        base.OnSafeAwake();
        m_templateDepthType = UIDefine.UI_DEPTH.TEMPLATE;
    }
}

/*
 * A template with no behaviour of its own beyond passing the template UI depth to TemplateBase.
 */
using UnityEngine;

public class TemplateLose : TemplateBase
{
    public TemplateLose()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    {

    }
}

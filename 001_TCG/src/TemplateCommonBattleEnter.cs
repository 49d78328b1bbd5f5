using UnityEngine;

/// <summary>
/// The part every stage entry of the PvE map shares: the stage it enters. The big and the small
/// entry read it from here.
/// </summary>
public class TemplateCommonBattleEnter : TemplateBase
{
    public BattleEnterData m_EnterData;

    public TemplateCommonBattleEnter()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    {
    }
}

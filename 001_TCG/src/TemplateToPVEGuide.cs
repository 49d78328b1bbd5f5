/*
 * A two-button prompt that fills its content label with message 906 at start. Cancel only pops it
 * down, while OK jumps to the PVE battle layout and then pops it down.
 */
using UnityEngine;

public class TemplateToPVEGuide : TemplateBase
{
    public const string RES_PATH = "Prefab/UI/TemplateUI/TemplateToPVEGuide";
    public TemplateToPVEGuide()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    {

    }

    protected override void OnSafeStart()
    {
        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/FramWidget/Content").text =
            MessageManager.Instance.GetMessageInfo(906);
        RespondButtonClick("MainWidget/CancelBtn",
            (go) => 
            {
                Singleton<UIManager>.Instance.Popdown(gameObject);
            }
            );
        RespondButtonClick("MainWidget/OKBtn",
            (go) =>
            {
                // The PVE layout is entered first, then the prompt is removed.
                Singleton<UIManager>.Instance.QuickEntrance(UIDefine.LAYOUT_TYPE.LayoutBattlePVE);
                Singleton<UIManager>.Instance.Popdown(gameObject);
            }
            );
    }
}

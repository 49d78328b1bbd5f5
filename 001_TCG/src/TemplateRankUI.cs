using UnityEngine;

/// <summary>
/// The ladder rank change shown as a popup outside the battle (UIManager's RANK_UI): the same
/// animation as in the battle, plus a close button that takes it down so the next popup can show.
/// </summary>
public class TemplateRankUI : TemplateRankUIinBattle
{
    protected override void OnSafeAwake()
    {
        base.OnSafeAwake();
        RespondButtonClick("MainWidget/CloseBtn", go => Singleton<UIManager>.Instance.Popdown(gameObject));
    }
}

/*
 * Prompt offering automatic card replacement. It closes itself once the injected data's
 * replacement list is null or empty. The close button records a user setting before closing. The
 * auto-replace button opens the replacement window under this window's parent, calls Replace on
 * the data, then closes this prompt.
 */
using System;
using UnityEngine;
using TCG;

public class TemplateNewCardReplaceTips : TemplateBase
{
    public const string RES_PATH = "Prefab/UI/TemplateUI/NewCardAutoReplace/TemplateNewCardReplaceTips";

    [InjectData]
    TCG.NewCardReplaceData data;

    public TemplateNewCardReplaceTips()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    { }

    protected override void OnSafeStart()
    {
        if (Singleton<TeachManager>.Instance.IsHaveTeach(TeachManager.TEACH_TYPE.MAIN_TEACH))
            EventManager.SendEvent(GameEvent.EventType.TEACH_UPDATE_MAIN_STATE_DATA, TeachManager.MAIN_STATE_TYPE.OPEN_LAYOUT_UI, 61);
        RespondData(data, data.replaceCardList.Name, (args) =>
        {
            if (data.replaceCardList.Value == null || data.replaceCardList.Value.Count == 0)
            {
                Singleton<UIManager>.Instance.Popdown(gameObject);
            }
        });

        RespondButtonClick("MainWidget/CloseBtn", (go) =>
        {
            // Stores the CLOSE_CARD_REPLACE pair as "1" in user data before popping down.
            Globals.Instance.m_userData.SetCommonPair(UserData.COMMON_PAIR_KEY.CLOSE_CARD_REPLACE, "1", true);
            Singleton<UIManager>.Instance.Popdown(gameObject);
        });

        RespondButtonClick("MainWidget/AutoReplaceBtn", (go) =>
        {
            var replaceUI = Singleton<UIManager>.Instance.Popup(TemplateNewCardReplace.RES_PATH);
            if (replaceUI != null)
            {
                Singleton<UIManager>.Instance.Attach(gameObject.transform.parent.gameObject, replaceUI);
                data.Replace();
            }
            // Runs even when the popup failed, so the prompt always closes.
            Singleton<UIManager>.Instance.Popdown(gameObject);
        });
    }
}

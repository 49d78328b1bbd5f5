/*
 * Shows one of four message panels in a single popup, picked by Style. OnSafeStart puts default
 * localized text on every panel's label and OK button. ReInit then hides all panels, shows the
 * chosen one and can replace its label text. It also wires the panel's OK button to run the
 * callback and destroy the window.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class TemplateFriendOtherUI : TemplateBase, IComBindExtension
{
    #region Dic

    private Dictionary<string, UnityEngine.Object> _componentCache = new Dictionary<string, UnityEngine.Object>();
    public Dictionary<string, UnityEngine.Object> componentCache
    {
        get
        {
            return this._componentCache;
        }
    }

    [BindTarget("MainWidget/FindFriendWidget")]
    UIWidget m_FindFriendWidget
    {
        get { return TemplateFriendOtherUI_ComExt.m_FindFriendWidget(this); }
    }

    [BindTarget("MainWidget/CantFindFriendWidget")]
    UIWidget m_CantFindFriendWidget
    {
        get { return TemplateFriendOtherUI_ComExt.m_CantFindFriendWidget(this); }
    }

    [BindTarget("MainWidget/WaitChanllengeWidget")]
    UIWidget m_WaitChallengeWidget
    {
        get { return TemplateFriendOtherUI_ComExt.m_WaitChallengeWidget(this); }
    }

    [BindTarget("MainWidget/EndChanllengeWidget")]
    UIWidget m_EndChallengeWidget
    {
        get { return TemplateFriendOtherUI_ComExt.m_EndChallengeWidget(this); }
    }
    #endregion

    protected override void OnSafeStart()
    {
        base.OnSafeStart();
        MGUtility.GetCompt<UILabel>(this.gameObject, "MainWidget/FindFriendWidget/Label").text = MessageManager.Instance.GetMessageInfo(6900);
        MGUtility.GetCompt<UILabel>(this.gameObject, "MainWidget/FindFriendWidget/OKBtn/Label").text = MessageManager.Instance.GetMessageInfo(6901);
        MGUtility.GetCompt<UILabel>(this.gameObject, "MainWidget/CantFindFriendWidget/Label").text = MessageManager.Instance.GetMessageInfo(6902);
        MGUtility.GetCompt<UILabel>(this.gameObject, "MainWidget/CantFindFriendWidget/OKBtn/Label").text = MessageManager.Instance.GetMessageInfo(6903);
        MGUtility.GetCompt<UILabel>(this.gameObject, "MainWidget/WaitChanllengeWidget/Label").text = MessageManager.Instance.GetMessageInfo(6904);
        MGUtility.GetCompt<UILabel>(this.gameObject, "MainWidget/WaitChanllengeWidget/OKBtn/Label").text = MessageManager.Instance.GetMessageInfo(6905);
        MGUtility.GetCompt<UILabel>(this.gameObject, "MainWidget/EndChanllengeWidget/Label").text = MessageManager.Instance.GetMessageInfo(6906);
        MGUtility.GetCompt<UILabel>(this.gameObject, "MainWidget/EndChanllengeWidget/OKBtn/Label").text = MessageManager.Instance.GetMessageInfo(6907);
    }

    /// <summary>
    /// Filled in ReInit in the same order as Style, so (int)style indexes it directly: AddFriend 0
    /// gives FindFriendWidget, and CancelChallenge 3 gives EndChallengeWidget. Reordering either
    /// the enum or this array changes which panel appears.
    /// </summary>
    UIWidget[] style2WidgetMap;

    public enum Style
    {
        AddFriend,
        FriendNotFound,
        PendingChallenge,
        CancelChallenge,
    }

    Style m_style;

    public TemplateFriendOtherUI() : base(UIDefine.UI_DEPTH.TEMPLATE)
    {

    }

    public void ReInit(Style style, string content, Action onSubmit = null)
    {
        UIManager.Instance.SetCurPopupWindow(this.gameObject);
        style2WidgetMap = new UIWidget[]{m_FindFriendWidget, m_CantFindFriendWidget, m_WaitChallengeWidget, m_EndChallengeWidget };

        // All four panels are made transparent first, so a panel shown by an earlier call does not
        // stay visible alongside the new one.
        m_FindFriendWidget.alpha = m_CantFindFriendWidget.alpha = m_WaitChallengeWidget.alpha = m_EndChallengeWidget.alpha = 0f;
        // A Style value outside 0 to 3 throws IndexOutOfRangeException here.
        UIWidget widget = style2WidgetMap[(int)style];
        widget.alpha = 1f;
        // The OKBtn and Label children are looked up by name under the chosen panel, so every
        // panel in the prefab needs both.
        GameObject okBtn = widget.transform.FindChild("OKBtn").gameObject;
        UILabel label = widget.transform.FindChild("Label").GetComponent<UILabel>();

        RespondButtonClick(okBtn, (GameObject btn) =>
        {
            if (onSubmit != null)
            {
                // The callback runs before the window is destroyed; with a null onSubmit the
                // button just closes the window.
                onSubmit();
            }
            GameObject.Destroy(this.gameObject);
        });

        // Null or empty content keeps the default text that OnSafeStart put on the label.
        if (!string.IsNullOrEmpty(content))
        {
            label.text = content;
        }
    }


}

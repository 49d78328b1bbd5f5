/*
 * Shows a find-friend popup. OnSafeStart fills the labels from MessageManager, registers the
 * window as the current popup and wires the two buttons, while Update shows or hides the hint
 * label over the name field each frame. A submitted name is rejected when it is empty or fails the
 * sensitive-word check; otherwise it goes to the social manager and the window destroys itself.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class TemplateFindFriendUI : TemplateBase, IComBindExtension
{
    const string WaitTipPrefab = "Prefab/UI/TemplateUI/FriendUI/TemplateFriendOtherUI";

    #region Dic
    /// <summary>
    /// Storage exposed through componentCache for IComBindExtension; each BindTarget property below
    /// delegates to a TemplateFindFriendUI_ComExt helper, passing this instance.
    /// </summary>
    private Dictionary<string, UnityEngine.Object> _componentCache = new Dictionary<string, UnityEngine.Object>();
    public Dictionary<string, UnityEngine.Object> componentCache
    {
        get
        {
            return this._componentCache;
        }
    }

    [BindTarget("MainWidget/NameInput")]
    UIInput m_NameInput
    {
        get { return TemplateFindFriendUI_ComExt.m_NameInput(this); }
    }

    [BindTarget("MainWidget/NameInput/NameTip")]
    private UILabel m_NameTip
    {
        get { return TemplateFindFriendUI_ComExt.m_NameTip(this); }
    }

    [BindTarget("MainWidget/FineBtn")]
    private GameObject m_FindBtn
    {
        get { return TemplateFindFriendUI_ComExt.m_FindBtn(this); }
    }

    [BindTarget("MainWidget/BackBtn")]
    private GameObject m_BackBtn
    {
        get { return TemplateFindFriendUI_ComExt.m_BackBtn(this); }
    }
    #endregion

    public TemplateFindFriendUI() : base(UIDefine.UI_DEPTH.TEMPLATE)
    {

    }

    /// <summary>
    /// Nothing to reset here; all setup happens in OnSafeStart.
    /// </summary>
    public override void ReInit()
    {

    }

    void Update()
    {
        // The hint is hidden while the field has focus. It comes back only when focus leaves and
        // the field is empty, so typed text is never covered by it.
        if (m_NameInput.isSelected && m_NameTip.alpha != 0f)
        {
            m_NameTip.alpha = 0f;
        }
        if (!m_NameInput.isSelected && m_NameTip.alpha != 1f && m_NameInput.value == string.Empty)
        {
            m_NameTip.alpha = 1f;
        }
    }

    protected override void OnSafeStart()
    {
        MGUtility.GetCompt<UILabel>(this.gameObject, "MainWidget/FramWidget/Label").text = MessageManager.Instance.GetMessageInfo(6800);
        MGUtility.GetCompt<UILabel>(this.gameObject, "MainWidget/FramWidget/Label1").text = MessageManager.Instance.GetMessageInfo(6801);
        MGUtility.GetCompt<UILabel>(this.gameObject, "MainWidget/NameInput/NameTip").text = MessageManager.Instance.GetMessageInfo(6802);
        MGUtility.GetCompt<UILabel>(this.gameObject, "MainWidget/FineBtn/Label").text = MessageManager.Instance.GetMessageInfo(6803);
        UIManager.Instance.SetCurPopupWindow(this.gameObject);

        // 查找按钮
        RespondButtonClick(m_FindBtn, (GameObject btn) =>
        {
            // An empty name raises error confirm 1020 and leaves the window open for another try.
            if (String.IsNullOrEmpty(m_NameInput.value))
            {
                UIManager.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, 1020);
                return;
            }

            // 检测敏感词
            if (!UIToolsClass.Instance.CheckWord(m_NameInput.value, UIToolsClass.ShieldType.NAME))
                return;

            // Reached only after both checks pass; a failed word check returns without closing the
            // window, so the player can edit the name.
            Globals.Instance.m_socialMgr.AddFriend(m_NameInput.value);

            UnityEngine.Object.Destroy(this.gameObject);
        });


        // 返回按钮
        RespondButtonClick(m_BackBtn, OnCloseClick);
    }
}

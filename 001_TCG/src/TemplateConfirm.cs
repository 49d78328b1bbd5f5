using UnityEngine;

/// <summary>
/// UIManager's confirm dialog. It is created once, kept hidden and handed the first queued entry
/// whenever it is hidden; a button drops the entry from the queue, hides the dialog and then runs
/// the entry's handler. Error and only-OK entries show the OK button alone.
/// </summary>
public class TemplateConfirm : TemplateBase
{
    private UILabel m_labContent;
    private GameObject m_objOKBtn;
    private GameObject m_objCancelBtn;

    private ConfirmData m_confirmData;

    public TemplateConfirm()
        : base(UIDefine.UI_DEPTH.CONFIRM)
    {
    }

    protected override void OnSafeAwake()
    {
        FindWidgets();
        // An error queued in front of the shown entry hides the dialog; the shown entry stays in
        // the queue and comes back after the error.
        EventManager.RegisterEvent(GameEvent.EventType.UI_HIDE_CONFIRM, OnHideConfirm, false);
    }

    protected override void OnSafeDestroy()
    {
        base.OnSafeDestroy();
        EventManager.UnRegisterEvent(GameEvent.EventType.UI_HIDE_CONFIRM, OnHideConfirm);
    }

    /// <summary>
    /// UIManager hands the first entry over while the new dialog is still hidden, before it wakes.
    /// </summary>
    private void FindWidgets()
    {
        if (m_labContent != null)
        {
            return;
        }
        m_labContent = MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/FramWidget/Content");
        m_objOKBtn = MGUtility.GetObj(gameObject, "MainWidget/OKBtn");
        m_objCancelBtn = MGUtility.GetObj(gameObject, "MainWidget/CancelBtn");

        RespondButtonClick(m_objOKBtn, OnClickOK);
        RespondButtonClick(m_objCancelBtn, OnClickCancel);
    }

    public void SetData(ConfirmData confirmData)
    {
        FindWidgets();
        m_confirmData = confirmData;
        m_labContent.text = confirmData.strContent;

        bool bOnlyOK = IsOnlyOK();
        m_objCancelBtn.SetActive(!bOnlyOK);
    }

    /// <summary>
    /// UIManager shows the dialog after SetData; once shown, a top-depth entry sorts it on top.
    /// </summary>
    public override void ReInit()
    {
        if (m_confirmData.option == (int)UIDefine.CONFIRM_OPTION.TOP_DEPTH)
        {
            SetDepth((int)UIDefine.UI_DEPTH.CONFIRM, true);
        }
    }

    private bool IsOnlyOK()
    {
        return m_confirmData.type == UIDefine.CONFIRM_TYPE.ERROR || m_confirmData.type == UIDefine.CONFIRM_TYPE.ONLYOK;
    }

    private void OnClickOK(GameObject go)
    {
        Answer(m_confirmData.okHandle);
    }

    private void OnClickCancel(GameObject go)
    {
        Answer(m_confirmData.cancelHandle);
    }

    /// <summary>
    /// The entry is dropped and the dialog hidden before the handler runs, so a confirm that the
    /// handler queues is not dropped with it and shows in its turn.
    /// </summary>
    private void Answer(System.Action handle)
    {
        Singleton<UIManager>.Instance.DeleteConfirmData(m_confirmData);
        gameObject.SetActive(false);

        if (handle != null)
        {
            handle();
        }
    }

    private void OnHideConfirm(params object[] args)
    {
        if (gameObject.activeSelf)
        {
            gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Back answers the dialog as its cancel button does (OK when it has no cancel button), so
    /// the entry does not come back in the dialog UIManager makes next.
    /// </summary>
    public override void Close()
    {
        if (gameObject.activeSelf)
        {
            Answer(IsOnlyOK() ? m_confirmData.okHandle : m_confirmData.cancelHandle);
        }
        base.Close();
    }
}

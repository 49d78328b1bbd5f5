/*
 * Mail compose window. Create loads the prefab, and OnSafeAwake fills localized labels and wires
 * the back, background, choose-recipient and send buttons. One of the ReInit overloads sets the
 * close callback and input validators. The plain overload leaves the recipient choice to a friend
 * picker, while the uid overloads fix the recipient and, for replies, lock a prefilled title.
 * Sending goes through MailMgr with the selected friend and both input values, and Close runs the
 * stored callback before the base close.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using TCG;

public class TemplateWriteMailUI : TemplateBase, IComBindExtension
{
    private const string TemplateWriteMailUIPath = "Prefab/UI/TemplateUI/MailUI/TemplateWriteMailUI";

    //拿到用于构建这个界面的gameobject的所有组件的一个字典，这样快速一些
    private Dictionary<string, UnityEngine.Object> _componentCache = new Dictionary<string, UnityEngine.Object>();

    SocialMgr.FriendInfo m_SelectedFriend;

    /// <summary>
    /// Picker window opened by the choose-recipient button, kept so OnSafeDestroy can destroy it
    /// along with this window.
    /// </summary>
    GameObject m_TemplateChooseFriendMailUI;

    System.Action m_onClose;
    #region Properties
    //跟踪此UI类对应的Gameobject Panel的所有组件

    public TemplateWriteMailUI()
        : base(UIDefine.UI_DEPTH.TEMPLATE) { }

    public Dictionary<string, UnityEngine.Object> componentCache
    {
        get { return _componentCache; }
    }

    [BindTargetAttribute("MainWidget/BackPanel/BackBtn")]
    GameObject m_BackBtn
    {
        get { return TemplateWriteMailUI_ComExt.m_BackBtn(this); }
    }

    [BindTargetAttribute("MainWidget/ChoosePlayerBtn")]
    UILabel m_ChoosePlayerBtn
    {
        get { return TemplateWriteMailUI_ComExt.m_ChoosePlayerBtn(this); }
    }

    [BindTargetAttribute("MainWidget/TitleInput")]
    UIInput m_TitleInput
    {
        get { return TemplateWriteMailUI_ComExt.m_TitleInput(this); }
    }

    [BindTargetAttribute("MainWidget/ContentInput")]
    UIInput m_ContentInput
    {
        get { return TemplateWriteMailUI_ComExt.m_ContentInput(this); }
    }

    [BindTargetAttribute("MainWidget/SendBtn")]
    GameObject m_SendBtn
    {
        get { return TemplateWriteMailUI_ComExt.m_SendBtn(this); }
    }
    #endregion

    public static TemplateWriteMailUI Create()
    {
        return UITemplate<TemplateWriteMailUI>.Create(TemplateWriteMailUIPath);
    }


    protected override void OnSafeAwake()
    {
        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/FramWidget/MailType").text = MessageManager.Instance.GetMessageInfo(MessageNumber.UI_DEFINE_MAIL_WRITE_TYPE);
        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/FramWidget/Label1").text = MessageManager.Instance.GetMessageInfo(MessageNumber.UI_DEFINE_MAIL_SEND_PER);
        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/FramWidget/Label2").text = MessageManager.Instance.GetMessageInfo(MessageNumber.UI_DEFINE_MAIL_WRITE_LINE);
        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/SendBtn/Label").text = MessageManager.Instance.GetMessageInfo(MessageNumber.UI_DEFINE_MAIL_SEND);
        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/TitleInput/Label").text = MessageManager.Instance.GetMessageInfo(MessageNumber.UI_DEFINE_MAIL_TITLE);
        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/ContentInput/Label").text = MessageManager.Instance.GetMessageInfo(MessageNumber.UI_DEFINE_MAIL_SEND_CTT);
        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/ChoosePlayerBtn").text = MessageManager.Instance.GetMessageInfo(MessageNumber.UI_DEFINE_MAIL_CHOOSE_PERSON);

        // Back destroys the window object and then runs Close, while tapping the dark background
        // only runs Close.
        RespondButtonClick(m_BackBtn, (GameObject btn) =>
        {
            Destroy(gameObject);
            Close();
        });

        RespondButtonClick("MainWidget/FramWidget/BlackBG", (GameObject btn) =>
        {
            Close();
        });

        RespondButtonClick(m_ChoosePlayerBtn.gameObject, (GameObject btn) =>
        {
            TemplateChooseFriendMailUI tcfUI = TemplateChooseFriendMailUI.Create();
            // The picker is given the current selection. Its callback stores even a null result as
            // the selection but renames the label only for a non-null friend, then makes this
            // panel fully visible.
            tcfUI.ReInit(friend =>
            {
                m_SelectedFriend = friend;
                if (m_SelectedFriend != null)
                {
                    m_ChoosePlayerBtn.text = m_SelectedFriend.displayName;
                }
                GetComponent<UIPanel>().alpha = 1;
            }, m_SelectedFriend);
            // The picker is parented to the scene's UI Root, and its local position and scale are
            // reset so it draws at the root origin at unit scale.
            tcfUI.transform.parent = GameObject.Find("/UI Root").transform;
            tcfUI.transform.localPosition = Vector3.zero;
            tcfUI.transform.localScale = Vector3.one;
            m_TemplateChooseFriendMailUI = tcfUI.gameObject;
			GetComponent<UIPanel>().alpha = 1;
        });

        RespondButtonClick(m_SendBtn, (GameObject btn) =>
        {
            OnSendMail();
        });
    }

    public override void Close()
    {
        if (m_onClose != null)
        {
            m_onClose();
        }
        base.Close();
    }

    public void ReInit(Action onclose)
    {
        m_onClose = onclose;

        m_TitleInput.onValidate = delegate(string text, int charIndex, char addedChar)
        {
            // onValidate rejects a character by returning the null character; the word check runs
            // on the text as it would be with the character inserted.
            if (!Singleton<UIToolsClass>.Instance.CheckWord(text.Insert(charIndex, addedChar.ToString()), UIToolsClass.ShieldType.CONTENT, true))
            {
                return '\0';
            }
            // The length check uses the byte count of the text as it stood before the new
            // character, in the default encoding, and blocks input once that count reaches 20.
            if (System.Text.Encoding.Default.GetBytes(text).Length >= (20))
            {
                return '\0';
            }
            return addedChar;
        };

        m_ContentInput.onValidate = delegate(string text, int charIndex, char addedChar)
        {
            if (!Singleton<UIToolsClass>.Instance.CheckWord(text.Insert(charIndex, addedChar.ToString()), UIToolsClass.ShieldType.CONTENT, true))
            {
                return '\0';
            }
            // Same rule as the title, with the content field blocked at 119 bytes.
            if (System.Text.Encoding.Default.GetBytes(text).Length >= (119))
            {
                return '\0';
            }
            return addedChar;
        };
    }

    public string WrapText(string text)
    {
        byte[] btText = System.Text.Encoding.Default.GetBytes(text);
        Debug.Log(btText);
        return string.Empty;
    }

    /// <summary>
    /// Reply setup. The title is the localized reply prefix, the original title and ")". If
    /// GetString with 20 changes that text, it is cut again with 16 and "...)" is appended, so a
    /// long title ends in "...)" instead of a bare ")". The title field's collider is disabled so
    /// it can't be edited.
    /// </summary>
    public void ReInit(int uid, string uname, MailInfo originMail, Action onclose)
    {
        ReInit(uid, uname, onclose);
        m_TitleInput.collider.enabled = false;
        string strReplyInfo = MessageManager.Instance.GetMessageInfo(MessageNumber.UI_DEFINE_MAIL_REPLY_PRE) +  originMail.Title + ")";
        string strTitle = Singleton<UIToolsClass>.Instance.GetString(strReplyInfo, 20);
        if (strReplyInfo != strTitle)
        {
            strTitle = Singleton<UIToolsClass>.Instance.GetString(strTitle, 16);
            strTitle = strTitle + "...)";
        }
        m_TitleInput.value = strTitle;
    }

    public void ReInit(int uid, string uname, Action onclose)
    {
        // Validators and the close callback come from the basic overload; the recipient label is
        // set and its collider disabled so the choice is fixed.
        ReInit(onclose);

        m_ChoosePlayerBtn.text = uname;
        m_ChoosePlayerBtn.collider.enabled = false;

        m_SelectedFriend = Globals.Instance.m_socialMgr.GetFriend(uid);
        // A uid that matches no friend closes the window right after opening.
        if (m_SelectedFriend == null)
        {
            Close();
        }
    }

    protected override void OnSafeDestroy()
    {
        // Takes the friend picker down along with this window.
        Destroy(m_TemplateChooseFriendMailUI);
    }

    void OnSendMail()
    {
        // The window closes right after the request is sent, without waiting for the reply;
        // success shows a confirm dialog, and failure is only logged.
        if (m_SelectedFriend != null)
        {
            MailMgr.Instance.SendMail(m_SelectedFriend, m_TitleInput.value, m_ContentInput.value, (errCode) =>
            {
                if(0 == errCode)
                {
                    //邮件发送成功
                    Debug.Log("$$$ mail send success");
                    Singleton<UIManager>.Instance.CreateConfirm(
                        UIDefine.CONFIRM_TYPE.ERROR, 
                        MessageNumber.UI_DEFINE_MAIL_SEND_SUC);

                }else
                {
                    Debug.Log("### mail send fail.");
                }
             });
            Close();
        }
        else
        {
            if (m_SelectedFriend == null)
            {
                // With no recipient, the choose-recipient label pulses to draw attention.
                ValidTip(m_ChoosePlayerBtn.gameObject);
            }
            else if (m_TitleInput.value == m_TitleInput.defaultText)
            {
                ValidTip(m_TitleInput.gameObject);
            }
            else if (m_ContentInput.value == m_ContentInput.defaultText)
            {
                ValidTip(m_ContentInput.gameObject);
            }
        }
    }

    void ValidTip(GameObject parent)
    {
        // Grows the target over one second from the choose-recipient label's current scale to 1.5,
        // and on finish starts a second one-second tween back to 1; both starting scales are read
        // from that label, whatever target is passed.
        TweenScale ts = UITweener.Begin<TweenScale>(parent, 1);
        ts.from = m_ChoosePlayerBtn.transform.localScale;
        ts.to = Vector3.one * 1.5f;

        EventDelegate.Add(ts.onFinished, delegate()
        {
            ts = UITweener.Begin<TweenScale>(parent, 1);
            ts.from = m_ChoosePlayerBtn.transform.localScale;
            ts.to = Vector3.one;
        }
        );
    }
}

/*
 * Single row in the mail list. ReInit stores the mail and its parent list, subscribes to the
 * mail's change and delete events, and fills the row. FillMail chooses the type label, title, gift
 * icon state, frame sprite and tint from the mail, then sets the row's click handler by mail kind:
 * open a read window, claim AP, or show a failure notice. A deleted mail makes the parent list
 * rebuild its grid. OnSafeDestroy drops both subscriptions, so ReInit must have run before the row
 * is destroyed.
 */
using System;
using System.Collections.Generic;
using TCG;
using DG.Tweening;
using UnityEngine;

public class TemplateMailEasyUI : TemplateBase, IComBindExtension
{
    const string MailTypeAtlas = "MailAtlas";
    private const string MailGift = "gift_1";
    private const string MailGiftAP = "Gift_2";

    private GameObject m_obj;
    private UILabel m_MailType;
    private UISprite FramLeft;
    private UISprite FramRight;
    private UISprite FramIn;

    /// <summary>
    /// The bracketed hex prefix is an NGUI color tag for the label; both strings are built from
    /// localized messages when the row object is constructed.
    /// </summary>
    string MailTypeSystem = "[A6D9EC]" + MessageManager.Instance.GetMessageInfo(MessageNumber.UI_DEFINE_MAIL_TYPE_SYS);
    string MailTypeFriend = "[EAE8CF]" + MessageManager.Instance.GetMessageInfo(MessageNumber.UI_DEFINE_MAIL_TYPE_FRIEND); 

    MailInfo m_mailInfo;

    LayoutMailUI m_parentLayoutMailUI;
    //拿到用于构建这个界面的gameobject的所有组件的一个字典，这样快速一些
    private Dictionary<string, UnityEngine.Object> _componentCache = new Dictionary<string, UnityEngine.Object>();

    public TemplateMailEasyUI()
        : base(UIDefine.UI_DEPTH.TEMPLATE) { }

    public Dictionary<string, UnityEngine.Object> componentCache
    {
        get { return _componentCache; }
    }

    /// <summary>
    /// Read through TemplateMailEasyUI_ComExt; the attribute names the child path the property
    /// stands for.
    /// </summary>
    [BindTargetAttribute("MainWidget")]
    GameObject m_selectBtn
    {
        get { return TemplateMailEasyUI_ComExt.m_selectBtn(this); }
    }

    [BindTargetAttribute("MainWidget/GiftType")]
    UISprite m_GiftType
    {
        get { return TemplateMailEasyUI_ComExt.m_GiftType(this); }
    }

    [BindTargetAttribute("MainWidget/MailTitle")]
    UILabel m_MailTitle
    {
        get { return TemplateMailEasyUI_ComExt.m_MailTitle(this); }
    }

    protected override void OnSafeAwake()
    {
        m_obj = gameObject;
        m_MailType = MGUtility.GetCompt<UILabel>(m_obj, "MainWidget/MailType");
        FramIn = MGUtility.GetCompt<UISprite>(m_obj, "MainWidget/FramWidget/Framin1");

    }

    public void ReInit(MailInfo mailInfo, LayoutMailUI parent)
    {
        m_parentLayoutMailUI = parent;
        m_mailInfo = mailInfo;
		mailInfo.OnChanged += FillMail;
        mailInfo.OnDelete += OnDelete;
        FillMail(mailInfo);
    }

    private void OnDelete()
    {
        if (m_parentLayoutMailUI != null)
        {
            m_parentLayoutMailUI.ResetMailGrid();
        }
    }

    public void FillMail(MailInfo mailInfo)
    {
        string MailTypeAtlas = MailGift;
        // AP rewards always show the system type and a localized "from" template formatted with
        // the sender name. Other mails keep their own title and set the type label only for System
        // or Friend, leaving it unchanged for any other type.
        if (mailInfo.rewardType == MailInfo.RewardType.AP)
        {
            MailTypeAtlas = MailGiftAP;
            m_MailType.text = MailTypeSystem;
			string str = MessageManager.Instance.GetMessageInfo(MessageNumber.UI_DEFINE_AP_FROM);
			m_MailTitle.text = string.Format(str, mailInfo.FromName);
        }
        else
        {
            MailTypeAtlas = MailGift;
            if (mailInfo.mailType == MailInfo.MailType.System) {
                m_MailType.text = MailTypeSystem;
            }
            else if(mailInfo.mailType == MailInfo.MailType.Friend)
            {
                m_MailType.text = MailTypeFriend;
            }
            m_MailTitle.text = mailInfo.Title;
        }

        if (mailInfo.HasRewardToGet)
        {
            m_GiftType.spriteName = "mail";
        }else{
            m_GiftType.spriteName = string.Empty;
        }

        // AP mails always show the gift icon; others show it only when they carry a reward, greyed
        // once nothing is left to collect.
        if (mailInfo.mailType == MailInfo.MailType.APMail)
        {           
            m_GiftType.alpha = 1f;
        }else{
            m_GiftType.alpha = mailInfo.HasReward ? 1f : 0f;
            if (mailInfo.HasReward)
            {
                m_GiftType.Gray = !mailInfo.HasRewardToGet;
            }
        }

        FramIn.spriteName = mailInfo.mailType == MailInfo.MailType.Friend ? "player" : "system";

        // Read mails dim the frame to mid grey; unread ones use full white.
        if(mailInfo.Read)
        {
            FramIn.color = new Color(0.494f, 0.494f, 0.494f);
        }
        else
        {
            FramIn.color = new Color(1, 1, 1);
        }    
        
        // onClick is assigned rather than added, so refilling after a change replaces the earlier
        // handler.
        if (mailInfo.mailType != MailInfo.MailType.APMail)
        {
            UIEventListener.Get(m_selectBtn).onClick = (GameObject btn) =>
            {
                TemplateReadMailUI tmui = TemplateReadMailUI.Create();
                // The list panel is hidden while the read window is open and restored from the
                // read window's close callback; the mark-as-read result is ignored.
                m_parentLayoutMailUI.GetComponent<UIPanel>().alpha = 0;
                MailMgr.Instance.MarkAsRead(m_mailInfo, delegate(int errCode) {
                });
                tmui.ReInit(m_mailInfo, () =>
                {
                    m_parentLayoutMailUI.GetComponent<UIPanel>().alpha = 1;
                });

            };
        }
        else if (MailMgr.Instance.APMailCanGet)
        {
            UIEventListener.Get(m_selectBtn).onClick = (GameObject btn) =>
            {

                // Claims the attachment; only error code 0 shows the success confirm, and other
                // codes show nothing.
                MailMgr.Instance.GetMailAttach(mailInfo, (errCode) =>
                {
                    if (errCode == 0)
                    {
                        Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ONLYOK, MessageNumber.UI_DEFINE_ADD_AP_SUCCESS);
                    }
                });
            };
            m_selectBtn.GetComponent<UIWidget>().alpha = 1.0f;
        }
        else
        {
            UIEventListener.Get(m_selectBtn).onClick = (GameObject btn) =>
            {
                Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ONLYOK, MessageNumber.UI_DEFINE_ADD_AP_FAIL);
            };
            m_selectBtn.GetComponent<UIWidget>().alpha = 0.5f;
        }
    }

    protected override void OnSafeDestroy()
    {
        m_mailInfo.OnChanged -= FillMail;
        m_mailInfo.OnDelete -= OnDelete;
    }
}

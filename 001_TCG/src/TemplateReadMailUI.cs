/*
 * Create pops the reader up and attaches it under the UI root; OnSafeAwake wires the buttons once,
 * and ReInit fills one mail and stores the close callback. Get and delete go to MailMgr, and the
 * view acts only when the reply reports success.
 */
using System;
using UnityEngine;

/// <summary>
/// The mail reader: sender, title, text and attached rewards. The get button takes the
/// attachment while it is there; delete removes the mail. Closing (or deleting) runs the list's
/// callback, which shows the mail list again.
/// </summary>
public class TemplateReadMailUI : TemplateBase
{
    public const string RES_PATH = "Prefab/UI/TemplateUI/MailUI/TemplateReadMailUI";
    private const string REWARD_ITEM_PATH = "Prefab/UI/TemplateUI/PVEPrefab/TemplatePVEReward";

    private MailInfo m_mailInfo;
    private Action m_onClose;
    private GameObject m_objGetBtn;

    public TemplateReadMailUI()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    {
    }

    public static TemplateReadMailUI Create()
    {
        GameObject go = Singleton<UIManager>.Instance.Popup(RES_PATH);
        Singleton<UIManager>.Instance.Attach(GameObject.Find("/UI Root"), go);
        return go.GetComponent<TemplateReadMailUI>();
    }

    protected override void OnSafeAwake()
    {
        m_objGetBtn = MGUtility.GetObj(gameObject, "MainWidget/GetBtn");
        RespondButtonClick(m_objGetBtn, OnClickGet);
        RespondButtonClick("MainWidget/DeleteBtn", OnClickDelete);
        RespondButtonClick("MainWidget/CloseBtn", go => Close());
    }

    public void ReInit(MailInfo mailInfo, Action onClose)
    {
        m_mailInfo = mailInfo;
        m_onClose = onClose;

        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/FromName").text = mailInfo.FromName;
        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/Title").text = mailInfo.Title;
        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/Content").text = mailInfo.Content;

        UIGrid rewardGrid = MGUtility.GetCompt<UIGrid>(gameObject, "MainWidget/RewardGrid");
        // A null reward list adds no tiles; the grid is still repositioned, and the get button
        // follows HasRewardToGet alone.
        if (mailInfo.mailRewards != null)
        {
            foreach (MailInfo.Arg reward in mailInfo.mailRewards)
            {
                GameObject item = Singleton<UIManager>.Instance.CreateObject(REWARD_ITEM_PATH, rewardGrid.gameObject, false);
                rewardGrid.AddChild(item.transform);
                item.GetComponent<TemplateRewardItem>().SetRewardAtt(new RewardItemData(reward.key), true, reward.value);
            }
        }
        rewardGrid.Reposition();
        m_objGetBtn.SetActive(mailInfo.HasRewardToGet);
    }

    private void OnClickGet(GameObject go)
    {
        // The reply may come after the view is gone; this != null uses Unity's equality, which
        // treats a destroyed view as null, so only a live view hides its button, and only on
        // errCode 0.
        MailMgr.Instance.GetMailAttach(m_mailInfo, errCode =>
        {
            if (errCode == 0 && this != null)
            {
                m_objGetBtn.SetActive(false);
            }
        });
    }

    private void OnClickDelete(GameObject go)
    {
        // On success the view closes through Close, so the list's callback also runs for a deleted
        // mail.
        MailMgr.Instance.DeleteMail(m_mailInfo, errCode =>
        {
            if (errCode == 0 && this != null)
            {
                Close();
            }
        });
    }

    public override void Close()
    {
        // The callback is cleared after it runs, so a second Close, such as a delete followed by a
        // close, does not run it twice.
        if (m_onClose != null)
        {
            m_onClose();
            m_onClose = null;
        }
        base.Close();
    }
}

/*
 * Scrolls one notice across the screen. SetNoticeContent sets the label and starts a coroutine
 * that waits a frame for the label width and places the label at the right edge. After the
 * configured delay, it tweens the label past the left edge at a fixed speed, then destroys the
 * popup. UIManager's m_bIsNoticePlayEnd is set true when the scroll finishes or the popup is
 * disabled mid-scroll.
 */
using System.Collections;
using UnityEngine;

public class TemplateNotice : TemplateBase
{
    private Vector3 vecStart = new Vector3(450f, 0f, 0f);
    private Vector3 vecEnd = new Vector3(-900f, 0f, 0f);
    /// <summary>
    /// Scroll speed in UI units per second, used to turn the travel distance into tween time.
    /// </summary>
    private float m_fDelta = 90f;

    private UILabel m_labNoticeContent;
    private float m_fDelayTime;
    public TemplateNotice()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    {
    }

    protected override void OnSafeAwake()
    {
        m_labNoticeContent = MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/NoticeLab");
        m_labNoticeContent.text = string.Empty;
        m_fDelayTime = GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.GLOBAL_TYPE_NOTICE_DELAY_TIME);
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        if (!Singleton<UIManager>.Instance.m_bIsNoticePlayEnd)
        {
            Singleton<UIManager>.Instance.m_bIsNoticePlayEnd = true;
            StopCoroutine(OnShowNotify(string.Empty));
        }
    }

    public void SetNoticeContent(string strNotice)
    {
        m_labNoticeContent.text = strNotice;

        StartCoroutine(OnShowNotify(strNotice));
    }

    IEnumerator OnShowNotify(string strMessages)
    {
        m_labNoticeContent.gameObject.SetActive(false);
        //这一帧还是按照上一次保存的宽度进行计算的可能会出现计算速度不正确的问题
        yield return null;
        //下一帧才为UILabel的宽度赋值
        float contentWidth = m_labNoticeContent.GetComponent<UIWidget>().width;

        vecStart.x = NGUITools.screenSize.x * 0.5f;
        vecEnd.x = -(contentWidth + NGUITools.screenSize.x * 0.5f);

        // The distance is label width plus screen width: a 400-wide label on a 1280-wide screen
        // moves from 640 to -1040, which is 1680 units, so 1680 / 90 ≈ 18.7 s.
        float fTime = ((contentWidth + NGUITools.screenSize.x) / m_fDelta);
        m_labNoticeContent.gameObject.SetActive(true);
        yield return new WaitForSeconds(m_fDelayTime);

        TweenPosition tp = TweenPosition.Begin(m_labNoticeContent.gameObject, fTime, vecEnd);
        gameObject.SetActive(true);
        tp.from = vecStart;
        tp.onFinished.Add(new EventDelegate(delegate()
        {
            Singleton<UIManager>.Instance.m_bIsNoticePlayEnd = true;
            Destroy(gameObject);
        }));

    }
}

/*
 * Queues server notices for display. PushNotify routes each notice into a one-shot queue or a loop
 * list. PopNotify alternates between them: after a loop notice, or when no loop notice is due, it
 * takes the head of the one-shot queue. Otherwise it returns a due loop notice and pushes that
 * notice's start time forward. m_bPreIsLoopNotify carries this alternation from one call to the
 * next.
 */
using System.Collections.Generic;

public class NotifyInfo
{
    public List<ServerNoticeData> m_listServerNoticeData = new List<ServerNoticeData>();
    public List<ServerNoticeData> m_listLoopServerNoticeData = new List<ServerNoticeData>();

    private int m_nCurTime = 0;
    private bool m_bPreIsLoopNotify = false;

    /// <summary>
    /// 塞入公告
    /// </summary>
    /// <param name="notify">数据</param>
    public void PushNotify( ServerNoticeData notify )
    {
        // ID -1 marks a notice carrying its own text. Each such push starts a new empty loop list,
        // so afterwards the loop list holds at most this notice.
        if (notify.m_nID == -1) {
            m_listLoopServerNoticeData = new List<ServerNoticeData>();
            if (notify.m_nLoopTime == 0) {
                m_listServerNoticeData.Add( notify );
            } else {
                m_listLoopServerNoticeData.Add( notify );
            }
        } else {
            // A notice is placed at the front of the queue when it has a user-name key, or a
            // player-name key whose value is the current user's name. All others are appended.
            bool bIsInSert = false;
            for (int i = 0; i < notify.m_listKeyVal.Count; ++i) {
                NoticeInfo.KEY_TYPE nKeyType = NoticeInfo.GetContainsKeyType( notify.m_listKeyVal[i].m_strKey );
                if (nKeyType == NoticeInfo.KEY_TYPE.TYPE_USER_NAME ||
                    (nKeyType == NoticeInfo.KEY_TYPE.TYPE_PLAYER_NAME && notify.m_listKeyVal[i].m_strValue == Globals.Instance.m_userData.strUserName)) {
                    bIsInSert = true;
                    break;
                }
            }

            if (bIsInSert) {
                m_listServerNoticeData.Insert( 0, notify );
            } else {
                m_listServerNoticeData.Add( notify );
            }
        }
    }
    /// <summary>
    /// 取出公告
    /// </summary>
    /// <returns>返回取出的公告</returns>
    public ServerNoticeData PopNotify()
    {
        // Example: a loop notice is due and the last pop was one-shot, so the loop notice is
        // returned. On the next call a queued one-shot notice wins if there is one.
        ServerNoticeData serNoticeData = GetLoopNotice();
        if (m_bPreIsLoopNotify || serNoticeData == null) {
            if (m_listServerNoticeData != null && m_listServerNoticeData.Count > 0) {
                serNoticeData = m_listServerNoticeData[0];
                m_listServerNoticeData.RemoveAt( 0 );
                m_bPreIsLoopNotify = false;
                return serNoticeData;
            }
        }
        
        if (serNoticeData != null) {
            m_bPreIsLoopNotify = true;
            // Hides the notice from GetLoopNotice until then; with loop time 5 at time 100, it is
            // next due at 105.
            serNoticeData.m_nStartTime = TimeMgr.CurrentTime + serNoticeData.m_nLoopTime;
        }
        
        return serNoticeData;
    }
    /// <summary>
    /// 得到循环公告
    /// </summary>
    /// <returns>返回循环公告</returns>
    private ServerNoticeData GetLoopNotice()
    {
        // Returns the first notice in list order whose start has passed and whose end is 0 or not
        // yet passed.
        m_nCurTime = TimeMgr.CurrentTime;

        for (int i = 0; i < m_listLoopServerNoticeData.Count; ++i) {
            if (m_nCurTime < m_listLoopServerNoticeData[i].m_nStartTime) {
                continue;
            }

            if (m_listLoopServerNoticeData[i].m_nEndTime != 0 && m_nCurTime > m_listLoopServerNoticeData[i].m_nEndTime) {
                continue;
            }

            return m_listLoopServerNoticeData[i];
        }

        return null;
    }
}

using System.Collections.Generic;

/// <summary>
/// One boss line (a row of the EV_Word table). Lines are grouped by talk ID, the ID the server's
/// boss events carry; a group keeps its lines in table order.
/// </summary>
public class EV_WordInfo
{
    public static Dictionary<int, List<EV_WordInfo>> m_dicWordInfo = new Dictionary<int, List<EV_WordInfo>>();

    public int nTalkID;
    public bool m_bIsSelf;          // 己方说话
    public int m_nMonCardID;        // 说话的怪卡，0 为玩家
    public string m_strFrameName;   // 对话框
    public string strTalkTxt { get { return MultiLanguageMgr.Instance.GetStr(_strTalkTxt); } }
    private string _strTalkTxt = string.Empty;

    public void Parse(tcgData.EV_WordConfig sData)
    {
        nTalkID = sData.TalkId;
        m_bIsSelf = sData.IsSelf == 1;
        m_nMonCardID = sData.MonCardId;
        m_strFrameName = sData.Frame;
        _strTalkTxt = sData.Talk ?? string.Empty;
    }

    public static void AddData(EV_WordInfo info)
    {
        List<EV_WordInfo> list;
        if (!m_dicWordInfo.TryGetValue(info.nTalkID, out list))
        {
            list = new List<EV_WordInfo>();
            m_dicWordInfo[info.nTalkID] = list;
        }
        list.Add(info);
    }
}

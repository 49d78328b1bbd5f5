using UnityEngine;

/// <summary>
/// One side of the battle's opening show: the player's head and his opening line.
/// </summary>
public class StartShow : MonoBehaviour
{
    private string m_strHeadIcon;
    private string m_strTalk;

    /// <summary>
    /// The head is the battle's own head icon when it has one, else the hero's icon of the job.
    /// The line is the battle's opening line (a message id) when it has one, else the hero's own.
    /// </summary>
    public void SetData(int nJob, string strHeadIcon, int nOpenTalk)
    {
        HeroInfo heroInfo = null;
        StaticData.ms_heroDic.TryGetValue(nJob, out heroInfo);

        m_strHeadIcon = strHeadIcon;
        if (string.IsNullOrEmpty(m_strHeadIcon))
        {
            m_strHeadIcon = heroInfo == null ? string.Empty : heroInfo.ICON;
        }
        if (nOpenTalk != 0)
        {
            m_strTalk = MessageManager.Instance.GetMessageInfo(nOpenTalk);
        }
        else
        {
            m_strTalk = heroInfo == null ? string.Empty : heroInfo.strTalk;
        }

        MGUtility.GetCompt<UITexture>(gameObject, "Head").mainTexture = Singleton<GameDataManager>.Instance.LoadObject<Texture2D>(m_strHeadIcon);
        MGUtility.GetCompt<UILabel>(gameObject, "Talk").text = m_strTalk;
    }
}

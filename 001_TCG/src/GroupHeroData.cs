/// <summary>
/// The hero of a deck as the deck screens show it: its info and the paths of its icons.
/// </summary>
public class GroupHeroData
{
    public int m_nHeroID;
    public HeroInfo m_heroinfo;
    public string m_strIconName;            // 头像路径
    public string m_strCircleIconName;      // 圆形头像路径

    public GroupHeroData(int nHeroID)
    {
        m_nHeroID = nHeroID;
        if (!StaticData.ms_heroDic.TryGetValue(nHeroID, out m_heroinfo))
        {
            LogMgr.Log("GroupHeroData: no hero " + nHeroID, UnityEngine.LogType.Error);
            m_heroinfo = new HeroInfo();
        }
        m_strIconName = m_heroinfo.ICON;
        m_strCircleIconName = "Hero/HeroIcon/" + m_heroinfo.strGroupIconName;
    }
}

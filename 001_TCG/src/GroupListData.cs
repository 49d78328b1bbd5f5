using System.Collections.Generic;

/// <summary>
/// One saved deck of the player (GroupCardInfo from the server): its slot, name, hero, equipment
/// and cards (card ID -> count).
/// </summary>
public class GroupListData
{
    public int m_nCardIndex;
    public string m_strGroupName;
    public int m_nJobId;
    public List<int> m_listEquipData;
    public Dictionary<int, int> m_listCardInfo;
    public string m_strHeroGroupIcon;       // 英雄卡组图标路径
    public string m_strHeroAliText;         // 英雄阵营

    public GroupListData(int nCardIndex, string strGroupName, int nJobId, List<int> listEquip, Dictionary<int, int> listCard)
    {
        m_nCardIndex = nCardIndex;
        m_strGroupName = strGroupName;
        m_nJobId = nJobId;
        m_listEquipData = listEquip ?? new List<int>();
        m_listCardInfo = listCard ?? new Dictionary<int, int>();
        HeroInfo hero;
        if (StaticData.ms_heroDic.TryGetValue(nJobId, out hero))
        {
            m_strHeroGroupIcon = hero.ICON;
            m_strHeroAliText = hero.strViceAlign;
        }
    }
}

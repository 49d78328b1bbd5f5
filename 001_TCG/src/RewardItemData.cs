/// <summary>
/// An item shown as a reward, looked up by item ID. An unknown ID leaves m_itemInfo null and the
/// texts empty.
/// </summary>
public class RewardItemData
{
    public int m_nID;
    public ItemInfo m_itemInfo;

    public RewardItemData(int nID)
    {
        m_nID = nID;
        StaticData.ms_itemInfoDic.TryGetValue(nID, out m_itemInfo);
    }

    public string strName
    {
        get { return m_itemInfo == null ? string.Empty : m_itemInfo.strName; }
    }

    public string strIcon
    {
        get { return m_itemInfo == null ? string.Empty : m_itemInfo.strIcon; }
    }

    /// <summary>
    /// 品质框精灵名
    /// </summary>
    public string strRare
    {
        get { return m_itemInfo == null ? string.Empty : m_itemInfo.nRare.ToString(); }
    }
}

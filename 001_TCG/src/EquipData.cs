/// <summary>
/// One equipment of a hero, with the texts of its item: the equipment ID is also its item ID.
/// </summary>
public class EquipData
{
    public EquipInfo m_equipInfo;
    public ItemInfo m_itemInfo;
    public string m_strEquipName;
    public string m_strEquipDes;
    public string m_strEquipIcon;
    public string m_strEquipAtlas;
    public string m_strEquipRare;       // 品质精灵名

    public EquipData(int nEquipID)
    {
        if (!StaticData.ms_equipDic.TryGetValue(nEquipID, out m_equipInfo))
        {
            LogMgr.Log("EquipData: no equipment " + nEquipID, UnityEngine.LogType.Error);
            m_equipInfo = new EquipInfo();
        }
        if (!StaticData.ms_itemInfoDic.TryGetValue(nEquipID, out m_itemInfo))
        {
            LogMgr.Log("EquipData: no item " + nEquipID, UnityEngine.LogType.Error);
            m_itemInfo = new ItemInfo();
        }
        m_strEquipName = m_itemInfo.strName;
        m_strEquipDes = m_equipInfo.strEduipDes;
        m_strEquipIcon = m_itemInfo.strIcon;
        m_strEquipAtlas = m_itemInfo.strAtlas;
        m_strEquipRare = m_itemInfo.nRare.ToString();
    }
}

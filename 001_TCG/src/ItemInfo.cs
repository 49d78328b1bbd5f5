/*
 * Describes one item and the list of IDs for the ways to obtain it. The name and description keep
 * language keys resolved on read. Items come either from a config row via Parse or from the full
 * constructor for items built in code.
 */
using System;
using System.Collections;
using tcgData;

public class ItemInfo
{
    /// <summary>
    /// Parse casts the config's ItemType number straight to this enum: 0 is ITEM through 4 is
    /// Currency. Other numbers produce unnamed values.
    /// </summary>
    public enum ITEM_TYPE
    {
        ITEM,
        EQUIP,
        CHIP,
        BUILD,
        Currency,
    };
    public int nID; 		// ID
    public int nRare;
    private string _strNameKey;
    public string strName { get { return MultiLanguageMgr.Instance.GetStr(_strNameKey); } }
    public string strIcon;
    public string strAtlas;
    private string _strDesKey;
    public string strDes { get { return MultiLanguageMgr.Instance.GetStr(_strDesKey); } }
    public ITEM_TYPE itemType;
    public int contactitem; 		//关联物品
    /// <summary>
    /// An ArrayList of boxed ints, so readers cast each element back to int.
    /// </summary>
    public ArrayList m_listGetWayBatID; // 获得方式ID

    public ItemInfo()
    {
        m_listGetWayBatID = new ArrayList();
    }


    public ItemInfo(int id, string nameKey, string atlas, string icon, string descKey, ITEM_TYPE type)
    {
        this.nID = id;
        _strNameKey = nameKey;
        this.strAtlas = atlas;
        this.strIcon = icon;
        _strDesKey = descKey;
        this.itemType = type;
        m_listGetWayBatID = new ArrayList();
    }


    public void Parse(tcgData.ItemConfig sData)
    {
        nID = sData.ID;
        nRare = sData.Rare;
        _strNameKey = sData.ItemName;
        strIcon = sData.Icon;
        // A null or empty atlas name is stored as string.Empty, never null.
        strAtlas = string.IsNullOrEmpty(sData.Altas) ? string.Empty : sData.Altas;
        _strDesKey = sData.ItemComment;
        itemType = (ITEM_TYPE)sData.ItemType;
        contactitem = sData.PurposeItem;
        // Source is a comma-separated list of integer IDs. For example, "3,,7" adds 3 and 7,
        // because empty tokens are skipped.
        string strGetWay = sData.Source;
        if (strGetWay != null)
        {
            string[] tokens = strGetWay.Split(',');
            for (int i = 0; i < tokens.Length; i++)
            {
                if (tokens[i] == null || tokens[i] == string.Empty)
                {
                    continue;
                }

                // A non-numeric token makes int.Parse throw. Tokens are appended without clearing
                // first, so parsing the same object twice duplicates the list.
                int nBat = int.Parse(tokens[i]);
                m_listGetWayBatID.Add(nBat);
            }
        }
    }

}

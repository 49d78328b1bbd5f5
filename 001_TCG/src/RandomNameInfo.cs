/*
 * Parse sorts name rows into four static dictionaries by ID range, shared by all instances and
 * keyed by row ID, each value a NameStruct holding the three name parts and the weight.
 */
using System.Collections.Generic;
using UnityEngine;

public class NameStruct
{
    public string strFirstName;
    public string strSecondName;
    public string strLastName;
    public int nWieghtNum;

    public NameStruct() { }
}

public class RandomNameInfo
{
    public static Dictionary<int, NameStruct> m_dicFirstList = new Dictionary<int, NameStruct>();
    public static Dictionary<int, NameStruct> m_dicSecondList = new Dictionary<int, NameStruct>();
    public static Dictionary<int, NameStruct> m_dicThirdList = new Dictionary<int, NameStruct>();
    public static Dictionary<int, NameStruct> m_dicFourthList = new Dictionary<int, NameStruct>();

    public int nID;
    public string strFirstName;
    public string strSecondName;
    public string strLastName;
    public int nWeight;

    public RandomNameInfo() { }
    public void Parse(tcgData.RandomNameListConfig sData)
    {
        nID = sData.ID;
        NameStruct tempInfo = new NameStruct()
        {
            strFirstName = sData.First_Name,
            strSecondName = sData.Second_Name,
            strLastName = sData.Last_Name,
            nWieghtNum = sData.Weight
        };
        // Bounds are exclusive, so IDs 60000, 70000, 80000, 90000 and anything outside 60001 to
        // 99999 land in no dictionary. Example: 70500 goes to m_dicSecondList. A repeated ID
        // replaces the earlier entry.
        if (nID > 60000 && nID < 70000)
        {
            m_dicFirstList[nID] = tempInfo;
        }
        if (nID > 70000 && nID < 80000)
        {
            m_dicSecondList[nID] = tempInfo;
        }
        if (nID > 80000 && nID < 90000)
        {
            m_dicThirdList[nID] = tempInfo;
        }
        if(nID > 90000 && nID < 100000)
        {
            m_dicFourthList[nID] = tempInfo;
        }
    }
}

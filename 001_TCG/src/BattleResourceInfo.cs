using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One battle background (a row of the battle resource table). PvE picks the background by the
/// battle's resource type; other battles pick one at random among the rows marked IsCanRandom.
/// </summary>
public class BattleResourceInfo
{
    private static List<BattleResourceInfo> ms_listBatRes = new List<BattleResourceInfo>();

    public int nID;
    public bool bIsCanRandom;
    public string strResName;

    public void Parse(tcgData.BattleResourceConfig sData)
    {
        nID = sData.ID;
        bIsCanRandom = sData.IsCanRandom != 0;
        strResName = sData.ResName;
    }

    public static void CleanData()
    {
        ms_listBatRes = new List<BattleResourceInfo>();
    }

    public static void AddData(BattleResourceInfo info)
    {
        ms_listBatRes.Add(info);
    }

    /// <summary>
    /// Falls back to the first row when no row has the type; null when the table is empty.
    /// </summary>
    public static string GetBatResByType(int nType)
    {
        BattleResourceInfo info = ms_listBatRes.Find(delegate(BattleResourceInfo x) { return x.nID == nType; });
        if (info == null && ms_listBatRes.Count > 0)
        {
            LogMgr.Log("BattleResourceInfo : no battle resource " + nType, LogType.Warning);
            info = ms_listBatRes[0];
        }
        return info == null ? null : info.strResName;
    }

    public static string RandomBatRes()
    {
        List<BattleResourceInfo> listRandom = ms_listBatRes.FindAll(delegate(BattleResourceInfo x) { return x.bIsCanRandom; });
        if (listRandom.Count == 0)
        {
            return GetBatResByType(0);
        }
        return listRandom[Random.Range(0, listRandom.Count)].strResName;
    }
}

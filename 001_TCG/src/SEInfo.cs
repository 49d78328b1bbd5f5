/*
 * Parse turns one effect config row into fields, building the prefab resource path under
 * Prefab/Effect/ and the list of shake points.
 */
using System.Collections;
using UnityEngine;

public class SEInfo {
    
    const string SE_PATH = ("Prefab/Effect/");

    public int nID;
    public string strPrefabName;
    public int nDelay;
    public bool bIsLoop;
    public int nAOEType;
    public string strSound;
    public bool bIsBlack;
    public bool bIsTurn;
    public ArrayList arrShakePoint;

    public string strResPath;

    public SEInfo() { }

    public void Parse(tcgData.SE_Config sData)
    {
        nID = sData.ID;
        strPrefabName = sData.Prefab_Name;
        nDelay = sData.Delay;
        // Loop is true for any nonzero value; Black and Turn become false only when exactly 1 and
        // true otherwise.
        bIsLoop = sData.Loop == 0 ? false : true;
        nAOEType = sData.AOE_Type;
        strSound = sData.Sound;
        bIsBlack = sData.Black == 1 ? false : true;
        bIsTurn = sData.Turn == 1 ? false : true;

        strResPath = SE_PATH + strPrefabName;

        arrShakePoint = new ArrayList();
        // Shake holds comma-separated integers parsed in order; an entry that is not an integer
        // makes int.Parse throw. Example: "3,7" gives [3, 7].
        string[] strList = sData.Shake.Split(',');
        if (strList != null)
        {
            for (int i = 0; i < strList.Length; ++i)
            {
                arrShakePoint.Add(int.Parse(strList[i]));
            }
        }
        
    }
}

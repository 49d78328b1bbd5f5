/*
 * Holds one equipment entry filled from a tcgData.EquipConfig record by Parse. The description is
 * kept as a key and translated through MultiLanguageMgr when strEduipDes is read.
 */
using UnityEngine;

public class EquipInfo
{
    public int nID = 0;
    private string _strEquipDes = "";
    /// <summary>
    /// The lookup runs on every read, so the returned text follows whichever language is currently
    /// active.
    /// </summary>
    public string strEduipDes { get { return MultiLanguageMgr.Instance.GetStr(_strEquipDes); } }
    public int nEquipType = 0;
    public int nFree = 1;
    public int nAlignment = 0;
    public int nAtk = 0;
    public int nDef = 0;
    public int nCost = 0;

	public EquipInfo ()
	{

	}



    public void Parse(tcgData.EquipConfig sData)
    {
        nID = sData.ID;
        _strEquipDes = sData.Equip_description;
        nEquipType = sData.EquipType;
        nAlignment = sData.Alignment;
        nAtk = sData.Atk;
        nDef = sData.Def;
        nCost = sData.Cost;
    }
}

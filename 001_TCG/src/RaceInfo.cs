/*
 * Holds one race row: its ID, the display value, and a name key that strName passes through
 * MultiLanguageMgr on every read.
 */
using UnityEngine;

public class RaceInfo {
	public int nID;
    private string _strName;
	public string strName { get { return MultiLanguageMgr.Instance.GetStr(_strName); } }

	public int nRaceDisplay;	// # 种族(1:神族 2:人教 3:魔族)

	public RaceInfo(){}
	
	public void Parse(tcgData.RaceConfig sData){
		nID = sData.ID;
        _strName = sData.RaceName;
		nRaceDisplay = sData.RaceDisplay;
	}
}

/*
 * Groups giant-monster animation settings per monster ID, keyed by buff ID. Parse sets nID and
 * stores the first config row, overwriting any entry with the same buff ID. Mix adds further rows
 * for the same monster but logs and ignores a buff ID that is already present. Both go through
 * SetData, which fills every field and applies fallbacks for the second animation.
 */
using System;
using System.Collections.Generic; 

public struct GiantAniInfo
{
	public int m_nBuffId;
	public bool m_bIsBlur;
	public bool m_bIsShowAtkDef;
	public string m_strAniName1;
	public int m_nAniEffectID1;
	public string m_strAniName2;
	public int m_nAniEffectID2;
	/// <summary>
	/// The init argument is not read. Unlike default(GiantAniInfo), this constructor starts
	/// m_bIsShowAtkDef at true.
	/// </summary>
	public GiantAniInfo(bool init)
	{
		m_nBuffId = 0;
		m_bIsBlur = false;
        m_bIsShowAtkDef = true;
		m_strAniName1 = string.Empty;
		m_nAniEffectID1 = 0;
		m_strAniName2 = string.Empty;
		m_nAniEffectID2 = 0;
	}
}

public class GiantMonInfo
{
	public int nID;
	private Dictionary<int, GiantAniInfo> m_dicGiantMonInfo = null;
    public GiantMonInfo ()
    {
        m_dicGiantMonInfo = new Dictionary<int, GiantAniInfo>();
    }

    public Dictionary<int, GiantAniInfo> GetGiantMonInfoDic
    {
        get 
        {
            return m_dicGiantMonInfo;
        }
    }

	public void Parse(tcgData.GiantMonConfig sData)
	{		
		nID = sData.ID;
		GiantAniInfo info;
		// SetData assigns every field, so starting from the parameterless struct gives the same
		// result as the bool constructor.
		info = new GiantAniInfo();

		SetData(ref info, sData);

		m_dicGiantMonInfo[info.m_nBuffId] = info;
	}

    public void Mix(tcgData.GiantMonConfig sData)
    {
        if (m_dicGiantMonInfo == null)
        {
            return;
        }

        // A repeated buff ID keeps the first row's settings; only the later row is discarded.
        if (m_dicGiantMonInfo.ContainsKey(sData.BuffID))
        {
            LogMgr.Log("GiantMonConfig has same key: id = " + nID + "; key = " + sData.BuffID, UnityEngine.LogType.Log);
            return;
        }

		GiantAniInfo info;
		info = new GiantAniInfo();
		SetData(ref info, sData);
		m_dicGiantMonInfo[info.m_nBuffId] = info;		
	}

	private void SetData(ref GiantAniInfo info, tcgData.GiantMonConfig sData)
	{
		info.m_nBuffId = sData.BuffID;
		// Only the value 1 counts as true; 0, 2 or any other number gives false.
		info.m_bIsBlur = sData.IsBlur == 1 ? true : false;
	    info.m_bIsShowAtkDef = sData.IsShowAtkDef == 1 ? true : false;
        info.m_strAniName1 = sData.AniName1;
		info.m_nAniEffectID1 = sData.EffectID1;

		// A null or empty second animation name falls back to the first.
		if(sData.AniName2 == null || sData.AniName2 == String.Empty)
		{
			info.m_strAniName2 = sData.AniName1;
        }
        else
        {
            info.m_strAniName2 = sData.AniName2;
        }

		// An EffectID2 of 0 reuses the first effect. For example, EffectID1 = 12 and EffectID2 = 0
		// gives 12 for both.
		if(sData.EffectID2 == 0)
		{
			info.m_nAniEffectID2 = sData.EffectID1;
        }
        else
        {
            info.m_nAniEffectID2 = sData.EffectID2;
        }

	}

}

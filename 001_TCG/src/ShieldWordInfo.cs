/*
 * Holds one blocked-word entry, its ID, keyword and error ID, which Parse copies from
 * tcgData.ShieldWordConfig.
 */
using tcgData;
using UnityEngine;

public class ShieldWordInfo
{
    #region 固定数据
    public int nID = 0;                             //屏蔽词ID
    public string strShieldWord;                    //屏蔽词语
    public int nErrorId = 0;
    #endregion

    public void Parse (tcgData.ShieldWordConfig sData)
	{
		nID = sData.ID;
		strShieldWord = sData.KeyWord;
		nErrorId = sData.ErrorID;
	}
};

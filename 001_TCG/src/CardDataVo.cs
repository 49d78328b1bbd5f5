/*
 * Holds one card's live numbers next to its static CardInfo from StaticData.ms_cardConfigDic, and
 * formats them as color-tagged strings for the UI by comparing current values with the card's base
 * values.
 */
using System.Collections.Generic;
using UnityEngine;

using tcgData;

/// <summary>
/// 卡片数据VO（和UI无关）
/// </summary>
public class CardDataVo
{
	public int						m_nCardId;
	public CardInfo					m_cardInfo;
	public int 						m_nCardIndex;
	public int						m_nCurAtk;
	public int						m_nCurDef;
	public int 						_nRealCurCost;
	private int						_nCurCost;
	public bool						m_bIsHeroCard;
	public List<int>				m_listEquip;

	public CardDataVo(int nCardId)
	{
		// Four equip slots, each -1 when empty.
		List<int> l = new List<int>();
		l.Add(-1);
		l.Add(-1);
		l.Add(-1);
		l.Add(-1);
		m_listEquip			= l;
		// ReInit must run before m_nCardId is set, since it zeroes the id.
		ReInit();
		
		m_nCardId					= nCardId;
		// On an unknown id the object keeps a null m_cardInfo and zero stats; the string getters
		// need a found card.
		if (!StaticData.ms_cardConfigDic.ContainsKey(m_nCardId))
		{
			LogMgr.Log("THE CARD_ID:" + m_nCardId + " is error Key in cardDic");
			return;
		}
		m_cardInfo					= StaticData.ms_cardConfigDic[nCardId];
		if (m_cardInfo == null)
		{
			LogMgr.Log("CARD_ID:" + m_nCardId + " is not found");
			return;
		}
		m_bIsHeroCard				= m_cardInfo.cardMode == GameDefine.CARD_MODE.HERO;
		
		m_nCurAtk					= m_cardInfo.nAtk;
		m_nCurDef					= m_cardInfo.nDef;
		m_nCurCost					= m_cardInfo.nCost;
	}
	
	public string m_strCurAtk
	{
		get
		{
			string str	= "[ffffff]";
			// Above base shows green, below shows red; e.g. base 3, current 5 gives [00ff00]5.
			if (m_nCurAtk > m_cardInfo.nAtk)
			{
				str 	= "[00ff00]";
			}
			else if (m_nCurAtk < m_cardInfo.nAtk)
			{
				str 	= "[ff0000]";
			}
			return str + m_nCurAtk;
		}
	}
	
	public string m_strCurDef
	{
		get
		{
			string str	= "[ffffff]";
			if (m_nCurDef > m_cardInfo.nDef)
			{
				str 	= "[00ff00]";
			}
			else if (m_nCurDef < m_cardInfo.nDef)
			{
				str 	= "[ff0000]";
			}
			return str + m_nCurDef;
		}
	}
	
	public int m_nRealCurCost
	{
		get
		{
			// Not clamped: cost 3 with _nRealCurCost -1 gives 2.
			return _nCurCost + _nRealCurCost;
		}
	}

	public int m_nCurCost
	{
		get
		{
			return _nCurCost;
		}
		set
		{
			// Negative costs become 0; Dirty turns true only when the stored value changes, e.g. 0
			// to 3, and any later unchanged write sets it back to false.
			int val = value < 0 ? 0 : value;
			Dirty = _nCurCost == val ? false : true;
			_nCurCost = val;
		} 
	}

	public bool Dirty
	{
		get;
		set;
	}
	
	public string getstrCurCost(int cost)
	{
		if (cost < 0)
		{
			cost = 0;
		}
		string str	= "[ffffff]";
		// Colors run opposite to attack: above base cost is red, below is green.
		if (cost > m_cardInfo.nCost)
		{
			str = "[ff0000]";
		}
		else if (cost < m_cardInfo.nCost)
		{
			str = "[00ff00]";
		}
		return str + cost;
	}

	void ReInit()
	{
		m_nCardId 			= 0;
		m_nCardIndex 		= 0;
		m_nCurAtk 			= 0;
		m_nCurDef 			= 0;
		m_nCurCost			= 0;
		m_cardInfo			= null;
	}
}

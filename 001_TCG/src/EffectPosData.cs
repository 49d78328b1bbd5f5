/*
 * Holds one effect's position, hero ownership and target battle position.
 */
using UnityEngine;

/// <summary>
/// 一个英雄在一个战场的一次特效信息
/// </summary>
public class EffectPosData 
{	
	public Vector3 m_vecPos;
	public bool m_bIsBelongToHero;
	public BATTLE_FIGHT_POS m_targetPos;
};

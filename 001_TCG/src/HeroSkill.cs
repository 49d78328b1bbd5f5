/*
 * Holds the ids tied to one command button: its key, the hero it belongs to and the equipment,
 * which defaults to 0 when SetKey omits it.
 */
using UnityEngine;

public class HeroSkill : MonoBehaviour
{
	#region 变量

	[HideInInspector]
	public int m_nKey;                  //命令按钮的编号

	[HideInInspector]
	public int m_nHeroId;               //该装备装在的武将的编号

	[HideInInspector]
	public int m_nEquipId;              //这次装备的编号

	#endregion 变量

	#region 主要方法
	public void SetKey(int nKey, int nHeroId, int nEquipId = 0)
	{
		m_nKey = nKey;
		m_nHeroId = nHeroId;
		m_nEquipId = nEquipId;
	}
	#endregion 主要方法
}

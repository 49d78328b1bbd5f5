/*
 * Shows one battle mode entry: Awake caches the child label, and SetBattleMode stores the data and
 * writes its battle name into that label.
 */
using UnityEngine;

public class BattleModeLogin : MonoBehaviour
{
	#region 变量

	[HideInInspector]
	public BattleModeData m_battleData;              //战斗数据

	[HideInInspector]
	public UILabel m_labBattleName;                  //战斗名字

	private GameObject m_obj;
	#endregion 变量

	#region 主要方法

	private void Awake()
	{
		m_obj = gameObject;
		m_labBattleName = MGUtility.GetCompt<UILabel>(m_obj, "Label");
	}

	public void SetBattleMode(BattleModeData _data)
	{
		m_battleData = _data;
		m_labBattleName.text = m_battleData.m_strBattleName;
	}

	#endregion 主要方法
}

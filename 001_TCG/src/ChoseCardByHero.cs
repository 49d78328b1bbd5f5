/*
 * Shows one hero entry in a filter list: Awake caches the label, and SetHeroName stores the group
 * hero data and shows its hero name.
 */
using UnityEngine;

public class ChoseCardByHero : MonoBehaviour
{
	#region 变量

	public GroupHeroData m_groupData;				//数据

	private GameObject m_obj;
	private UILabel m_strHeroName;				//名字
	#endregion 变量

	#region 主要方法

	private void Awake()
	{
		m_obj = gameObject;
		m_strHeroName = MGUtility.GetCompt<UILabel>(m_obj, "CampLabel");
	}

	public void SetHeroName(GroupHeroData _groupData)
	{
		m_groupData = _groupData;
		m_strHeroName.text = m_groupData.m_heroinfo.strHeroName;
	}

	#endregion 主要方法
}

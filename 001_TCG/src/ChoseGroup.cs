/*
 * Shows one deck group entry in a single label. SetGroupName writes the stored group name and
 * SetGroupId writes the index number, so whichever runs last decides the text.
 */
using UnityEngine;

public class ChoseGroup : MonoBehaviour
{
	public GroupListData m_groupCardData;               //数据

	private UILabel m_labName;                          //名字

	private GameObject m_obj;
	[HideInInspector]
	public int m_nCardIndex;
	#region 主要方法

	private void Awake()
	{
		m_obj = gameObject;
		m_labName = MGUtility.GetCompt<UILabel>(m_obj, "Label");
	}

	// Use this for initialization
	void Start()
	{

	}
	/// <summary>
	/// /分组名称
	/// </summary>
	/// <param name="_groupdata"></param>
	public void SetGroupName(GroupListData _groupdata)
	{
		m_groupCardData = _groupdata;
		m_labName.text = m_groupCardData.m_strGroupName;
	}

	/// <summary>
	/// Also stores the index in m_nCardIndex for callers to read.
	/// </summary>
	public void SetGroupId(int nCardIndex)
	{
		m_nCardIndex = nCardIndex;
		m_labName.text = m_nCardIndex.ToString();
	}

	#endregion 主要方法
}

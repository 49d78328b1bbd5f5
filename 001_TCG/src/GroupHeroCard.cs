/*
 * Shows one hero tile with portrait, name and alignment from GroupHeroData. Awake caches the
 * widgets and SetGroupHeroCard fills them, leaving them untouched when given null.
 */
using UnityEngine;

public class GroupHeroCard : MonoBehaviour
{
	#region 变量

	[HideInInspector]
	public GroupHeroData m_groupherodata;			//数据

	private UILabel m_strHeroName;					//名字
	private UILabel m_strHeroAlign;                 //阵营名字
	private UITexture m_heroIcon;					//头像
	private GameObject m_obj;
	#endregion 变量

	#region 主要方法

	private void Awake()
	{
		m_obj = gameObject;
		m_strHeroName = MGUtility.GetCompt<UILabel>(m_obj, "NameIcon/HeroName");
		m_strHeroAlign = MGUtility.GetCompt<UILabel>(m_obj, "NameIcon/CampName");
		m_heroIcon = MGUtility.GetCompt<UITexture>(m_obj, "HeroFlame/HeroMask");
	}

	public void SetGroupHeroCard(GroupHeroData _herodata)
	{
		m_groupherodata = _herodata;
		if (m_groupherodata == null)
		{
			return;
		}

		// The untyped load is cast with as, so an asset that is not a Texture leaves the portrait
		// empty.
		m_heroIcon.mainTexture = Singleton<GameDataManager>.Instance.LoadObject(m_groupherodata.m_strIconName) as Texture;
		m_strHeroAlign.text = m_groupherodata.m_heroinfo.strViceAlign;
		m_strHeroName.text = m_groupherodata.m_heroinfo.strHeroName;
	}

	#endregion 主要方法
}

/*
 * Fills a deck or hero tile with a name, icon and alignment text. The data comes either from a
 * GroupListData deck entry or from a hero id looked up in the static hero table. OnSafeAwake
 * caches the widgets and resets heroid to -1. SetHeoBaseCard sets heroid, while SetGroupBaseCard
 * leaves it unchanged. SetGroupGray and SetHeroName change the tile afterwards.
 */
using System.Collections.Generic;
using UnityEngine;

//卡组的基类

public class GroupBaseCard : TemplateBase
{
#region 变量

	public GroupListData m_groupCardData; //卡组数据
	public GroupHeroData m_groupHeroData; //英雄数据

	private UILabel m_heroName; //英雄组名 或英雄名
    private UITexture m_heroIcon; //英雄头像
	private UILabel m_shuxingIcon;//属性标签
	private UILabel m_shuxingLab;//属性名称labele
	private GameObject m_obj;
    public int heroid;
#endregion 变量


	public GroupBaseCard()
		: base(UIDefine.UI_DEPTH.TEMPLATE)
	{

	}

    	


#region 主要方法

	protected override void OnSafeAwake()
	{
		m_obj = gameObject;
		m_heroName = MGUtility.GetCompt<UILabel>(m_obj, "NameLabel");
        m_heroIcon = MGUtility.GetCompt<UITexture>(m_obj, "HeroImageFrame/HeroIcon");
		m_shuxingIcon = MGUtility.GetCompt<UILabel>(m_obj, "ShuxingIcon");
		m_shuxingLab = MGUtility.GetCompt<UILabel>(m_obj, "ShuxingLab");
        heroid = -1;
	}
	public void SetGroupBaseCard(GroupListData _groupcarddata)
	{
       
        m_groupCardData = _groupcarddata;

        // A null deck entry is stored, and the widgets keep their previous contents.
        if (m_groupCardData == null)
        {   
            return;
        }
		// Names over 10 bytes in Encoding.Default become GetString(name, 8) plus an ellipsis.
		m_heroName.text = (System.Text.Encoding.Default.GetByteCount(m_groupCardData.m_strGroupName) > 10) ? Singleton<UIToolsClass>.Instance.GetString(m_groupCardData.m_strGroupName, 8) + "..." : m_groupCardData.m_strGroupName;
		m_heroIcon.mainTexture = Singleton<GameDataManager>.Instance.LoadObject(m_groupCardData.m_strHeroGroupIcon) as Texture;

		m_shuxingIcon.text = m_groupCardData.m_strHeroAliText;
		m_shuxingLab.text = m_groupCardData.m_strHeroAliText;
       
	}

	/// <summary>
	/// 设置英雄的基类，不可以被修改
	/// </summary>
	public void SetHeoBaseCard(int id, string heroName = null)
	{

		List<HeroInfo> heroinfo = StaticData.GetDataList<HeroInfo>(StaticData.DataType.DT_HeroInfo);
		// List.Find yields null when no hero has this id, so the id must be in the table before
		// its fields are read.
		HeroInfo heroInfo = heroinfo.Find(delegate(HeroInfo heroinfoB)
		{
			return heroinfoB.nID == id;
		});

        heroid = id;

        // A non-null heroName replaces the table's hero name; the icon and alignment still come
        // from the table.
        if (heroName == null)
        {
            m_heroName.text = heroInfo.strHeroName;
        }
        else
        {
            m_heroName.text = heroName;
        }
		
		m_heroIcon.mainTexture = Singleton<GameDataManager>.Instance.LoadObject<Texture2D>("Hero/HeroIcon/" + heroInfo.strGroupIconName);
		m_shuxingIcon.text = heroInfo.strViceAlign;
		m_shuxingLab.text = heroInfo.strViceAlign;
	}

    public void SetGroupGray(bool bIsGray)
    {      
        // Components are looked up by path on each call rather than cached.
        MGUtility.GetCompt<UISprite>(m_obj, "Fram").Gray = bIsGray;
        MGUtility.GetCompt<UISprite>(m_obj, "NameFram").Gray = bIsGray;
        MGUtility.GetCompt<UITexture>(m_obj, "HeroImageFrame/HeroIcon").Gray = bIsGray;
    }
    

    



	public void SetHeroName(string heroName)
	{	
			m_heroName.text = heroName;		
	}
	

#endregion 主要方法
}

/*
 * Shows up to four equipment slots enlarged, named Skill0 to Skill3. Each slot has a name with
 * rarity colour, a description, an icon and a rarity frame.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 搭配装备放大显示
/// </summary>
public class TemplateHeroEquip : TemplateBase
{
	const string COMMON_PATH = "Skill";
	const string ICON_PATH = "/SkillImageFrame/SkillImage";
	const string BTN_PATH = "/SkillFrame";
	const string RARE_PATH = "/SkillImageFrame/Rare";
	const string NAME_PATH = "/SkillNameFrame/SkillName";
	const string NAME_BG_PATH = "/SkillNameFrame"; 
	const string DES_PATH = "/EffectLabel";
	const string ATLAS_NAME = "EquipRare";

	GameObject m_obj;

	UISprite[] m_sprSkillIcon = new UISprite[4];
	UILabel[] m_labSkillName = new UILabel[4];
	UILabel[] m_labSkillDes = new UILabel[4];
	UISprite[] m_sprSkillNameBg = new UISprite[4];
	UISprite[] m_sprRare = new UISprite[4];

	public TemplateHeroEquip() : base(UIDefine.UI_DEPTH.TEMPLATE)
	{
	}
	
	protected override void OnSafeAwake()
	{
		m_obj = gameObject;
		
		// Caches each slot's widgets by path, for example "Skill2/SkillNameFrame/SkillName".
		for (int i = 0; i < 4; i++)
		{
			m_labSkillName[i] = MGUtility.GetCompt<UILabel>(m_obj, COMMON_PATH + i + NAME_PATH);
			m_labSkillDes[i] = MGUtility.GetCompt<UILabel>(m_obj, COMMON_PATH + i + DES_PATH);
			m_sprSkillIcon[i] = MGUtility.GetCompt<UISprite>(m_obj, COMMON_PATH + i + ICON_PATH);
			m_sprSkillNameBg[i] = MGUtility.GetCompt<UISprite>(m_obj, COMMON_PATH + i + NAME_BG_PATH);
			m_sprRare[i] = MGUtility.GetCompt<UISprite>(m_obj, COMMON_PATH + i + RARE_PATH);
		}
	}

	public void SetHeroCard(int nHeroCardId, List<int> listEquip)
	{
		// listEquip may hold at most four entries. Slots past its count are left as they were.
		for (int j = 0; j < listEquip.Count; j++)
		{
			// An id of -1 hides that slot's name frame and leaves its other widgets unchanged.
			if (listEquip[j] == -1)
			{
				m_sprSkillNameBg[j].gameObject.SetActive(false);
			}
			else
			{
				m_sprSkillNameBg[j].gameObject.SetActive(true);
				EquipData equipData = new EquipData(listEquip[j]);
				m_labSkillName[j].text = GameDefine.GetColorStr((GameDefine.COLOR_TYPE)equipData.m_itemInfo.nRare) + equipData.m_strEquipName;
				m_labSkillDes[j].text = equipData.m_strEquipDes;
				MGUtility.ChangeAtlas(m_sprSkillIcon[j], equipData.m_strEquipAtlas, equipData.m_strEquipIcon, false);
				MGUtility.ChangeAtlas(m_sprRare[j], ATLAS_NAME, equipData.m_strEquipRare, false);
			}
		}
	}
}

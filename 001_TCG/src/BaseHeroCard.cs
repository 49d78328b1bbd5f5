/*
 * Fills a hero card prefab with the hero's art, name and stats, plus up to four equipment slots.
 * Awake caches every label, texture and sprite by child path. SetHeroCard then looks the hero up
 * in StaticData.ms_cardConfigDic and draws each slot from listEquip. Cost, attack and defence are
 * shown as the card's base values plus the sum of all equipped items. Awake must have run before
 * SetHeroCard, because SetHeroCard writes only through the cached widgets.
 */
using System.Collections.Generic;
using UnityEngine;

public class BaseHeroCard : MonoBehaviour
{
    #region 变量

    /// <summary>
    /// Slot paths are built as COMMON_PATH + slot index + one of the suffixes below; slot 2's icon,
    /// for example, resolves to HeroEq/Skill2/SkillImageFrame/SkillImage.
    /// </summary>
    private const string COMMON_PATH = "HeroEq/Skill";
    private const string ICON_PATH = "/SkillImageFrame/SkillImage";
    private const string BTN_PATH = "/SkillFrame";
    private const string RARE_PATH = "/SkillImageFrame/Rare";
    private const string NAME_PATH = "/SkillNameFrame/SkillName";
    private const string NAME_BG_PATH = "/SkillNameFrame";
    private const string DES_PATH = "/EffectLabel";
    private const string ATLAS_NAME = "EquipRare";

    private UILabel m_labCost; //花费
    private UILabel m_labAtk; //攻击, 状态
    private UILabel m_labDef; //防御, 历练
    private UITexture m_turIcon; //图片
    private UITexture m_turCardBg; 
    private UILabel m_labName; //英雄名

    /// <summary>
    /// Final values shown on the card, set by SetHeroCard as the base card value plus all equipment
    /// bonuses.
    /// </summary>
    private int m_nAtk; //攻击
    private int m_nDef; //防御
    private int m_nCost; //消耗精力

    private GameObject m_obj;
    /// <summary>
    /// Each array holds one entry per equipment slot, indexed 0 to 3, matching the Skill0 to Skill3
    /// children.
    /// </summary>
    private UISprite[] m_sprSkillIcon = new UISprite[4];//装备图片 
    private UILabel[] m_labSkillName = new UILabel[4]; //装备名称
    private UILabel[] m_labSkillDes = new UILabel[4]; //装备的描述文字
    private UISprite[] m_sprSkillNameBg = new UISprite[4];
    private UISprite[] m_sprRare = new UISprite[4];//装备的背景装饰
    #endregion 私有变量

    #region 主要方法
    private void Awake()
    {
        m_obj = gameObject;
        m_labCost = MGUtility.GetCompt<UILabel>(m_obj, "HeroCard/ManaCost/CostNum");
        m_labDef = MGUtility.GetCompt<UILabel>(m_obj, "HeroCard/HeroDef/DefNum");
        m_labAtk = MGUtility.GetCompt<UILabel>(m_obj, "HeroCard/HeroATK/AtkNum");
        m_labName = MGUtility.GetCompt<UILabel>(m_obj, "HeroCard/HeroName/HeroNameLabel");
        m_turIcon = MGUtility.GetCompt<UITexture>(m_obj, "HeroCard/HeroIcon");
        m_turCardBg = MGUtility.GetCompt<UITexture>(m_obj, "HeroCard/HeroCardBack");

        for (int i = 0; i < 4; ++i)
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
        CardInfo cardInfo = null;
        // A missing id leaves cardInfo null, and the card is then left unchanged after logging.
        StaticData.ms_cardConfigDic.TryGetValue(nHeroCardId, out cardInfo);
        if (cardInfo == null)
        {
            LogMgr.ef("SetHeroCard error; id = " + nHeroCardId);
            return;
        }
        // The icon draws from two textures loaded under the card id, one for colour and one for
        // alpha, so it needs the alpha-split shader.
        m_turIcon.shader = GameDefine.NGUI_SHADER_COLOR_ALPHA_SPLIT;
        m_turIcon.SetMainTexture(Singleton<GameDataManager>.Instance.LoadCardTexture(cardInfo.nID.ToString())
            , Singleton<GameDataManager>.Instance.LoadCardTextureAlpha(cardInfo.nID.ToString()));
        m_turIcon.MakePixelPerfect();

        m_turCardBg.mainTexture = Singleton<GameDataManager>.Instance.LoadObject<Texture>(cardInfo.CARDBG_PNG);
        m_labName.text = cardInfo.strName;

        int nAtkEq = 0;
        int nDefEq = 0;
        int nCostEq = 0;
        // Each position in listEquip drives the slot with the same index; slots past the end of
        // the list keep what they showed before.
        for (int i = 0; i < listEquip.Count; ++i)
        {
            // -1 marks an empty slot: its texts are cleared and its icon and rarity frame hidden,
            // while the name background is left as it is.
            if (listEquip[i] == -1)
            {
                m_labSkillName[i].text = string.Empty;
                m_labSkillDes[i].text = string.Empty;
                m_sprSkillIcon[i].gameObject.SetActive(false);
                m_sprRare[i].gameObject.SetActive(false);
            }
            else
            {
                m_sprSkillIcon[i].gameObject.SetActive(true);
                m_sprRare[i].gameObject.SetActive(true);
                EquipData data = new EquipData(listEquip[i]);
                nAtkEq += data.m_equipInfo.nAtk;
                nDefEq += data.m_equipInfo.nDef;
                nCostEq += data.m_equipInfo.nCost;

                // The name is prefixed with the colour string for the item's rarity value.
                m_labSkillName[i].text = GameDefine.GetColorStr((GameDefine.COLOR_TYPE)data.m_itemInfo.nRare)
                    + data.m_strEquipName;
                m_labSkillDes[i].text = data.m_strEquipDes;
                MGUtility.ChangeAtlas(m_sprSkillIcon[i], data.m_strEquipAtlas, data.m_strEquipIcon, false);
                MGUtility.ChangeAtlas(m_sprRare[i], ATLAS_NAME, data.m_strEquipRare, false);
            }
        }

        // Example: a card with base attack 3 and equipment giving 1 and 2 shows 6; cost and
        // defence add up the same way.
        m_nCost = nCostEq + cardInfo.nCost;
        m_nAtk = nAtkEq + cardInfo.nAtk;
        m_nDef = nDefEq + cardInfo.nDef;

        m_labCost.text = m_nCost.ToString();
        m_labDef.text = m_nDef.ToString();
        m_labAtk.text = m_nAtk.ToString();
    }
    #endregion 主要方法
}

/*
 * Shows a card preview from a CardInfo: Awake caches the widgets by child path, and
 * SetArrayCardData writes the card's numbers, text and art into them. Unlike BaseArrayCard, the
 * frames here are sprites chosen by name and the icon is a single texture.
 */
using UnityEngine;
/// <summary>
/// 卡牌也得 预览界面 --根据nCardTemplate 背景
/// </summary>
public class BaseDisplayCard : MonoBehaviour
{
    private UITexture m_turCardBg;
    private UITexture m_turIcon;
    private UILabel m_labAtk;
    private UILabel m_labDef;
    private UILabel m_labCost;
    private UILabel m_labDesLab;
    private UILabel m_labNameLab;//卡牌名称label
    private UISprite m_sprRare;
    private UISprite m_sprCostBg;
    private UISprite m_sprNameFrameBg;
    private UISprite m_sprCardFrame;
    private UISprite m_sprAtkAndDefBg;
    private UISprite m_sprDesBg;

    public CardInfo m_cardInfo;

    private GameObject m_obj;

    private void Awake()
    {
        m_obj = this.gameObject;
        m_turCardBg = m_obj.transform.GetComponent<UITexture>();
        m_turIcon = MGUtility.GetCompt<UITexture>(m_obj, "CardFrame/Icon");
        m_labAtk = MGUtility.GetCompt<UILabel>(m_obj, "AtkandDefFrame/AtkLabel");
        m_labDef = MGUtility.GetCompt<UILabel>(m_obj, "AtkandDefFrame/DefLabel");
        m_labCost = MGUtility.GetCompt<UILabel>(m_obj, "Cost/CosLab");
        m_labDesLab = MGUtility.GetCompt<UILabel>(m_obj, "Description/DesLab");
        m_labNameLab = MGUtility.GetCompt<UILabel>(m_obj, "NameFrame/NamLab");
        m_sprRare = MGUtility.GetCompt<UISprite>(m_obj, "Rare");
        m_sprCostBg = MGUtility.GetCompt<UISprite>(m_obj, "Cost");
        m_sprNameFrameBg = MGUtility.GetCompt<UISprite>(m_obj, "NameFrame");
        m_sprCardFrame = MGUtility.GetCompt<UISprite>(m_obj, "CardFrame");
        m_sprAtkAndDefBg = MGUtility.GetCompt<UISprite>(m_obj, "AtkandDefFrame");
        m_sprDesBg = MGUtility.GetCompt<UISprite>(m_obj, "Description");
    }
    /// <summary>
    /// 设置BaseUI参数
    /// </summary>
    public void SetArrayCardData(CardInfo _info)
    {
        // The info is stored before the null check, so a null call clears m_cardInfo but leaves
        // the previous visuals on screen.
        m_cardInfo = _info;
        if (m_cardInfo == null)
        {
            return;
        }
        m_turCardBg.mainTexture = Singleton<GameDataManager>.Instance.LoadObject<Texture>(m_cardInfo.CARDBG_PNG);
        m_turIcon.mainTexture = Singleton<GameDataManager>.Instance.LoadObject<Texture>(m_cardInfo.ICON_PNG);
        m_turIcon.MakePixelPerfect();
        m_labAtk.text = m_cardInfo.nAtk.ToString();
        m_labDef.text = m_cardInfo.nDef.ToString();
        m_labCost.text = m_cardInfo.nCost.ToString();
        m_labDesLab.text = m_cardInfo.strRuleText;
        m_labNameLab.text = m_cardInfo.strName;

        // Sprite names are assigned even when empty, unlike the guarded assignments in
        // BaseArrayCard.
        m_sprRare.spriteName = m_cardInfo.RAREBG_PNG;
        m_sprCostBg.spriteName = m_cardInfo.COSTBG_PNG;
        m_sprNameFrameBg.spriteName = m_cardInfo.NAMEBG_PNG;
        m_sprCardFrame.spriteName = m_cardInfo.FRAMEBG_PNG;
        m_sprAtkAndDefBg.spriteName = m_cardInfo.ATKANDDEF_PNG;

        // Skill cards hide the attack/defense frame; every other card type shows it.
        if (m_cardInfo.nCardType == (int)CardInfo.CardType.SKILL_CARD)
        {
            m_sprAtkAndDefBg.gameObject.SetActive(false);
        }
        else
        {
            m_sprAtkAndDefBg.gameObject.SetActive(true);
        }
    }
}

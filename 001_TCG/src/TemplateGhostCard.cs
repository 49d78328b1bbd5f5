using UnityEngine;

/// <summary>
/// A card the player does not own yet, drawn faint: its picture at the given alpha, its name and,
/// when asked, how many the offer gives. Made under a parent at a given depth and scale.
/// </summary>
public class TemplateGhostCard : TemplateBase
{
    public const string RES_PATH = "Prefab/UI/TemplateUI/ShopUI/TemplateGhostCard";

    private UITexture m_texCardIcon;
    private UILabel m_labName;
    private UILabel m_labNum;

    public TemplateGhostCard()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    {
    }

    public static TemplateGhostCard Create(int nCardId, int nNum, int nDepth, bool bShowNum, float fScale, float fAlpha, Transform parent)
    {
        GameObject go = Singleton<UIManager>.Instance.CreateObject(RES_PATH, parent.gameObject, false);
        go.transform.localScale = Vector3.one * fScale;
        TemplateGhostCard card = go.GetComponent<TemplateGhostCard>();
        card.SetDepth(nDepth, false);
        card.SetCard(nCardId, nNum, bShowNum, fAlpha);
        return card;
    }

    protected override void OnSafeAwake()
    {
        m_texCardIcon = MGUtility.GetCompt<UITexture>(gameObject, "CardIcon");
        m_labName = MGUtility.GetCompt<UILabel>(gameObject, "NameLab");
        m_labNum = MGUtility.GetCompt<UILabel>(gameObject, "NumLab");
    }

    private void SetCard(int nCardId, int nNum, bool bShowNum, float fAlpha)
    {
        CardInfo cardInfo;
        StaticData.ms_cardConfigDic.TryGetValue(nCardId, out cardInfo);
        if (cardInfo != null)
        {
            m_texCardIcon.mainTexture = Singleton<GameDataManager>.Instance.LoadObject<Texture2D>(cardInfo.ICON_PNG);
            m_labName.text = cardInfo.strName;
        }
        m_texCardIcon.alpha = fAlpha;
        m_labNum.text = "x" + nNum;
        m_labNum.gameObject.SetActive(bShowNum);
    }
}

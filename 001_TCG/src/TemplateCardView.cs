/*
 * Shows a full-size card preview. On awake it attaches the bind component and closes itself when
 * the back icon is clicked. DisplayCard spawns a card prefab as a child, which also closes the
 * preview when clicked. For cards with keyword rule text or the flicker main type, it shifts the
 * card left and shows its tips. Disabling the preview hides the tips.
 */
using System;
using TCG;
using UnityEngine;
using Object = UnityEngine.Object;

public class TemplateCardView : TemplateBase
{
    ITemplateCardView Bind;

    public TemplateCardView() :
        base(UIDefine.UI_DEPTH.TEMPLATE)
    {
    }

    protected override void OnSafeAwake()
    {
        // The bind component is added at runtime and exposes the prefab's child widgets through
        // ITemplateCardView.
        Bind = gameObject.AddComponent<TemplateCardView_Bind>();
        
        EventDelegate.Add(Bind.m_BackIcon.onClick, () =>
        {
            Destroy(gameObject);
        });
    }

    protected override void OnDisable()
    {
        // Tips opened by DisplayCard are hidden whenever the preview is disabled, which includes
        // destruction.
        TipsManager.Instance.Hide();      

        base.OnDisable();
    }

    public void DisplayCard(int id)
    {        
        GameObject obj_BaseArrayCard = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/TypeCardUI/TemplateBaseArrayCard");
        GameObject obj = (GameObject)Instantiate(obj_BaseArrayCard);

        obj.name = obj_BaseArrayCard.name;
        BaseArrayCard cardTemplate = obj.GetComponent<BaseArrayCard>();

        // The scale effect is switched off so the preview card does not grow or shrink on hover or
        // press.
        UIButtonScale scale = cardTemplate.GetComponent<UIButtonScale>();
        UIButton btn = cardTemplate.GetComponent<UIButton>();
        if (btn != null)
        {
            EventDelegate.Add(btn.onClick, () =>
            {
                Destroy(gameObject);
            });
        }
        if (scale != null)
        {
            scale.enabled = false;
        }
        // The card is filled from its id before it is parented under the preview and reset to the
        // centre.
        cardTemplate.SetArrayCardData(id, 0, false);

        obj.transform.parent = transform;
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localScale = Vector3.one;
        CardInfo cardInfo = null;
        StaticData.ms_cardConfigDic.TryGetValue(id, out cardInfo);

        if (cardInfo != null && !string.IsNullOrEmpty(cardInfo.strRuleText))
        {
            if (KeywordInfo.IsHaveKeyword(cardInfo.strRuleText) || cardInfo.mainType == GameDefine.CARD_MAIN_TYPE.BIG_PIC_FLICKER)
            {
                // The card moves 130 units left so the tips shown beside it have room.
                obj.transform.localPosition = new Vector3(-130, 0, 0);
                TipsManager.Instance.ShowCardTips(cardInfo, obj.gameObject, new Vector3(1, 1, 1), true, new Vector2(0, 30));
            }
        }
    }
}

public class TemplateCardView_Bind : TemplateBase, ITemplateCardView
{
    /// <summary>
    /// Cached lookup: each property finds its child by path on first use and reuses the result
    /// afterwards.
    /// </summary>
    UIButton _m_BackIcon = null;

    public TemplateCardView_Bind() :
        base(UIDefine.UI_DEPTH.TEMPLATE)
    {

    }
    [BindTarget("BackIcon")]
    public UIButton m_BackIcon
    {
        get
        {
            if (object.Equals(null, _m_BackIcon))
            {
                _m_BackIcon = transform.FindChild("BackIcon").GetComponent<UIButton>();
            }
            return _m_BackIcon;
        }
    }
    UILabel _m_BackIconText = null;
    [BindTarget("BackIcon/Text")]
    public UILabel m_BackIconText
    {
        get
        {
            if (object.Equals(null, _m_BackIconText))
            {
                _m_BackIconText = transform.FindChild("BackIcon/Text").GetComponent<UILabel>();
            }
            return _m_BackIconText;
        }
    }
}

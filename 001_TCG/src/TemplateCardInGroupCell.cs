/*
 * Draws one row of a deck's card list from a DeckCardData. The card id fills name, cost, art and
 * alignment from the card config, num fills the count, and a card with isHave false is drawn grey
 * with a blue name. Holding the row opens a full card view under the UI root, and releasing it
 * destroys that view.
 */
using System;
using System.Text;
using TCG;
using UnityEngine;
using Object = UnityEngine.Object;

public class TemplateCardInGroupCell : TemplateBase
{
    public new const string RES_PATH = "Prefab/UI/TemplateUI/ArrayCard/CardGroupDisplay/TemplateCardInGroupCell";
    /// <summary>
    /// Row data read in OnSafeStart, both by the bindings and by the one-time isHave check.
    /// </summary>
    DeckCardData cardInfoData;

    public TemplateCardInGroupCell()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    {
    }

    protected override void OnSafeStart()
    {
        RespondData<UILabel>("Scale/Mana/Cost", cardInfoData, "cardId", args =>
        {
            int cardId = (args.updateData as NumDataHandler<int>).Value;
            CardInfo cardInfo = null;
            StaticData.ms_cardConfigDic.TryGetValue(cardId, out cardInfo);
            if (cardInfo != null)
            {
                // A name whose byte count under the default encoding is over 10 is shortened with
                // GetString(name, 8) and given "..."; a shorter one is shown whole.
                MGUtility.GetCompt<UILabel>(gameObject, "Scale/CardName").text = Encoding.Default.GetByteCount(cardInfo.strName) > 10 ?
                                                                                 Singleton<UIToolsClass>.Instance.GetString(cardInfo.strName, 8) + "..." : cardInfo.strName;
                MGUtility.GetCompt<UILabel>(gameObject, "Scale/Mana/Cost").text = cardInfo.nCost.ToString();
                UITexture cardIconTexure = MGUtility.GetCompt<UITexture>(gameObject, "Scale/CardIcon");
                cardIconTexure.mainTexture = Singleton<GameDataManager>.Instance.LoadObject<Texture>("Hero/HeroCard/" + cardInfo.nSpriteName);
                MGUtility.GetCompt<UITexture>(gameObject, "Scale/CardAlignment").mainTexture = Singleton<GameDataManager>.Instance.LoadObject<Texture>("Textures/Alignment_" + cardInfo.nAlignment);
            }
        });
        RespondData<UILabel>("Scale/CardNum", cardInfoData, "num", args =>
        {
            int num = (args.updateData as NumDataHandler<int>).Value;
            args.target.text = num.ToString();
        });
        // Checked once at start rather than bound, so a later isHave change does not re-colour the
        // row.
        if (cardInfoData.isHave.Value == false)//当前卡牌未拥有
        {
            MGUtility.GetCompt<UILabel>(gameObject, "Scale/CardName").color = GameDefine.GetColor(GameDefine.COLOR_TYPE.COLOR_BLUE);
            MGUtility.GetCompt<UITexture>(gameObject, "Scale/CardIcon").Gray = true;
            MGUtility.GetCompt<UITexture>(gameObject, "Scale/CardAlignment").Gray = true;
            MGUtility.GetCompt<UISprite>(gameObject, "Scale/Mana").Gray = true;
            MGUtility.GetCompt<UISprite>(gameObject, "Scale/NumFram").Gray = true;
            MGUtility.GetCompt<UISprite>(gameObject, "Scale/NameFram").Gray = true;
            gameObject.GetComponent<UISprite>().Gray = true;
        }



        //==================显示卡牌文字=====================
        bool isCardViewDisplayed = false;
        // The flag and the view are captured by the press handler. Repeated presses open at most
        // one view, and the release destroys it.
        TemplateCardView cardView = null;
        // The preview prefab is loaded once here and instantiated on each press.
        GameObject m_CardViewPath = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/ShopUI/CardView");
        UIEventListener.Get(gameObject).onPress = (go, state) =>
        {
            if (state)
            {
                if (isCardViewDisplayed)
                {
                    return;
                }

                isCardViewDisplayed = true;
                
                GameObject cardViewObj = (GameObject)Instantiate(m_CardViewPath);
                // The view is placed at the centre of the UI root rather than inside the row.
                cardViewObj.transform.parent = GameObject.Find("/UI Root").transform;
                cardViewObj.transform.localPosition = Vector3.zero;
                cardViewObj.transform.localScale = Vector3.one;

                cardView = cardViewObj.GetComponent<TemplateCardView>();
                cardView.DisplayCard(cardInfoData.cardId.Value);
            }
            else
            {
                isCardViewDisplayed = false;
                Destroy(cardView.gameObject);
            }
        };
    }
}

/*
 * Fills a deck's hero card view from the hero config and its card config. The shown cost, defence
 * and attack are the hero card's base values plus those of every equipment with a positive id. It
 * also loads the split colour/alpha card texture and a card back picked by the hero's nMainAlign.
 */
using TCG;
using UnityEngine;

public class TemplateHeroCardDisplay : TemplateBase
{
	public const string RES_PATH = "Prefab/UI/TemplateUI/ArrayCard/CardGroupDisplay/TemplateHeroCardDisplay";

	DeckDetailData cardGroupDetail;

    public TemplateHeroCardDisplay() : base(UIDefine.UI_DEPTH.TEMPLATE)
    {
    }

    // virtual functions
    protected override void OnSafeStart()
    {
		HeroInfo heroInfo = StaticData.ms_heroDic[cardGroupDetail.heroId.Value];
		CardInfo sCardInfo = StaticData.ms_cardConfigDic[heroInfo.nHeroCardId];

		int cost = sCardInfo.nCost;
		int def = sCardInfo.nDef;
		int atk = sCardInfo.nAtk;
		foreach (var cardId in cardGroupDetail.equips.Value)
		{
			// Ids of 0 or below are empty slots and add nothing.
			if (cardId <= 0)
				continue;

			EquipInfo t = StaticData.ms_equipDic[cardId];
			cost += t.nCost;
			def += t.nDef;
			atk += t.nAtk;
		}
		MGUtility.GetCompt<UILabel>(gameObject, "ManaCost/CostNum").text = cost.ToString();
		MGUtility.GetCompt<UILabel>(gameObject, "HeroATK/AtkNum").text = atk.ToString();
		MGUtility.GetCompt<UILabel>(gameObject, "HeroDef/DefNum").text = def.ToString();
		MGUtility.GetCompt<UILabel>(gameObject, "HeroName/HeroNameLabel").text = heroInfo.strHeroName;
		MGUtility.GetCompt<UITexture>(gameObject, "HeroIcon").shader = GameDefine.NGUI_SHADER_COLOR_ALPHA_SPLIT;
		MGUtility.GetCompt<UITexture>(gameObject, "HeroIcon").SetMainTexture(Singleton<GameDataManager>.Instance.LoadCardTexture(heroInfo.nHeroCardId.ToString()), Singleton<GameDataManager>.Instance.LoadCardTextureAlpha(heroInfo.nHeroCardId.ToString()));
		MGUtility.GetCompt<UITexture>(gameObject, "HeroCardBack").mainTexture = Singleton<GameDataManager>.Instance.LoadObject<Texture>("Card/CardBg/Alignment/Alignment_" + heroInfo.nMainAlign);
    }
}

/*
 * Shows one heroine's icon in the select bar and keeps its selected mark in step with a reactive
 * property shared by the bar's icons. Create must set the model and that property before
 * OnSafeStart, which reads both. A click writes this model into the property, and each subscribed
 * icon shows its mark only while the focused value equals its own model.
 */
using UniRx;
using UnityEngine;

/// <summary>
/// A heroine's icon in the companion screen's select bar: a click focuses her, and the selected
/// mark follows whichever heroine is focused. Locked heroines show grey.
/// </summary>
public class TemplateHeroSelectItem : TemplateBase
{
    private const string PrefabPath = "Prefab/UI/TemplateUI/GALUI/TemplateHeroSelectItem";

    private FavorData.FavorHeroData m_model;
    private IReactiveProperty<FavorData.FavorHeroData> m_focusedHero;

    public TemplateHeroSelectItem()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    {
    }

    public static TemplateHeroSelectItem Create(FavorData.FavorHeroData model, IReactiveProperty<FavorData.FavorHeroData> focusedHero)
    {
        TemplateHeroSelectItem item = UITemplate<TemplateHeroSelectItem>.Create(PrefabPath);
        item.m_model = model;
        item.m_focusedHero = focusedHero;
        return item;
    }

    protected override void OnSafeStart()
    {
        HeroInfo hero = m_model.curFavorHero.HeroCard;
        UITexture icon = MGUtility.GetCompt<UITexture>(gameObject, "HeroIcon");
        // Without a hero card the icon keeps the prefab's texture, but the grey lock state below
        // is still applied.
        if (hero != null)
        {
            icon.mainTexture = Singleton<GameDataManager>.Instance.LoadObject("Hero/HeroIcon/" + hero.strGroupIconName) as Texture;
        }
        icon.Gray = !m_model.IsHeroUnlock;

        GameObject selected = MGUtility.GetObj(gameObject, "Selected");
        m_focusedHero.Subscribe(focused => selected.SetActive(focused == m_model)).AddTo(Disposable);
        RespondButtonClick(go => m_focusedHero.Value = m_model);
    }
}

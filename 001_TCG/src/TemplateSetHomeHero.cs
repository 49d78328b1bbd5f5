/*
 * Builds one grid row per hero in m_favorInfo.CurrentFavorHero and marks the row matching
 * CurrentHomeHero. Each row gets a click handler that stores that hero's ID and closes the popup.
 * OnSafeStart adds its rows to m_heroGrid, so it relies on OnSafeAwake having cached the grid
 * first.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 设置主界面英雄: lists the unlocked heroines; the one picked is saved as the heroine shown at
/// home (the HOME_HERO_CONFIG pair) and the window closes.
/// </summary>
public class TemplateSetHomeHero : TemplateBase
{
    public const string RES_PATH = "Prefab/UI/TemplateUI/TemplateSetHomeHero";
    private const string HERO_ITEM_PATH = "Prefab/UI/TemplateUI/TemplateSetHomeHeroItem";

    private UIGrid m_heroGrid;

    public TemplateSetHomeHero()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    {
    }

    public static TemplateSetHomeHero Create()
    {
        GameObject go = Singleton<UIManager>.Instance.Popup(RES_PATH);
        return go.GetComponent<TemplateSetHomeHero>();
    }

    protected override void OnSafeAwake()
    {
        m_heroGrid = MGUtility.GetCompt<UIGrid>(gameObject, "MainWidget/HeroList/Grid");
        RespondButtonClick("MainWidget/BackBtn", go => Close());
    }

    protected override void OnSafeStart()
    {
        FavorData.FavorHeroData homeHero = Globals.Instance.m_favorInfo.CurrentHomeHero;
        List<FavorData.FavorHeroData> listHero = Globals.Instance.m_favorInfo.CurrentFavorHero;
        foreach (FavorData.FavorHeroData hero in listHero)
        {
            GameObject item = Singleton<UIManager>.Instance.CreateObject(HERO_ITEM_PATH, m_heroGrid.gameObject, false);
            item.name = hero.curFavorHero.ID.ToString();
            m_heroGrid.AddChild(item.transform);
            MGUtility.GetCompt<UILabel>(item, "NameLab").text = hero.curFavorHero.HeroCard != null ? hero.curFavorHero.HeroCard.strHeroName : string.Empty;
            MGUtility.GetObj(item, "Selected").SetActive(hero == homeHero);

            // Copying the ID into a local declared inside the loop gives each click closure its
            // own value, whatever the compiler's capture rule for the foreach variable.
            int nHeroId = hero.curFavorHero.ID;
            RespondButtonClick(item, go => SetHomeHero(nHeroId));
        }
        m_heroGrid.Reposition();
    }

    private void SetHomeHero(int nHeroId)
    {
        // The ID is stored as a decimal string, so 1002 becomes "1002", and whatever reads
        // HOME_HERO_CONFIG must parse it back.
        Globals.Instance.m_userData.SetCommonPair(UserData.COMMON_PAIR_KEY.HOME_HERO_CONFIG, nHeroId.ToString());
        Close();
    }
}

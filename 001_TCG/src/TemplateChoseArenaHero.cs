using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 竞技场选英雄: the heroes the arena offers, each with its icon and name. Picking one tells the
/// server the choice (by its place in the offer) and hides the panel; the arena layout shows it
/// again for the next pick.
/// </summary>
public class TemplateChoseArenaHero : TemplateBase
{
    private const int ARENA_ACTION_CHOSE = 3;       // 竞技场选择（英雄或卡组）

    public TemplateChoseArenaHero()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    {
    }

    public void SetChoseHeroAtt(List<GroupHeroData> listHeroData)
    {
        for (int i = 0; i < listHeroData.Count; i++)
        {
            GameObject heroObj = MGUtility.GetObj(gameObject, "MainWidget/Hero" + i);
            MGUtility.GetCompt<UITexture>(heroObj, "HeroIcon").mainTexture = Singleton<GameDataManager>.Instance.LoadObject(listHeroData[i].m_strIconName) as Texture;
            MGUtility.GetCompt<UILabel>(heroObj, "HeroName").text = listHeroData[i].m_heroinfo.strHeroName;

            int nChoice = i + 1;
            RespondButtonClick(heroObj, go =>
            {
                Singleton<NetSender>.Instance.CS_ARENA_INFO(ARENA_ACTION_CHOSE, nChoice);
                gameObject.SetActive(false);
            });
        }
    }
}

/*
 * Create loads and clones the hero icon prefab, makes sure it has a TemplateHeroUI, and fills its
 * icon and name from a GroupHeroData built for the given hero id.
 */
using UnityEngine;

/// <summary>
/// A hero shown as an activity's reward: the hero's round icon and name.
/// </summary>
public class TemplateHeroUI : TemplateBase
{
    private const string HeroIconPath = "Prefab/UI/TemplateUI/Activity/TemplateHeroUI";

    public TemplateHeroUI()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    {
    }

    public static TemplateHeroUI Create(int nHeroId)
    {
        GameObject prefab = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(HeroIconPath);
        GameObject obj = GameObject.Instantiate(prefab) as GameObject;
        TemplateHeroUI heroUI = obj.GetComponent<TemplateHeroUI>() ?? obj.AddComponent<TemplateHeroUI>();

        GroupHeroData heroData = new GroupHeroData(nHeroId);
        // The circle icon name is used as a resource path; a loaded object that is not a Texture
        // leaves the icon with no texture.
        MGUtility.GetCompt<UITexture>(obj, "HeroIcon").mainTexture = Singleton<GameDataManager>.Instance.LoadObject(heroData.m_strCircleIconName) as Texture;
        MGUtility.GetCompt<UILabel>(obj, "HeroName").text = heroData.m_heroinfo.strHeroName;
        return heroUI;
    }
}

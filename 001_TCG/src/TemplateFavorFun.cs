/*
 * Create loads and clones the story page prefab and hands it the heroine data; OnSafeStart later
 * fills the titles from that data and wires the story and close buttons.
 */
using UnityEngine;

/// <summary>
/// The heroine's story page: her date and bond titles, and a button that plays her story once she
/// is unlocked. Close takes the page down.
/// </summary>
public class TemplateFavorFun : TemplateBase
{
    private const string TemplateFavorFunPath = "Prefab/UI/TemplateUI/GALUI/TemplateFavorFun";

    private FavorData.FavorHeroData m_favorHeroData;

    public TemplateFavorFun()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    {
    }

    public static TemplateFavorFun Create(FavorData.FavorHeroData favorHeroData)
    {
        GameObject temObject = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(TemplateFavorFunPath);
        GameObject go = Instantiate(temObject) as GameObject;
        TemplateFavorFun favorFun = go.GetComponent<TemplateFavorFun>();
        // Must be set before OnSafeStart runs, since that reads this field without a null check.
        favorFun.m_favorHeroData = favorHeroData;
        return favorFun;
    }

    protected override void OnSafeStart()
    {
        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/DateTitle").text = m_favorHeroData.curFavorHero.DateTitle;
        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/BindTitle").text = m_favorHeroData.curFavorHero.BindTitle;

        UISprite storyBtn = MGUtility.GetCompt<UISprite>(gameObject, "MainWidget/StoryBtn");
        storyBtn.Gray = !m_favorHeroData.IsHeroUnlock;
        RespondButtonClick(storyBtn.gameObject, go =>
        {
            // The unlock state is read again at click time rather than taken from the gray state
            // set at start; a heroine with StoryId 0 plays nothing even when unlocked.
            if (m_favorHeroData.IsHeroUnlock && m_favorHeroData.curFavorHero.StoryId != 0)
            {
                Globals.Instance.m_cutSceneMgr.PlayCutScene(m_favorHeroData.curFavorHero.StoryId, null);
            }
        });
        RespondButtonClick("MainWidget/CloseBtn", OnCloseClick);
    }
}

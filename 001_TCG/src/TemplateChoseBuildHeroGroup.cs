using UnityEngine;

/// <summary>
/// 新建卡组选英雄: the heroes a new deck can be built for (opened by LayoutArrayCard.CreateNewDeck),
/// one GroupHeroCard each under MainWidget/Scroll View/Grid. Picking a hero starts an empty deck of
/// that hero in the build view; its RecommendBtn opens the hero's recommended decks instead.
/// </summary>
public class TemplateChoseBuildHeroGroup : TemplateBase
{
    public TemplateChoseBuildHeroGroup()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    {
    }

    protected override void OnSafeStart()
    {
        LayoutArrayCard arrayCard = UIManager.Instance.FindUI<LayoutArrayCard>();
        UIGrid grid = MGUtility.GetCompt<UIGrid>(gameObject, "MainWidget/Scroll View/Grid");
        GameObject cellRes = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/ArrayCard/GroupHeroCard");
        foreach (int heroId in StaticData.ms_heroDic.Keys)
        {
            int id = heroId;
            GameObject cell = NGUITools.AddChild(grid.gameObject, cellRes);
            cell.name = id.ToString();
            cell.GetComponent<GroupHeroCard>().SetGroupHeroCard(new GroupHeroData(id));
            RespondButtonClick(cell, go =>
            {
                Destroy(gameObject);
                arrayCard.gotoGroupCard(costNum: -1, alignment: -1, page: 1, heroId: id);
            });
            RespondButtonClick(MGUtility.GetObj(cell, "RecommendBtn"), go =>
            {
                Destroy(gameObject);
                arrayCard.OpenRecommendDeck(id);
            });
        }
        grid.Reposition();
        RespondButtonClick("MainWidget/CloseBtn", go => Destroy(gameObject));
    }
}

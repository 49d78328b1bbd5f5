/*
 * Popup with two tabs of deck suggestions: system recommendations and user collections. Both grids
 * are bound to named lists in the injected module. The system grid uses the shared scroll-list
 * builder, and the user grid is rebuilt with only the current hero's entries. Closing through the
 * button calls CreateNewDeck(null) on the deck editor layout before popping down. The popup also
 * closes on the close-recommendation event, which is registered on start and unregistered on
 * destroy.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using TCG;

public class TemplateRecommendDeck : TemplateBase
{
    ////----------------------------------------------------------------------------
    public const string RES_PATH = "Prefab/UI/TemplateUI/ArrayCard/RecommendDeck/TemplateRecommendDeck";
    [InjectData]
    private RecommendDeckModule rdMdl;


    public TemplateRecommendDeck()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    {
    }

    protected override void OnSafeStart()
    {
        // Both toggles share group 70, so turning one on turns the other off.
        MGUtility.GetCompt<UIToggle>(gameObject, "MainWidget/SystemRecBtn").group = MGUtility.GetCompt<UIToggle>(gameObject, "MainWidget/UserCollectionBtn").group = 70;
        MGUtility.GetCompt<UIToggle>(gameObject, "MainWidget/SystemRecBtn").Set(true);
        // The system tab is the one shown when the popup opens.
        ChangeRecommendList(true);

        RespondButtonClick("MainWidget/CloseBtn", delegate(GameObject go)
        {
            LayoutArrayCard _arrayCard = UIManager.Instance.FindUI<LayoutArrayCard>();
            if (_arrayCard != null)
            {
                _arrayCard.CreateNewDeck(null);
            }
            Singleton<UIManager>.Instance.Popdown(gameObject);
        });

        RespondButtonClick("MainWidget/SystemRecBtn", delegate(GameObject go)
        {
            ChangeRecommendList(true);
        });
        RespondButtonClick("MainWidget/UserCollectionBtn", delegate(GameObject go)
        {
            ChangeRecommendList(false);
        });
        // The list is named by a string, so it must match the module's member name.
        RespondData<UIGrid>("MainWidget/SystemContainer/ScrollView/SystemDeckGrid", rdMdl, "systemRecommendList", 
            HelpToCreateScrollList(TemplateDeckCell.RES_PATH));

        RespondData<UIGrid>("MainWidget/UserContainer/ScrollView/UserDeckGrid", rdMdl, "userCollectionList", delegate(ViewHandlerArgs<UIGrid> args)
        {
            // The grid is rebuilt from scratch on each update; entries that are not DeckCellData
            // or belong to another hero are skipped.
            IList sources = args.updateData.Value as IList;
            if (sources != null)
            {
                foreach (Transform item in args.target.GetChildList())
                {
                    // DestroyImmediate removes the old cells before the new ones are added, so
                    // Reposition sees only the new set.
                    DestroyImmediate(item.gameObject);
                }
                for (int i = 0; i < sources.Count; i++)
                {
                    var _cell = sources[i] as DeckCellData;
                    if (_cell == null)
                    {
                        continue;
                    }
                    if (_cell.jobId.Value != rdMdl.curHeroID.Value)
                    {
                        continue;
                    }
                    // Each cell is popped up with its entry, which becomes the data injected into
                    // TemplateDeckCell.
                    GameObject go = Singleton<UIManager>.Instance.Popup(TemplateDeckCell.RES_PATH, sources[i] as IDataModule);
                    args.target.AddChild(go.transform);
                    go.transform.localPosition = Vector3.zero;
                    go.transform.localScale = Vector3.one;
                }
                args.target.Reposition();
            }
        });

        // Raised by TemplateDeckCell after a tap; it must stay paired with the unregister in
        // OnSafeDestroy.
        EventManager.RegisterEvent(GameEvent.EventType.UI_CLOSE_DECKRECOMMEND, OnClose);
    }

    protected override void OnSafeDestroy()
    {
        EventManager.UnRegisterEvent(GameEvent.EventType.UI_CLOSE_DECKRECOMMEND, OnClose);
    }
    public override void ReInit()
    {
        // Both scroll panels sit 2 above this template's depth, so the lists draw above the
        // popup's own panel.
        UIPanel pan = MGUtility.GetCompt<UIPanel>(gameObject, "MainWidget/SystemContainer/ScrollView");
        pan.depth = m_nDepth + 2;
        pan = MGUtility.GetCompt<UIPanel>(gameObject, "MainWidget/UserContainer/ScrollView");
        pan.depth = m_nDepth + 2;

    }
    void ChangeRecommendList(bool bIsSysRec)
    {
        MGUtility.GetObj(gameObject, "MainWidget/SystemContainer").SetActive(false);
        MGUtility.GetObj(gameObject, "MainWidget/UserContainer").SetActive(false);

        if (bIsSysRec)
        {
            MGUtility.GetObj(gameObject, "MainWidget/SystemContainer").SetActive(true);
            // Only the system tab asks the module to refresh its list for the current hero; the
            // user tab shows the list as it is.
            rdMdl.ChangeSysRecDCDataByJobID();
        }
        else
        {
            MGUtility.GetObj(gameObject, "MainWidget/UserContainer").SetActive(true);
        }
    }

    void OnClose(params object[] args)
    {
        // The Unity null check is false once the object has been destroyed, so a late event does
        // nothing.
        if (gameObject != null)
        {
            Singleton<UIManager>.Instance.Popdown(gameObject);
        }
    }
}

/*
 * Shows a card replacement side by side. When the injected data reports a replacing card ID or a
 * replaced card ID above zero, the OK button hides and the matching grid is cleared and refilled
 * with one inactive card whose face texture is prerendered asynchronously. After two textures have
 * arrived the grids are revealed and OK returns; OK calls Replace on the data and closes the
 * window when that returns false. Prerendered textures are cached per card ID and released on
 * destroy, and pressing a card shows a full preview until release.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using TCG;
using UnityEngine;

public class TemplateNewCardReplace : TemplateBase
{
    public const string RES_PATH = "Prefab/UI/TemplateUI/NewCardAutoReplace/TemplateNewCardReplace";

    [InjectData]
    TCG.NewCardReplaceData data;

    TemplateCardView cardView;

    int createTexCount;
    Dictionary<int, Texture> rebackTextureDict = new Dictionary<int, Texture>();

    public TemplateNewCardReplace()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    { }

    protected override void OnSafeStart()
    {
        if (Singleton<TeachManager>.Instance.IsHaveTeach(TeachManager.TEACH_TYPE.MAIN_TEACH))
        {
            EventManager.SendEvent(GameEvent.EventType.TEACH_UPDATE_MAIN_STATE_DATA, TeachManager.MAIN_STATE_TYPE.OPEN_LAYOUT_UI, 62);
        }

        RespondButtonClick("MainWidget/OkBtn", (go) =>
        {
            if (!data.Replace())
            {
                Singleton<UIManager>.Instance.Popdown(gameObject);
            }
        });

        RespondData(data, data.replaceCardID.Name, (args) =>
        {
            if (data.replaceCardID.Value > 0)
            {
                MGUtility.GetObj(gameObject, "MainWidget/OkBtn").SetActive(false);

                // The grid is emptied first so a repeated ID update leaves only one card in it.
                RemoveGridChild(MGUtility.GetCompt<UIGrid>(gameObject, "MainWidget/ReplaceGrid1"));
                SetGridCard(MGUtility.GetCompt<UIGrid>(gameObject, "MainWidget/ReplaceGrid1"), data.replaceCardID.Value, data.beReplaceCardNum.Value);
            }
        });

        RespondData(data, data.beReplaceCardID.Name, (args) =>
        {
            if (data.beReplaceCardID.Value > 0)
            {
                MGUtility.GetObj(gameObject, "MainWidget/OkBtn").SetActive(false);

                RemoveGridChild(MGUtility.GetCompt<UIGrid>(gameObject, "MainWidget/ReplaceGrid2"));
                SetGridCard(MGUtility.GetCompt<UIGrid>(gameObject, "MainWidget/ReplaceGrid2"), data.beReplaceCardID.Value, data.beReplaceCardNum.Value);
            }
        });
    }

    protected override void OnSafeDestroy()
    {
        // Releases every cached texture, then asks Unity to unload assets that are no longer
        // referenced.
        foreach (var kv in rebackTextureDict)
        {
            Prerender.ReleaseTexture(kv.Value);
        }
        rebackTextureDict.Clear();
        Resources.UnloadUnusedAssets();
    }

    private void OnPressLookCard(GameObject obj, bool state)
    {
        // Press down creates at most one preview at a time; release destroys it and clears the
        // reference so the next press can create a new one.
        if (state)
        {
            if (cardView != null)
            {
                return;
            }

            var posDeckLst = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/ShopUI/CardView");
            var go = NGUITools.AddChild(gameObject, posDeckLst);
            cardView = go.GetComponent<TemplateCardView>();
            BaseArrayCard bac = obj.GetComponent<BaseArrayCard>();
            cardView.DisplayCard(bac.GetCardid());
        }
        else
        {
            Destroy(cardView.gameObject);
            cardView = null;
        }
    }

    void SetGridCard(UIGrid grid, int nCardID, int nNum)
    {
        var go = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/TypeCardUI/TemplateBaseArrayCard");

        GameObject gameObject = Instantiate(go) as GameObject;
        // The card stays inactive until StartShowGrid reveals it, so it remains hidden until both
        // textures are in.
        gameObject.SetActive(false);
        UIEventListener.Get(gameObject).onPress = OnPressLookCard;

        MGUtility.GetObj(gameObject, "NoCardImage").SetActive(false);
        MGUtility.GetObj(gameObject, "CantuseImage").SetActive(false);

        MGUtility.GetObj(gameObject, "NewTips").SetActive(false);
        MGUtility.GetObj(gameObject, "BuildCardSlider").SetActive(false);

        BaseArrayCard bac = gameObject.GetComponent<BaseArrayCard>();
        bac.SetCardid(nCardID);

        MGUtility.GetObj(gameObject, "CardNumImage").SetActive(false);

        CreateCardTex(gameObject, nCardID, CreateCardTexOver);

        grid.AddChild(gameObject.transform);
    }

    private void CreateCardTex(GameObject obj, int nCardID, Action<GameObject, Texture> callback = null)
    {
        // Cached textures are handed over synchronously. Otherwise a 512 texture is prerendered;
        // if another request for the same ID stored one first, the new texture is released and the
        // cached one is used, so each ID keeps one texture.
        if (rebackTextureDict.ContainsKey(nCardID))
        {
            callback(obj, rebackTextureDict[nCardID]);
        }
        else
        {
            Prerender.CreateCardTex(nCardID, (int)Prerender.TextureSize._512, (tex) =>
            {
                if (!rebackTextureDict.ContainsKey(nCardID))
                {
                    rebackTextureDict[nCardID] = tex;
                }
                else
                {
                    Prerender.ReleaseTexture(tex);
                }

                callback(obj, rebackTextureDict[nCardID]);
            });
        }
    }

    private void CreateCardTexOver(GameObject obj, Texture tex)
    {
        obj.transform.FindChild("Texture0").GetComponent<UITexture>().mainTexture = tex;
        obj.transform.FindChild("Texture0").GetComponent<UITexture>().MakePixelPerfect();
        obj.transform.FindChild("Texture0").GetComponent<UITexture>().Gray = false;
        // Counts finished textures across both grids. For example, the replacing card's texture
        // makes 1 and the replaced card's makes 2, which resets the count and starts the reveal.
        createTexCount++;
        if (createTexCount >= 2)
        {
            createTexCount = 0;
            StartCoroutine(StartShowGrid());
        }
    }

    private IEnumerator StartShowGrid()
    {
        // Waits one frame, then scales every card in both grids to 0.8, activates it and shows OK
        // again.
        yield return null;

        var grid = MGUtility.GetCompt<UIGrid>(gameObject, "MainWidget/ReplaceGrid1");
        if (grid != null)
        {
            ShowGridCard(grid);
        }

        grid = MGUtility.GetCompt<UIGrid>(gameObject, "MainWidget/ReplaceGrid2");
        if (grid != null)
        {
            ShowGridCard(grid);
        }

        MGUtility.GetObj(gameObject, "MainWidget/OkBtn").SetActive(true);
    }

    void ShowGridCard(UIGrid grid)
    {
        foreach (var child in grid.GetChildList())
        {
            child.localScale = new Vector3(0.8f, 0.8f, 0.8f);
            child.gameObject.SetActive(true);
        }
    }

    void RemoveGridChild(UIGrid grid)
    {
        // DestroyImmediate is needed here: a deferred Destroy would leave childCount unchanged,
        // and the loop would never end.
        while (grid.transform.childCount > 0)
        {
            DestroyImmediate(grid.transform.GetChild(0).gameObject);
        }
    }
}

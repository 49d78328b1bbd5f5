/*
 * Shows a popup that swaps a group of cards in the deck being edited for one of two candidate
 * groups. On start it sets the texts, wires the buttons and fills three grids with hidden card
 * objects from the injected replace data. Each card's texture arrives through a callback. When the
 * callback count reaches the total size of all three lists, the grids are shown, the plus signs
 * are set and the buttons are unlocked. A choice removes the replaced cards, adds the chosen ones,
 * raises a deck-list update event, then loads the next pending entry or closes the popup.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using TCG;

public class TemplateCardReplace : TemplateBase
{
////----------------------------------------------------------------------------
    public const string RES_PATH = "Prefab/UI/TemplateUI/ArrayCard/RecommendDeck/TemplateCardReplace";

    /// <summary>
    /// Current replacement: the cards to be replaced and two candidate lists; SetReplaceData
    /// refills it from a deck entry.
    /// </summary>
    [InjectData]
    CardReplaceData crData;
    /// <summary>
    /// Deck being edited; a non-null result from GetDeckCardData(0) is treated as another entry
    /// still waiting to be replaced.
    /// </summary>
    [InjectData]
    DeckDetailData deckdetailData;

    /// <summary>
    /// Preview of a pressed card; it is non-null only while a card is held down.
    /// </summary>
    TemplateCardView cardView;
    /// <summary>
    /// Number of texture callbacks since the grids were last built; it is reset to 0 before each
    /// rebuild so the reveal threshold in CreateCardTexOver is counted from scratch.
    /// </summary>
    int createTexCount = 0;
    /// <summary>
    /// Gate for the three replace buttons: false until StartShowGrid finishes, and cleared on the
    /// first click so further taps before the next set is shown do nothing.
    /// </summary>
    bool bIsCanClick = false;

    /// <summary>
    /// Textures keyed by card id, kept across rebuilds so a card shown again reuses its texture;
    /// every entry is released in OnSafeDestroy.
    /// </summary>
    private Dictionary<int,Texture> rebackTextureDict = new Dictionary<int, Texture>();

    public TemplateCardReplace()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    {

    }

    protected override void OnSafeStart()
    {
        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/FrameWidget/Title").text = MessageManager.Instance.GetMessageInfo((int)Messageinfo.CARDREPLACE_TILE);
        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/FrameWidget/Label").text = MessageManager.Instance.GetMessageInfo((int)Messageinfo.CARDREPLACE_MESSAGE);
        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/ChoseBtn1/ChoseLab").text = MessageManager.Instance.GetMessageInfo((int)Messageinfo.CARDREPLACE_REPLACE);
        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/ChoseBtn2/ChoseLab").text = MessageManager.Instance.GetMessageInfo((int)Messageinfo.CARDREPLACE_REPLACE);
        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/AutoReplaceBtn/ChoseLab").text = MessageManager.Instance.GetMessageInfo((int)Messageinfo.CARDREPLACE_ALLREPLACE);

        //初始化按钮
        bIsCanClick = false;
        //!<关闭
        RespondButtonClick("MainWidget/CloseBtn", delegate(GameObject go)
            {
                Singleton<UIManager>.Instance.Popdown(gameObject);
            });
        //!<类型1替换
        RespondButtonClick("MainWidget/ChoseBtn1", delegate(GameObject go)
            {
                // Clicks are ignored until every grid is shown, and the flag is cleared before
                // replacing so a double tap cannot apply the same replacement twice.
                if (!bIsCanClick)
                    return;
                bIsCanClick = false;
                CardReplace(crData.replaceCardList1.Value);
                // CheckNextReplaceCard rebuilds the grids for the next pending entry and returns
                // false when none is left, in which case the popup closes.
                if (!CheckNextReplaceCard())
                {
                    Singleton<UIManager>.Instance.Popdown(gameObject);
                }
            });
        //!<类型2替换
        RespondButtonClick("MainWidget/ChoseBtn2", delegate(GameObject go)
            {
                if (!bIsCanClick)
                    return;
                bIsCanClick = false;
                CardReplace(crData.replaceCardList2.Value);
                if (!CheckNextReplaceCard())
                {
                    Singleton<UIManager>.Instance.Popdown(gameObject);
                }
            });
        //!<一键替换
        RespondButtonClick("MainWidget/AutoReplaceBtn", delegate(GameObject go)
            {
                if (!bIsCanClick)
                    return;
                bIsCanClick = false;
                // Replace-all applies the first candidate list to the entry at index 0 on each
                // pass; the loop ends only when GetDeckCardData(0) returns null, and no grid is
                // rebuilt on the way.
                DeckCardData temData = deckdetailData.GetDeckCardData(0);
                while (temData != null)
                {
                    createTexCount = 0;
                    // The data is refilled here so that CardReplace reads the lists of the new
                    // entry.
                    crData.SetReplaceData(temData);
                    CardReplace(crData.replaceCardList1.Value);
                    temData = deckdetailData.GetDeckCardData(0);
                }
                Singleton<UIManager>.Instance.Popdown(gameObject);
            });
        //>初始化按钮

        //!<1加号初始化
        SetPlusSignState("MainWidget/PlusUp", false);
        SetPlusSignState("MainWidget/PlusDown", false);

        // Filling the grids only starts the texture requests; the cards become visible later, when
        // the last callback arrives.
        SetGridCard(MGUtility.GetCompt<UIGrid>(gameObject, "MainWidget/SelfGrid"), crData.beReplaceCardList.Value);
        SetGridCard(MGUtility.GetCompt<UIGrid>(gameObject, "MainWidget/ReplaceGrid1"), crData.replaceCardList1.Value);
        SetGridCard(MGUtility.GetCompt<UIGrid>(gameObject, "MainWidget/ReplaceGrid2"), crData.replaceCardList2.Value);
    }
    ////----------------------------------------------------------------------------
    protected override void OnSafeDestroy()
    {
        //释放图片
        foreach (var item in rebackTextureDict)
        {
            // Each cached texture is released, then UnloadUnusedAssets frees assets nothing
            // references any more.
            Prerender.ReleaseTexture(item.Value);
        }
        rebackTextureDict.Clear();

        Resources.UnloadUnusedAssets();
    }

    ////----------------------------------------------------------------------------
    void OnPressLookCard(GameObject obj, bool state)
    {
        // Pressing shows a preview and releasing destroys it; a second press while a preview
        // exists is ignored.
        if (state)
        {
            if (cardView != null)
                return;
            // The preview is added as a child of this popup, so it sits inside the popup's
            // hierarchy.
            GameObject temObject = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/ShopUI/CardView");

            GameObject go = NGUITools.AddChild(gameObject, temObject);
            cardView = go.GetComponent<TemplateCardView>();
            BaseArrayCard card = obj.GetComponent<BaseArrayCard>();
            cardView.DisplayCard(card.GetCardid());
        }
        else
        {
            GameObject.Destroy(cardView.gameObject);
            cardView = null;
        }
    }

    ////----------------------------------------------------------------------------
    /// <summary>
    /// 创建卡牌控件
    /// </summary>
    void SetGridCard(UIGrid grid, List<DeckCardData> cardList)
    {
        for (int i = 0; i < cardList.Count; i++)
        {
            // Each card is created inactive so a half-loaded grid is never visible; ShowGridCard
            // activates it.
            GameObject temObject = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/TypeCardUI/TemplateBaseArrayCard");

            GameObject cardObj = Instantiate(temObject) as GameObject;
            cardObj.SetActive(false);
            // A press on a card in any of the three grids opens the preview for that card's id.
            UIEventListener.Get(cardObj).onPress = OnPressLookCard;
            MGUtility.GetObj(cardObj, "NoCardImage").SetActive(false);
            MGUtility.GetObj(cardObj, "CantuseImage").SetActive(false);
            MGUtility.GetObj(cardObj, "NewTips").SetActive(false);
            MGUtility.GetObj(cardObj, "BuildCardSlider").SetActive(false);
            BaseArrayCard _card = cardObj.GetComponent<BaseArrayCard>();
            _card.SetCardid(cardList[i].cardId.Value);

            UILabel numImage = MGUtility.GetCompt<UILabel>(cardObj , "CardNumImage/CardNum");
            numImage.text = cardList[i].num.Value.ToString();

            // The texture request happens before the card joins the grid; on a cache hit the
            // callback runs at once.
            CreateCardTex(cardObj, cardList[i], CreateCardTexOver);
            grid.AddChild(cardObj.transform);
        }

    }
    ////----------------------------------------------------------------------------
    void CreateCardTex(GameObject obj, DeckCardData dcData , Action<GameObject, Texture, DeckCardData> callback = null)
    {
        // Cache hit: the callback runs synchronously, before SetGridCard adds the object to its
        // grid.
        if(rebackTextureDict.ContainsKey(dcData.cardId.Value))
        {
            callback(obj , rebackTextureDict[dcData.cardId.Value] , dcData);
            return;
        }
        // Cache miss: the texture is rendered for this card id. If two requests for the same id
        // were in flight, the first result is stored, the later one is released, and both
        // callbacks receive the stored texture.
        Prerender.CreateCardTex(dcData.cardId.Value, 512, _tex =>
        {
            if(!rebackTextureDict.ContainsKey(dcData.cardId.Value))
            {
                rebackTextureDict[dcData.cardId.Value] = _tex;
            }
            else
            {
                Prerender.ReleaseTexture(_tex);
            }
            callback(obj, rebackTextureDict[dcData.cardId.Value], dcData);
        });
    }
    ////----------------------------------------------------------------------------
    void CreateCardTexOver(GameObject obj, Texture tex , DeckCardData dcData)
    {

        obj.transform.FindChild("Texture0").GetComponent<UITexture>().mainTexture = tex;
        obj.transform.FindChild("Texture0").GetComponent<UITexture>().MakePixelPerfect();

        // Cards the player does not own are shown grayed out.
        if(!dcData.isHave.Value)
            //卡牌置灰
            obj.transform.FindChild("Texture0").GetComponent<UITexture>().Gray = true;
        else
            obj.transform.FindChild("Texture0").GetComponent<UITexture>().Gray = false;

        // Example: 1 card to replace with 2 and 3 candidates gives a total of 6, so the sixth
        // callback starts StartShowGrid.
        createTexCount++;
        if (createTexCount >= crData.beReplaceCardList.Value.Count + crData.replaceCardList1.Value.Count + crData.replaceCardList2.Value.Count)
        {
            StartCoroutine(StartShowGrid());
        }
    }

    ////----------------------------------------------------------------------------
    IEnumerator StartShowGrid()
    {
        // Waits one frame before showing the grids.
        yield return null;
        ShowGridCard(MGUtility.GetCompt<UIGrid>(gameObject, "MainWidget/SelfGrid"));
        UIGrid grid = MGUtility.GetCompt<UIGrid>(gameObject, "MainWidget/ReplaceGrid1");
        if(grid != null)
        {
            ShowGridCard(grid);
            // The plus signs between candidates depend on the count: 2 cards show Plus1, 3 cards
            // show Plus2 and Plus3, and any other count shows none.
            SetPlusSignState("MainWidget/PlusUp", true, grid.GetChildList().Count);
        }

        grid = MGUtility.GetCompt<UIGrid>(gameObject, "MainWidget/ReplaceGrid2");
        if(grid != null)
        {
            ShowGridCard(grid);
            SetPlusSignState("MainWidget/PlusDown", true, grid.GetChildList().Count);
        }
        // The replace buttons become usable only here.
        bIsCanClick = true;
    }
    ////----------------------------------------------------------------------------
    void ShowGridCard(UIGrid grid)
    {
        foreach (Transform item in grid.GetChildList())
        {
            item.localScale = new Vector3(0.62f, 0.62f, 0.7f);
            item.gameObject.SetActive(true);
        }
    }
    ////----------------------------------------------------------------------------
    void RemoveGridChild(UIGrid grid)
    {
        while (grid.transform.childCount > 0)
        {
            // DestroyImmediate lowers childCount at once; Destroy only removes objects at the end
            // of the frame, so this loop would never end.
            DestroyImmediate(grid.transform.GetChild(0).gameObject);
        }
    }
    ////----------------------------------------------------------------------------
    void SetPlusSignState(string path , bool bShow , int nCount = 0)
    {
        // With the default count of 0, or with bShow false, all three signs are hidden.
        MGUtility.GetObj(gameObject, path + "/Plus1").SetActive(bShow && nCount == 2);
        MGUtility.GetObj(gameObject, path + "/Plus2").SetActive(bShow && nCount == 3);
        MGUtility.GetObj(gameObject, path + "/Plus3").SetActive(bShow && nCount == 3);
    }
    ////----------------------------------------------------------------------------
    void CardReplace(List<DeckCardData> replaceList)
    {
        // Every card to be replaced is removed with its ownership flag, then each chosen card is
        // added with its ownership flag and count.
        int i = 0;
        ////!<原卡组减少卡牌
        for (i = 0; i < crData.beReplaceCardList.Value.Count; i++)
        {
            deckdetailData.RemoveCard(crData.beReplaceCardList.Value[i].cardId.Value , crData.beReplaceCardList.Value[i].isHave.Value);
        }
        //!<目标卡组增加卡牌
        for (i = 0; i < replaceList.Count; i++)
        {
            deckdetailData.AddCard(replaceList[i].cardId.Value, replaceList[i].isHave.Value, replaceList[i].num.Value);
        }
        //!<更新卡组
        EventManager.SendEvent(GameEvent.EventType.UI_UPDATE_CARDGROUPLIST);
    }
    ////----------------------------------------------------------------------------
    bool CheckNextReplaceCard()
    {
        // Returns true when another entry was found and the grids were rebuilt for it.
        bool bRet = false;
        // !<替换下一张卡牌
        DeckCardData tempData = deckdetailData.GetDeckCardData(0);
        if (tempData != null)
        {
            createTexCount = 0;
            crData.SetReplaceData(tempData);

            RemoveGridChild(MGUtility.GetCompt<UIGrid>(gameObject, "MainWidget/SelfGrid"));
            RemoveGridChild(MGUtility.GetCompt<UIGrid>(gameObject, "MainWidget/ReplaceGrid1"));
            RemoveGridChild(MGUtility.GetCompt<UIGrid>(gameObject, "MainWidget/ReplaceGrid2"));
            SetPlusSignState("MainWidget/PlusUp", false);
            SetPlusSignState("MainWidget/PlusDown", false);

            SetGridCard(MGUtility.GetCompt<UIGrid>(gameObject, "MainWidget/SelfGrid"), crData.beReplaceCardList.Value);
            SetGridCard(MGUtility.GetCompt<UIGrid>(gameObject, "MainWidget/ReplaceGrid1"), crData.replaceCardList1.Value);
            SetGridCard(MGUtility.GetCompt<UIGrid>(gameObject, "MainWidget/ReplaceGrid2"), crData.replaceCardList2.Value);
            bRet = true;
        }
        return bRet;
    }
    ////----------------------------------------------------------------------------
}

/*
 * Shows a deck in a popup. When srdData is set, it builds a DeckDetailData from the static deck
 * table, the player's owned-card counts and the record's equipment, name and hero, and marks it as
 * deck type 3. OnSafeStart then binds that object's fields to the name labels, hero title,
 * equipment grid, scrolling card list and card total, so a later change to cardList redraws the
 * view. The extra button's text and enabled state follow deckType. With type 3 it passes the deck
 * to OnActionBtnClicked, which is wired from an open deck store window; with type 4 it asks the
 * server to start showing the deck. The close button and the background both pop the window down.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using TCG;
using UnityEngine;

public class TemplateCardGroupShow : TemplateBase
{
    public new const string RES_PATH = "Prefab/UI/TemplateUI/ArrayCard/CardGroupDisplay/TemplateCardGroupShow";
    /// <summary>
    /// Deck that every binding below reads. It is built here only when srdData is set; otherwise
    /// the value already held is used as is.
    /// </summary>
    DeckDetailData cardGroupDetail;
    /// <summary>
    /// Recommended-deck record. Its showCardIndex picks the static deck or the server lookup, and
    /// its equips, name and job id are copied into cardGroupDetail.
    /// </summary>
    ServerRecommendDeckData srdData;

    /// <summary>
    /// Receives the deck when the type-3 extra button is pressed. It is set from the deck store
    /// window in OnSafeStart and cleared in OnSafeDestroy.
    /// </summary>
    public Action<DeckDetailData> OnActionBtnClicked;

    public TemplateCardGroupShow() : base(UIDefine.UI_DEPTH.TEMPLATE)
    {
    }

    protected override void OnSafeStart()
    {
        if (srdData!=null)
        {
            cardGroupDetail = new DeckDetailData();
            cardGroupDetail.Clear();

            // A recommendation is a configured deck; a deck a player shared has no entry in
            // ms_dicDeck and its cards come from the server (S2C_SHOW_CARD_DETAIL_INFO fills the
            // deck module).
            DeckInfo di;
            if (!StaticData.ms_dicDeck.TryGetValue(srdData.showCardIndex.Value, out di))
            {
                // The placeholder stands in for the missing config entry; the cards themselves
                // arrive later through the reply callback.
                di = new DeckInfo();
                Singleton<NetSender>.Instance.C2S_SHOW_CARD_DETAIL_INFO(srdData.showCardIndex.Value, err =>
                {
                    if (err == 0)
                    {
                        // The bindings already exist when this reply comes back, so assigning
                        // cardList.Value lets the card grid and the total pick up the server's
                        // cards.
                        cardGroupDetail.cardList.Value = DataRepository.GlobalRepo.FetchDataModule<DeckDetailData>().cardList.Value;
                    }
                });
            }
            // TryGetValue writes 0 into num when the card id is not in owncardinfo. Each card
            // therefore reaches AddCard with the player's owned count, or 0, next to the deck
            // entry's value.
            int num = 0;
            foreach (KeyValuePair<int, int> kvp in di.dicDeckCard)
            {
                Globals.Instance.m_userCardGroupData.owncardinfo.TryGetValue(kvp.Key, out num);
                cardGroupDetail.AddCard(kvp.Key, num, kvp.Value);
            }
            cardGroupDetail.equips.Value = srdData.equips.Value;
            cardGroupDetail.groupCardName.Value = srdData.showCardName.Value;
            cardGroupDetail.heroId.Value = srdData.jobId.Value;
            // Type 3 selects the first branch of the deckType binding and of the ExtBtn handler
            // below.
            cardGroupDetail.deckType.Value = 3;
        }

        RespondButtonClick("RightWidget/CloseButton", go =>
            {
                Singleton<UIManager>.Instance.Popdown(gameObject);
            });
        RespondButtonClick("RightWidget/Background", go =>
            {
                Singleton<UIManager>.Instance.Popdown(gameObject);
            });

        //////////// 组合面板信息 ///////////////////            
        RespondData<UILabel>("LeftWidget/GroupName", cardGroupDetail, "groupCardName", args =>
            {
                // A null or non-string value shows as empty text.
                args.target.text = string.IsNullOrEmpty(args.updateData.Value as string) ? string.Empty : args.updateData.Value.ToString();
            });
        RespondData<UILabel>("RightWidget/GroupTitle/NameLabel", cardGroupDetail, "groupCardName", args =>
            {
                args.target.text = string.IsNullOrEmpty(args.updateData.Value as string) ? string.Empty : args.updateData.Value.ToString();
            });

        // The hero id drives the alignment text and icon label, and loads the hero icon texture
        // named by strGroupIconName.
        RespondData(cardGroupDetail, "heroId", args =>
            {
                int cardId = (args.updateData as NumDataHandler<int>).Value;
                HeroInfo hi = StaticData.ms_heroDic[cardId];
                MGUtility.GetCompt<UILabel>(gameObject, "RightWidget/GroupTitle/ShuxingLab").text = hi.strViceAlign;
                MGUtility.GetCompt<UILabel>(gameObject, "RightWidget/GroupTitle/ShuxingIcon").text = hi.strViceAlign;
                MGUtility.GetCompt<UITexture>(gameObject, "RightWidget/GroupTitle/HeroIcon").mainTexture =
                     Singleton<GameDataManager>.Instance.LoadObject("Hero/HeroIcon/" + hi.strGroupIconName) as Texture;
            });

        // The store window is found by object name. In NeedFilter and SpecificHero mode the action
        // button saves the deck there; in MyGroup mode, or when no such window exists,
        // OnActionBtnClicked keeps its earlier value.
        GameObject go_storeWin = GameObject.Find("TemplateDeckStoreWindow");
        if (go_storeWin)
        {
            TemplateDeckStoreWindow deckSW = go_storeWin.GetComponent<TemplateDeckStoreWindow>();
            switch (deckSW.CurrWindowType)
            {
                case TemplateDeckStoreWindow.DeckStoreWindowType.MyGroup:
                    break;
                case TemplateDeckStoreWindow.DeckStoreWindowType.NeedFilter:
                    OnActionBtnClicked = deckSW.SaveGroup;
                    break;
                case TemplateDeckStoreWindow.DeckStoreWindowType.SpecificHero:
                    OnActionBtnClicked = deckSW.SaveGroup;
                    break;
            }
        }
        RespondData<UIGrid>("RightWidget/GroupTitle/EquipGrid", cardGroupDetail, "equips", args =>
            {
                // The equips value is read as an IList of boxed int ids.
                IList list = args.updateData.Value as IList;

                ItemInfo itemInfo = null;
                EquipInfo equipInfo = null;

                // Exactly four equipment ids are expected, so a list with fewer than four entries
                // throws here; an empty slot (-1) is skipped.
                for (int i = 0; i < 4; i++)
                {
                    StaticData.ms_itemInfoDic.TryGetValue((int)list[i], out itemInfo);
                    // itemInfo is fetched first, but an id that is missing from the equipment
                    // table is skipped before itemInfo is used.
                    if (!StaticData.ms_equipDic.TryGetValue((int)list[i], out equipInfo)) continue;

                    // The target slot comes from the equipment type, not the list position. For
                    // example, an equipment of type 2 is drawn in the child named "equip2".
                    TemplateRewardItem equip = MGUtility.GetCompt<TemplateRewardItem>(args.target.gameObject, "equip" + equipInfo.nEquipType);
                    //4次循环，对应1个兵器，防具，2个装饰
                    equip.SetRewardAtt(new RewardItemData(itemInfo.nID), false, 0, false, string.Empty, true);
                }
            });
        // Each entry in cardList becomes one row built from the TemplateCardInGroupCell prefab.
        RespondData<UIGrid>("RightWidget/ScrollViewCard/GridCard", cardGroupDetail, "cardList", HelpToCreateScrollList("Prefab/UI/TemplateUI/ArrayCard/CardGroupDisplay/TemplateCardInGroupCell"));

        RespondData<UILabel>("RightWidget/DeckNumFram/Name", cardGroupDetail, "cardList", args =>
            {
                // Sums num over all entries. For example, entries holding 2, 1 and 3 copies show
                // 6, then a slash, the configured card maximum and message 191.
                int cardTotalNum = 0;
                IList cardList = args.updateData.Value as IList;
                if (cardList != null)
                {
                    foreach (object card in cardList)
                    {
                        DeckCardData cardData = card as DeckCardData;
                        cardTotalNum += cardData.num.Value;
                    }
                }
                args.target.text = cardTotalNum.ToString() + "/" + GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.GLOBAL_TYPE_CARDNUM_MAX) + MessageManager.Instance.GetMessageInfo(191);
            });
        // Type 3 shows message 190 and enables the button only when the deck's hero is in
        // m_favorInfo.AllHeroId. Type 4 shows message 205 and enables it by the player's stair.
        // Any other type hides the button.
        RespondData(cardGroupDetail, "deckType", args =>
        {
            if (cardGroupDetail.deckType.Value == 3)
            {
                MGUtility.GetCompt<UILabel>(gameObject, "ExtBtn" + "/Label").text = MessageManager.Instance.GetMessageInfo(190);
                MGUtility.GetObj(gameObject, "ExtBtn").SetActive(true);
                bool ischeck = Globals.Instance.m_favorInfo.AllHeroId.Contains(cardGroupDetail.heroId.Value);
                MGUtility.GetCompt<UISprite>(gameObject, "ExtBtn").Gray = !ischeck;
                MGUtility.GetCompt<BoxCollider>(gameObject, "ExtBtn").enabled = ischeck;
            }
            else if (cardGroupDetail.deckType.Value == 4)
            {
                MGUtility.GetCompt<UILabel>(gameObject, "ExtBtn" + "/Label").text = MessageManager.Instance.GetMessageInfo(205);
                MGUtility.GetObj(gameObject, "ExtBtn").SetActive(true);
                int value = GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.DECK_SHARE_NEED_STAIR);
                // With a limit of 10, stair values 0 through 10 enable the button. A negative
                // stair or 11 greys the sprite and turns off its collider, so presses are not
                // received.
                if (Globals.Instance.m_userData.m_stair >= 0 && Globals.Instance.m_userData.m_stair <= value)
                {
                    MGUtility.GetCompt<UISprite>(gameObject, "ExtBtn").Gray = false;
                    MGUtility.GetCompt<Collider>(gameObject, "ExtBtn").enabled = true;
                }
                else
                {
                    MGUtility.GetCompt<UISprite>(gameObject, "ExtBtn").Gray = true;
                    MGUtility.GetCompt<Collider>(gameObject, "ExtBtn").enabled = false;
                }
            }
            else
            {
                MGUtility.GetObj(gameObject, "ExtBtn").SetActive(false);
            }
        });
        // The popup is popped down after either branch, and also for any other type.
        RespondButtonClick("ExtBtn", go =>
            {
                if (cardGroupDetail.deckType.Value == 3)
                {
                    if (OnActionBtnClicked != null)
                    {
                        // Bindings are dropped before the callback runs, so changes the receiver
                        // makes to the deck no longer drive this view.
                        UnbindAllResponder();
                        OnActionBtnClicked(cardGroupDetail);
                        EventManager.SendEvent(GameEvent.EventType.UI_MAINMENU_TOGGLE_STATE_CHANGE, MainMenuToggleType.ToggleBattle, false);
                    }
                }
                if (cardGroupDetail.deckType.Value == 4)
                {
                    // The request uses the deck's groupId. Only a zero error code shows the
                    // OK-only confirm with message 1600.
                    Singleton<NetSender>.Instance.C2S_START_SHOW_CARD(cardGroupDetail.groupId.Value, err =>
                        {
                            if (err == 0)
                            {
                                Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ONLYOK, 1600, null, null);
                            }
                        });
                }
                Singleton<UIManager>.Instance.Popdown(gameObject);
            });
    }

    private void CheckShareState()
    {
        // Applies the same stair range as the type-4 button, but to ShareBtn under MainWidget.
        // When locked, the tip formats message 1602 with the stair entry keyed by the limit
        // itself. The tip is left unchanged if no such entry exists.
        int needstair = GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.DECK_SHARE_NEED_STAIR);
        if (Globals.Instance.m_userData.m_stair >= 0 && Globals.Instance.m_userData.m_stair <= needstair)
        {
            MGUtility.GetCompt<UISprite>(gameObject, "MainWidget/DeckContainer/ShareBtn").Gray = false;
            MGUtility.GetCompt<Collider>(gameObject, "MainWidget/DeckContainer/ShareBtn").enabled = true;
            MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/DeckContainer/ShareTipsLabel").text = string.Empty;
        }
        else
        {
            MGUtility.GetCompt<UISprite>(gameObject, "MainWidget/DeckContainer/ShareBtn").Gray = true;
            MGUtility.GetCompt<Collider>(gameObject, "MainWidget/DeckContainer/ShareBtn").enabled = false;
            StairInfo level = null;
            StaticData.ms_stairlistDic.TryGetValue(needstair, out level);
            if (level != null)
            {
                MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/DeckContainer/ShareTipsLabel").text = string.Format(MessageManager.Instance.GetMessageInfo(1602), level.BattleName);
            }
        }
    }

    //画卡组装备数据
    private void CreateEquipCell(int nIndex, int nEquipID, UIGrid grid)
    {
        // Spawns one equipment cell in the grid, named after nIndex. Name, icon, rarity sprite and
        // description are filled from the equipment and item tables, both keyed by nEquipID, and
        // the name is coloured by rarity.
        string res_path = "Prefab/UI/TemplateUI/ArrayCard/CardGroupDisplay/TemplateEquipCell";
        var go = Singleton<UIManager>.Instance.Popup(res_path);
        grid.AddChild(go.transform);
        string name = "TemplateEquipCell" + nIndex;
        go.name = name;
        // Reset after AddChild so the grid, not the prefab, decides the cell's placement.
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;

        EquipInfo equipInfo = StaticData.ms_equipDic[nEquipID];
        ItemInfo itemInfo = StaticData.ms_itemInfoDic[nEquipID];

        MGUtility.GetCompt<UILabel>(go, "SkillNameFrame/SkillName").text = GameDefine.GetColorStr((GameDefine.COLOR_TYPE)itemInfo.nRare) + itemInfo.strName;
        MGUtility.ChangeAtlas(MGUtility.GetCompt<UISprite>(go, "SkillImageFrame/SkillImage"), itemInfo.strAtlas, itemInfo.strIcon, false);
        MGUtility.GetCompt<UISprite>(go, "SkillImageFrame/Rare").spriteName = itemInfo.nRare.ToString();
        MGUtility.GetCompt<UILabel>(go, "EffectLabel").text = equipInfo.strEduipDes;
    }

    //画卡组费用统计
    private void CreateManaSliderCell(int nIndex, int nCur, int nMax, UIGrid grid)
    {
        // Spawns one cost bar. nIndex labels the bucket, nCur is its count and nMax scales the
        // fill.
        string res_path = "Prefab/UI/TemplateUI/TemplateManaSlider";
        var go = Singleton<UIManager>.Instance.Popup(res_path);
        grid.AddChild(go.transform);
        string name = "TemplateManaSliderCell" + nIndex;
        go.name = name;
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
        string s = nIndex.ToString();
        // Cost 1 is labelled "1-" and cost 7 is labelled "7+"; the rest show the plain number.
        if (nIndex == 1)
        {
            s = "1-";
        }
        else if (nIndex == 7)
        {
            s = "7+";
        }
        MGUtility.GetCompt<UILabel>(go, "CostName").text = s;
        MGUtility.GetCompt<UILabel>(go, "CostNum").text = nCur.ToString();
        UISlider sil = go.GetComponent<UISlider>();
        if (nMax != 0)
        {
            // The fill tops out at 0.95, and any nonzero fill is raised to at least 0.186 so small
            // counts stay visible. For example, nCur 1 of nMax 10 gives 0.095, which is shown as
            // 0.186. With nMax 0 the bar is emptied rather than dividing by zero.
            sil.value = (float)(nCur * 0.95 / nMax);
            if (sil.value < 0.186f && sil.value != 0.0f)
            {
                sil.value = 0.186f;
            }
        }
        else
        {
            sil.value = 0;
        }
    }

    protected override void OnSafeDestroy()
    {
        base.OnSafeDestroy();
        // Drops the SaveGroup delegate that OnSafeStart may have taken from the store window.
        OnActionBtnClicked = null;
    }
}

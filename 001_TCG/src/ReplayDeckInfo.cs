/*
 * Shows one side of a battle replay's deck: the hero card, its equipment, a mana curve and a
 * scrolling card list. ShowPlayerDeck picks the player 1 or player 2 data, finds the child widgets
 * by path, and fills the grid through the RefreshItem callback. It also computes the hero's cost,
 * attack and defence from its equipment. ViewSmallCard shows an enlarged card while the cell is
 * pressed, using textures rendered by Prerender and cached per card ID, and OnDestroy releases
 * every cached texture.
 */
using UnityEngine;
using System.Collections.Generic;
using TCG;

public class ReplayDeckInfo : MonoBehaviour {

    private CustomGrid CardInGroupGrid;
    private GameObject CardInGroup;
    private GameObject heroEqiup;
    private UITexture heroImage;
    private UITexture heroBack;
    private UILabel heroNameLabel;
    private GroupBaseCard groupBaseCard;
    private GameObject manaLineGrid;
    private GameObject dragCard;
    private GameObject DragOutArea;
    private BattleReplayMgr.BattleReplayInfo deckInfo;
    private bool isPlayer1 = true;
    /// <summary>
    /// These hold the cached card textures. The list keeps every texture to release on destroy, and
    /// the dictionary maps a card ID to its texture so each card renders only once.
    /// </summary>
    private List<Texture> rebackTexture = new List<Texture>();
    private Dictionary<int, Texture> rebackTextureDict = new Dictionary<int, Texture>();

    void Start()
    {

    }

    /// <summary>
    /// This must run before RefreshItem or ViewSmallCard, because it sets the deckInfo, isPlayer1
    /// and dragCard fields they use.
    /// </summary>
    public void ShowPlayerDeck(BattleReplayMgr.BattleReplayInfo info, bool isPlayer1 = true)
    {
        this.isPlayer1 = isPlayer1;
        // Hero IDs are stored as strings and parsed here, so int.Parse throws on a non-numeric ID
        // before anything is drawn.
        HeroInfo heroInfo = isPlayer1 ? StaticData.ms_heroDic[int.Parse(info.heroId1)] : StaticData.ms_heroDic[int.Parse(info.heroId2)];
        MGUtility.GetCompt<UILabel>(gameObject, "HeroView/HeroCard/HeroName/HeroNameLabel").text = heroInfo.strHeroName;
        MGUtility.GetCompt<UILabel>(gameObject, "FinishBtn/BuildName").text = MessageManager.Instance.GetMessageInfo(404);
        CardInGroup = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/TemplateCardInGroup");
        CardInGroupGrid = MGUtility.GetCompt<CustomGrid>(gameObject, "CardInGroupList/ScrollViewCard/GridCard");
        heroEqiup = MGUtility.GetObj(gameObject, "HeroView/HeroEq");
        heroImage = MGUtility.GetCompt<UITexture>(gameObject, "HeroView/HeroCard/HeroIcon");
        heroBack = MGUtility.GetCompt<UITexture>(gameObject, "HeroView/HeroCard/HeroCardBack");
        groupBaseCard = MGUtility.GetCompt<GroupBaseCard>(gameObject, "HeroTitle/GroupList");
        manaLineGrid = MGUtility.GetObj(gameObject, "HeroView/ManaLine/Grid");
        dragCard = MGUtility.GetObj(gameObject, "DragCardPanel/DragCard");
        dragCard.SetActive(false);
        DragOutArea = MGUtility.GetObj(gameObject, "DragCardPanel/DragWidget");

        deckInfo = info;
        // The grid is cleared and given the card prefab before Init. Init then creates one row per
        // card entry and fills each row through RefreshItem.
        CardInGroupGrid.Clear();
        CardInGroupGrid.SetTemplate(CardInGroup);
        CardInGroupGrid.onRefreshItem = RefreshItem;
        if (isPlayer1)
        {
            CardInGroupGrid.Init(info.cardList1.Count);
        }
        else
        {
            CardInGroupGrid.Init(info.cardList2.Count);
        }
        CardInGroupGrid.Reposition();

        groupBaseCard.SetHeoBaseCard(heroInfo.nID);
        heroImage.shader = GameDefine.NGUI_SHADER_COLOR_ALPHA_SPLIT;
        heroImage.SetMainTexture(Singleton<GameDataManager>.Instance.LoadCardTexture(heroInfo.nHeroCardId.ToString()),
                                    Singleton<GameDataManager>.Instance.LoadCardTextureAlpha(heroInfo.nHeroCardId.ToString()));
        heroBack.mainTexture = Singleton<GameDataManager>.Instance.LoadObject<Texture>("Card/CardBg/Alignment/Alignment_" +
                                                                                        heroInfo.nMainAlign);
        // These are the hero's base stats before equipment: cost 5, attack 2, defence 2. Each
        // equipment item adds its own cost, attack and defence; for example, two items with cost 1
        // and attack 3 each give cost 7 and attack 8.
        int manaCost = 5;
        int defPoint = 2;
        int ackPoint = 2;
        int index = 0;
        HashSet<int> equipList = isPlayer1 ? info.equipList1 : info.equipList2;
        // The n-th equipment in set order fills slot "Skill" + n under HeroEq. An entry whose
        // lookup gives null is skipped and takes no slot.
        foreach (int equipId in equipList)
        {
            EquipInfo equipInfo = StaticData.ms_equipDic[equipId];
            if(equipInfo == null)
            {
                continue;
            }
            ItemInfo tempInfo = StaticData.ms_itemInfoDic[equipInfo.nID];
            manaCost += equipInfo.nCost;
            defPoint += equipInfo.nDef;
            ackPoint += equipInfo.nAtk;
            GameObject equipObj = heroEqiup;

            UILabel equipname = MGUtility.GetCompt<UILabel>(equipObj, "Skill" + index + "/SkillNameFrame/SkillName");
            equipname.text = GameDefine.GetColorStr((GameDefine.COLOR_TYPE)tempInfo.nRare) + tempInfo.strName;

            UISprite equipSprite = MGUtility.GetCompt<UISprite>(equipObj, "Skill" + index + "/SkillImageFrame/SkillImage");
            MGUtility.ChangeAtlas(equipSprite, tempInfo.strAtlas, tempInfo.strIcon, false);

            UISprite equipRare = MGUtility.GetCompt<UISprite>(equipObj, "Skill" + index + "/SkillImageFrame/Rare");
            equipRare.spriteName = tempInfo.nRare.ToString();

            UILabel desLabel = MGUtility.GetCompt<UILabel>(equipObj, "Skill" + index + "/EffectLabel");
            desLabel.text = equipInfo.strEduipDes;
            index++;
        }
        MGUtility.GetCompt<UILabel>(gameObject, "HeroView/HeroCard/ManaCost/CostNum").text = manaCost.ToString();
        MGUtility.GetCompt<UILabel>(gameObject, "HeroView/HeroCard/HeroATK/AtkNum").text = ackPoint.ToString();
        MGUtility.GetCompt<UILabel>(gameObject, "HeroView/HeroCard/HeroDef/DefNum").text = defPoint.ToString();


        List<BattleReplayMgr.CardIdAndNum> cardList = isPlayer1 ? deckInfo.cardList1 : deckInfo.cardList2;

        // 各费用卡牌数量
        int[] cardNumArr = new int[7] { 0, 0, 0, 0, 0, 0, 0 };
        // Cards are counted per cost bucket. Cost 1 or less goes to bucket 0, cost 7 or more to
        // bucket 6, and a cost c in between to bucket c - 1; for example, 3 copies of a cost-4
        // card add 3 to bucket 3.
        int tempCost = -1;
        for (int i = 0; i < cardList.Count; i++)
        {
            tempCost = StaticData.ms_cardConfigDic[int.Parse(cardList[i].ID)].nCost;
            if (tempCost <= 1)
            {
                cardNumArr[0] += cardList[i].num;
            }
            else if (tempCost >= 7)
            {
                cardNumArr[6] += cardList[i].num;
            }
            else
            {
                cardNumArr[tempCost - 1] += cardList[i].num;
            }
        }

        // 卡牌数最多为基准设置进度条长度
        int maxCardNum = 0;
        for (int i = 0; i < cardNumArr.Length; i++)
        {
            if (cardNumArr[i] > maxCardNum)
            {
                maxCardNum = cardNumArr[i];
            }
        }
        for (int i = 0; i < 7; i++)
        {
            MGUtility.GetCompt<UILabel>(manaLineGrid, (i + 1).ToString() + "/CostNum").text = cardNumArr[i].ToString();
            UISlider TempSlide = MGUtility.GetCompt<UISlider>(manaLineGrid, (i + 1).ToString());
            if (maxCardNum != 0)
            {
                // The fullest bucket fills 95% of its bar and the others scale to it. For example,
                // 2 cards against a maximum of 20 gives 0.095, which is raised to 0.186 so a
                // non-empty bucket stays visible; empty buckets stay at 0.
                TempSlide.value = (float)(cardNumArr[i] * 0.95 / maxCardNum);
                if (TempSlide.value < 0.186f && TempSlide.value != 0)
                {
                    TempSlide.value = 0.186f;
                }
            }
            else
            {
                // With no cards, every bar is empty, which also avoids dividing by zero.
                TempSlide.value = 0.0f;
            }
        }

        // 卡牌总数量
        int iCardNum = 0;
        for (int i = 0; i < cardNumArr.Length; i++)
        {
            iCardNum += cardNumArr[i];
        }
        // The total is the sum of all buckets, shown against a fixed 50.
        MGUtility.GetCompt<UILabel>(gameObject, "DeckNumFram/Name").text = iCardNum + "/50";
    }
    /// <summary>
    /// This is the grid callback for the row at idx. It rereads the list chosen by isPlayer1,
    /// ignores indexes outside that list, names the row after the card ID and hands it a
    /// DeckCardData built from the ID and count.
    /// </summary>
    private void RefreshItem(GameObject go, int idx)
    {
        List<BattleReplayMgr.CardIdAndNum> cardList = isPlayer1 ? deckInfo.cardList1 : deckInfo.cardList2;

        if (idx < 0 || idx >= cardList.Count)
        {
            return;
        }

        DeckCardData deckCardInfo = new DeckCardData(int.Parse(cardList[idx].ID),int.Parse(cardList[idx].num.ToString()),true);

        CardInGroup cardInGroup = go.GetComponent<CardInGroup>();
        go.name = "cardInGroup_" + deckCardInfo.cardId.Value;
        cardInGroup.SetCardData(deckCardInfo);
    }

    /// <summary>
    /// When stat is true and the preview is hidden, the card texture is loaded. The preview is then
    /// shown only if the left mouse button is still held, and greyed when bIsHaveCard is false.
    /// Each call with stat true places it 70 units right of the drag area, and stat false hides it.
    /// </summary>
    public void ViewSmallCard(GameObject obj, int cardid, bool stat, bool bIsHaveCard)
    {
        if (stat)
        {
            if (!dragCard.activeSelf)
            {
                CreateCardTex(dragCard, cardid, delegate()
                {
                    if (Input.GetMouseButton(0) == true)
                    {
                        dragCard.SetActive(true);
                        if (bIsHaveCard == true)
                        {
                            dragCard.GetComponent<UITexture>().Gray = false;
                        }
                        else
                        {
                            dragCard.GetComponent<UITexture>().Gray = true;
                        }
                    }
                });
            }
            dragCard.transform.localPosition = new Vector3(DragOutArea.transform.localPosition.x + 70, 0, 0);
        }
        else
        {
            dragCard.SetActive(false);
        }
    }
    /// <summary>
    /// A cached texture is applied and the callback runs at once. Otherwise Prerender renders the
    /// card at size 512, and the result is applied, passed through the callback and cached.
    /// </summary>
    private void CreateCardTex(GameObject obj, int cardId, System.Action callback = null)
    {
        if (rebackTextureDict.ContainsKey(cardId))
        {
            obj.GetComponent<UITexture>().mainTexture = rebackTextureDict[cardId];
            obj.GetComponent<UITexture>().MakePixelPerfect();
            if (callback != null)
            {
                callback();
            }
        }
        else
        {
            Prerender.CreateCardTex(cardId, 512, (tex) =>
            {
                // The object may be destroyed before the render finishes; the texture is still
                // cached, or released at once when this panel is already destroyed.
                if (obj != null)
                {
                    obj.GetComponent<UITexture>().mainTexture = tex;
                    obj.GetComponent<UITexture>().MakePixelPerfect();
                    if (callback != null)
                    {
                        callback();
                    }
                }

                // A null dictionary means OnDestroy has already run, so the texture is released
                // instead of cached. A texture arriving for an ID that is already cached is also
                // released, so only one texture per ID is kept.
                if (rebackTextureDict == null)
                {
                    Prerender.ReleaseTexture(tex);
                }
                else if (!rebackTextureDict.ContainsKey(cardId))
                {
                    rebackTexture.Add(tex);
                    rebackTextureDict[cardId] = tex;

                }
                else
                {
                    Prerender.ReleaseTexture(tex);
                }
            }, null, 0);
        }
    }

    void Update()
    {

    }

    public void CloseCardDetail()
    {
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// Releases every cached texture and nulls both collections. Renders that finish afterwards see
    /// the null dictionary and free their own texture.
    /// </summary>
    void OnDestroy()
    {
        foreach (Texture cachedTex in rebackTexture)
        {
            Prerender.ReleaseTexture(cachedTex);
        }
        rebackTexture = null;
        rebackTextureDict.Clear();
        rebackTextureDict = null;
    }
}

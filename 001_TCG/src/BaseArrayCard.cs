/*
 * Builds a card face from its config entry. SetArrayCardData looks the id up in
 * StaticData.ms_cardConfigDic, and LoadCardObject picks a prefab by card type, mode and main type.
 * The prefab's children are then instantiated here, or, once a path cache is baked, ReuseCard
 * reshapes the existing children to match it. FindChildTransform resolves the widgets by path, and
 * the rest of the fill sets text, art and visibility. FindChildTransforms, OnClickCard and the
 * New-tip methods serve a separate collection view that keeps new-card ids as a comma list in
 * player prefs. UnlinkTexture and SetGray act on widgets resolved by an earlier fill.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using System;
/// <summary>
/// 卡牌呈现
/// </summary>
public class BaseArrayCard : TemplateBase
{

    /// <summary>
    /// Prefab resource paths chosen by LoadCardObject; each one is loaded through
    /// GameDataManager.LoadObject.
    /// </summary>
    private const string ARRAY_CARD_PATH_MONSTER = "Prefab/UI/TemplateUI/TypeCardUI/TemplateBaseArrayCard_Monster";
    private const string ARRAY_CARD_PATH_SKILL = "Prefab/UI/TemplateUI/TypeCardUI/TemplateBaseArrayCard_Skill";
    private const string ARRAY_CARD_PATH_BIGMON = "Prefab/UI/TemplateUI/TypeCardUI/TemplateBaseArrayCard_BigMon";
    private const string ARRAY_CARD_PATH_HERO = "Prefab/UI/TemplateUI/TypeCardUI/TemplateBaseArrayCard_Hero";
    private const string ARRAY_CARD_PATH_BIGPIC_MON = "Prefab/UI/TemplateUI/TypeCardUI/TemplateBaseArrayCard_BigPicMon";
    private const string ARRAY_CARD_PATH_BIGPIC_SKILL = "Prefab/UI/TemplateUI/TypeCardUI/TemplateBaseArrayCard_BigPicSkill";

    private UITexture m_turCardBg;
    private UITexture m_turIcon;
    [UnityEngine.HideInInspector]
    public UnityEngine.Animator m_aniCardBuid;

    private UILabel m_labAtk;
    private UILabel m_labDef;
    private UILabel m_labCost;
    private UILabel m_labDesLab;
    private UILabel m_labNameLab;//卡牌名称label
    private UILabel m_labCardNum;
    private UILabel m_labRace;
    private UISprite m_sprRare;
    private UISprite m_sprCostBg;
    private UITexture m_turNameFrameBg;
    private UITexture m_turCardFrame;
    private UITexture m_turCardOutFrame;
    private UITexture m_sprAtkAndDefBg;
    private UISprite m_sprDesBg;
    private UISprite m_sprNewTips;
    private GameObject m_objRareFlower;
    public CardInfo m_cardInfo;
    private UITexture m_texRaceBg;

    /// <summary>
    /// Filled by FindChildTransforms from the children named Texture0, Texture1 and Texture2; its
    /// size of 3 matches both loops that use it.
    /// </summary>
    private UITexture[] m_texCard = new UITexture[3];

    private UISlider m_sliFrag;
    private UILabel m_labNowNum;
    private UILabel m_labNeedNum;
    private UISprite m_sprPlusBtn;
    private UITexture m_CardHead;   //魂卡标志，一身龙骨
    private UITexture m_StarIcon;   //魂力
    [UnityEngine.HideInInspector]
    public GameObject m_objBuildSpine;

    public BASE_ARRAY_CARD_TYPE m_baseCardType;

    GameObject m_objNumLimit;//卡牌数量超
    GameObject m_objUseUP;
    GameObject m_objCardNum;

    private GameObject m_obj;
    private int cardid;

    /// <summary>
    /// Set true at the end of the first SetArrayCardData call that gets past both early returns.
    /// Together with isBakeProto and m_children, it decides whether the card reuses its children or
    /// instantiates them again.
    /// </summary>
    private bool IsInited = false;
    /// <summary>
    /// Maps each descendant's path to its object. It is built once by findChildWithPath on the
    /// first baked fill, and ReuseCard walks it through m_childrenIter.
    /// </summary>
    private Dictionary<string, GameObject> m_children;
    private IEnumerator<KeyValuePair<string, GameObject>> m_childrenIter;
    /// <summary>
    /// Cached blank texture that UnlinkTexture puts into the widgets.
    /// </summary>
    private Texture2D emptyTex;

    /// <summary>
    /// Registers the card at the template UI depth.
    /// </summary>
    public BaseArrayCard() : base(UIDefine.UI_DEPTH.TEMPLATE)
    {
    }

    /// <summary>
    /// Caches the game object and its Animator and clears the card id; FindChildTransform fetches
    /// the Animator again later.
    /// </summary>
    protected override void OnSafeAwake()
    {
        m_obj = this.gameObject;
        m_aniCardBuid = this.gameObject.GetComponent<UnityEngine.Animator>();
        cardid = 0;
    }

    /// <summary>
    /// Stores an id kept apart from m_cardInfo; within this class only GetCardid reads it.
    /// </summary>
    public void SetCardid(int id)
    {
        cardid = id;
    }
    public int GetCardid()
    {
        return cardid;
    }

    /// <summary>
    /// Resolves every widget of the full card face by child path. It runs after each fill because
    /// the children may have just been instantiated. It then hides the count-limit and used-up
    /// markers and the flower, which SetArrayCardData sets again by rarity.
    /// </summary>
    private void FindChildTransform()
    {
        m_turCardBg = m_obj.transform.GetComponent<UITexture>();
        m_turIcon = MGUtility.GetCompt<UITexture>(m_obj, "CardFrame/Icon");
        m_labAtk = MGUtility.GetCompt<UILabel>(m_obj, "AtkandDefFrame/AtkLabel");
        m_labDef = MGUtility.GetCompt<UILabel>(m_obj, "AtkandDefFrame/DefLabel");
        m_labCost = MGUtility.GetCompt<UILabel>(m_obj, "Cost/CosLab");
        m_labDesLab = MGUtility.GetCompt<UILabel>(m_obj, "Description/DesLab");
        m_labNameLab = MGUtility.GetCompt<UILabel>(m_obj, "NameFrame/NamLab");
        m_labCardNum = MGUtility.GetCompt<UILabel>(m_obj, "CardNumImage/CardNum");
        m_sprRare = MGUtility.GetCompt<UISprite>(m_obj, "Rare");
        m_sprCostBg = MGUtility.GetCompt<UISprite>(m_obj, "Cost");
        m_turNameFrameBg = MGUtility.GetCompt<UITexture>(m_obj, "NameFrame");
        m_turCardFrame = MGUtility.GetCompt<UITexture>(m_obj, "CardFrame");
        m_turCardOutFrame = MGUtility.GetCompt<UITexture>(m_obj, "CardBackFram");
        m_sprAtkAndDefBg = MGUtility.GetCompt<UITexture>(m_obj, "AtkandDefFrame");
        m_sprDesBg = MGUtility.GetCompt<UISprite>(m_obj, "Description");
        m_labRace = MGUtility.GetCompt<UILabel>(m_obj, "RaceFrame/RaceLab");
        m_objNumLimit = MGUtility.GetObj(m_obj, "CantuseImage");
        m_objUseUP = MGUtility.GetObj(m_obj, "NoCardImage");
        m_objRareFlower = MGUtility.GetObj(m_obj, "Flower");
        m_texRaceBg = MGUtility.GetCompt<UITexture>(m_obj, "RaceFrame");
        m_objCardNum = MGUtility.GetObj(m_obj, "CardNumImage/Image");

        m_sliFrag = MGUtility.GetCompt<UISlider>(m_obj, "BuildCardSlider");
        m_labNowNum = MGUtility.GetCompt<UILabel>(m_obj, "BuildCardSlider/PieceNow");
        m_labNeedNum = MGUtility.GetCompt<UILabel>(m_obj, "BuildCardSlider/PieceNeed");

        m_CardHead = MGUtility.GetCompt<UITexture>(m_obj, "CardHead");
        m_StarIcon = MGUtility.GetCompt<UITexture>(m_obj, "StarIcon");

        m_aniCardBuid = m_obj.GetComponent<UnityEngine.Animator>();

        //关闭不需要显示的
        m_objNumLimit.SetActive(false);
        m_objUseUP.SetActive(false);

        m_objRareFlower.SetActive(false);
    }
    /// <summary>
    /// Resolves the smaller widget set of the collection view: count, limit and used-up markers,
    /// fragment slider, New tip and the three clickable textures. It also binds the slider's plus
    /// button to OnClickPlusBtn. OnClickCard and IsShowNewTips rely on fields that only this method
    /// assigns.
    /// </summary>
    private void FindChildTransforms()
    {
        m_labCardNum = MGUtility.GetCompt<UILabel>(m_obj, "CardNumImage/CardNum");
        m_objNumLimit = MGUtility.GetObj(m_obj, "CantuseImage");
        m_objUseUP = MGUtility.GetObj(m_obj, "NoCardImage");
        m_objCardNum = MGUtility.GetObj(m_obj, "CardNumImage/Image");

        m_sliFrag = MGUtility.GetCompt<UISlider>(m_obj, "BuildCardSlider");
        m_labNowNum = MGUtility.GetCompt<UILabel>(m_obj, "BuildCardSlider/PieceNow");
        m_labNeedNum = MGUtility.GetCompt<UILabel>(m_obj, "BuildCardSlider/PieceNeed");

        m_sprNewTips = MGUtility.GetCompt<UISprite>(m_obj, "NewTips");

        for (int i = 0; i < 3; i++)
        {
            m_texCard[i] = MGUtility.GetCompt<UITexture>(m_obj, "Texture" + i);
        }
        //关闭不需要显示的
        m_objNumLimit.SetActive(false);
        m_objUseUP.SetActive(false);
        m_sprPlusBtn = MGUtility.GetCompt<UISprite>(m_obj, "BuildCardSlider/PlusBtn");
        RespondButtonClick(m_sprPlusBtn.gameObject, OnClickPlusBtn);
    }
    /// <summary>
    /// Opens the shop layout through the UI manager, then turns off the blur effect on the camera
    /// at /UI Root/Camera0 if that camera has one.
    /// </summary>
    public void OnClickPlusBtn(GameObject obj)
    {

        Singleton<UIManager>.Instance.QuickEntrance(UIDefine.LAYOUT_TYPE.LayoutShopUI, 0);
        GameObject cameraObj = GameObject.Find("/UI Root/Camera0");
        CameraEffectBlur cameraBlur = cameraObj.GetComponent<CameraEffectBlur>();
        if (cameraBlur)
        {
            cameraBlur.enabled = false;
        }
    }
    /// <summary>
    /// Binds the same callback to all three card textures. FindChildTransforms must run first,
    /// because the m_texCard slots are null until then.
    /// </summary>
    public void OnClickCard(UIEventListener.VoidDelegate callBack)
    {
        for (int i = 0; i < 3; i++)
        {
            RespondButtonClick(m_texCard[i].gameObject, callBack);
        }
    }
    /// <summary>
    /// Removes this card's id from the stored new-card list and refreshes the New tip. Only the
    /// first matching id is blanked, and the remaining non-empty entries are joined again. Example:
    /// stored "3,7,,9" with nID 7 becomes "3,9"; stored "7,7" becomes "7", so the tip stays shown.
    /// A null stored value returns before the tip refresh.
    /// </summary>
    public void SetCardOld()
    {
        string oldCardList = Singleton<PlayerPrefsManager>.Instance.GetData<string>(PrefsType.Custom_NewCard, PrefsDataType.STRING);
        if (oldCardList == null)
            return;
        //把新卡片ID 从列表中删除 ，变成旧卡
        string[] arrayList = oldCardList.Split(',');
        for (int i = 0; i < arrayList.Length; i++)
        {
            // Empty entries come from leading, trailing or doubled commas and are skipped before
            // parsing.
            if (arrayList[i] == string.Empty)
                continue;
            int cardID = Convert.ToInt32(arrayList[i]);
            if (cardID == m_cardInfo.nID)
            {
                arrayList[i] = string.Empty;
                break;
            }
        }
        // Rebuilds the string without separators for the blanked or empty slots.
        string result = string.Empty;
        for (int i = 0; i < arrayList.Length; i++)
        {
            if (arrayList[i] == string.Empty)
                continue;
            if (result == string.Empty)
                result = arrayList[i];
            else
                result = result + "," + arrayList[i];
        }
        Singleton<PlayerPrefsManager>.Instance.SetData(PrefsType.Custom_NewCard, PrefsDataType.STRING, result);
        IsShowNewTips();
    }
    /// <summary>
    /// 是否显示New提示框
    /// </summary>
    private void IsShowNewTips()
    {
        bool isShowTips = false;
        string newCardList = Singleton<PlayerPrefsManager>.Instance.GetData<string>(PrefsType.Custom_NewCard, PrefsDataType.STRING);
        if (newCardList != null)
        {
            string[] arrayList = newCardList.Split(',');
            for (int i = 0; i < arrayList.Length; i++)
            {
                if (arrayList[i] == string.Empty)
                    continue;
                int cardID = Convert.ToInt32(arrayList[i]);
                if (cardID == m_cardInfo.nID)
                {
                    isShowTips = true;
                    m_sprNewTips.gameObject.SetActive(true);
                    break;
                }
            }
        }
        if (!isShowTips)
        {
            m_sprNewTips.gameObject.SetActive(false);
        }
    }

    #region ReusedUI

    /// <summary>
    /// Returns a breadth-first list of parent and all its descendants, parent first. The list grows
    /// while it is walked, so each added child is visited in turn.
    /// </summary>
    private static List<GameObject> findChild(GameObject parent)
    {
        List<GameObject> children = new List<GameObject>();
        children.Add(parent);
        for (int i = 0; i < children.Count; ++i)
        {
            int ccount = children[i].transform.childCount;
            if (ccount > 0)
            {
                for (int j = 0; j < ccount; ++j)
                {
                    children.Add(children[i].transform.GetChild(j).gameObject);
                }
            }
        }
        return children;
    }
    /// <summary>
    /// Returns a breadth-first map from each descendant's path relative to parent (parent's own
    /// name excluded) to that object; parent itself is not a key. Example: a child Icon under
    /// CardFrame under parent gets the key "CardFrame/Icon". Two siblings with the same name share
    /// one key, and the later one in traversal order wins.
    /// </summary>
    private static Dictionary<string, GameObject> findChildWithPath(GameObject parent)
    {
        Dictionary<string, GameObject> children = new Dictionary<string, GameObject>();

        List<GameObject> kMgrObjs = new List<GameObject>();
        kMgrObjs.Add(parent);
        for (int i = 0; i < kMgrObjs.Count; ++i)
        {
            int ccount = kMgrObjs[i].transform.childCount;
            if (ccount > 0)
            {
                for (int j = 0; j < ccount; ++j)
                {
                    GameObject child = kMgrObjs[i].transform.GetChild(j).gameObject;
                    kMgrObjs.Add(child);
                    string childPath = child.name;
                    // Walks up from the child's parent to just below parent, prefixing each name,
                    // so the key has the same slash form that ReuseCard passes to
                    // MGUtility.GetObj.
                    for (Transform p = child.transform.parent; p != parent.transform; p = p.parent)
                    {
                        childPath = childPath.Insert(0, p.name + "/");
                    }
                    children[childPath] = child;
                }
            }
        }
        return children;
    }
    /// <summary>
    /// Points six of the card's textures at the shared white texture, so those widgets stop
    /// referencing the card's loaded images. A prior fill must have resolved the widgets.
    /// </summary>
    public void UnlinkTexture()
    {
        if (this.emptyTex == null)
        {
            this.emptyTex = Texture2D.whiteTexture;
        }
        this.m_turCardBg.mainTexture = this.emptyTex;
        this.m_turIcon.mainTexture = this.emptyTex;
        this.m_turNameFrameBg.mainTexture = this.emptyTex;
        this.m_turCardFrame.mainTexture = this.emptyTex;
        this.m_turCardOutFrame.mainTexture = this.emptyTex;
        this.m_texRaceBg.mainTexture = this.emptyTex;
    }
    /// <summary>
    /// Reshapes the existing children to match a new prototype instead of instantiating it again.
    /// The background texture is copied first. Then, for each cached path, the prototype's object
    /// at that path supplies active state and local transform, and for active objects also the
    /// sprite, texture and label settings. Paths absent from the cache are not created.
    /// </summary>
    private void ReuseCard(GameObject protoCard)
    {
        this.m_turCardBg.mainTexture = protoCard.transform.GetComponent<UITexture>().mainTexture;
        // Rewinds the cached enumerator so each call walks the whole map again.
        this.m_childrenIter.Reset();
        while(this.m_childrenIter.MoveNext()) {
            KeyValuePair<string, GameObject> p = this.m_childrenIter.Current;
            GameObject copyObj = p.Value;
            Transform protoTran = null;
            // If looking the path up on the prototype throws, that child is skipped and keeps its
            // current state.
            try
            {
                protoTran = MGUtility.GetObj(protoCard, p.Key).transform;
            }
            catch (Exception)
            {
                continue;
            }
            GameObject protoObj = protoTran.gameObject;


            copyObj.SetActive(protoObj.activeSelf);
            copyObj.transform.localPosition = protoObj.transform.localPosition;
            copyObj.transform.localRotation = protoObj.transform.localRotation;
            copyObj.transform.localScale = protoObj.transform.localScale;
            // Widget settings are copied only for objects left active; inactive ones keep their
            // old look until a later reuse activates them.
            if (copyObj.activeSelf)
            {
                UISprite copySprite = copyObj.GetComponent<UISprite>();
                if (copySprite != null)
                {
                    UISprite protoSprite = protoObj.GetComponent<UISprite>();
                    if (null != protoSprite)
                    {
                        copySprite.atlas = protoSprite.atlas;
                        copySprite.spriteName = protoSprite.spriteName;
                        copySprite.type = protoSprite.type;
                        copySprite.flip = protoSprite.flip;
                        copySprite.pivot = protoSprite.pivot;
                        copySprite.depth = protoSprite.depth;
                        copySprite.width = protoSprite.width;
                        copySprite.height = protoSprite.height;
                    }
                }
                UITexture copyTex = copyObj.GetComponent<UITexture>();
                if (copyTex != null)
                {
                    UITexture protoTex = protoObj.GetComponent<UITexture>();
                    copyTex.mainTexture = protoTex.mainTexture;
                    copyTex.type = protoTex.type;
                    copyTex.flip = protoTex.flip;
                    copyTex.pivot = protoTex.pivot;
                    copyTex.depth = protoTex.depth;
                    copyTex.width = protoTex.width;
                    copyTex.height = protoTex.height;
                }
                UILabel copyLabel = copyObj.GetComponent<UILabel>();
                if (copyLabel != null)
                {
                    UILabel protoLabel = protoObj.GetComponent<UILabel>();
                    // Keeps the label's current font kind: a TrueType label takes the prototype's
                    // TrueType font, and any other label takes its bitmap font.
                    if (copyLabel.trueTypeFont != null)
                    {
                        copyLabel.trueTypeFont = protoLabel.trueTypeFont;
                    }
                    else
                    {
                        copyLabel.bitmapFont = protoLabel.bitmapFont;
                    }
                    copyLabel.fontStyle = protoLabel.fontStyle;
                    copyLabel.fontSize = protoLabel.fontSize;
                    copyLabel.depth = protoLabel.depth;
                }
            }
        }
    }
    #endregion

    /// <summary>
    /// 加载卡牌模板
    /// </summary>
    /// <returns></returns>
    private GameObject LoadCardObject(CardInfo cardInfo)
    {
        // Card type is checked first, so a skill card never reaches the mode checks. Each family
        // then picks its big-picture prefab when mainType is BIG_PIC or BIG_PIC_FLICKER. Example:
        // a NORMAL-mode monster with BIG_PIC_FLICKER loads ARRAY_CARD_PATH_BIGPIC_MON. Any
        // non-skill card whose mode is neither BIGMONSTER nor NORMAL gets the hero prefab,
        // whatever its mainType.
        GameObject obj = null;
        //魔法卡
        if (cardInfo.nCardType == (int)CardInfo.CardType.SKILL_CARD)
        {
            if (cardInfo.mainType == GameDefine.CARD_MAIN_TYPE.BIG_PIC || cardInfo.mainType == GameDefine.CARD_MAIN_TYPE.BIG_PIC_FLICKER)
            {
                obj = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(ARRAY_CARD_PATH_BIGPIC_SKILL);
            }
            else
            {
                obj = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(ARRAY_CARD_PATH_SKILL);
            }
        }
        //怪物卡 --大怪物
        else if (cardInfo.cardMode == GameDefine.CARD_MODE.BIGMONSTER)
        {
            if (cardInfo.mainType == GameDefine.CARD_MAIN_TYPE.BIG_PIC || cardInfo.mainType == GameDefine.CARD_MAIN_TYPE.BIG_PIC_FLICKER)
            {
                obj = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(ARRAY_CARD_PATH_BIGPIC_MON);
            }
            else
            {
                obj = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(ARRAY_CARD_PATH_BIGMON);
            }
        }
        //怪物卡 ---一般怪物卡
        else if (cardInfo.cardMode == GameDefine.CARD_MODE.NORMAL)
        {
            if (cardInfo.mainType == GameDefine.CARD_MAIN_TYPE.BIG_PIC || cardInfo.mainType == GameDefine.CARD_MAIN_TYPE.BIG_PIC_FLICKER)
            {
                obj = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(ARRAY_CARD_PATH_BIGPIC_MON);
            }
            else
            {
                obj = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(ARRAY_CARD_PATH_MONSTER);
            }
        }
        //英雄卡
        else
        {
            obj = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(ARRAY_CARD_PATH_HERO);
        }

        return obj;
    }
    /// <summary>
    /// 设置BaseUI参数
    /// </summary>
    public void SetArrayCardData(int _cardID, int CardNum = 0, bool isBakeProto = false)
    {
        // An unknown id leaves m_cardInfo null and returns after logging, and so does a missing
        // prefab; in both cases IsInited and the children stay unchanged.
        StaticData.ms_cardConfigDic.TryGetValue(_cardID, out m_cardInfo);
        if (m_cardInfo == null)
        {
            LogMgr.Log("SetArrayCardData error", LogType.Error);
            return;
        }
        GameObject proto = LoadCardObject(m_cardInfo);
        if (proto == null)
        {
            LogMgr.Log("LoadCardObject fail, card id = " + m_cardInfo.nID, LogType.Error);
            return;
        }
        // Reuse needs a prior successful fill, the bake flag on this call and the path cache.
        // Otherwise the prefab's children are instantiated under this transform.
        if (IsInited && isBakeProto && m_children != null)
        {
            this.ReuseCard(proto);
        }
        else
        {
            Singleton<UIToolsClass>.Instance.InstantiateChildrenFromPrefab(this.transform, proto);
        }
        // Widgets are resolved again after either branch so the fields point at the current
        // children.
        FindChildTransform();
        HideChildTran();
        //关闭不需要显示的
        m_objCardNum.gameObject.SetActive(true);
        m_labCardNum.gameObject.SetActive(true);
        m_sliFrag.gameObject.SetActive(false);

        m_turCardBg.mainTexture = LoadTexture(m_cardInfo.CARDBG_PNG);
        // The icon uses a shader that takes color and alpha from two separate textures, which are
        // passed together to SetMainTexture.
        m_turIcon.shader = GameDefine.NGUI_SHADER_COLOR_ALPHA_SPLIT;
        m_turIcon.SetMainTexture(LoadTexture(m_cardInfo.ICON_PNG), LoadTexture(m_cardInfo.ICON_ALPHA_PNG));
        m_turIcon.MakePixelPerfect();
        m_labAtk.text = m_cardInfo.nAtk.ToString();
        m_labDef.text = m_cardInfo.nDef.ToString();
        m_labCost.text = m_cardInfo.nCost.ToString();
        m_labDesLab.text = m_cardInfo.strRuleText;
        m_labNameLab.text = m_cardInfo.strName;
        // The race frame appears only when the config allows race display and the style is
        // BigPic_Mon, BigPic_Skill or YellowRed.
        m_texRaceBg.gameObject.SetActive(m_cardInfo.m_bDisplayRace && (m_cardInfo.eCardStyle == CardInfo.CardStyle.BigPic_Mon ||
                                                                      m_cardInfo.eCardStyle == CardInfo.CardStyle.BigPic_Skill ||
                                                                      m_cardInfo.eCardStyle == CardInfo.CardStyle.YellowRed));
        m_sprDesBg.gameObject.SetActive(!(m_cardInfo.eCardStyle == CardInfo.CardStyle.Hero));
        // A count of zero or less hides the count image and label. A positive count shows them,
        // e.g. 3 shows "3".
        if (CardNum > 0)
        {
            m_objCardNum.SetActive(true);
            m_labCardNum.gameObject.SetActive(true);
            m_labCardNum.text = CardNum.ToString();
        }
        else
        {
            m_objCardNum.SetActive(false);
            m_labCardNum.gameObject.SetActive(false);
        }
        m_labRace.text = m_cardInfo.m_strRace;
        // Optional art is overwritten only when its name is non-empty; otherwise the widget keeps
        // its current sprite or texture.
        if (!string.IsNullOrEmpty(m_cardInfo.RAREBG_PNG))
        {
            m_sprRare.spriteName = m_cardInfo.RAREBG_PNG;
        }       
        if (!string.IsNullOrEmpty(m_cardInfo.COSTBG_PNG))
        {
            m_sprCostBg.spriteName = m_cardInfo.COSTBG_PNG;
        }
        if (!string.IsNullOrEmpty(m_cardInfo.ATKANDDEF_PNG))
        {
            m_sprAtkAndDefBg.mainTexture = LoadTexture(m_cardInfo.ATKANDDEF_PNG);
        }
        if (!string.IsNullOrEmpty(m_cardInfo.HEAD_PNG))
        {
            m_CardHead.mainTexture = LoadTexture(m_cardInfo.HEAD_PNG);
        }
        if (!string.IsNullOrEmpty(m_cardInfo.STAR_PNG))
        {
            m_StarIcon.mainTexture = LoadTexture(m_cardInfo.STAR_PNG);
        }
        if (!string.IsNullOrEmpty(m_cardInfo.FRAMEBG_PNG))
        {
            m_turCardFrame.mainTexture = LoadTexture(m_cardInfo.FRAMEBG_PNG);
        }
        // The name frame and outer frame are always assigned; an empty path gives a null texture
        // through LoadTexture.
        m_turNameFrameBg.mainTexture = LoadTexture(m_cardInfo.NAMEBG_PNG);
        m_turCardOutFrame.mainTexture = LoadTexture(m_cardInfo.CARDFRAMEBG_PNG);
        // The outer frame is hidden for the big-picture and hero styles.
        m_turCardOutFrame.gameObject.SetActive(m_cardInfo.eCardStyle != CardInfo.CardStyle.BigPic_Mon &&
                                              m_cardInfo.eCardStyle != CardInfo.CardStyle.BigPic_Skill &&
                                              m_cardInfo.eCardStyle != CardInfo.CardStyle.Hero);
        // Attack and defense labels show only for monster cards.
        m_labAtk.gameObject.SetActive(m_cardInfo.nCardType == (int)CardInfo.CardType.MONSTER_CARD);
        m_labDef.gameObject.SetActive(m_cardInfo.nCardType == (int)CardInfo.CardType.MONSTER_CARD);
        // Rarity at or above FLLOW_STAR shows the flower.
        if (m_cardInfo.nRare >= (int)CardInfo.CardRare.FLLOW_STAR)
        {
            m_objRareFlower.SetActive(true);
        }
        else
        {
            m_objRareFlower.SetActive(false);
        }
        // The path cache is built once, from the children present after the first baked fill, and
        // later reuses reshape those same objects.
        if (isBakeProto && m_children == null)
        {
            m_children = findChildWithPath(this.gameObject);
            m_childrenIter = m_children.GetEnumerator();
        }
        IsInited = true;
    }
    /// <summary>
    /// Replaces m_cardInfo only; no widget is refreshed. Later calls such as SetCardOld use this
    /// info's nID.
    /// </summary>
    public void SetCardData(CardInfo _info)
    {
        m_cardInfo = _info;
    }

    /// <summary>
    /// Hides the count, fragment slider and limit markers for the Hero, BigPic_Mon and BigPic_Skill
    /// styles, and also hides the rarity sprite for Hero. Other styles are left untouched.
    /// </summary>
    private void HideChildTran()
    {
        //英雄卡和大图卡不需要初始化筹卡进度条
        if (m_cardInfo.eCardStyle == CardInfo.CardStyle.Hero || m_cardInfo.eCardStyle == CardInfo.CardStyle.BigPic_Mon ||
            m_cardInfo.eCardStyle == CardInfo.CardStyle.BigPic_Skill)
        {
            m_objCardNum.SetActive(false);
            m_labCardNum.gameObject.SetActive(false);
            m_sliFrag.gameObject.SetActive(false);
            m_objNumLimit.SetActive(false);
            m_objUseUP.SetActive(false);
            if (m_cardInfo.eCardStyle == CardInfo.CardStyle.Hero)
            {
                m_sprRare.gameObject.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Returns null for a null or empty path instead of asking GameDataManager to load it.
    /// </summary>
    private Texture2D LoadTexture(string path)
    {
        if (string.IsNullOrEmpty(path))
        {
            return null;
        }
        return Singleton<GameDataManager>.Instance.LoadObject<Texture2D>(path);
    }
    /// <summary>
    /// Grays the icon, rarity, attack/defense background, card background and cost background; the
    /// widgets must already be resolved.
    /// </summary>
    public void SetGray()
    {
        m_turIcon.Gray = true;
        m_sprRare.Gray = true;
        m_sprAtkAndDefBg.Gray = true;
        m_turCardBg.Gray = true;
        m_sprCostBg.Gray = true;
    }
}

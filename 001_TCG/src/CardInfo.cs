/*
 * Holds one card's definition, copied from a CardConfig row by Parse, and works out from it the
 * resource paths used to draw the card. Parse fills the fields, sets the copy limit and the buff
 * list, and records the card ID under its base card ID in a dictionary that all instances share.
 * It then calls SetCardResPath, which picks one CardStyle and builds material and PNG path strings
 * by adding alignment, rarity, variant or icon numbers to fixed prefixes. Name, rule text and
 * alignment text are stored as keys and looked up through MultiLanguageMgr on every read. Race
 * text is built from the RaceInfo static data the first time it is read.
 */
using System.Collections.Generic;
using System.Collections;
using tcgData;

public class CardInfo
{
    /// <summary>
    /// Card kind (nCardType: 1 is a spell card).
    /// </summary>
    public enum CardType
    {
        MONSTER_CARD = 0,   // 怪物卡
        SKILL_CARD = 1,     // 魔法卡
    }

    /// <summary>
    /// Rarity thresholds (nRare); from FLLOW_STAR (orange) on a card shows the flowing star.
    /// </summary>
    public enum CardRare
    {
        /// <summary>
        /// The value 4 matches the literal thresholds in Parse and SetCardResPath (nRare &lt; 4,
        /// nRare &gt; 3), which use the number directly rather than this member.
        /// </summary>
        FLLOW_STAR = 4,     // 流光
    }


    /// <summary>
    /// Material path prefixes. SetCardResPath completes each one by adding a number such as
    /// nAlignment or a variant index, so the stored strings carry no file extension.
    /// </summary>
    static string HEAD_NORMAL_MAT_PATH = "Card/CardBg/Head/HeadNormal_";
    static string HEAD_HERO_MAT_PATH = "Card/CardBg/Head/HeadHero_";
    static string STAR_MAT_PATH = "Card/CardBg/Head/Star_";
    static string CARD_MATERIALS_PATH = "Card/CardBg/Alignment/Materials/Alignment_";
    static string ATKDEF_MATERIALS_PATH = "Card/CardBg/AtkDefBg/Materials/AtkDefBg_";
    static string SKILLATKDEF_MATERIALS_PATH = "Card/CardBg/AtkDefBg/Materials/SkillAtkDefBg_";
    static string FRAME_MATERIALS_PATH = "Card/CardBg/FrameBg/Materials/Frame_";
    static string COST_MATERIALS_PATH = "Card/CardBg/CostBg/Materials/Cost_";
    static string RARE_MATERIALS_PATH = "Card/CardBg/SeriesRare/Materials/SeriesRare_";
    static string MON_NAME_MATERIALS_PATH = "Card/CardBg/NameBg/Materials/NameBg_";
    static string MON_DESC_MATERIALS_PATH = "Card/CardBg/Desc/Materials/DescMonster_";
    static string SP_DESC_MATERIALS_PATH = "Card/CardBg/Desc/Materials/DescSp_";
    static string CARD_BACK_MATERIALS_PATH = "Card/CardBg/CardBack/Materials/CardBackBg_";
    static string CARD_OUT_FRAME_MATERIALS_NAME = "Card/CardBg/CardFramBack/Materials/Framecard_";
    static string ICON_MATERIALS_PATH = "Card/CardIcon/Materials_AlphaSplit/";
    static string ICON_BIGPIC_MATERIALS_PATH = "Card/BigCardIcon/Materials_AlphaSplit/";

    /// <summary>
    /// PNG path prefixes, completed the same way. COST_PNG_PATH is a bare name with no folder,
    /// unlike most of the others, and RAREBG_PNG is built later from a literal in the same bare
    /// form.
    /// </summary>
    static string ICON_PNG_PATH = "Card/CardIcon/";
    static string ICON_ALPHA_PNG_PATH = "Card/CardIcon/Alpha/";
    static string ICON_BIGPIC_PNG_PATH = "Card/BigCardIcon/";
    static string ICON_BIGPIC_ALPHA_PNG_PATH = "Card/BigCardIcon/Alpha/";
    static string CARD_PNG_PATH = "Card/CardBg/Alignment/Alignment_";
    static string ATKDEF_PNG_PATH = "Card/CardBg/Alignment/MonAtkDefBg_";
    static string SKILL_ATKDEF_PATH = "Card/CardBg/Alignment/SkillAtkDefBg_";
    static string HEAD_NORMAL_PATH = "Card/CardBg/Alignment/HeadNormal_";
    static string HEAD_HERO_PATH = "Card/CardBg/Alignment/HeadHero_";
    static string STAR_PATH = "Card/CardBg/Alignment/star";
    static string FRAME_PNG_PATH = "Card/CardBg/FrameBg/Frame_";
    static string FRAME_HERO_PATH = "Card/CardBg/Alignment/AlignmentHero_";
    static string COST_PNG_PATH = "Cost_";
    static string MON_NAME_PNG_PATH = "Card/CardBg/NameBg/NameBg_";
    static string MON_DESC_PNG_PATH = "DescMonster_";
    static string SP_DESC_PNG_PATH = "DescSp_";
    static string CARD_OUT_FRAME_PNG_PATH = "Card/CardBg/CardFramBack/Framecard_";
    static string RACE_TYPE_PNG_PATH = "Card/CardBg/Type/Type_";

    /// <summary>
    /// Shared by every CardInfo: it maps a base card ID to the IDs of all parsed cards that use it.
    /// Each Parse call appends, so parsing the same card twice lists its ID twice, and nothing in
    /// this class removes entries.
    /// </summary>
    static public Dictionary<int, List<int>> ms_sameBaseCardIDDic = new Dictionary<int, List<int>>();

    #region Attribute		//变量部分

    //原始属性
    public int nID;
    /// <summary>
    /// Holds a language key rather than display text; strName resolves it each time it is read.
    /// </summary>
    private string _strName;
    public int nCost;// 能量消费
    public int nAtk;	// 攻击力
    public int nDef;	// 防御力
    /// <summary>
    /// Parse sets this to nID when the config's BaseID is 0, so a card with no separate base counts
    /// as its own base.
    /// </summary>
    public int nBaseCardID;	// 基础卡ID
    public GameDefine.CARD_MAIN_TYPE mainType;// 主类型
    public int nIconID;	// 头像图片ID
    public int nRare;	// 稀有等级
    public int nSeries;	// 系列
    public int nAlignment;	// 阵营
    public int nSex; //性别 
    public int nRace1; //种族1 
    public int nRace2; //种族2 
    public int nCardType;	// 1：魔法卡,0：否
    public GameDefine.CARD_MODE cardMode;	// 卡牌特殊类型
    public bool bIsNeedTarget;	// 卡牌是否需要目标
    public int nTargetType;	// 卡牌目标属性
    public int nReserveTarget; //对方卡牌属性
    private string _strRuleText;	// 卡片说明（文本化描述）
    public int nFree;	// 包含1：创建为白卡 2：创建为白卡并且不能卖 3：创建为黑卡
    public string strAtlasName;	// 图集名
    public int nSpriteName;	// 精灵名

    //roleCard属性
    public int nMaxNum;	//每个人卡池中可以拥有的最大的数量

    /// <summary>
    /// Parse puts 100066 here when the config value is 0, so this is never 0 after parsing.
    /// </summary>
    public int m_CardCallEffectID;
    public string m_strGiantMonResName;

    // 道具属性
    public int nSell_Resource1;	// 售卖所得道具1
    public int nSell_Resource1_Price;	// 售卖道具1获得的数量
    public int nSell_Resource2;	// 售卖所得道具2
    public int nSell_Resource2_Price;	// 售卖道具2获得的数量
    public int nBuild_Resource1;	// 制作消耗道具1
    public int nBuild_Resource1_Num;	// 制作消耗道具1的数量
    public int nBuild_Resource2;	// 制作消耗道具2
    public int nBuild_Resource2_Num;	// 制作消耗道具2的数量
    public int nFragmentID;	// 碎片道具
    public int nFragmentNum;	// 合成所需碎片数量
    public int nMake;		//能否被制造
    public int owner;
    public string strMakeSource;
    public string strPainter;

     /// <summary>
     /// Despite the n prefix this holds a string key, resolved by AlignDesc.
     /// </summary>
     string nAlignDesc;
     /// <summary>
     /// Set only by SetCardResPath, to exactly one CardStyle member for each card.
     /// </summary>
     public CardStyle eCardStyle;

    /// <summary>
    /// No caching: every read calls GetStr again, so the result follows whatever language
    /// MultiLanguageMgr currently returns.
    /// </summary>
    public string strName
    {
        get
        {
            return MultiLanguageMgr.Instance.GetStr(_strName);
        }
    }
    public string strRuleText
    {
        get
        {
            return MultiLanguageMgr.Instance.GetStr(_strRuleText);
        }
    }

    public string AlignDesc
    {
        get
        {
            return MultiLanguageMgr.Instance.GetStr(nAlignDesc);
        }
    }

    /// <summary>
    /// Holds the positive Buff1 to Buff7 config values as boxed ints, in that order. Zero or
    /// negative slots are skipped, so indexes here do not match slot numbers.
    /// </summary>
    public ArrayList arrListBuff;			// 卡牌的BUFF列表

    #region origin cardbg
    /// <summary>
    /// These properties are written only by SetCardResPath. A property that the chosen style's
    /// branch does not assign stays null. For example, a plain Monster gets no STAR paths and a
    /// Hero gets no FRAMEBG_MATERIALS, so callers must allow for null.
    /// </summary>
    public string CARDBG_MATERIALS
    {
        private set;
        get;
    }
    public string CARD_HEAD_MATERIALS
    {
        private set;
        get;
    }
    public string STAR_MATERIALS
    {
        private set;
        get;
    }
    public string ATKANDDEF_MATERIALS
    {
        private set;
        get;
    }
    public string FRAMEBG_MATERIALS
    {
        private set;
        get;
    }
    public string COSTBG_MATERIALS
    {
        private set;
        get;
    }
    public string NAMEBG_MATERIALS
    {
        private set;
        get;
    }
    public string RAREBG_MATERIALS
    {
        private set;
        get;
    }
    public string ICON_MATERIALS
    {
        private set;
        get;
    }
    public string CARDFRAMEBG_MATERIALS
    {
        private set;
        get;
    }
    public string CARDBG_PNG
    {
        private set;
        get;
    }

    public string ATKANDDEF_PNG
    {
        private set;
        get;
    }
    public string FRAMEBG_PNG
    {
        private set;
        get;
    }
    public string COSTBG_PNG
    {
        private set;
        get;
    }
    public string HEAD_PNG
    {
        private set;
        get;
    }

    public string STAR_PNG
    {
        private set;
        get;
    }
    public string NAMEBG_PNG
    {
        private set;
        get;
    }
    public string RAREBG_PNG
    {
        private set;
        get;
    }
    public string ICON_PNG
    {
        private set;
        get;
    }
    public string ICON_ALPHA_PNG
    {
        private set;
        get;
    }
    public string CARDFRAMEBG_PNG
    {
        private set;
        get;
    }
    #endregion
    #endregion

    #region Function		//函数部分

    //卡片类型
    public enum CardStyle : int
    {
        /// <summary>
        /// The values are powers of two, but SetCardResPath assigns one member at a time and never
        /// combines them.
        /// </summary>
        Monster = 0x00000000,       //普通怪兽
        Skill = 0x00000001,       //魔法牌
        YellowRed = 0x00000002,       //普通怪兽 橙色边框
        GiantMonster = 0x00000004,       //巨人
        Hero = 0x00000008,       //英雄
        BigPic_Mon = 0x00000010,       //图片怪
        BigPic_Skill = 0x00000020,       //图片魔法
    }

    /// <summary>
    /// Must run before any path property, nMaxNum or arrListBuff is read, because those are derived
    /// here. It also has the side effect of adding the card to the static ms_sameBaseCardIDDic.
    /// </summary>
    public void Parse(CardConfig sData)
    {
        nID = sData.ID;
        _strName = sData.Name; 	// CardConfig struct uses string name
        nCost = sData.Cost;
        nAtk = sData.Atk;
        nDef = sData.Def;
        // Example: ID 1201 with BaseID 0 gives nBaseCardID 1201, while BaseID 1200 groups it under
        // 1200 in ms_sameBaseCardIDDic.
        nBaseCardID = (sData.BaseID == 0) ? nID : sData.BaseID;		//兼容老配置表
        mainType = (GameDefine.CARD_MAIN_TYPE)sData.MainType;
        nIconID = sData.Pic;
        nFree = sData.Free;
        nRare = sData.Rare;
        nSeries = sData.Series;
        nAlignment = sData.Alignment;
        nSex = sData.Sex;
        nRace1 = sData.Race1;
        nRace2 = sData.Race2;
        nCardType = sData.CardType;
        cardMode = (GameDefine.CARD_MODE)sData.CardMode;
        strAtlasName = sData.atlas;	// CardConfig struct uses string atlas
        nSpriteName = sData.PicID;
        // Only a Target value of exactly 1 means a target is needed; 0, 2 or any other value gives
        // false.
        bIsNeedTarget = sData.Target == 1 ? true : false;
        nTargetType = sData.TargetType;
        nReserveTarget = sData.ReserveTarget;
        _strRuleText = sData.RuleText;	// TextID
        m_CardCallEffectID = (sData.CardCallEffectID == 0) ? 100066 : sData.CardCallEffectID;
        m_strGiantMonResName = sData.GiantMonResName;
        nSell_Resource1 = sData.Sell_Resource1;
        nSell_Resource1_Price = sData.Sell_Resource1_Price;
        nSell_Resource2 = sData.Sell_Resource2;
        nSell_Resource2_Price = sData.Sell_Resource2_Price;
        nBuild_Resource1 = sData.Make_Resource1;
        nBuild_Resource1_Num = sData.Make_Resource1_Price;
        nBuild_Resource2 = sData.Make_Resource2;
        nBuild_Resource2_Num = sData.Make_Resource2_Price;
        nFragmentID = sData.Frag_ID;
        nFragmentNum = sData.Frag_Num;
        nAlignDesc = sData.AlignDesc; 
        nMake = sData.Make;
        strMakeSource = sData.MakeSource;
        strPainter = sData.Painter;
        owner = sData.owner;
        // Rarities below 4 allow two copies and rarities 4 and above allow one. For example, nRare
        // 3 gives 2 and nRare 5 gives 1.
        if (nRare < 4)
        {
            nMaxNum = 2;
        }
        else
        {
            nMaxNum = 1;
        }
        // A new list is made on every Parse, so parsing again replaces the buffs rather than
        // adding to them.
        arrListBuff = new ArrayList();
        if (sData.Buff1 > 0)
        {
            arrListBuff.Add(sData.Buff1);
        }
        if (sData.Buff2 > 0)
        {
            arrListBuff.Add(sData.Buff2);
        }
        if (sData.Buff3 > 0)
        {
            arrListBuff.Add(sData.Buff3);
        }
        if (sData.Buff4 > 0)
        {
            arrListBuff.Add(sData.Buff4);
        }
        if (sData.Buff5 > 0)
        {
            arrListBuff.Add(sData.Buff5);
        }
        if (sData.Buff6 > 0)
        {
            arrListBuff.Add(sData.Buff6);
        }
        if (sData.Buff7 > 0)
        {
            arrListBuff.Add(sData.Buff7);
        }

        // TryGetValue leaves Values null when the base ID is not yet a key. A fresh list is then
        // stored in the dictionary before the add, so the add lands in the shared list.
        List<int> Values;
        ms_sameBaseCardIDDic.TryGetValue(nBaseCardID, out Values);
        if (Values == null)
        {
            Values = new List<int>();
            ms_sameBaseCardIDDic[nBaseCardID] = Values;
        }
        // Example: parsing cards 1201 and 1202, both with BaseID 1200, leaves the entry for 1200
        // holding [1201, 1202] in parse order.
        Values.Add(nID);
        //struct CardConfig to standard card info
        SetCardResPath();
    }

    //设置资源材质文件路径
    void SetCardResPath()
    {
        //名字底框
        if (cardMode == 0 && nRare < 4)
        {
            // The name background index is 1 for rarity 3 and 0 for rarities below 3, when
            // cardMode is the 0 value. Any other mode, or rarity 4 and above, falls to index 2.
            // For example, an ordinary nRare 3 card gets NameBg_1 and a Hero gets NameBg_2.
            NAMEBG_MATERIALS = MON_NAME_MATERIALS_PATH + (nRare == 3 ? 1 : 0);
            NAMEBG_PNG = MON_NAME_PNG_PATH + (nRare == 3 ? 1 : 0);
        }
        else
        {
            NAMEBG_MATERIALS = MON_NAME_MATERIALS_PATH + 2;
            NAMEBG_PNG = MON_NAME_PNG_PATH + 2;
        }
        //COST
        COSTBG_MATERIALS = COST_MATERIALS_PATH + ((cardMode == 0 && nRare < 4) ? 0 : 1);
        // Uses the same test as the name background: an ordinary card below rarity 4 gets Cost_0
        // and everything else gets Cost_1.
        COSTBG_PNG = COST_PNG_PATH + ((cardMode == 0 && nRare < 4) ? 0 : 1);
        // Only nCardType 0 takes the monster branch; any nonzero value, not just 1, is drawn as a
        // spell card.
        if (nCardType == 0)//NormalCardType.Monster	怪兽 饰框材质
        {
            if (cardMode == GameDefine.CARD_MODE.HERO)//恶党
            {
                // Hero mode is checked before mainType, so a Hero card with a big-picture mainType
                // is still drawn as Hero. Its frame PNG comes from the alignment-based hero
                // prefix, and no FRAMEBG_MATERIALS is set.
                eCardStyle = CardStyle.Hero;
                CARD_HEAD_MATERIALS = HEAD_HERO_MAT_PATH + nAlignment;
                STAR_MATERIALS = STAR_MAT_PATH + nAlignment;
                ATKANDDEF_MATERIALS = ATKDEF_MATERIALS_PATH + nAlignment;
                CARDFRAMEBG_MATERIALS = CARD_OUT_FRAME_MATERIALS_NAME + 1;
                ATKANDDEF_PNG = ATKDEF_PNG_PATH + nAlignment;
                FRAMEBG_PNG = FRAME_HERO_PATH + nAlignment;
                HEAD_PNG = HEAD_HERO_PATH + nAlignment;
                STAR_PNG = STAR_PATH + nAlignment;
                CARDFRAMEBG_PNG = CARD_OUT_FRAME_PNG_PATH + 1;
            }
            else if (cardMode == GameDefine.CARD_MODE.BIGMONSTER)
            {
                //怪兽需要通过mainType判断卡牌类型
                if (mainType == GameDefine.CARD_MAIN_TYPE.BIG_PIC || mainType == GameDefine.CARD_MAIN_TYPE.BIG_PIC_FLICKER)//图片怪
                {
                    // A big-picture card in BIGMONSTER mode gets head, atk/def and outer-frame
                    // paths but no star or frame paths.
                    eCardStyle = CardStyle.BigPic_Mon;
                    ATKANDDEF_PNG = ATKDEF_PNG_PATH + nAlignment;
                    CARDFRAMEBG_MATERIALS = CARD_OUT_FRAME_MATERIALS_NAME + 1;
                    CARDFRAMEBG_PNG = CARD_OUT_FRAME_PNG_PATH + 1;
                    HEAD_PNG = HEAD_NORMAL_PATH + nAlignment;
                    CARD_HEAD_MATERIALS = HEAD_NORMAL_MAT_PATH + nAlignment;
                    ATKANDDEF_MATERIALS = ATKDEF_MATERIALS_PATH + nAlignment;
                }
                else
                {
                    // Any other BIGMONSTER card becomes GiantMonster, with frame variant 1 and
                    // outer frame 1.
                    eCardStyle = CardStyle.GiantMonster;
                    FRAMEBG_MATERIALS = FRAME_MATERIALS_PATH + 1;//骨架
                    ATKANDDEF_MATERIALS = ATKDEF_MATERIALS_PATH + nAlignment;//攻防底图
                    CARDFRAMEBG_MATERIALS = CARD_OUT_FRAME_MATERIALS_NAME + 1;
                    HEAD_PNG = HEAD_NORMAL_PATH + nAlignment;
                    FRAMEBG_PNG = FRAME_PNG_PATH + 1;
                    ATKANDDEF_PNG = ATKDEF_PNG_PATH + nAlignment;
                    CARDFRAMEBG_PNG = CARD_OUT_FRAME_PNG_PATH + 1;
                    CARD_HEAD_MATERIALS = HEAD_NORMAL_MAT_PATH + nAlignment;
                    ATKANDDEF_MATERIALS = ATKDEF_MATERIALS_PATH + nAlignment;
                }
            }
            else if (mainType == GameDefine.CARD_MAIN_TYPE.BIG_PIC || mainType == GameDefine.CARD_MAIN_TYPE.BIG_PIC_FLICKER)//图片怪(普通限定中命名的)
            {
                // Big-picture monsters in the remaining modes do get star paths, unlike those in
                // BIGMONSTER mode above.
                eCardStyle = CardStyle.BigPic_Mon;
                ATKANDDEF_PNG = ATKDEF_PNG_PATH + nAlignment;
                HEAD_PNG = HEAD_NORMAL_PATH + nAlignment;
                STAR_PNG = STAR_PATH + nAlignment;
                STAR_MATERIALS = STAR_MAT_PATH + nAlignment;
                CARDFRAMEBG_MATERIALS = CARD_OUT_FRAME_MATERIALS_NAME + 1;
                CARDFRAMEBG_PNG = CARD_OUT_FRAME_PNG_PATH + 1;
                CARD_HEAD_MATERIALS = HEAD_NORMAL_MAT_PATH + nAlignment;
                ATKANDDEF_MATERIALS = ATKDEF_MATERIALS_PATH + nAlignment;
            }
            else
            {
                // Rarity 3 and above, including rarity 4 and higher in these modes, gets the
                // orange-bordered variant 1. For example, nRare 3 gives Frame_1 and Framecard_1,
                // while nRare 2 falls to Monster with variant 0.
                if (nRare >= 3)
                {
                    eCardStyle = CardStyle.YellowRed;
                    FRAMEBG_MATERIALS = FRAME_MATERIALS_PATH + 1;
                    ATKANDDEF_MATERIALS = ATKDEF_MATERIALS_PATH + nAlignment;//攻防底图
                    CARDFRAMEBG_MATERIALS = CARD_OUT_FRAME_MATERIALS_NAME + 1;
                    FRAMEBG_PNG = FRAME_PNG_PATH + 1;
                    ATKANDDEF_PNG = ATKDEF_PNG_PATH + nAlignment;
                    HEAD_PNG = HEAD_NORMAL_PATH + nAlignment;
                    CARDFRAMEBG_PNG = CARD_OUT_FRAME_PNG_PATH + 1;
                    CARD_HEAD_MATERIALS = HEAD_NORMAL_MAT_PATH + nAlignment;
                }
                else
                {
                    eCardStyle = CardStyle.Monster;
                    FRAMEBG_MATERIALS = FRAME_MATERIALS_PATH + 0;
                    ATKANDDEF_MATERIALS = ATKDEF_MATERIALS_PATH + nAlignment;//攻防底图
                    CARDFRAMEBG_MATERIALS = CARD_OUT_FRAME_MATERIALS_NAME + 0;
                    FRAMEBG_PNG = FRAME_PNG_PATH + 0;
                    ATKANDDEF_PNG = ATKDEF_PNG_PATH + nAlignment;
                    HEAD_PNG = HEAD_NORMAL_PATH + nAlignment;
                    CARDFRAMEBG_PNG = CARD_OUT_FRAME_PNG_PATH + 0;
                    CARD_HEAD_MATERIALS = HEAD_NORMAL_MAT_PATH + nAlignment;
                }
            }
        }
        else//魔法牌
        {
            //魔法牌需要通过mainType判断卡牌类型
            if (mainType == GameDefine.CARD_MAIN_TYPE.BIG_PIC || mainType == GameDefine.CARD_MAIN_TYPE.BIG_PIC_FLICKER)//图片魔法（普通限定中命名）
            {
                // Big-picture spells use the skill atk/def prefixes and also get star paths, but
                // no frame background.
                eCardStyle = CardStyle.BigPic_Skill;
                CARDFRAMEBG_MATERIALS = CARD_OUT_FRAME_MATERIALS_NAME + 1;
                CARDFRAMEBG_PNG = CARD_OUT_FRAME_PNG_PATH + 1;
                ATKANDDEF_PNG = SKILL_ATKDEF_PATH + nAlignment;
                HEAD_PNG = HEAD_NORMAL_PATH + nAlignment;
                STAR_PNG = STAR_PATH + nAlignment;
                STAR_MATERIALS = STAR_MAT_PATH + nAlignment;
                CARD_HEAD_MATERIALS = HEAD_NORMAL_MAT_PATH + nAlignment;
                ATKANDDEF_MATERIALS = SKILLATKDEF_MATERIALS_PATH + nAlignment;
            }
            else
            {
                eCardStyle = CardStyle.Skill;
                // Spells above rarity 3 use frame variant 3 and the rest use variant 4. For
                // example, nRare 4 gives Frame_4 under the material prefix as "…Frame_3", and
                // nRare 2 gives Frame_4.
                FRAMEBG_MATERIALS = FRAME_MATERIALS_PATH + (nRare > 3 ? 3 : 4);
                CARDFRAMEBG_MATERIALS = CARD_OUT_FRAME_MATERIALS_NAME + (nRare > 3 ? 3 : 4);
                ATKANDDEF_PNG = SKILL_ATKDEF_PATH + nAlignment;
                HEAD_PNG = HEAD_NORMAL_PATH + nAlignment;
                FRAMEBG_PNG = FRAME_PNG_PATH + (nRare > 3 ? 3 : 4);
                CARDFRAMEBG_PNG = CARD_OUT_FRAME_PNG_PATH + (nRare > 3 ? 3 : 4);
                CARD_HEAD_MATERIALS = HEAD_NORMAL_MAT_PATH + nAlignment;
            }
        }
        //card bg name
        CARDBG_MATERIALS = CARD_MATERIALS_PATH + nAlignment;
        // The card background depends on alignment alone and is set the same way for every style.
        CARDBG_PNG = CARD_PNG_PATH + nAlignment;
        //rarebg
        RAREBG_MATERIALS = RARE_MATERIALS_PATH + nSeries + "" + nRare;
        // Series and rarity are joined as decimal text with no separator. For example, nSeries 2
        // and nRare 3 give "SeriesRare_23". The PNG form has no folder prefix.
        RAREBG_PNG = "SeriesRare_" + nSeries + "" + nRare;
        //icon
        if (mainType == GameDefine.CARD_MAIN_TYPE.BIG_PIC || mainType == GameDefine.CARD_MAIN_TYPE.BIG_PIC_FLICKER)
        {
            // The icon folder depends only on mainType, so big-picture monsters and spells both
            // use the BigCardIcon folders, and every other card uses CardIcon.
            ICON_MATERIALS = ICON_BIGPIC_MATERIALS_PATH + nIconID;
            ICON_PNG = ICON_BIGPIC_PNG_PATH + nIconID;
            ICON_ALPHA_PNG = ICON_BIGPIC_ALPHA_PNG_PATH + nIconID;
        }
        else
        {
            ICON_MATERIALS = ICON_MATERIALS_PATH + nIconID;
            ICON_PNG = ICON_PNG_PATH + nIconID;
            ICON_ALPHA_PNG = ICON_ALPHA_PNG_PATH + nIconID;
        }
    }

    /// <summary>
    /// A null value means race info has not been computed yet. SetRaceInfo sets it to an empty
    /// string first, so a missing table or a hidden race is still treated as computed and is not
    /// looked up again.
    /// </summary>
    string _strRace = null;
    bool _bDisplayRace = false;
    /// <summary>
    /// Reading this also triggers SetRaceInfo on first use, so it and m_strRace always come from
    /// the same computation.
    /// </summary>
    public bool m_bDisplayRace {
        get {
            if (_strRace == null)
            {
                SetRaceInfo();
            }
            return _bDisplayRace;
        }
    }
    public string m_strRace {
        get
        {
            if (_strRace == null)
            {
                SetRaceInfo();
            } 
            return _strRace;         
        }
    }

    void SetRaceInfo()
    {
        _strRace = string.Empty;
        // The list comes from the shared StaticData table. Find returns the first entry whose nID
        // matches, or null when no entry matches.
        List<RaceInfo> data = StaticData.GetDataList<RaceInfo>(StaticData.DataType.DT_RaceInfo);
        if (data != null)
        { 
            RaceInfo raceFir = data.Find((RaceInfo race) =>
            {
                return race.nID == nRace1;
            });
            RaceInfo raceSec = data.Find((RaceInfo race) =>
            {
                return race.nID == nRace2;
            });
            // A race is shown only when the first race exists and its nRaceDisplay is 1. The
            // second race is added after a slash only if it is flagged as well. For example, flags
            // 1 and 1 give "A/B", and flags 1 and 0 give "A". If the first race is not flagged,
            // the second is ignored even when it is flagged.
            if (raceFir != null && raceFir.nRaceDisplay == 1)
            {
                _bDisplayRace = true;
                bool isSencond = (raceSec != null && raceSec.nRaceDisplay == 1);
                _strRace = isSencond ? string.Format("{0}/{1}", raceFir.strName, raceSec.strName) : raceFir.strName;         
            } 
        }
    }
    /// <summary>
    /// Builds a new list on every read with exactly two CardBuildRes entries, in resource 1 then
    /// resource 2 order. An entry is included even when its resource ID is 0, so callers filter
    /// empty slots themselves.
    /// </summary>
    public ArrayList cardMakeRes
    {
        get
        {
            var arrList = new ArrayList();
            arrList.Add(new CardBuildRes() { nBuild_Resource = nBuild_Resource1, nBuild_Resource_Price = nBuild_Resource1_Num });
            arrList.Add(new CardBuildRes() { nBuild_Resource = nBuild_Resource2, nBuild_Resource_Price = nBuild_Resource2_Num });
            return arrList;
        }
    }
    #endregion

}

/*
 * Loads the game's static tables from protobuf assets at startup and keeps them in static lists
 * and dictionaries that the rest of the game reads. Initialize empties every static collection of
 * the class through reflection, rebuilds the DataType-to-file-name table, and then runs
 * LoadProtoData as a coroutine. LoadProtoData handles the tables one after another. Each table
 * goes through the Parse overloads, which load a TextAsset named after the proto type, read an
 * integer key from each row by reflection, drop rows below a minimum key, optionally wrap each row
 * in a client-side class, and store it in a list, a dictionary or a callback. After each table the
 * loading screen's percentage advances and one frame passes. Callers should read the public fields
 * or GetDataList only after the coroutine has finished.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using ProtoBuf;
using UnityEngine;

using tcgData;
using TCG;

public static class StaticData
{
    /// <summary>
    /// Selector for GetDataList and key of ms_dicStaticData. The underlying type is byte and the
    /// members count up from Sample = 0, so DT_CardInfo is 1 and DT_BuffInfo is 2.
    /// </summary>
    public enum DataType : byte
    {
        Sample = 0,
        DT_CardInfo,
        DT_BuffInfo,
        DT_RaceInfo,
        DT_HeroInfo,
        DT_ElementInfo,
        DT_SE_Config,
        DT_EffectSE_Config,
        DT_DefaultSE_Config,
        DT_ServerInfo_Config,
        DT_BattleInfo_Config,
        DT_EV_Word_Config,
        DT_Equip_Config,
        DT_Deck_Config,
        DT_Level_Config,
        DT_BattleEnter_Config,
        DT_Chapter_Config,
        DT_GiantMon_Config,
        DT_Item_Config,
        DT_Reward_Config,
        DT_Unlock_Config,
        DT_CardShop_Config,
        DT_DrawEffect_Config,
        DT_Matching_Config,
        DT_Message_Config,
        DT_ArenaHero_Config,
        DT_ArenaLevel_Config,
        DT_MainQuest_Config,
        DT_DailyQuest_Config,
        DT_ChallengeQuest_Config,
        DT_Stair_Config,
        DT_Global_Config,
        DT_Notice_Config,
        DT_NoticeKey_Config,
        DT_NoticeColor_Config,
        DT_Error_Config,
        DT_EliteStage_Config,
        DT_Vitality_Config,
        DT_Gold_Config,
        DT_RefreshShop_Config,
        DT_Keyword_Config,
        DT_FavorAction_Config,
        DT_FavorHero_Config,
        DT_FavorStory_Config,
        DT_FavorTalk_Config,
        DT_CutSceneStory_Config,
        DT_CutSceneStoryScript_Config,
        DT_BattleRes_Config,
        DT_MultiShopItem_Config,
        DT_MailReward_Config,
        DT_RandomName_Config,
        DT_ShieldWord_Config,
        DT_ShieldSymbol_Config,
        DT_MuiltiPoint_Config,
        DT_BattleTeach_Config,
        DT_MainTeach_Config,
        DT_ShopHero_Config,
        DT_ShopItem_Config,
        DT_StairShop_Config,
        DT_UserConditionInfo_Config,
        DT_StairRefresh_Config,
        DT_MonthSign_Config,
        DT_MonthSignExtra_Config,
        DT_LevelReward_Config,
        DT_CardBag_Config,
        DT_AD_Config,
        DT_Deposit_Config,
        DT_SevenBag_Config,
        DT_DepositMonth_Config,
        DT_Advertise_FirstTopUP_Config,
        DT_GuildLevel_Config,
        DT_ShopTabName_Config,
        DT_DrawSoulPopular,
        DT_HeroEquipConfig,
        DT_VIPConfig,
        DT_FavorBattleConfig,
        DT_StoryOptionsConfig,
        DT_StoryRolesConfig,
        DT_GuildBossIdConfig,
        DT_GuildPveConfig,
        DT_ShopStageUnlock,
        DT_ActivityConfig,
        DT_DeckSystemRecommendConfig,
    };

    // Init
    public static IEnumerator Initialize()
    {
        // Clear must run before InitProtoName. It empties ms_dicStaticData along with every other
        // static collection, so the Add calls in InitProtoName do not meet keys left over from an
        // earlier run and throw.
        Clear();
        InitProtoName();
        // The loader is started on the Globals MonoBehaviour and yielded on, so whoever runs
        // Initialize resumes only after the whole LoadProtoData sequence has finished.
        yield return Globals.Instance.StartCoroutine(LoadProtoData());
    }

    /// <summary>
    /// Walks every static field of this class, public or not, through reflection, and empties any
    /// field holding an IList or IDictionary. Readonly fields are included, because only their
    /// contents change. Each such field adds one to m_fFieldCount, which Parse later uses as the
    /// divisor of the loading percentage. Tables kept as statics on other classes are not reached
    /// here, so LoadProtoData clears those itself right before their rows are parsed.
    /// </summary>
    static void Clear()
    {
        var t = typeof(StaticData);
        foreach (var field in t.GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static))
        {
            if (typeof(IList).IsAssignableFrom(field.FieldType))
            {
                m_fFieldCount++;
                // GetValue ignores its instance argument for static fields, so passing the Type
                // object works. The cast returns the field's own collection object, so clearing it
                // empties the table that other code reads.
                var l = field.GetValue(t) as IList;
                l.Clear();
            }
            else if (typeof(IDictionary).IsAssignableFrom(field.FieldType))
            {
                m_fFieldCount++;
                var d = field.GetValue(t) as IDictionary;
                d.Clear();
            }
        }

        // Only the numerator restarts here. It climbs again from zero as each table is parsed.
        m_fCurFieldIndex = 0f;
    }

    public static readonly List<AdInfo> ms_listADInfo = new List<AdInfo>();

    /// <summary>
    /// SevenLoginConfig rows wrapped as SevenBagInfo, keyed by ID. Rows whose ID is below 1 are
    /// dropped by the default key filter.
    /// </summary>
    public static readonly Dictionary<int, SevenBagInfo> ms_SevenInfo = new Dictionary<int, SevenBagInfo>();

    /// <summary>
    /// DepositConfig rows keyed by ID. The loader also adds each of these same DepositModule
    /// objects to PurchaseMgr's diamond purchase list, so both collections share the instances.
    /// </summary>
    public static readonly Dictionary<int, DepositModule> ms_depositInfos = new Dictionary<int, DepositModule>();

    public static readonly Dictionary<int, DepositMonthModule> ms_depositMonthInfos = new Dictionary<int, DepositMonthModule>();

    public static readonly Dictionary<int, AdvertiseFirstTopModule> ms_AdvertiseFirstTopUpInfos = new Dictionary<int, AdvertiseFirstTopModule>();

    /// <summary>
    /// Raw GuildLevelConfig proto rows with no wrapper class, keyed by their Level property rather
    /// than by ID.
    /// </summary>
    public static readonly Dictionary<int, tcgData.GuildLevelConfig> ms_dicGuildLevelConfig = new Dictionary<int, tcgData.GuildLevelConfig>();

    /// <summary>
    /// Guild boss rows keyed by their BossId property. The key filter, and so the minimum of 1,
    /// applies to BossId.
    /// </summary>
    public static readonly Dictionary<int, TCG.GuildBossInfoData> ms_dicGuildBossIdConfig = new Dictionary<int, TCG.GuildBossInfoData>();

    public static readonly Dictionary<int, TCG.GuildBossPVEData> ms_dicGuildPveConfig = new Dictionary<int, TCG.GuildBossPVEData>();

    public static readonly Dictionary<int, TCG.GuildShopItemData> ms_dicGuildShopConfig = new Dictionary<int, TCG.GuildShopItemData>();

    public static readonly Dictionary<int, TCG.GuildIconData> ms_dicGuildIconConfig = new Dictionary<int, TCG.GuildIconData>();

    public static readonly Dictionary<int, TCG.PlayerIconData> ms_dicPlayerIconConfig = new Dictionary<int, TCG.PlayerIconData>();

    /// <summary>
    /// Filled from the StageBuyConfig table, list only, in file order, keeping rows whose ID is 1
    /// or more.
    /// </summary>
    public static readonly List<TCG.ShopStageUnlock> ms_shopStageUnlock = new List<TCG.ShopStageUnlock>();

    public static readonly List<ShopTabNameInfo> ms_shopTabName = new List<ShopTabNameInfo>();

    public static readonly List<tcgData.ShieldSymbolConfig> ms_listShieldSymbolConfig = new List<tcgData.ShieldSymbolConfig>();

    /// <summary>
    /// Raw DeckSystemRecommendConfig rows. The same asset is parsed a second time into the wrapped
    /// ms_DeckSystemRecommendList, so two views of one file exist side by side.
    /// </summary>
    public static readonly List<tcgData.DeckSystemRecommendConfig> ms_listDeckSystemRecommendConfig = new List<tcgData.DeckSystemRecommendConfig>(); 

    public static readonly List<DrawSoulPopular> ms_DrawSoulPopular = new List<DrawSoulPopular>();

    public static readonly Dictionary<int, tcgData.HeroEquipConfig> ms_dicHeroEquipConfig = new Dictionary<int, tcgData.HeroEquipConfig>();

    /// <summary>
    /// Raw VIPConfig rows loaded with minKey 0, so a row with ID 0 is kept here, unlike most
    /// tables.
    /// </summary>
    public static readonly List<tcgData.VIPConfig> ms_listVipConfig = new List<tcgData.VIPConfig>();

    /// <summary>
    /// Maps a card's replaceId to its beRreplaceId. Every row is stored with no key filter, and a
    /// repeated replaceId keeps the value of the last row read.
    /// </summary>
    public static readonly Dictionary<int, int> ms_newCardReplaceDic = new Dictionary<int, int>();

    /// <summary>
    /// The GroupID property is used only for the key filter. Every row that passes is appended, so
    /// several entries may share a group.
    /// </summary>
    public static readonly List<CutSceneMgr.StoryOptionsInfo> ms_storyOptionsConfig = new List<CutSceneMgr.StoryOptionsInfo>();

    public static readonly List<CutSceneMgr.CutSceneRoleInfo> ms_storyRolesConfig = new List<CutSceneMgr.CutSceneRoleInfo>();

    /// <summary>
    /// Every MonthSignInConfig row is appended as the raw proto object in file order, with no key
    /// filter at all.
    /// </summary>
    public static readonly List<tcgData.MonthSignInConfig> ms_monthSignInfosList = new List<tcgData.MonthSignInConfig>();

    // Card
    static List<CardInfo> ms_cardConfigList = new List<CardInfo>();
    /// <summary>
    /// Holds the same CardInfo objects as ms_cardConfigList, keyed by ID. The list is re-sorted
    /// after loading, but lookups here are unaffected by that order.
    /// </summary>
    public static readonly Dictionary<int, CardInfo> ms_cardConfigDic = new Dictionary<int, CardInfo>();

    // Buff
    public static readonly Dictionary<int, BuffInfo> ms_dicBuffInfo = new Dictionary<int, BuffInfo>();

    // Race
    static List<RaceInfo> ms_raceConfigList = new List<RaceInfo>();

    // Hero
    static List<HeroInfo> ms_heroList = new List<HeroInfo>();
    /// <summary>
    /// Shares its HeroInfo objects with ms_heroList. A repeated ID keeps the last row here, while
    /// the list keeps both.
    /// </summary>
    public static readonly Dictionary<int, HeroInfo> ms_heroDic = new Dictionary<int, HeroInfo>();

    // Element
    static List<ElementInfo> ms_elementList = new List<ElementInfo>();
    /// <summary>
    /// Loaded with minKey 0, so element ID 0 is a valid key here.
    /// </summary>
    public static readonly Dictionary<int, ElementInfo> ms_elementDic = new Dictionary<int, ElementInfo>();

    // item
    static List<ItemInfo> ms_itemInfoList = new List<ItemInfo>();
    /// <summary>
    /// Holds the parsed ItemConfig rows plus GameDefine.SpecialItems. Special items overwrite any
    /// parsed entry that has the same nID.
    /// </summary>
    public static readonly Dictionary<int, ItemInfo> ms_itemInfoDic = new Dictionary<int, ItemInfo>();

    // Reward
    static List<RewardInfo> ms_rewardInfoList = new List<RewardInfo>();

    // Unlock
    public static readonly List<FunctionUnlockConfig> ms_unlockList = new List<FunctionUnlockConfig>();

    // CardShop
    static List<CardShopInfo> ms_cardShopList = new List<CardShopInfo>();
    /// <summary>
    /// Shares its CardShopInfo objects with ms_cardShopList, keyed by the DrawPackConfig row ID.
    /// </summary>
    public static readonly Dictionary<int, CardShopInfo> ms_cardShopDic = new Dictionary<int, CardShopInfo>();

    // DrawEffect
    static List<DrawEffect> ms_drawEffectList = new List<DrawEffect>();

    // SE
    public static readonly Dictionary<int, SEInfo> ms_dicSE = new Dictionary<int, SEInfo>();

    // EffectSE
    public static readonly Dictionary<int, EffectSEInfo> ms_dicEffectSE = new Dictionary<int, EffectSEInfo>();

    // DefaultSE
    public static readonly Dictionary<int, DefaultSEInfo> ms_dicDefaultSE = new Dictionary<int, DefaultSEInfo>();

    // ServerInfo
    static List<ServerInfo> ms_serverInfoList = new List<ServerInfo>();

    // BattleInfo
    static List<BattleInfo> ms_battleConfigList = new List<BattleInfo>();
    /// <summary>
    /// Battle configs keyed by ID, sharing objects with ms_battleConfigList.
    /// </summary>
    public static readonly Dictionary<int, BattleInfo> ms_battleConfigListDic = new Dictionary<int, BattleInfo>();

    // EV_Word
    static List<EV_WordInfo> ms_ev_wordList = new List<EV_WordInfo>();

    // Equip
    static List<EquipInfo> ms_equipList = new List<EquipInfo>();
    public static readonly Dictionary<int, EquipInfo> ms_equipDic = new Dictionary<int, EquipInfo>();

    // Deck
    public static readonly Dictionary<int, DeckInfo> ms_dicDeck = new Dictionary<int, DeckInfo>();

    /// <summary>
    /// Wrapped DeckSystemRecommendInfo objects. This is the list GetDataList returns for
    /// DT_DeckSystemRecommendConfig.
    /// </summary>
    static List<DeckSystemRecommendInfo> ms_DeckSystemRecommendList = new List<DeckSystemRecommendInfo>(); 

    // Level
    static List<LevelInfo> ms_levelList = new List<LevelInfo>();

    // BattleEnter
    static List<BattleEnterInfo> ms_battleEnterList = new List<BattleEnterInfo>();
    /// <summary>
    /// BattleEntryConfig rows keyed by ID, sharing objects with ms_battleEnterList.
    /// </summary>
    public static readonly Dictionary<int, BattleEnterInfo> ms_dicEnterInfo = new Dictionary<int, BattleEnterInfo>();

    // Chapter
    static List<ChapterInfo> ms_chapterList = new List<ChapterInfo>();

    // GiantMon
    static List<GiantMonInfo> ms_giantMonInfoList = new List<GiantMonInfo>();

    // Matching
    static List<MatchingInfo> ms_matchingInfoList = new List<MatchingInfo>();

    // Message
    public static readonly Dictionary<int, MessageInfo> ms_dicMessageInfo = new Dictionary<int, MessageInfo>();

    // ArenaHero
    static List<ArenaHeroInfo> ms_arenaHeroInfoList = new List<ArenaHeroInfo>();

    // Level
    static List<ArenaLevelInfo> ms_arenaLevelInfoList = new List<ArenaLevelInfo>();

    // MainQuest
    static List<QuestInfo.MainQuestInfo> ms_mainQuestInfoList = new List<QuestInfo.MainQuestInfo>();

    // DailyQuest
    static List<QuestInfo.DailyQuestInfo> ms_dailyQuestInfoList = new List<QuestInfo.DailyQuestInfo>();	

    // ChallengeQuest
    static List<QuestInfo.ChallengeQuestInfo> ms_challengeQuestInfo = new List<QuestInfo.ChallengeQuestInfo>();	
    /// <summary>
    /// Loaded with minKey 0, so challenge quest ID 0 is kept and is a valid key.
    /// </summary>
    public static readonly Dictionary<int, QuestInfo.ChallengeQuestInfo> ms_challengeQuestInfoDic = new Dictionary<int,QuestInfo.ChallengeQuestInfo>();

    // Stair
    static List<StairInfo> ms_stairInfoList = new List<StairInfo>();	
    /// <summary>
    /// Loaded with minKey 0 like the challenge quests, so stair ID 0 is kept.
    /// </summary>
    public static readonly Dictionary<int, StairInfo> ms_stairlistDic = new Dictionary<int, StairInfo>();

    // Global
    static List<GlobalInfo> ms_globalDataInfo = new List<GlobalInfo>();	

    // Error
    public static readonly Dictionary<int, ErrorInfo> ms_dicErrorInfo = new Dictionary<int, ErrorInfo>();

    // FavorAction
    static List<FavorInfo.FavorAction> ms_favorActionList = new List<FavorInfo.FavorAction>();

    // FavorHero
    static List<FavorInfo.FavorHero> ms_favorHeroList = new List<FavorInfo.FavorHero>();

    // FavorStory
    static List<FavorInfo.FavorStory> ms_favorStoryList = new List<FavorInfo.FavorStory>();

    // FavorTalk
    static List<FavorInfo.FavorTalk> ms_favorTalkList = new List<FavorInfo.FavorTalk>();

    // FavorBattle
    static List<FavorInfo.FavorBattle> ms_favorBattleList = new List<FavorInfo.FavorBattle>();

    // CutSceneStory
    static List<CutSceneMgr.CutSceneStoryInfo> ms_cutSceneStoryList = new List<CutSceneMgr.CutSceneStoryInfo>();

    // CutSceneScript
    static List<CutSceneMgr.CutSceneScriptInfo> ms_cutSceneScriptList = new List<CutSceneMgr.CutSceneScriptInfo>();

    // MultiShopItem
    static List<MultiShopItemInfo> ms_multiShopItemList = new List<MultiShopItemInfo>();

    // MailReward
    static List<MailRewardInfo> ms_mailRewardInfoList = new List<MailRewardInfo>();

    // RandomName
    static List<RandomNameInfo> ms_randomNameList = new List<RandomNameInfo>();

    // ShieldWord
    static List<ShieldWordInfo> ms_shieldWordList = new List<ShieldWordInfo>();

    // ShopHero
    static List<ShopHeroInfo> ms_shopHeroList = new List<ShopHeroInfo>();
    /// <summary>
    /// ShopHeroConfig rows keyed by ID, sharing objects with ms_shopHeroList.
    /// </summary>
    public static readonly Dictionary<int, ShopHeroInfo> ms_shopherolistDic = new Dictionary<int, ShopHeroInfo>();

    // ShopItem
    static List<ShopItemInfo> ms_shopItemList = new List<ShopItemInfo>();
    /// <summary>
    /// Keyed by each row's Index property, not by ID. The minimum key of 1 therefore applies to
    /// Index.
    /// </summary>
    public static readonly Dictionary<int, ShopItemInfo> ms_shopitemDic = new Dictionary<int, ShopItemInfo>();

    // StairShop
    static List<StairShopInfo> ms_stairshopList = new List<StairShopInfo>();
    /// <summary>
    /// StairShopConfig rows keyed by ID, sharing objects with ms_stairshopList.
    /// </summary>
    public static readonly Dictionary<int, StairShopInfo> ms_stairshopDic = new Dictionary<int, StairShopInfo>();

    // StairRefresh
    static List<StairRefreshInfo> ms_stairrefresh = new List<StairRefreshInfo>();
    /// <summary>
    /// StairRefreshConfig rows keyed by ID, sharing objects with ms_stairrefresh.
    /// </summary>
    public static readonly Dictionary<int, StairRefreshInfo> ms_stairrefreshDic = new Dictionary<int, StairRefreshInfo>();

    // ShopCard
    static List<ShopCardInfo> ms_shopcardbag = new List<ShopCardInfo>();
    /// <summary>
    /// ShopCardConfig rows keyed by ID, sharing objects with ms_shopcardbag.
    /// </summary>
    public static readonly Dictionary<int, ShopCardInfo> ms_shopcardbagDic = new Dictionary<int, ShopCardInfo>();

    // UserConditionInfo
    public static readonly Dictionary<GameDefine.UserStatus, UserStatusInfo> ms_dicUserStatusInfo = new Dictionary<GameDefine.UserStatus, UserStatusInfo>();

    // levelReward
    public static readonly Dictionary<int, LevelRewardModule> ms_levelRewardInfos = new Dictionary<int, LevelRewardModule>();

    // Misc
    public static readonly Dictionary<string, string> ms_misc = new Dictionary<string, string>();

    // ADInfo
    public static readonly Dictionary<int, AdInfo> ms_ADInfo = new Dictionary<int, AdInfo>();

    /// <summary>
    /// Number of collection fields that Clear found. Parse uses it as the divisor of the loading
    /// percentage.
    /// </summary>
    static float m_fFieldCount = 0f;

    /// <summary>
    /// Tables parsed so far in the current load, divided by m_fFieldCount to give LayoutLoading's
    /// Percent. For example, 30 tables parsed against 120 counted fields gives 0.25.
    /// </summary>
    static float m_fCurFieldIndex = 0f;

    // ActivityConfig
    public static readonly List<ActivityInfo> ms_activityConfig = new List<ActivityInfo>();

    // ActivityClassConfig
    public static readonly List<ActivityClassInfo> ms_activityClassConfig = new List<ActivityClassInfo>();

    // LimitShopItemConfig
    public static readonly List<LimitShopItemInfo> ms_limitShopItemConfig = new List<LimitShopItemInfo>();

    // SevenDepositConfig
    public static readonly List<SevenDepositInfo> ms_sevenDepositConfig = new List<SevenDepositInfo>();

    // Proto name
    static readonly Dictionary<DataType, string> ms_dicStaticData = new Dictionary<DataType, string>();
    /// <summary>
    /// Fills ms_dicStaticData with one file name per DataType. Parse does not read these names; it
    /// builds its path from the proto type's name, and some pairs here differ from their enum name,
    /// for example DT_ArenaLevel_Config maps to LevelTexture. Dictionary.Add throws on a repeated
    /// key, which is why Clear must empty the table before this runs.
    /// </summary>
    static void InitProtoName()
    {
        ms_dicStaticData.Add(DataType.Sample, "Sample.protodata");
        ms_dicStaticData.Add(DataType.DT_CardInfo, "CardConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_BuffInfo, "BuffConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_RaceInfo, "RaceConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_HeroInfo, "HeroConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_ElementInfo, "ElementConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_SE_Config, "SE_Config.protodata");
        ms_dicStaticData.Add(DataType.DT_EffectSE_Config, "EffectSE_Config.protodata");
        ms_dicStaticData.Add(DataType.DT_DefaultSE_Config, "DefaultSE_Config.protodata");
        ms_dicStaticData.Add(DataType.DT_ServerInfo_Config, "ServerConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_BattleInfo_Config, "BattleConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_EV_Word_Config, "EV_WordConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_Equip_Config, "EquipConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_Deck_Config, "DeckConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_Level_Config, "LevelConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_BattleEnter_Config, "BattleEntryConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_Chapter_Config, "ChapterConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_GiantMon_Config, "GiantMonConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_Item_Config, "ItemConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_Reward_Config, "StageRewardConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_Unlock_Config, "FunctionUnlockConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_CardShop_Config, "DrawPackConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_Matching_Config, "MatchingConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_Message_Config, "MessageConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_DrawEffect_Config, "DrawPoolConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_ArenaHero_Config, "ArenaHeroConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_ArenaLevel_Config, "LevelTexture.protodata");
        ms_dicStaticData.Add(DataType.DT_MainQuest_Config, "MainQuestConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_DailyQuest_Config, "DailyQuestConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_ChallengeQuest_Config, "ChallengeQuestConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_Stair_Config, "StairConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_Global_Config, "GlobalConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_Notice_Config, "ContentConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_NoticeKey_Config, "ContentKeyConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_NoticeColor_Config, "ContentColorConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_Error_Config, "ErrorConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_EliteStage_Config, "BuyEliteStageConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_Vitality_Config, "BuyVitalityConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_Gold_Config, "BuyGoldConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_RefreshShop_Config, "MultiRefreshConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_Keyword_Config, "KeywordConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_FavorAction_Config, "FavorActionConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_FavorHero_Config, "FavorHeroConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_FavorStory_Config, "FavorStoryConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_BattleRes_Config, "BattleResourceConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_CutSceneStory_Config, "StoryConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_CutSceneStoryScript_Config, "StoryScriptConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_FavorTalk_Config, "FavorTalkConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_MultiShopItem_Config, "MultiShopConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_MailReward_Config, "MailRewardConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_RandomName_Config, "RandomNameListConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_ShieldWord_Config, "ShieldWordConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_MuiltiPoint_Config, "MuiltiPointConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_BattleTeach_Config, "BattleTeachConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_MainTeach_Config, "TeachConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_ShopHero_Config, "ShopHeroConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_ShopItem_Config, "ShopItemConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_UserConditionInfo_Config, "UserConditionConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_StairShop_Config, "StairShopConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_StairRefresh_Config, "StairRefreshConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_MonthSign_Config, "MonthSignInConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_MonthSignExtra_Config, "MonthSignInExtraConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_LevelReward_Config, "LvRewardConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_CardBag_Config, "ShopCardConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_AD_Config, "ADConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_Deposit_Config, "DepositConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_DepositMonth_Config, "DepositMonthConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_SevenBag_Config, "SevenLoginConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_Advertise_FirstTopUP_Config, "FirstRmb.protodata");
        ms_dicStaticData.Add(DataType.DT_GuildLevel_Config, "GuildLevelConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_ShopTabName_Config, "ShopTabNameConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_ShieldSymbol_Config, "ShieldSymbolConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_DeckSystemRecommendConfig, "DeckSystemRecommendConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_DrawSoulPopular, "DrawSoulPopular.protodata");
        ms_dicStaticData.Add(DataType.DT_HeroEquipConfig, "HeroEquipConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_VIPConfig, "VIPConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_StoryOptionsConfig, "StoryOptionsConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_StoryRolesConfig, "StoryRoleConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_GuildBossIdConfig, "GuildBossIdConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_GuildPveConfig, "GuildPveConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_ShopStageUnlock, "StageBuyConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_ActivityConfig, "ActivityConfig.protodata");
    }

    /// <summary>
    /// Core loader that every other Parse overload ends in. It loads the TextAsset at
    /// ClientProto/&lt;type name&gt;.protodata through GameDataManager, decodes it with
    /// ProtoData&lt;T&gt;, and hands each non-null row to handler in file order. For
    /// tcgData.CardConfig the path is ClientProto/CardConfig.protodata. Afterwards it advances the
    /// loading bar and yields once, so one frame passes between tables.
    /// </summary>
    static IEnumerator Parse<T>(Action<T> handler)
        where T : class, IExtensible
    {
        var type = typeof(T);

        // Load data from Resources folder
        var ta = Singleton<GameDataManager>.Instance.LoadObject<TextAsset>(string.Format("ClientProto/{0}.protodata", type.Name));

        // ProtoData<T> exposes Count and an indexer over the decoded rows. Null entries are
        // skipped below, so handlers never receive null from this loop.
        var proto = new ProtoData<T>(ta.bytes);
        if (proto != null)
        {
            for (var i = 0; i < proto.Count; ++i)
            {
                if (proto[i] != null)
                {
                    handler(proto[i]);
                }
            }
        }

        // Progress is reported only while a loading screen exists. Without one, the counter is not
        // advanced either.
        if (LayoutLoading.Instance != null)
        {
            m_fCurFieldIndex += 1f;
            LayoutLoading.Instance.Percent = m_fCurFieldIndex / m_fFieldCount;
        }

        // Waiting one frame lets the loading screen redraw with the new percentage before the next
        // table begins.
        yield return null;
    }

    /// <summary>
    /// List-only form. Like the dictionary and list-plus-dictionary forms below, it forwards to the
    /// five-argument version with a null handler.
    /// </summary>
    static IEnumerator Parse<T, U>(List<U> list, string fieldID = "ID", int minKey = 1)
        where T : class, IExtensible
        where U : class
    {
        yield return Globals.Instance.StartCoroutine(Parse<T, U>(list, null, null, fieldID, minKey));
    }

    /// <summary>
    /// Dictionary-only form. With two single-collection Parse&lt;T,U&gt; overloads, the argument's
    /// type decides between them: ms_dicMessageInfo lands here and ms_raceConfigList goes to the
    /// list form.
    /// </summary>
    static IEnumerator Parse<T, U>(Dictionary<int, U> dict, string fieldID = "ID", int minKey = 1)
        where T : class, IExtensible
        where U : class
    {
        yield return Globals.Instance.StartCoroutine(Parse<T, U>(null, dict, null, fieldID, minKey));
    }

    /// <summary>
    /// Fills a list and a dictionary with the same wrapped objects, so both views share instances.
    /// </summary>
    static IEnumerator Parse<T, U>(List<U> list, Dictionary<int, U> dict, string fieldID = "ID", int minKey = 1)
        where T : class, IExtensible
        where U : class
    {
        yield return Globals.Instance.StartCoroutine(Parse<T, U>(list, dict, null, fieldID, minKey));
    }

    /// <summary>
    /// Reads each row's key and drops rows whose key is below minKey. It then builds a U through
    /// its public parameterless constructor and, if U has a public method named Parse, calls it
    /// with the proto row. The wrapped object is appended to list, stored in dict under the key,
    /// and passed with the raw row to handler, each step only when that argument is non-null. With
    /// the default minKey of 1, a row with ID 0 is dropped; passing minKey 0 keeps it, while
    /// negative keys are still dropped.
    /// </summary>
    static IEnumerator Parse<T, U>(List<U> list, Dictionary<int, U> dict, Action<T, U> handler, string fieldID = "ID", int minKey = 1)
        where T : class, IExtensible
        where U : class
    {
        yield return Globals.Instance.StartCoroutine(Parse<T>((T e) =>
                                                              {
            var key = GetConfigId(e, fieldID);
            // If fieldID is null or empty, GetConfigId returns int.MinValue, which is below any
            // ordinary minKey, so every row of the table is skipped.
            if (key < minKey)
            {
                return;
            }

            U v = Activator.CreateInstance<U>();
            // Parse is looked up by name on the runtime type. GetMethod throws
            // AmbiguousMatchException if U has more than one public Parse overload, and a U
            // without one is stored just as the constructor left it.
            var parseMethod = v.GetType().GetMethod("Parse");
            if (parseMethod != null)
            {
                parseMethod.Invoke(v, new object[] { e });
            }

            if (list != null)
            {
                list.Add(v);
            }

            if (dict != null)
            {
                // Indexer assignment means a repeated key replaces the earlier object in the
                // dictionary, while the list and the handler still see both.
                dict[key] = v;
            }

            if (handler != null)
            {
                // The handler runs after the object has been stored, so it can rely on list and
                // dict already holding v.
                handler(e, v);
            }
        }));
    }

    /// <summary>
    /// Stores the proto rows themselves with no wrapper class, using the same key filter. It is
    /// used for generated types that are kept as they are, such as VIPConfig, GuildLevelConfig and
    /// FunctionUnlockConfig.
    /// </summary>
    static IEnumerator Parse<T>(List<T> list, Dictionary<int, T> dict = null, string fieldID = "ID", int minKey = 1)
        where T : class, IExtensible
    {
        yield return Globals.Instance.StartCoroutine(Parse<T>((T e) =>
                                                              {
            var key = GetConfigId(e, fieldID);
            if (key < minKey)
            {
                return;
            }
            
            if (list != null)
            {
                list.Add(e);
            }
            
            if (dict != null)
            {
                // The last row with a given key wins in the dictionary, while the list keeps every
                // passing row.
                dict[key] = e;
            }
        }));
    }

    /// <summary>
    /// Reads the int-typed public property named fieldID through reflection. For example, fieldID
    /// "Lv" on an LvRewardConfig row returns that row's Lv. If the type has no int property with
    /// that name, GetProperty returns null and the chained call throws NullReferenceException.
    /// </summary>
    static int GetConfigId<T>(T e, string fieldID)
        where T : class, IExtensible
    {
        if (!string.IsNullOrEmpty(fieldID))
        {
            return (int)e.GetType().GetProperty(fieldID, typeof(int)).GetGetMethod().Invoke(e, null);
        }
        else
        {
            // This sentinel sits below any ordinary minKey, so an empty field name makes the
            // caller skip the row.
            return int.MinValue;
        }
    }
    /// <summary>
    /// Loads the tables in a fixed order, waiting for each before the next starts. Order matters
    /// where one table is read while another loads: the MultiLanguage table comes first because
    /// LoadServerList resolves server names through MultiLanguageMgr. Statics kept on other classes
    /// are cleared just before their own table is parsed, because Clear only reaches this class's
    /// fields. The final step gathers the deposit tags and sends them to native code.
    /// </summary>
    static IEnumerator LoadProtoData()
    {
        // MultiLanguage
        yield return Globals.Instance.StartCoroutine(Parse<tcgData.MultiLanguageConfig>((tcgData.MultiLanguageConfig e) =>
                                                                                        {
            MultiLanguageMgr.Instance.AddData(e);
        }));

        // BGM
        yield return Globals.Instance.StartCoroutine(Parse<tcgData.BGMSound>((e) =>
                                                                             {
            // Sound rows bypass the key filter and go straight to SoundManager, one registration
            // call per row. The same pattern is used for SFX, CV and UX below.
            Singleton<SoundManager>.Instance.RegisterBGM(e);
        }));

        // SFX
        yield return Globals.Instance.StartCoroutine(Parse<tcgData.SFXSound>((e) =>
                                                                             {
            Singleton<SoundManager>.Instance.RegisterSFX(e);
        }));

        // CV
        yield return Globals.Instance.StartCoroutine(Parse<tcgData.CVSound>((e) =>
                                                                            {
            Singleton<SoundManager>.Instance.RegisterCV(e);
        }));

        // UX
        yield return Globals.Instance.StartCoroutine(Parse<tcgData.UXSound>((e) =>
                                                                            {
            Singleton<SoundManager>.Instance.RegisterUX(e);
        }));
		
		// Misc
		yield return Globals.Instance.StartCoroutine(Parse<tcgData.Misc>((e) =>
		                                                                 {
																			// Misc values are keyed by string ID. A duplicate ID
																			// keeps the first value and logs an error rather
																			// than letting Add throw.
																			if (!ms_misc.ContainsKey(e.ID))
			                                                                {
																				ms_misc.Add(e.ID, e.Value);
																			}
																			else
																			{
																				LogMgr.Log(string.Format("{0} has already existed in misc config, please check it.", e.ID), LogType.Error);
																			}
																		}));

        // Message
        yield return Globals.Instance.StartCoroutine(Parse<tcgData.MessageConfig, MessageInfo>(ms_dicMessageInfo));
        
        // Card
        CardInfo.ms_sameBaseCardIDDic.Clear();
        // The card rows fill the list and the dictionary with the same objects. CardInfo's own
        // static table was emptied just before this, since Clear only resets StaticData fields.
        // The list alone is then re-sorted with AllCardsComparer, so GetDataList returns cards in
        // that order.
        yield return Globals.Instance.StartCoroutine(Parse<tcgData.CardConfig, CardInfo>(ms_cardConfigList, ms_cardConfigDic));
        // cards sort
        ms_cardConfigList.Sort(new AllCardsComparer());
        
        // Buff
        yield return Globals.Instance.StartCoroutine(Parse<tcgData.BuffConfig, BuffInfo>(ms_dicBuffInfo));
        
        // Race
        yield return Globals.Instance.StartCoroutine(Parse<tcgData.RaceConfig, RaceInfo>(ms_raceConfigList));
        
        // Hero
        yield return Globals.Instance.StartCoroutine(Parse<tcgData.HeroConfig, HeroInfo>(ms_heroList, ms_heroDic));
        
        // SE
        yield return Globals.Instance.StartCoroutine(Parse<tcgData.SE_Config, SEInfo>(ms_dicSE));
        
        // EffectSE
        yield return Globals.Instance.StartCoroutine(Parse<tcgData.EffectSE_Config, EffectSEInfo>(ms_dicEffectSE));
        
        // DefaultSE
        yield return Globals.Instance.StartCoroutine(Parse<tcgData.DefaultSE_Config, DefaultSEInfo>(ms_dicDefaultSE));
        
        // Element
        yield return Globals.Instance.StartCoroutine(Parse<tcgData.ElementConfig, ElementInfo>(ms_elementList, ms_elementDic, minKey : 0));
        
        // ServerInfo
        LoadServerList("serverlist");
        
        // BattleInfo
        yield return Globals.Instance.StartCoroutine(Parse<tcgData.BattleConfig, BattleInfo>(ms_battleConfigList, ms_battleConfigListDic));
        
        // EV-Word
        EV_WordInfo.m_dicWordInfo.Clear();
        // TalkId is used for the key filter. Each wrapped word is kept in the list and also
        // registered with EV_WordInfo.AddData, whose static table was cleared just before.
        yield return Globals.Instance.StartCoroutine(
            Parse<tcgData.EV_WordConfig, EV_WordInfo>(ms_ev_wordList, null, 
            (tcgData.EV_WordConfig e, EV_WordInfo d) => {
                EV_WordInfo.AddData(d);
            }, "TalkId"));
        
        // Equip
        yield return Globals.Instance.StartCoroutine(Parse<tcgData.EquipConfig, EquipInfo>(ms_equipList, ms_equipDic));
        
        // Deck
        yield return Globals.Instance.StartCoroutine(Parse<tcgData.DeckConfig, DeckInfo>(ms_dicDeck));

        // DeckSystemRecommend
        yield return Globals.Instance.StartCoroutine(Parse<tcgData.DeckSystemRecommendConfig, DeckSystemRecommendInfo>(ms_DeckSystemRecommendList));

        // LevelInfo
        yield return Globals.Instance.StartCoroutine(Parse<tcgData.LevelConfig, LevelInfo>(ms_levelList, "Level"));
        
        // BattleEnterInfo
        BattleEnterInfo.m_dicChapterEnter.Clear();
        BattleEnterInfo.m_dicDifStageNum.Clear();
        BattleEnterInfo.m_dicStageNum.Clear();
        // BattleEnterInfo's three static tables are emptied first so this load starts from
        // nothing. The rows then go to both ms_battleEnterList and ms_dicEnterInfo.
        yield return Globals.Instance.StartCoroutine(Parse<tcgData.BattleEntryConfig, BattleEnterInfo>(ms_battleEnterList, ms_dicEnterInfo));
        
        // ChapterInfo
        yield return Globals.Instance.StartCoroutine(Parse<tcgData.ChapterConfig, ChapterInfo>(ms_chapterList));
        
        // GiantMonInfo
        yield return Globals.Instance.StartCoroutine(Parse<tcgData.GiantMonConfig>((e) => {
            // Rows with a negative ID are skipped, but ID 0 is kept, unlike tables that use the
            // default minKey.
            if (e == null || e.ID < 0)
            {
                return;
            }
            
            // Rows sharing an ID are merged. The first row creates and parses a GiantMonInfo, and
            // later rows are mixed into it through Mix, so the list holds one object per ID. The
            // match is found by a linear search of the list.
            var data = ms_giantMonInfoList.Find(giantMonInfo => {
                return giantMonInfo.nID == e.ID;
            });
            if (data != null)
            {
                data.Mix(e);
            }
            else
            {
                data = new GiantMonInfo();
                data.Parse(e);
                ms_giantMonInfoList.Add(data);
            }
        }));
        
        // ItemInfo
        yield return Globals.Instance.StartCoroutine(Parse<tcgData.ItemConfig, ItemInfo>(ms_itemInfoList, ms_itemInfoDic));
        // Special items are appended after the parsed items and also written into the dictionary,
        // where they replace any entry loaded from ItemConfig with the same nID. For example, if
        // ItemConfig had ID 5 and a special item has nID 5, the list holds both but the dictionary
        // holds only the special one.
        ms_itemInfoList.AddRange(GameDefine.SpecialItems);
        Array.ForEach(GameDefine.SpecialItems, info => {
            ms_itemInfoDic[info.nID] = info;
        });
        
        // Reward
        RewardInfo.m_dicStageReward.Clear();
        // RewardInfo's static stage table was emptied just before this. The wrapped rows go to the
        // list only.
        yield return Globals.Instance.StartCoroutine(Parse<tcgData.StageRewardConfig, RewardInfo>(ms_rewardInfoList));
        
        // Unlock
        yield return Globals.Instance.StartCoroutine(Parse<tcgData.FunctionUnlockConfig>(ms_unlockList));
        
        // CardShopInfo
        yield return Globals.Instance.StartCoroutine(Parse<tcgData.DrawPackConfig, CardShopInfo>(ms_cardShopList, ms_cardShopDic));
        
        // DrawEffect
        DrawEffect.ClearDic();
        // Each draw effect is kept in the list and also indexed in DrawEffect's three-level static
        // table, by PoolID, then ItemID, then Num. The inner dictionaries are created on first
        // use, and this runs after DrawEffect.ClearDic.
        yield return Globals.Instance.StartCoroutine(
            Parse<tcgData.DrawPoolConfig, DrawEffect>(ms_drawEffectList, null, 
             (tcgData.DrawPoolConfig e, DrawEffect d) => {
                if (!DrawEffect.mulKeyDrawEffectList.ContainsKey(d.PoolID))
                        DrawEffect.mulKeyDrawEffectList[d.PoolID] = new Dictionary<int, Dictionary<int, DrawEffect>>();
                        
                if (!DrawEffect.mulKeyDrawEffectList[d.PoolID].ContainsKey(d.ItemID))
                        DrawEffect.mulKeyDrawEffectList[d.PoolID][d.ItemID] = new Dictionary<int, DrawEffect>();
				
				// For example, PoolID 3, ItemID 10 and Num 2 is stored at
				// mulKeyDrawEffectList[3][10][2]. A repeated combination keeps the last row read.
				DrawEffect.mulKeyDrawEffectList[d.PoolID][d.ItemID][d.Num] = d;
            }));

        // MatchingInfo
        yield return Globals.Instance.StartCoroutine(Parse<tcgData.MatchingConfig, MatchingInfo>(ms_matchingInfoList));
        
        // NPC
        yield return Globals.Instance.StartCoroutine(Parse<tcgData.ArenaHeroConfig, ArenaHeroInfo>(ms_arenaHeroInfoList));
        
        // Level
        yield return Globals.Instance.StartCoroutine(Parse<tcgData.LevelTexture, ArenaLevelInfo>(ms_arenaLevelInfoList, minKey : 0));
        
        // MainQuest
        yield return Globals.Instance.StartCoroutine(Parse<tcgData.MainQuestConfig, QuestInfo.MainQuestInfo>(ms_mainQuestInfoList, "GroupId"));
        
        // ChallengeQuest
        yield return Globals.Instance.StartCoroutine(Parse<tcgData.ChallengeQuestConfig, QuestInfo.ChallengeQuestInfo>(ms_challengeQuestInfo, ms_challengeQuestInfoDic, minKey : 0));
        
        // StairInfo
        yield return Globals.Instance.StartCoroutine(Parse<tcgData.StairConfig, StairInfo>(ms_stairInfoList, ms_stairlistDic, minKey : 0));
        
        // GlobalInfo
        GlobalInfo.ClearDic();
        // The list keeps every passing row, and each wrapped row is also handed to
        // GlobalInfo.AddGlobalValue after GlobalInfo.ClearDic.
        yield return Globals.Instance.StartCoroutine(
            Parse<tcgData.GlobalConfig, GlobalInfo>(ms_globalDataInfo, null, 
            (tcgData.GlobalConfig e, GlobalInfo d) => {
                GlobalInfo.AddGlobalValue(d);
            }));
        
        // Notice
        NoticeInfo.ClearData();
        // Content text is added to NoticeInfo by id after NoticeInfo.ClearData. Rows with a
        // negative id are skipped, while id 0 is passed on.
        yield return Globals.Instance.StartCoroutine(Parse<tcgData.ContentConfig>((e) => {
            if (e == null || e.id < 0)
            {
                return;
            }
            
            NoticeInfo.AddNotice(e.id, e.text);
        }));
        
        // NoticeKey
        yield return Globals.Instance.StartCoroutine(Parse<tcgData.ContentKeyConfig>((e) => {
            // Key rows with a null or empty key are skipped. The color table below applies the
            // same rule to colorType.
            if (e == null || e.key == null || e.key == "")
            {
                return;
            }
            
            NoticeInfo.AddKey(e.key, e.type);
        }));
        
        // NoticeColor
        yield return Globals.Instance.StartCoroutine(Parse<tcgData.ContentColorConfig>((e) => {
            if (e == null || e.colorType == null || e.colorType == "")
            {
                return;
            }
            
            NoticeInfo.AddColor(e.colorType, e.color);
        }));

        // Error
        yield return Globals.Instance.StartCoroutine(Parse<tcgData.ErrorConfig, ErrorInfo>(ms_dicErrorInfo));
        
        // BuyMax
        BuyMaxInfo.CleanData();
        // The BuyEliteStage, BuyVitality, BuyGold and MultiRefresh tables share one filter: rows
        // with ID 0 or below are skipped. Each remaining cost goes to BuyMaxInfo, which was reset
        // with CleanData just before.
        yield return Globals.Instance.StartCoroutine(Parse<tcgData.BuyEliteStageConfig>((e) => {
            if (e == null || e.ID <= 0)
            {
                return;
            }
            
            BuyMaxInfo.AddResetDifStage(e.ID, e.Cost);
        }));
        yield return Globals.Instance.StartCoroutine(Parse<tcgData.BuyVitalityConfig>((e) => {
            if (e == null || e.ID <= 0)
            {
                return;
            }
            
            BuyMaxInfo.AddBuyVitality(e.ID, e.Cost);
        }));
        
        // PurchaseMgr's gold list lives outside this class, so it is emptied here, before the
        // BuyGold rows add one GoldPurchaseModule each.
        Singleton<PurchaseMgr>.Instance.purchaseModule.goldPurchaseModules.Value.Clear();

        yield return Globals.Instance.StartCoroutine(Parse<tcgData.BuyGoldConfig>((e) => {
            if (e == null || e.ID <= 0)
            {
                return;
            }
            
            BuyMaxInfo.AddBuyGold(e);

            GoldPurchaseModule model = new GoldPurchaseModule();
            model.Parse(e);
            Singleton<PurchaseMgr>.Instance.purchaseModule.goldPurchaseModules.Add(model);
        }));

        yield return Globals.Instance.StartCoroutine(Parse<tcgData.MultiRefreshConfig>((e) => {
            if (e == null || e.ID <= 0)
            {
                return;
            }
            
            BuyMaxInfo.AddRefreshTeamShop(e.ID, e.Cost);
        }));
        
        // KeywordInfo
        KeywordInfo.CleanData();
        // Keyword rows with ID 0 or below are skipped. The rest are wrapped and added through
        // KeywordInfo.AddData after its CleanData.
        yield return Globals.Instance.StartCoroutine(Parse<tcgData.KeywordConfig>((e) => {
            if (e == null || e.ID <= 0)
            {
                return;
            }
            
            KeywordInfo tmp = new KeywordInfo();
            tmp.Parse(e);
            KeywordInfo.AddData(tmp);
        }));
        
        // FavorAction
        yield return Globals.Instance.StartCoroutine(Parse<tcgData.FavorActionConfig, FavorInfo.FavorAction>(ms_favorActionList));

        // FavorBattle
        yield return Globals.Instance.StartCoroutine(Parse<tcgData.FavorBattleConfig, FavorInfo.FavorBattle>(ms_favorBattleList));

        // FavorHero
        yield return Globals.Instance.StartCoroutine(Parse<tcgData.FavorHeroConfig, FavorInfo.FavorHero>(ms_favorHeroList));
        
        // FavorStory
        yield return Globals.Instance.StartCoroutine(Parse<tcgData.FavorStoryConfig, FavorInfo.FavorStory>(ms_favorStoryList));

        // FavorTalk
        yield return Globals.Instance.StartCoroutine(Parse<tcgData.FavorTalkConfig>((e) => {
            // FavorTalk rows are filtered on TalkGroup instead of an integer key, so a row with
            // any ID is kept as long as its group name is non-empty. The Parse method is found by
            // reflection, as in the generic wrapper.
            if (string.IsNullOrEmpty(e.TalkGroup))
            {
                return;
            }

            FavorInfo.FavorTalk Talk = new FavorInfo.FavorTalk();
            var parseMethod = Talk.GetType().GetMethod("Parse");
            if (parseMethod != null)
            {
                parseMethod.Invoke(Talk, new object[] { e });
            }

            if (ms_favorTalkList != null)
            {
                ms_favorTalkList.Add(Talk);
            }
        }));
        
        // CutSceneStory
        yield return Globals.Instance.StartCoroutine(Parse<tcgData.StoryConfig, CutSceneMgr.CutSceneStoryInfo>(ms_cutSceneStoryList));
        
        // CutSceneStoryScript
        yield return Globals.Instance.StartCoroutine(Parse<tcgData.StoryScriptConfig, CutSceneMgr.CutSceneScriptInfo>(ms_cutSceneScriptList));
        
        // BattleResource
        BattleResourceInfo.CleanData();
        // Battle resource rows with ID 0 or below are skipped. The rest are wrapped and registered
        // through BattleResourceInfo.AddData after its CleanData.
        yield return Globals.Instance.StartCoroutine(Parse<tcgData.BattleResourceConfig>((e) => {
            if (e == null || e.ID <= 0)
            {
                return;
            }
            BattleResourceInfo tmp = new BattleResourceInfo();
            tmp.Parse(e);
            BattleResourceInfo.AddData(tmp);
        }));
        
        // MultiShopItem
        yield return Globals.Instance.StartCoroutine(Parse<tcgData.MultiShopConfig, MultiShopItemInfo>(ms_multiShopItemList));
        
        // MailReward
        yield return Globals.Instance.StartCoroutine(Parse<tcgData.MailRewardConfig, MailRewardInfo>(ms_mailRewardInfoList));
        
        // RandomName
        RandomNameInfo.m_dicFirstList.Clear();
        RandomNameInfo.m_dicFourthList.Clear();
        RandomNameInfo.m_dicSecondList.Clear();
        RandomNameInfo.m_dicThirdList.Clear();
        // RandomNameInfo's four static name tables are cleared just before this, and the wrapped
        // rows are kept in ms_randomNameList.
        yield return Globals.Instance.StartCoroutine(Parse<tcgData.RandomNameListConfig, RandomNameInfo>(ms_randomNameList));
        
        // ShieldWord
        yield return Globals.Instance.StartCoroutine(Parse<tcgData.ShieldWordConfig, ShieldWordInfo>(ms_shieldWordList));
        
        // ShieldSymbol
        yield return Globals.Instance.StartCoroutine(Parse<tcgData.ShieldSymbolConfig>(ms_listShieldSymbolConfig));
        
        // ShopHero
        yield return Globals.Instance.StartCoroutine(Parse<tcgData.ShopHeroConfig, ShopHeroInfo>(ms_shopHeroList, ms_shopherolistDic));
        
        // ShopItem
        yield return Globals.Instance.StartCoroutine(Parse<tcgData.ShopItemConfig, ShopItemInfo>(ms_shopItemList, ms_shopitemDic, fieldID : "Index"));
        
        // StairShop
        yield return Globals.Instance.StartCoroutine(Parse<tcgData.StairShopConfig, StairShopInfo>(ms_stairshopList, ms_stairshopDic));
        
        // StairRefresh
        yield return Globals.Instance.StartCoroutine(Parse<tcgData.StairRefreshConfig, StairRefreshInfo>(ms_stairrefresh, ms_stairrefreshDic));

        // MultiPoint
        MultiPointInfo.m_losePoint.Clear();
        MultiPointInfo.m_winPoint.Clear();
        // Every row goes to a new MultiPointInfo's Parse with no key filter, after
        // MultiPointInfo's win and lose point tables are cleared.
        yield return Globals.Instance.StartCoroutine(Parse<tcgData.MuiltiPointConfig>((e) => {
            MultiPointInfo multiPointInfo = new MultiPointInfo();
            multiPointInfo.Parse(e);
        }));
        
        // MainTeach
        TeachGroupInfo.DicMainTeachGroup.Clear();
        // Main teach rows, with no key filter, are grouped through TeachGroupInfo.SetMainTeachInfo
        // after its main group table has been cleared.
        yield return Globals.Instance.StartCoroutine(Parse<tcgData.TeachConfig>((e) => {
            MainTeachInfo mainTaech = new MainTeachInfo(e);
            TeachGroupInfo.SetMainTeachInfo(mainTaech);
        }));
        
        // battleTeach
        BattleTeachInfo.DicBattleTeach.Clear();
        // Battle teach rows, with no key filter, are added through BattleTeachInfo.AddData after
        // its static table has been cleared.
        yield return Globals.Instance.StartCoroutine(Parse<tcgData.BattleTeachConfig>((e) => {
            BattleTeachInfo battleTeach = new BattleTeachInfo(e);
            BattleTeachInfo.AddData(battleTeach);
        }));
        
        // UserConditionInfo
        yield return Globals.Instance.StartCoroutine(Parse<tcgData.UserConditionConfig>((e) => {
            // User status rows are keyed by the status each UserStatusInfo carries. A repeated
            // status keeps the last row read.
            UserStatusInfo tmp = new UserStatusInfo(e);
            ms_dicUserStatusInfo[tmp.status] = tmp;
        }));
        
        // MonthSignIn
        yield return Globals.Instance.StartCoroutine(Parse<tcgData.MonthSignInConfig>((e) => {
            // Every row is appended raw, with no key filter, so the list follows file order.
            ms_monthSignInfosList.Add(e);
        }));
        
        // LevelReward
        yield return Globals.Instance.StartCoroutine(Parse<LvRewardConfig, LevelRewardModule>(ms_levelRewardInfos, "Lv"));
        
        // CardBag
        yield return Globals.Instance.StartCoroutine(Parse<ShopCardConfig, ShopCardInfo>(ms_shopcardbag, ms_shopcardbagDic));
        
        // AD
        yield return Globals.Instance.StartCoroutine(Parse<ADConfig, AdInfo>(ms_ADInfo));
        
        // Deposit
        Singleton<PurchaseMgr>.Instance.purchaseModule.diamonPurchaseModules.Value.Clear();

        // Deposit rows go only to ms_depositInfos, since the list argument is null. The handler
        // adds each DepositModule to PurchaseMgr's diamond list, emptied just above, so both hold
        // the same objects.
        yield return Globals.Instance.StartCoroutine(Parse<tcgData.DepositConfig, TCG.DepositModule>(null, ms_depositInfos, (e, d) => {
            Singleton<PurchaseMgr>.Instance.purchaseModule.diamonPurchaseModules.Add(d);
        }));
        
        // DepositMonth
        yield return Globals.Instance.StartCoroutine(Parse<DepositMonthConfig, DepositMonthModule>(ms_depositMonthInfos));
        
        // SevenIn
        yield return Globals.Instance.StartCoroutine(Parse<SevenLoginConfig, SevenBagInfo>(ms_SevenInfo));
        
        // AdvertiseFirstTopUp
        yield return Globals.Instance.StartCoroutine(Parse<tcgData.FirstRmb, AdvertiseFirstTopModule>(ms_AdvertiseFirstTopUpInfos));
        
        // GuildLevelConfig
        yield return Globals.Instance.StartCoroutine(
            Parse<tcgData.GuildLevelConfig>(null, ms_dicGuildLevelConfig, fieldID : "Level"));
        
        // shoptabname
        yield return Globals.Instance.StartCoroutine(Parse<ShopTabNameConfig, ShopTabNameInfo>(ms_shopTabName, "Group"));

        // DeckSystemRecommend
        yield return Globals.Instance.StartCoroutine(Parse<tcgData.DeckSystemRecommendConfig>(ms_listDeckSystemRecommendConfig));
        
        // SoulPopular
        yield return Globals.Instance.StartCoroutine(Parse<tcgData.DrawSoulPopular, DrawSoulPopular>(ms_DrawSoulPopular));
        
        // HeroEquip
        yield return Globals.Instance.StartCoroutine(Parse<tcgData.HeroEquipConfig>(null, ms_dicHeroEquipConfig, fieldID : "ID"));
        
        // VIP
        yield return Globals.Instance.StartCoroutine(Parse<tcgData.VIPConfig>(ms_listVipConfig, fieldID : "ID", minKey : 0));

        // NewCardReplace
        yield return Globals.Instance.StartCoroutine(Parse<tcgData.CardReplace>((e) => {
            // No key filter applies to this table. A repeated replaceId keeps the value from the
            // last row read.
            ms_newCardReplaceDic[e.replaceId] = e.beRreplaceId;
        }));

        // StoryOptions
        yield return Globals.Instance.StartCoroutine(Parse<tcgData.StoryOptionsConfig, CutSceneMgr.StoryOptionsInfo>(ms_storyOptionsConfig, fieldID : "GroupID"));

        // StoryRoles
        yield return Globals.Instance.StartCoroutine(Parse<tcgData.StoryRoleConfig, CutSceneMgr.CutSceneRoleInfo>(ms_storyRolesConfig, fieldID : "ID"));

        // GuildBossIdConfig
        yield return Globals.Instance.StartCoroutine(
            Parse<tcgData.GuildBossIdConfig, TCG.GuildBossInfoData>(ms_dicGuildBossIdConfig, fieldID : "BossId"));

        // GuildPveConfig
        yield return Globals.Instance.StartCoroutine(
            Parse<tcgData.GuildPveConfig, TCG.GuildBossPVEData>(ms_dicGuildPveConfig, fieldID : "ID"));

        // GuildShopItemConfig
        yield return Globals.Instance.StartCoroutine(
            Parse<tcgData.GuildShopItemConfig, TCG.GuildShopItemData>(ms_dicGuildShopConfig, fieldID : "ID"));

        // GuildIconConfig
        yield return Globals.Instance.StartCoroutine(
            Parse<tcgData.GuildIconConfig, TCG.GuildIconData>(ms_dicGuildIconConfig, fieldID : "ID"));

        // PlayerIconConfig
        yield return Globals.Instance.StartCoroutine(
            Parse<tcgData.PlayerIconConfig, TCG.PlayerIconData>(ms_dicPlayerIconConfig, fieldID : "ID"));

        // StageBuyConfig
        yield return Globals.Instance.StartCoroutine(
            Parse<tcgData.StageBuyConfig, TCG.ShopStageUnlock>(ms_shopStageUnlock,fieldID : "ID"));

        // ActivityConfig
        yield return Globals.Instance.StartCoroutine(
            Parse<tcgData.ActivityConfig, ActivityInfo>(ms_activityConfig, null, fieldID : "ID"));

        // ActivityClassConfig
        yield return Globals.Instance.StartCoroutine(
            Parse<tcgData.ActivityClassConfig, ActivityClassInfo>(ms_activityClassConfig, null, fieldID : "ID"));

        // LimitShopItemConfig
        yield return Globals.Instance.StartCoroutine(
            Parse<tcgData.LimitShopItemConfig, LimitShopItemInfo>(ms_limitShopItemConfig, null, fieldID : "ID"));

        // SevenDepositConfig
        yield return Globals.Instance.StartCoroutine(
            Parse<tcgData.SevenDepositConfig, SevenDepositInfo>(ms_sevenDepositConfig, null, fieldID : "ID"));


        // Deposit tags are joined with a '#' after each one, so tags "a" and "b" give "a#b#".
        // Modules with a null or empty tag are skipped.
        string tags = "";

        foreach(DepositModule depositModule in Singleton<PurchaseMgr>.Instance.purchaseModule.diamonPurchaseModules.Value)
        {
            if (!string.IsNullOrEmpty(depositModule.str37Tag.Value))
            {
                tags = tags + depositModule.str37Tag.Value + "#";
            }
        }

        // Native code is called only when at least one deposit has a tag, and it receives the
        // whole joined string in a single GetPrice call.
        if (!string.IsNullOrEmpty(tags))
        {
            NativeUtil.Call("GetPrice", tags);
        }
    }

    // Try to get list
    public static List<T> GetDataList<T>(DataType type)
    {
        // Returns the backing list for the given DataType itself, so a caller that changes it
        // changes the loaded data. The cast uses 'as', so asking with the wrong element type gives
        // null. Any DataType without a case, such as DT_BuffInfo or DT_Message_Config, also
        // returns null. For example, GetDataList<HeroInfo>(DataType.DT_HeroInfo) returns
        // ms_heroList, while GetDataList<CardInfo>(DataType.DT_HeroInfo) returns null.
        List<T> result = null;
        switch (type)
        {
        // CardInfo
        case DataType.DT_CardInfo:
            // Cards come back in AllCardsComparer order, because LoadProtoData sorts this list
            // after parsing.
            result = ms_cardConfigList as List<T>; 
            break;
            
            // RaceInfo
        case DataType.DT_RaceInfo:
            result = ms_raceConfigList as List<T>; 
            break;
            
            // HeroInfo
        case DataType.DT_HeroInfo:
            result = ms_heroList as List<T>; 
            break;
            
            // ElementInfo
        case DataType.DT_ElementInfo:
            result = ms_elementList as List<T>; 
            break;
            
            // ServerInfo Config
        case DataType.DT_ServerInfo_Config:
            // Filled from the XML server list by LoadServerList, not from a proto file.
            result = ms_serverInfoList as List<T>; 
            break;
            
            // BattleInfo Config
        case DataType.DT_BattleInfo_Config:
            result = ms_battleConfigList as List<T>; 
            break;
            
            // EV_Word Config
        case DataType.DT_EV_Word_Config:
            result = ms_ev_wordList as List<T>; 
            break;
            
            // Equip Config
        case DataType.DT_Equip_Config:
            result = ms_equipList as List<T>; 
            break;
            
            // Level Config
        case DataType.DT_Level_Config:
            result = ms_levelList as List<T>; 
            break;
            
            // BattleEnter Config
        case DataType.DT_BattleEnter_Config:
            result = ms_battleEnterList as List<T>; 
            break;
            
            // Chapter Config
        case DataType.DT_Chapter_Config:
            result = ms_chapterList as List<T>; 
            break;
            
            // GiantMon Config
        case DataType.DT_GiantMon_Config:
            // One GiantMonInfo per ID, because rows sharing an ID were merged while loading.
            result = ms_giantMonInfoList as List<T>; 
            break;
            
            // Item Config
        case DataType.DT_Item_Config:
            // Includes GameDefine.SpecialItems after the parsed items, so an nID can appear twice
            // in this list.
            result = ms_itemInfoList as List<T>; 
            break;
            
            // Reward Config
        case DataType.DT_Reward_Config:
            result = ms_rewardInfoList as List<T>; 
            break;
            
            // Unlock Config
        case DataType.DT_Unlock_Config:
            // Holds raw FunctionUnlockConfig rows, so T must be that proto type for the cast to
            // succeed.
            result = ms_unlockList as List<T>; 
            break;
            
            // CardShop Config
        case DataType.DT_CardShop_Config:
            result = ms_cardShopList as List<T>; 
            break;
            
            // MatchingInfo Config
        case DataType.DT_Matching_Config:
            result = ms_matchingInfoList as List<T>; 
            break;
            
            // DrawEffect Config
        case DataType.DT_DrawEffect_Config:
            result = ms_drawEffectList as List<T>; 
            break;
            
            // ArenaHero Config
        case DataType.DT_ArenaHero_Config:
            result = ms_arenaHeroInfoList as List<T>; 
            break;
            
            // ArenaLevel Config
        case DataType.DT_ArenaLevel_Config:
            result = ms_arenaLevelInfoList as List<T>; 
            break;
            
            // MainQuest Config
        case DataType.DT_MainQuest_Config:
            result = ms_mainQuestInfoList as List<T>; 
            break;
            
            //DailyQuest Config
        case DataType.DT_DailyQuest_Config:
            result = ms_dailyQuestInfoList as List<T>; 
            break;
            
            // ChallengeQuestInfo Config
        case DataType.DT_ChallengeQuest_Config:
            result = ms_challengeQuestInfo as List<T>; 
            break;
            
            // StairInfo Config
        case DataType.DT_Stair_Config:
            result = ms_stairInfoList as List<T>; 
            break;
            
            // Global Config
        case DataType.DT_Global_Config:
            result = ms_globalDataInfo as List<T>; 
            break;
            
            // FavorAction Config
        case DataType.DT_FavorAction_Config:
            result = ms_favorActionList as List<T>; 
            break;
            
            // FavorHero Config
        case DataType.DT_FavorHero_Config:
            result = ms_favorHeroList as List<T>; 
            break;
            
            // FavorStory Config
        case DataType.DT_FavorStory_Config:
            result = ms_favorStoryList as List<T>; 
            break;
            
            // FavorTalk Config
        case DataType.DT_FavorTalk_Config:
            result = ms_favorTalkList as List<T>; 
            break;
            
            // Cut Scene Story
        case DataType.DT_CutSceneStory_Config:
            result = ms_cutSceneStoryList as List<T>;
            break;
            
            // Cut Scene Story Script
        case DataType.DT_CutSceneStoryScript_Config:
            result = ms_cutSceneScriptList as List<T>;
            break;
            
            // MultiShopItem
        case DataType.DT_MultiShopItem_Config:
            result = ms_multiShopItemList as List<T>; 
            break;
            
            // MailReward
        case DataType.DT_MailReward_Config:
            result = ms_mailRewardInfoList as List<T>; 
            break;

			// RandomName
		case DataType.DT_RandomName_Config:
			result = ms_randomNameList as List<T>; 
			break;

			// ShieldWord
		case DataType.DT_ShieldWord_Config:
			result = ms_shieldWordList as List<T>; 
			break;

		    // ShopHero
            case DataType.DT_ShopHero_Config:
                result = ms_shopHeroList as List<T>; 
                break;

		    // ShopItem
            case DataType.DT_ShopItem_Config:
                result = ms_shopItemList as List<T>; 
                break;

		    // StairShop
            case DataType.DT_StairShop_Config:
                result = ms_stairshopList as List<T>; 
                break;

            // StairRefresh
            case DataType.DT_StairRefresh_Config:
                result = ms_stairrefresh as List<T>; 
                break;
			// CardBag
			case DataType.DT_CardBag_Config:
				result = ms_shopcardbag as List<T>; 
				break;

            // FavorBattle Config
            case DataType.DT_FavorBattleConfig:
                result = ms_favorBattleList as List<T>;
                break;

            // DeckSystemRecommend Config
            case DataType.DT_DeckSystemRecommendConfig:
                // Returns the wrapped list, not the raw ms_listDeckSystemRecommendConfig loaded
                // from the same file.
                result = ms_DeckSystemRecommendList as List<T>;
                break;
        }
        return result;
    }

    /// <summary>
    /// Reads an XML resource whose root element is named root and turns each child element into a
    /// ServerInfo appended to ms_serverInfoList. The id and type attributes are parsed as integers,
    /// with type cast to ServerInfo.Type. The name attribute is a language key resolved through
    /// MultiLanguageMgr, which is why LoadProtoData runs this after the MultiLanguage table.
    /// </summary>
    private static void LoadServerList(string filepath)
    {
        Debug.LogWarning("LoadServerList:" + filepath);
        // Resources.Load returns the asset at the given path, and ToString on a TextAsset gives
        // its text. A missing resource makes Load return null, and this line then throws.
        string textXml = Resources.Load(filepath).ToString();
        XmlDocument xmlDoc = new XmlDocument();
        // With no resolver set, external entities and DTDs referenced by the XML are not fetched
        // while it is parsed.
        xmlDoc.XmlResolver = null;
        xmlDoc.LoadXml(textXml);

        // Only the direct children of root are read. Deeper elements are ignored.
        XmlNodeList root = xmlDoc.SelectSingleNode("root").ChildNodes;

        // The foreach casts each child to XmlElement, so a comment or text node directly under
        // root throws InvalidCastException.
        foreach (XmlElement element in root)
        {
            Debug.Log("Attribute :" + element.GetAttribute("name"));
            Debug.Log("NAME :" + element.Name);
            // int.Parse throws FormatException when id or type is not a number. The ip and port
            // values are kept as strings.
            ServerInfo data = new ServerInfo
            {
                nID = int.Parse(element.GetAttribute("id")),
                eType = (ServerInfo.Type)(int.Parse(element.GetAttribute("type"))),
                strServerName = MultiLanguageMgr.Instance.GetStr(element.GetAttribute("name")),
                strIp = element.GetAttribute("ip"),
                strPort = element.GetAttribute("port"),
            };
            // Appended without a duplicate check. Only Clear empties this list, so each load adds
            // one entry per server element.
            ms_serverInfoList.Add(data);
        }
        Debug.LogWarning("serverlist all = " + ms_serverInfoList.Count());
    }
}

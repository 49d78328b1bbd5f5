/*
 * Models the chapter and stage screen for the scenario mode. ScenarioDataModule picks a chapter
 * from static config, builds one ScenarioStageDataModule per stage in it, and answers the paging,
 * unlock and reward questions the view asks. Init must run before the instance properties, because
 * they read chapterInfo and StageList. Progress is measured by the player's highest passed stage
 * number (m_nEliteStage) and level, which are compared against stage numbers and unlock levels in
 * the config tables. Static members handle purchasable special chapters through shared
 * dictionaries and a page counter, and keep a red-point map saved as JSON in the user's common
 * pairs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Pathfinding.Serialization.JsonFx;

namespace TCG
{
    //剧本数据
    public class ScenarioDataModule : DataContainer {

        //静态表中获取关卡所属的章Id,若章Id发生改动需要调整此值
        public const int TEACH_CHAPTER_ID = 1;

        //用于界面数据绑定和模型的数据结构发生改变,保证MVC中的C同时只与一个VO绑定

        //当前章节的ID
        [InjectData]
        public NumDataHandler<int> CurChapterId;

        //当前章节中的关卡(列表大小适配不同的关卡数量,需要动态生成)
        [InjectData]
        public ListDataHandler<ScenarioStageDataModule> StageList;
        
        /// <summary>
        /// Shared across instances. Maps a chapter id to its purchasable stage list and is refilled
        /// on each read of chapterStageList. The paging members count its entries as pages.
        /// </summary>
        static readonly Dictionary<int, List<BattleEnterInfo>> _chapterStageList = new Dictionary<int, List<BattleEnterInfo>>();
        /// <summary>
        /// Maps a chapter id to a ticket id, and GetTicketIdOfChapter refills it on every call.
        /// </summary>
        static readonly Dictionary<int, int> _ticketIdOfChapter = new Dictionary<int, int>();
        /// <summary>
        /// Zero-based index of the special chapter page being shown; SetCurSpecialPage,
        /// NextSpecialChapter and PreSpecialChapter move it.
        /// </summary>
        static int _curSpecialPage = 0;

        public ChapterInfo chapterInfo { get; private set; }

        /// <summary>
        /// 章的封面
        /// </summary>
        public string ChapterBanner {
            // The folder number comes from the chapter's nIconIndex, not its id; for example, icon
            // index 3 gives Opening/PVE/Chapter_3.
            get {
                //Opening/PVE/ (每个章对应文件夹名字 Chapter_N)
                return string.Format("Opening/PVE/Chapter_{0}", chapterInfo.nIconIndex);
            }
        }
        
        /// <summary>
        /// 章节名字
        /// </summary>
        public string ChapterName {
            get {
                return chapterInfo.strChapterName;
            }
        }

        /// <summary>
        /// 解锁下一个三级页面(章节)所需要等级
        /// </summary>
        public int LevelOfUnlockNextChapter {
            get {
                // Looks up the chapter whose id is one higher and returns 0 when no such chapter
                // is configured.
                var chapters = StaticData.GetDataList<ChapterInfo>(StaticData.DataType.DT_Chapter_Config);
                var nextChapter = chapters.Find( x => { return x.nChapterID == chapterInfo.nChapterID + 1;} );
                return nextChapter == null ? 0 : nextChapter.nUnlockLv;
            }
        }

        /// <summary>
        /// 这个是新手章节,上一页按钮需要隐藏
        /// </summary>
        public bool IsFirstChapter {
            get { 
                // Both chapter 1 and chapter 2 count as first, so the previous-page button stays
                // hidden on each of them.
                return chapterInfo.nChapterID == 1 || chapterInfo.nChapterID == 2; 
            }
        }

        /// <summary>
        /// 这个是最后一个章节,下一页按钮需要隐藏
        /// </summary>
        public bool IsLastChapter {
            get { 
                // The chapter equal to the configured maximum id counts as last, and so does the
                // teaching chapter, so chapter 1 hides both paging buttons.
                var isLastChapter = chapterInfo.nChapterID 
                    == GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.CHAPTER_MAX_ID);
                var isTeachChapter = chapterInfo.nChapterID == TEACH_CHAPTER_ID;

                return isLastChapter || isTeachChapter;
            }
        }

        /// <summary>
        /// 上一页的按钮是否可以点击
        /// </summary>
        public bool IsPrevChapterEnabled {
            get { 
                // True only from chapter 3 upward: chapter 3 gives 2 > 1, while chapter 2 gives 1
                // > 1, which is false. Paging back therefore never reaches chapter 1 or 2.
                return (chapterInfo.nChapterID - 1 > 1); 
            }
        }

        /// <summary>
        /// 下一页的按钮是否可以点击
        /// </summary>
        public bool IsNextChapterEnabled {
            get {

                // Chapter 1 never pages forward.
                if(chapterInfo.nChapterID == 1)
                {
                    return false;
                }

                // 未开放的章无法再继续
                if(chapterInfo.nChapterID + 1 > GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.CHAPTER_MAX_ID))
                {
                    return false;
                }

                // 章节存在
                var nextIndex = chapterInfo.nChapterID + 1;
                var nextStageList = GetStageListInChapter(nextIndex);
                if (nextStageList == null) {
                    return false;
                }

                // 等级达不到下一章的解锁等级
                var firstStageInNextChapter = nextStageList[0];
                // The list is sorted by id, so index 0 is the next chapter's first stage, and its
                // unlock level gates the move.
                if (Globals.Instance.m_userData.m_nLv < firstStageInNextChapter.nUnlockLv) {
                    return false;
                }

                // 用户还没有通关当前章节
                var eliteStage = ModuleGIMainMenu.Instance.m_pveData.m_nEliteStage;
                // The move opens once the player has passed the stage just before the next
                // chapter's first stage; for example, a first stage number of 21 needs
                // m_nEliteStage of at least 20.
                if (eliteStage + 1 < firstStageInNextChapter.nStageNum) {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// 是否有章节奖励可领取
        /// </summary>
        public bool IsChapterAwardEnabled {
            get {
                // A chapter already in the rewarded list never enables the award again; otherwise
                // the award opens once the chapter's last stage is passed.
                if (ModuleGIMainMenu.Instance.m_pveData.chapterRewardedList.Contains(chapterInfo.nChapterID)) {
                    return false;
                }
                
                return IsLastStagePassed;
            }
        }

        public bool IsChapterDailyAwardEnabled {
            get {
                // Same rule as IsChapterAwardEnabled, but checked against the daily rewarded list.
                if (ModuleGIMainMenu.Instance.m_pveData.chapterRewardedDailyList.Contains(chapterInfo.nChapterID))
                {
                    return false;
                }

                return IsLastStagePassed;
            }
        }


        /// <summary>
        /// 章是否通关了
        /// </summary>
        public bool IsLastStagePassed {
            get {
                // Compares the chapter's last stage (the highest id after sorting) with the config
                // stage whose number matches the player's passed stage count. The chapter counts
                // as passed when that number is at least the last stage's number; for example, a
                // last stage number of 30 and m_nEliteStage 30 give true.
                var stageList = GetStageListInChapter(chapterInfo.nChapterID);
                if (stageList == null) {
                    return false;
                }
                var stage = GetStageOfUserLastPassed();
                if (stage == null) {
                    return false;
                }
                var lastStage = stageList[stageList.Count - 1];
                return lastStage.nStageNum <= stage.nStageNum;
            }
        }

        public int IndexOfTheNewStage {
            get {
                // Scans from the end for the stage right after the last passed one and returns its
                // list index, or 1000 when no stage in StageList matches.
                for (int i = StageList.Value.Count - 1; i > -1; i--)
                {
                    var stageInfo = StageList.Value[i];
                    if (stageInfo.info.nStageNum == ModuleGIMainMenu.Instance.m_pveData.m_nEliteStage + 1)
                    {
                        return i;
                    }
                }
                return 1000;
            }
        }

        /// <summary>
        /// 初始化,获得当前关卡,当前关所属的章,及这一章的所有关卡
        /// </summary>
        public void Init(int stageId, int nChapterID = -1) {
            // Chooses the chapter in priority order: the teaching chapter while battle teaching is
            // incomplete, else the explicit nChapterID when it is positive, else the chapter of
            // stageId. It then rebuilds StageList from every config stage in that chapter, in
            // config order, and sets CurChapterId. Any exception is logged and leaves StageList
            // and CurChapterId unchanged, although chapterInfo may already have been replaced by
            // that point.
            try
            {
                if (!Singleton<TeachManager>.Instance.IsAllBattleTeachComplete(isTest: false))
                {
                    chapterInfo = StaticData.GetDataList<ChapterInfo>(StaticData.DataType.DT_Chapter_Config)
                        .Find(x => { return x.nChapterID == TEACH_CHAPTER_ID; });
                }
                else
                {
                    if (nChapterID > 0)
                    {
                        chapterInfo = StaticData.GetDataList<ChapterInfo>(StaticData.DataType.DT_Chapter_Config)
                        .Find(x => { return x.nChapterID == nChapterID; });
                    }
                    else
                    {
                        if (stageId == 0)
                        {
                            // 与平时逻辑不同，本章中应该显示已经开启(未完全通关)的最古老章节(关卡)，而不是最新的。
                            stageId = GetLastUsableStage().nID;
                        }
                        // A stageId that is absent from config leaves stageInfo null, and the
                        // chapter lookup below then throws into the catch.
                        var stageInfo = StaticData.GetDataList<BattleEnterInfo>(StaticData.DataType.DT_BattleEnter_Config)
                            .Find(x => { return x.nID == stageId; });

                        chapterInfo = StaticData.GetDataList<ChapterInfo>(StaticData.DataType.DT_Chapter_Config)
                            .Find(x => { return x.nChapterID == stageInfo.nChapter; });
                    }
                }
                var stages = StaticData.GetDataList<BattleEnterInfo>(StaticData.DataType.DT_BattleEnter_Config)
                    .FindAll(x => { return x.nChapter == chapterInfo.nChapterID; });
                // Each stage gets its own ScenarioStageDataModule, initialised before it is added,
                // so StageList only ever receives filled entries.
                var list = new List<ScenarioStageDataModule>(stages.Count);
                for (int i = 0; i < stages.Count; i++) {
                    var dataModule = new ScenarioStageDataModule();
                    dataModule.Init(stages[i]);
                    list.Add(dataModule);
                }
                StageList.Value = list;
                CurChapterId.Value = chapterInfo.nChapterID;
            } catch (Exception e) {
                LogMgr.Log(string.Format("Fail to change stage {0}", stageId), LogType.Error);
                LogMgr.Log(e, LogType.Exception);
            }
        }

        /// <summary>
        /// 切换到上一个有效的chapter
        /// </summary>
        public void GotoPrevChapter() {
            // Moves by re-running Init with the first stage of the previous chapter. While battle
            // teaching is incomplete, Init still picks the teaching chapter instead.
            if (IsPrevChapterEnabled) {
                var list = GetStageListInChapter(chapterInfo.nChapterID - 1);
                if (list != null) {
                    Init(list[0].nID);
                }
            }
        }

        /// <summary>
        /// 切换到下一个有效的chapter
        /// </summary>
        public void GotoNextChapter() {
            // Mirrors GotoPrevChapter and goes through Init with the first stage of the next
            // chapter.
            if (IsNextChapterEnabled) {
                var list = GetStageListInChapter(chapterInfo.nChapterID + 1);
                if (list != null) {
                    Init(list[0].nID);
                }
            }
        }

        public static List<BattleEnterInfo> GetBattleStageList(int battleId)
        {
            // Collects the stages of type 7 whose nCampaignID equals battleId, in config order,
            // and returns an empty list when none match.
            var stages = StaticData.GetDataList<BattleEnterInfo>(StaticData.DataType.DT_BattleEnter_Config)
                .FindAll(x => x.nType == 7);

            var stageList = new List<BattleEnterInfo>();
            for (int i = 0; i < stages.Count; i++)
            {
                var stage = stages[i];
                if (stage.nCampaignID == battleId)
                {
                    stageList.Add(stage);
                }
            }

            return stageList;
        }

        public static Dictionary<int, List<BattleEnterInfo>> chapterStageList
        {
            // Every read walks the ticket table and overwrites each related chapter's entry with
            // that ticket's stage list, so when two tickets relate to the same chapter the later
            // ticket wins. Entries are never removed, so chapters added on earlier reads stay in
            // the map.
            get
            {
                // 特殊关卡门票列表
                for (int i = 0; i < StaticData.ms_shopStageUnlock.Count; i++)
                {
                    var ticket = StaticData.ms_shopStageUnlock[i];

                    var list = GetBattleStageList(ticket.ID);

                    // 根据battleId查找到隶属的章节号，保存到章节列表字典里
                    if (!_chapterStageList.ContainsKey(ticket.RelateChapterID))
                    {
                        _chapterStageList.Add(ticket.RelateChapterID, new List<BattleEnterInfo>());
                    }

                    // 将关卡列表覆盖
                    _chapterStageList[ticket.RelateChapterID] = list;
                }

                return _chapterStageList;
            }
        }

        /// <summary>
        /// Rebuilds the chapter-to-ticket map from the ticket table on every call, with later
        /// tickets overwriting earlier ones for the same chapter, then indexes it. A chapter with
        /// no ticket throws KeyNotFoundException.
        /// </summary>
        public static int GetTicketIdOfChapter(int chapterId)
        {
            // 特殊关卡门票列表
            for (int i = 0; i < StaticData.ms_shopStageUnlock.Count; i++)
            {
                var ticket = StaticData.ms_shopStageUnlock[i];
                // 根据门票查找到隶属的章节号，保存到门票字典里
                if (!_ticketIdOfChapter.ContainsKey(ticket.RelateChapterID))
                {
                    _ticketIdOfChapter.Add(ticket.RelateChapterID, ticket.ID);
                }
                _ticketIdOfChapter[ticket.RelateChapterID] = ticket.ID;
            }

            return _ticketIdOfChapter[chapterId];
        }

        /// <summary>
        /// Returns the ticket's position in the ticket table, which is used as a page index. An
        /// unknown id gives 0, the same result as the first ticket.
        /// </summary>
        public static int GetPageIdxOfTicketId(int ticketId)
        {
            // 特殊关卡门票列表
            for (int i = 0; i < StaticData.ms_shopStageUnlock.Count; i++)
            {
                var ticket = StaticData.ms_shopStageUnlock[i];
                if (ticket.ID == ticketId)
                {
                    return i;
                }
            }
            return 0;
        }

        public static List<BattleEnterInfo> GetBuyStageListInChapter(int chapterId)
        {
            // Reading chapterStageList refreshes the shared map before the lookup. A chapter
            // without purchasable stages gives null.
            if (chapterStageList.ContainsKey(chapterId))
            {
                return chapterStageList[chapterId];
            }
            return null;
        }

        public static int curSpecialPage
        {
            get { return _curSpecialPage; }
        }

        public static void SetCurSpecialPage(int page)
        {
            _curSpecialPage = page;
        }

        public static void NextSpecialChapter()
        {
            // Pages are bounded by the map's current entry count, so the map must first be filled
            // through chapterStageList; with an empty map no move happens. The event is sent only
            // when the page actually changes.
            if (_curSpecialPage >= _chapterStageList.Count - 1)
            {
                return;
            }
            _curSpecialPage++;

            EventManager.SendEvent(GameEvent.EventType.SWITCH_SPECIAL_TAB_PAGE, _curSpecialPage);
        }

        public static void PreSpecialChapter()
        {
            // Stops at page 0, and the event is sent only on a real move.
            if (_curSpecialPage <= 0)
            {
                return;
            }
            _curSpecialPage--;

            EventManager.SendEvent(GameEvent.EventType.SWITCH_SPECIAL_TAB_PAGE, _curSpecialPage);
        }

        public static bool PreBtnEnable
        {
            get
            {
                // Both buttons stay disabled when there is one page or none.
                return _curSpecialPage > 0 && _chapterStageList.Count > 1;
            }
        }

        public static bool NextBtnEnable
        {
            get
            {
                // For example, with three pages, page 0 enables only next and page 2 enables only
                // previous.
                return _curSpecialPage < _chapterStageList.Count - 1 && _chapterStageList.Count > 1;
            }
        }

        /// <summary>
        /// 获取上一章的所有可领取奖励的关卡
        /// </summary>
        /// <param name="callback">领取上一章关卡奖励回调</param>
        public void CheckRecPrevStageReward(Action<ScenarioStageDataModule> callback)
        {
			// Does nothing before Init or in chapters 1 and 2. Otherwise it builds a module for
			// each stage of the previous chapter and calls back for each one whose stage award can
			// be claimed.
			if (chapterInfo == null)
			{
				return;
			}

            if (chapterInfo.nChapterID <= 2)
            {
                return ;
            }

            var stageInfoList = GetStageListInChapter(chapterInfo.nChapterID - 1);

            for (int i = 0; i < stageInfoList.Count; i ++)
            {
                var stageInfo = stageInfoList[i];

                var careerStage = new ScenarioStageDataModule();
                careerStage.Init(stageInfo);

                if (!careerStage.IsStageAwardEnabled)
                {
                    continue;
                }

                callback(careerStage);
            }
        }   

        /// <summary>
        /// 根据章id查找所有关卡信息
        /// </summary>
        public static List<BattleEnterInfo> GetStageListInChapter(int chapterId) {
            // Filters config stages by chapter and sorts them by ascending id. It returns null
            // rather than an empty list, so callers check for null before indexing the first or
            // last entry.
            var stages = StaticData.GetDataList<BattleEnterInfo>(StaticData.DataType.DT_BattleEnter_Config)
                .FindAll(x => { return x.nChapter == chapterId; });
            if (stages == null || stages.Count == 0) {
                return null;
            }
            if (stages.Count > 1) {
                stages.Sort((a, b) => {
                    return a.nID - b.nID;
                });
            }
            return stages;
        }

        /// <summary>
        /// 获取当前用户所在的和已经通关关卡,如果是第一次进,则返回最新的
        /// </summary>
        public static BattleEnterInfo GetStageOfUserLastPassed() {
            
            // Looks for the stage whose number equals the passed stage count, clamped to at least
            // 1, skipping chapter 1; for example, m_nEliteStage 0 still looks up stage number 1.
            // Returns null when no such stage exists.
            var newStageNum = ModuleGIMainMenu.Instance.m_pveData.m_nEliteStage;
            if (newStageNum < 1) { newStageNum = 1; }

            BattleEnterInfo newStage = StaticData.GetDataList<BattleEnterInfo>(StaticData.DataType.DT_BattleEnter_Config)
                .Find(x => { return x.nStageNum == newStageNum && x.nChapter > 1; });

            return newStage;
        }

        /// <summary>
        /// 获取当前用户可以选择的最新的关卡
        /// </summary>
        public static BattleEnterInfo GetLastUsableStage()
        {
            // First tries the stage after the last passed one, which is used only if the player's
            // level reaches its unlock level and its chapter is within the configured maximum.
            // Otherwise it falls back to the last passed stage, found the same way as in
            // GetStageOfUserLastPassed. For example, m_nEliteStage 12 with stage 13 still locked
            // returns stage 12.
            var newStageNum = ModuleGIMainMenu.Instance.m_pveData.m_nEliteStage + 1;
            if (newStageNum < 1) { newStageNum = 1; }

            BattleEnterInfo newStage = StaticData.GetDataList<BattleEnterInfo>(StaticData.DataType.DT_BattleEnter_Config)
                .Find(x => { return x.nStageNum == newStageNum && x.nChapter > 1; });

            if (newStage != null && Globals.Instance.m_userData.m_nLv >= newStage.nUnlockLv)
            {
                var chapter = StaticData.GetDataList<ChapterInfo>(StaticData.DataType.DT_Chapter_Config)
                    .Find(x => { return x.nChapterID == newStage.nChapter; });

                if(chapter != null && chapter.nChapterID <= GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.CHAPTER_MAX_ID))
                {
                    return newStage;
                }
            }

            var lastStageNum = ModuleGIMainMenu.Instance.m_pveData.m_nEliteStage;
            if (lastStageNum < 1) { lastStageNum = 1; }
            BattleEnterInfo lastStage = StaticData.GetDataList<BattleEnterInfo>(StaticData.DataType.DT_BattleEnter_Config)
                .Find(x => { return x.nStageNum == lastStageNum && x.nChapter > 1; });
            return lastStage;
        }

        /// <summary>
        /// Cache of red-point states keyed by the chapter id as a string. It stays null until
        /// GetCampaignRedpointDic loads it, so that call must come before SetCampaignRedointInfo or
        /// SaveCampaignRedpointInfoNow.
        /// </summary>
        static Dictionary<string, int> campaignRedointInfoDic = null;
        public static Dictionary<string,int> GetCampaignRedpointDic()
        {
            // Loads only once. An empty saved string creates an empty map and saves it at once,
            // while unreadable or null JSON falls back to an empty map without saving.
            if(campaignRedointInfoDic == null)
            {
                var saveString = Globals.Instance.m_userData.GetCommonPair(UserData.COMMON_PAIR_KEY.CAMPAIGN_ARRIVED);
                if (string.IsNullOrEmpty(saveString))
                {
                    campaignRedointInfoDic = new Dictionary<string, int>();
                    Globals.Instance.m_userData.SetCommonPair(UserData.COMMON_PAIR_KEY.CAMPAIGN_ARRIVED, 
                        JsonWriter.Serialize(campaignRedointInfoDic),
                        updateNow: true);
                }
                else
                {
                    try
                    {
                        campaignRedointInfoDic = JsonReader.Deserialize<Dictionary<string, int>>(saveString);
                        if(campaignRedointInfoDic == null)
                        {
                            campaignRedointInfoDic = new Dictionary<string, int>();
                        }
                    }
                    catch (Exception e)
                    {
                        LogMgr.Log(e.Message, LogType.Log);
                        campaignRedointInfoDic = new Dictionary<string, int>();
                    }
                }
            }
            return campaignRedointInfoDic;
        }

        public static void SetCampaignRedointInfo(int chapterID, int state)
        {
            // Changes only the cached map; nothing is stored until SaveCampaignRedpointInfoNow
            // runs.
            campaignRedointInfoDic[chapterID.ToString()] = state;
        }

        public static void SaveCampaignRedpointInfoNow()
        {
            // Writes the whole cached map back as JSON with updateNow set.
            Globals.Instance.m_userData.SetCommonPair(UserData.COMMON_PAIR_KEY.CAMPAIGN_ARRIVED,
                        JsonWriter.Serialize(campaignRedointInfoDic),
                        updateNow: true);
        }
    }

    //关卡数据
    public class ScenarioStageDataModule : DataContainer
    {
        //用于界面数据绑定和模型的数据结构发生改变,保证MVC中的C同时只与一个VO绑定

        // 当前关卡的ID
        [InjectData]
        public NumDataHandler<int> CurStageId;

        /// <summary>
        /// 当前关卡的Info
        /// </summary>
        public BattleEnterInfo info { get; private set; }
        /// <summary>
        /// Battle config row with the same id as info, which supplies the stage's name and boss
        /// icon; null when no BattleInfo matches.
        /// </summary>
        private BattleInfo info2;
        /// <summary>
        /// Must run before any property is read. It stores the entry, looks up the matching
        /// BattleInfo and publishes the id through CurStageId.
        /// </summary>
        public void Init(BattleEnterInfo info) {
            this.info = info;
            info2 = StaticData.GetDataList<BattleInfo>(StaticData.DataType.DT_BattleInfo_Config)
                .Find(x => { return x.nID == info.nID; });
            CurStageId.Value = info.nID;
        }

        /// <summary>
        /// 获得当前关卡的头像
        /// </summary>
        public string StageBossAvatar {
            // Uses a fixed icon name when the battle row has no boss icon.
            get {
                //Card/StageIcon/icon (icon是路径名字)
                return string.Format("Card/StageIcon/{0}",
                    string.IsNullOrEmpty(info2.strBossIcon) ? "10021" : info2.strBossIcon);
            }
        }

        /// <summary>
        /// 获得当前关的描述内容(EV_Word表中的内容)
        /// </summary>
        public string StageDescription {
            get {
                // The text row is matched by comparing its nTalkID with the stage's nDes, and an
                // empty string is returned when none matches.
                var txt = StaticData.GetDataList<EV_WordInfo>(StaticData.DataType.DT_EV_Word_Config)
                    .Find(x => { return x.nTalkID == info.nDes; });
                return txt == null ? string.Empty : txt.strTalkTxt;
            }
        }

        /// <summary>
        /// 获得关卡的名字(要与左侧Icon上显示的文字相对应)
        /// </summary>
        public string StageName {
            get {
                if (info2 == null) {
                    UnityEngine.Debug.LogError("battle info is null");
                    return string.Empty;
                }
                return info2.strBattleName;
            }
        }

        /// <summary>
        /// 这个关卡是否是最新的关卡(未通过)
        /// </summary>
        public bool IsNewStage {
            get {
                // A stage is new when its number comes directly after the highest passed one.
                return info.nStageNum == ModuleGIMainMenu.Instance.m_pveData.m_nEliteStage + 1;
            }
        }
        
        /// <summary>
        /// 这个关卡是否是强化页面(章)中最后一个关卡
        /// </summary>
        public bool IsLastStage
        {
            get
            {
                // The last stage is the one with the highest id among the chapter's stages,
                // because GetStageListInChapter sorts by id.
                var stages = ScenarioDataModule.GetStageListInChapter(info.nChapter);
                if (stages == null)
                {
                    return false;
                }
                var lastStage = stages[stages.Count - 1];
                return info.nID == lastStage.nID;
            }
        }

        /// <summary>
        /// 判断当前关卡是否已经通过(除第一章以外)
        /// </summary>
        public bool IsStagePass {
            get {
                // Chapter 1 stages always count as passed. Other stages pass when their number is
                // at most m_nEliteStage; for example, m_nEliteStage 12 passes stage 12 but not
                // stage 13.
                if (info.nChapter == 1) {
                    //第一章的所有关卡可以直接播放
                    return true;
                }
                //可以根据服务器传过来的最大的通关关卡值来判断
                var passState = ModuleGIMainMenu.Instance.m_pveData.m_nEliteStage + 1 > info.nStageNum;
                return passState;
            }
        }

        /// <summary>
        /// 是否最新开启的特殊关卡
        /// </summary>
        public bool IsNewSpecialStage
        {
            get
            {
                //最近解锁的门票Idx
                var tchIdx = 0;
                // tchIdx stays 0 when the campaign has no finished-ticket record, which makes
                // stage 1 the new one.
                if (ModuleGIMainMenu.Instance.m_pveData.m_finishedTicketIndex.ContainsKey(info.nCampaignID))
                {
                    tchIdx = ModuleGIMainMenu.Instance.m_pveData.m_finishedTicketIndex[info.nCampaignID];
                }

                bool tchStageTried = false;
                var saveStrTicketTried = Globals.Instance.m_userData.GetCommonPair(UserData.COMMON_PAIR_KEY.SPECIAL_TICKET_TRIED);
                var saveStrStageTried = Globals.Instance.m_userData.GetCommonPair(UserData.COMMON_PAIR_KEY.SPECIAL_STAGE_TRIED);
                // The two underscore-separated saved strings are read as parallel lists: the
                // position of the campaign id in the ticket list picks the tried-stage number at
                // the same position in the stage list. For example, tickets "5_8" and stages "3_1"
                // give campaign 8 a tried stage of 1.
                if (!System.String.IsNullOrEmpty(saveStrTicketTried))
                {
                    //已经查看过的门票
                    var ticketList =  saveStrTicketTried.Split('_').ToList();
                    if (ticketList.Contains(info.nCampaignID.ToString()))
                    {
                        //在数组中此门票的Idx
                        var ticketIdx = ticketList.IndexOf(info.nCampaignID.ToString());
                        //此门票对应的已查看关卡
                        var stageList = saveStrStageTried.Split('_').ToList();
                        var stageTried = System.Int32.Parse(stageList[ticketIdx]);

                        // The stage counts as seen once the saved tried number reaches its stage
                        // number.
                        tchStageTried =  stageTried >= info.nStageNum;
                    }
                }

                //商城购买
                var shopCampaign = Globals.Instance.m_ShopMgr.OwnedStagePackage.Contains(info.nCampaignID);

                // A stage is new only if its package is owned, it directly follows the finished
                // index, and it has not been seen yet.
                return shopCampaign && info.nStageNum == tchIdx + 1 && !tchStageTried;
            }
        }

        /// <summary>
        /// 判断当前特殊关卡是否已经通过
        /// </summary>
        public bool IsSpecialStagePass
        {
            // Unowned packages never pass. Owned packages pass every stage up to one beyond the
            // finished index; for example, index 2 passes stages 1 to 3.
            get
            {
                //商品购买验证
                if (!Globals.Instance.m_ShopMgr.OwnedStagePackage.Contains(info.nCampaignID))
                {
                    return false;
                }

                //所拥有的特殊关卡信息
                var tchIdx = 0;
                if (ModuleGIMainMenu.Instance.m_pveData.m_finishedTicketIndex.ContainsKey(info.nCampaignID))
                {
                    tchIdx = ModuleGIMainMenu.Instance.m_pveData.m_finishedTicketIndex[info.nCampaignID];
                }
                             
                //解锁+1>=nstage
                return tchIdx + 1 >= info.nStageNum;
            }
        }

        /// <summary>
        /// 关卡奖励的按钮是否可以领取
        /// </summary>
        public bool IsStageAwardEnabled {
            get {

                // Claimable only when the stage has not been rewarded yet and the player's passed
                // stage count reaches its stage number. Chapter 1 gets no special case here,
                // unlike in IsStagePass.
                if (ModuleGIMainMenu.Instance.m_pveData.stageRewardedList.Contains(info.nID)) {
                    return false;
                }
                if (ModuleGIMainMenu.Instance.m_pveData.m_nEliteStage < info.nStageNum) {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// 特殊关卡奖励的按钮是否可以领取
        /// </summary>
        public bool IsStageSpecialAwardEnabled
        {
            // Requires the package to be owned, this stage id to be absent from the campaign's
            // reward list, and the finished index to be at least this stage number. This is one
            // stage stricter than IsSpecialStagePass: index 2 allows awards for stages 1 and 2
            // only.
            get
            {
                //关卡是否通过
                bool pass = false;

                //商品是否购买
                if (!Globals.Instance.m_ShopMgr.OwnedStagePackage.Contains(info.nCampaignID))
                {
                    return pass;
                }

                //所拥有的特殊关卡信息
                var tchIdx = 0;
                // Starts as an empty list, so a campaign without reward records reads as nothing
                // claimed.
                var rewardList = new List<int>();
                if (ModuleGIMainMenu.Instance.m_pveData.m_finishedTicketIndex.ContainsKey(info.nCampaignID))
                {
                    tchIdx = ModuleGIMainMenu.Instance.m_pveData.m_finishedTicketIndex[info.nCampaignID];
                }

                if (ModuleGIMainMenu.Instance.m_pveData.m_finishedTicketStageRewardList.ContainsKey(info.nCampaignID))
                {
                    rewardList = ModuleGIMainMenu.Instance.m_pveData.m_finishedTicketStageRewardList[info.nCampaignID];
                }

                //是否已领取
                var isReward = rewardList.Contains(info.nID);
                pass = (tchIdx >= info.nStageNum);

                return !isReward && pass;
            }
        }
    }
}

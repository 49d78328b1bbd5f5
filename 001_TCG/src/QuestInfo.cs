/*
 * Keeps the client's quest state: static config tables read through StaticData, and live lists of
 * main and challenge quest instances built from server messages. The two ProcessNetMassage
 * overloads either rebuild a list (when bInit is 1) or update, add and remove entries, and each
 * QuestInstance looks up its config row and tracks progress against it. After a main-quest message
 * the class counts completed instances and pushes light-point events and red-point data. The
 * handlers and CheckRedPoint go through Globals.Instance.m_questInfo rather than this, so they act
 * on that shared instance whichever object they are called on.
 */
using System.Collections.Generic;
using UnityEngine;

public class QuestInfo
{
    //跨点控制挑战区是否刷新红点标志
    public bool ChallengeQuestRefreshed = false;
    //挑战任务刷新次数
    private int m_challQueRefreshRemainCount;
    /// <summary>
    /// Write-only: stores the VIP allowance Quest_Challenge minus the given count as the remaining
    /// refreshes, sets ChallengeQuestRefreshed only while that remainder is above zero, and sends
    /// the challenge refresh event on every set. Example: an allowance of 5 and a value of 2 leave
    /// 3, so the flag is true; a value of 5 leaves 0 and clears it.
    /// </summary>
    public int RefreshCount{ set{ m_challQueRefreshRemainCount = Globals.Instance.m_vipMgr.CurrentVIP.Quest_Challenge - value; ChallengeQuestRefreshed = (m_challQueRefreshRemainCount > 0) ? true : false; EventManager.SendEvent(GameEvent.EventType.UI_QUEST_REFRESHED_CHALLANE);} }
    //挑战区刷新的数量
    public int flushNum{ get; set; }

    /// <summary>
    /// 主线任务配置
    /// </summary>
    public static List<MainQuestInfo> MainQuestConfigs { get { return StaticData.GetDataList<MainQuestInfo>(StaticData.DataType.DT_MainQuest_Config); } }
    /// <summary>
    /// 每日任务配置
    /// </summary>
    public static List<DailyQuestInfo> DailyQuestConfigs { get { return StaticData.GetDataList<DailyQuestInfo>(StaticData.DataType.DT_DailyQuest_Config); } }

    /// <summary>
    /// 挑战任务配置
    /// </summary>
    public static List<ChallengeQuestInfo> ChallengeQuestConfigs { get { return StaticData.GetDataList<ChallengeQuestInfo>(StaticData.DataType.DT_ChallengeQuest_Config); } }

    /// <summary>
    /// 当前进行的主任务的进度
    /// </summary>
    public List<QuestInstance<MainQuestInfo>> CurrentMainQuestProgress = new List<QuestInstance<MainQuestInfo>>();
    /// <summary>
    /// 当前进行的挑战任务的进度
    /// </summary>
    public List<QuestInstance<ChallengeQuestInfo>> CurrentChallengeChangeQuest = new List<QuestInstance<ChallengeQuestInfo>>();

    public void SortQuest()  {
    }

    /// <summary>
    /// 进行亮点检查
    /// </summary>
    public void CheckLightPoint()
    {
        //已完成的主任务的数量
        var mainQuestNum = CurrentMainQuestProgress.FindAll(quest => quest.IsComplete).Count;
        //已完成的挑战任务
        var ChallengeChangeNum = CurrentChallengeChangeQuest.FindAll(quest => quest.IsComplete).Count;
        // Sums completed main and challenge instances; any total above zero shows the quest-reward
        // light point and zero hides it. Example: 0 main and 2 challenge completions give 2, so
        // UI_SHOW_LIGHTPOINT is sent.
        EventManager.SendEvent(mainQuestNum + ChallengeChangeNum > 0 ? GameEvent.EventType.UI_SHOW_LIGHTPOINT : GameEvent.EventType.UI_HIDE_LIGHTPOINT, UIDefine.UILightPointType.QuestReward, 0);
    }
    
    /// <summary>
    /// 进行红点检查
    /// </summary>
    public void CheckRedPoint()
    {
        // Counts come from Globals.Instance.m_questInfo, not this object, so calling this on
        // another QuestInfo still reports the shared lists.
        int completeMainQuestNum = 0;
        //已完成的主任务的数量
        for (int i = 0; i < Globals.Instance.m_questInfo.CurrentMainQuestProgress.Count; i++)
        {
            if (Globals.Instance.m_questInfo.CurrentMainQuestProgress[i].IsComplete)
            {
                completeMainQuestNum++;
            }
        }
        int completeChallengeQuestNum = 0;
        //已完成的挑战任务
        for (int i = 0; i < Globals.Instance.m_questInfo.CurrentChallengeChangeQuest.Count; i++)
        {
            if (Globals.Instance.m_questInfo.CurrentChallengeChangeQuest[i].IsComplete)
            {
                completeChallengeQuestNum++;
            }
        }

        // When the module's redPointList is null nothing below runs and no red point is updated.
        var redpPointmodule = TCG.DataRepository.GlobalRepo.FetchDataModule<TCG.RedPointModule>();

        if (redpPointmodule.redPointList != null)
        {
            // The City_Quest entry carries the combined count and a flag of 1 when any quest is
            // complete. Example: 2 main and 1 challenge completion give City_Quest (3, 1),
            // Quest_Main (2, 1) and Quest_Daily (1, 1); with none complete all three become (0,
            // 0).
            bool issignin = completeMainQuestNum + completeChallengeQuestNum > 0;
            TCG.RedPointData RedPointData = new TCG.RedPointData(
                    TCG.RedPointData.Type.City_Quest, completeMainQuestNum + completeChallengeQuestNum, (issignin ? 1:0));
            redpPointmodule.UpdateRedPointData(RedPointData);

           
            RedPointData = new TCG.RedPointData(
                    TCG.RedPointData.Type.Quest_Main, completeMainQuestNum, (completeMainQuestNum > 0 ? 1 : 0));
            redpPointmodule.UpdateRedPointData(RedPointData);

            // The Quest_Daily entry is filled from the challenge list's completed count.
            RedPointData = new TCG.RedPointData(
                    TCG.RedPointData.Type.Quest_Daily, completeChallengeQuestNum,(completeChallengeQuestNum > 0 ? 1 : 0));
            redpPointmodule.UpdateRedPointData(RedPointData);
        }
    }

    /// <summary>
    /// Backing list returned by both CurrentMainQuestList and CurrentMainQuestSort, so both hand
    /// out the same list object and a change made through one shows through the other.
    /// </summary>
    private List<QuestInfo.MainQuestInfo> _currentMainQuestList = new List<QuestInfo.MainQuestInfo>();
    /// <summary>
    /// 当前进行的主任务列表
    /// </summary>
    public List<QuestInfo.MainQuestInfo> CurrentMainQuestList { get { return _currentMainQuestList; } }

    private List<QuestInfo> dailyQuestList = new List<QuestInfo>();
    /// <summary>
    /// 当前进行的主任务列表
    /// </summary>
    public List<QuestInfo.MainQuestInfo> CurrentMainQuestSort { get { return _currentMainQuestList; } }

    /// <summary>
    /// Applies a main-quest message in a fixed order: removals, then either a full rebuild or
    /// per-instance updates, then sorting, the light-point and red-point checks, and last the
    /// UI_QUEST_REFRESHED_MAIN event, so the checks and listeners see the list in its final state.
    /// </summary>
    public void ProcessNetMassage(tcgNetwork.S2C_MainQuestInfo info)
    {
        // Removed entries are matched by the config row's GroupId, and each is taken out of the
        // list before CloseQuest fires its OnFinished callback.
        info.removeQuestList.ForEach(groupID =>
        {
            var questInst = Globals.Instance.m_questInfo.CurrentMainQuestProgress.Find(questInstance => questInstance.QuestInfo.GroupId == groupID);
            if (questInst != null)
            {
                Globals.Instance.m_questInfo.CurrentMainQuestProgress.Remove(questInst);
                questInst.CloseQuest();
            }
        });
        // On an init message the list is cleared and rebuilt with one new instance per entry in
        // mainQuests.
        if (info.bInit == 1)
        {
            Globals.Instance.m_questInfo.CurrentMainQuestProgress.Clear();
            info.mainQuests.ForEach(updateInfo =>
            {
                Globals.Instance.m_questInfo.CurrentMainQuestProgress.Add(new QuestInstance<MainQuestInfo>().Parse(updateInfo));
            });
        }
        else {
            // In update mode each entry is offered to every instance, and QuestInstance.Update
            // ignores entries whose GroupId differs from the instance's config group, so an entry
            // changes only instances of its own group. Entries with no matching instance are
            // dropped, as this branch adds nothing. Example: with instances for groups 1 and 2, an
            // entry for group 2 changes only the group 2 instance.
            info.mainQuests.ForEach(updateInfo =>
            {
                Globals.Instance.m_questInfo.CurrentMainQuestProgress.ForEach(questInstance =>
               {
                   {
                       questInstance.Update(updateInfo);
                   }
               });
            });
        }
        SortQuest();
        CheckLightPoint();
        CheckRedPoint();
        EventManager.SendEvent(GameEvent.EventType.UI_QUEST_REFRESHED_MAIN);
    }

    /// <summary>
    /// Applies a challenge-list message: rebuild on init or add-or-update each entry by quest ID,
    /// then store flushNum, then process removals. Unlike the main-quest handler it runs no
    /// light-point or red-point check and sends no event.
    /// </summary>
    public void ProcessNetMassage(tcgNetwork.S2C_DailyQuestInfo info)
    {
        if (info.bInit == 1)
        {
            Globals.Instance.m_questInfo.CurrentChallengeChangeQuest.Clear();
            info.dailyQuests.ForEach(updateInfo =>
            {
                Globals.Instance.m_questInfo.CurrentChallengeChangeQuest.Add(new QuestInstance<ChallengeQuestInfo>().Parse(updateInfo));
            });
        }
        else
        {
            info.dailyQuests.ForEach(updateInfo =>
            {
                bool isExist = false;
                QuestInstance<ChallengeQuestInfo> existQuestInstance = null;
                for (int i = 0; i < Globals.Instance.m_questInfo.CurrentChallengeChangeQuest.Count; i++)
                {
                    var questInstance = Globals.Instance.m_questInfo.CurrentChallengeChangeQuest[i];

                    // Daily entries are matched by config ID against QuestId, so one instance per
                    // known quest id. Unknown ids, and ids with no config row, are appended as new
                    // instances.
                    if (questInstance.QuestInfo != null && questInstance.QuestInfo.ID == updateInfo.QuestId)
                    {
                        isExist = true;
                        existQuestInstance = questInstance;
                        break;
                    }
                }
                if (isExist)
                    existQuestInstance.Update(updateInfo);
                else
                    Globals.Instance.m_questInfo.CurrentChallengeChangeQuest.Add(new QuestInstance<ChallengeQuestInfo>().Parse(updateInfo));
            });
        }
        // flushNum is copied from every message, init or not.
        Globals.Instance.m_questInfo.flushNum = info.flushNum;
        // Removals run after the updates, so an ID that is both updated and removed in one message
        // ends up removed; here CloseQuest runs while the instance is still in the list.
        info.removeQuestList.ForEach(ID =>
        {
            var removeQuest = Globals.Instance.m_questInfo.CurrentChallengeChangeQuest.Find(questInstance =>
            {
                // Instances whose config row was not found have a null QuestInfo and are never
                // matched for removal by ID.
                return questInstance.QuestInfo != null && questInstance.QuestInfo.ID == ID;
            });
            if (removeQuest != null)
            {
                removeQuest.CloseQuest();
                Globals.Instance.m_questInfo.CurrentChallengeChangeQuest.Remove(removeQuest);
            }
        });
    }

    public interface IRewardList
    {
        int RewardID { get; }
        int RewardNum { get; }
        bool isCard { get; }
    }
    public class RewardList : IRewardList
    {
        public int RewardID { get; set; }
        public int RewardNum { get; set; }
        /// <summary>
        /// Looked up on each read: true when RewardID is a key in StaticData.ms_cardConfigDic.
        /// </summary>
        public bool isCard { get { return StaticData.ms_cardConfigDic.ContainsKey(RewardID); } }
    }

    /// <summary>
    /// Main-quest config row identified by the pair GroupId and GroupNumber; QuestInstance moves an
    /// instance to another GroupNumber within the same GroupId when the server reports one.
    /// </summary>
    public class MainQuestInfo : IQuest
    {
        public string Comment { get; private set; }
        public int Condition { get; private set; }
        public int ConditionNum { get; private set; }
        public int GroupId { get; private set; }
        public int GroupNumber { get; private set; }
        public int Level { get; private set; }
        public int Time { get; set; }
        private string _Name;
        /// <summary>
        /// Name passes the stored key through MultiLanguageMgr.Instance.GetStr on every read
        /// instead of keeping translated text.
        /// </summary>
        public string Name { get { return MultiLanguageMgr.Instance.GetStr(_Name); } }
        public int QuestEntry { get; private set; }
        public int QuestEntryParameter { get; private set; }
        public int Reward1 { get; private set; }
        public int Reward2 { get; private set; }
        public int Reward3 { get; private set; }
        public int Reward4 { get; private set; }
        public int RewardNum1 { get; private set; }
        public int RewardNum2 { get; private set; }
        public int RewardNum3 { get; private set; }
        public int RewardNum4 { get; private set; }

        /// <summary>
        /// Copies each column of the data row; Time is not among them and stays settable. Returns
        /// this so creation and parsing can be chained.
        /// </summary>
        public MainQuestInfo Parse(tcgData.MainQuestConfig src)
        {
            Comment = src.Comment;
            Condition = src.Condition;
            ConditionNum = src.ConditionNum;
            GroupId = src.GroupId;
            GroupNumber = src.GroupNumber;
            Level = src.Level;
            _Name = src.Name;
            QuestEntry = src.QuestEntry;
            QuestEntryParameter = src.QuestEntryParameter;
            Reward1 = src.Reward1;
            Reward2 = src.Reward2;
            Reward3 = src.Reward3;
            Reward4 = src.Reward4;
            RewardNum1 = src.RewardNum1;
            RewardNum2 = src.RewardNum2;
            RewardNum3 = src.RewardNum3;
            RewardNum4 = src.RewardNum4;
            return this;
        }

        /// <summary>
        /// Rebuilt on every read: the cached list is cleared and refilled from the four reward
        /// slots in order, skipping slots whose ID is 0, and the same list object is returned, so a
        /// reference kept from an earlier read changes on the next read. Example: Reward1 1001 x5,
        /// Reward2 0, Reward3 2002 x3 and Reward4 0 give [(1001, 5), (2002, 3)].
        /// </summary>
        private List<IRewardList> _AllRewards = new List<IRewardList>();
        public List<IRewardList> AllRewards
        {
            get
            {
                _AllRewards.Clear();
                if (Reward1 != 0)
                    _AllRewards.Add(new RewardList() { RewardID = Reward1, RewardNum = RewardNum1 });
                if (Reward2 != 0)
                    _AllRewards.Add(new RewardList() { RewardID = Reward2, RewardNum = RewardNum2 });
                if (Reward3 != 0)
                    _AllRewards.Add(new RewardList() { RewardID = Reward3, RewardNum = RewardNum3 });
                if (Reward4 != 0)
                    _AllRewards.Add(new RewardList() { RewardID = Reward4, RewardNum = RewardNum4 });
                return _AllRewards;
            }
        }


        /// <summary>
        /// QuestInstance treats the quest as done when progress reaches ConditionNum, and matches
        /// main-quest updates by GroudID and GroudNum, which map to GroupId and GroupNumber.
        /// </summary>
        public int ProgressNeedNum { get { return ConditionNum; } }
        public int GroudID { get { return GroupId; } }
        public int GroudNum { get { return GroupNumber; } }

        /// <summary>
        /// Main quests have no single ID; reading it throws NotSupportedException, so main
        /// instances must be matched by group, never by ID.
        /// </summary>
        public int ID
        {
            get
            {
                throw new System.NotSupportedException();
            }
        }
    }

    /// <summary>
    /// Config row with the same columns as ChallengeQuestInfo, filled from the same
    /// ChallengeQuestConfig data; Comment stays the raw string while Name is localized on read.
    /// </summary>
    public class DailyQuestInfo : IQuest
    {
        public int Type { get; set; }
        public string Comment { get; set; }
        public int Condition { get; set; }
        public int ConditionNum { get; set; }
        public int ID { get; set; }
        public int Time { get; set; }
        private string _Name;
        public string Name { get { return MultiLanguageMgr.Instance.GetStr(_Name); } }
        public int Reward1 { get; set; }
        public int Reward2 { get; set; }
        public int Reward3 { get; set; }
        public int Reward4 { get; set; }
        public int RewardNum1 { get; set; }
        public int RewardNum2 { get; set; }
        public int RewardNum3 { get; set; }
        public int RewardNum4 { get; set; }
        public string AtlasName { get; set; }
        public string SpriteName { get; set; }

        /// <summary>
        /// Copies every column including the icon atlas and sprite names; unlike
        /// MainQuestInfo.Parse it returns nothing, so it cannot be chained.
        /// </summary>
        public void Parse(tcgData.ChallengeQuestConfig src)
        {
            Type = src.Type;
            Comment = src.Comment;
            Condition = src.Condition;
            ConditionNum = src.ConditionNum;
            ID = src.ID;
            _Name = src.Name;
            Reward1 = src.Reward1;
            Reward2 = src.Reward2;
            Reward3 = src.Reward3;
            Reward4 = src.Reward4;
            RewardNum1 = src.RewardNum1;
            RewardNum2 = src.RewardNum2;
            RewardNum3 = src.RewardNum3;
            RewardNum4 = src.RewardNum4;
            AtlasName = src.IconAtlas;
            SpriteName = src.IconSprite;
        }

        public int ProgressNeedNum { get { return ConditionNum; } }
        /// <summary>
        /// The group properties throw NotSupportedException; rows of this kind are matched by ID
        /// only.
        /// </summary>
        public int GroudID { get { throw new System.NotSupportedException(); } }
        public int GroudNum { get { throw new System.NotSupportedException(); } }

        private List<IRewardList> _AllRewards = new List<IRewardList>();
        /// <summary>
        /// Same rule as MainQuestInfo.AllRewards: cleared and refilled on each read, zero IDs
        /// skipped, one shared list returned.
        /// </summary>
        public List<IRewardList> AllRewards
        {
            get
            {
                _AllRewards.Clear();
                if (Reward1 != 0)
                    _AllRewards.Add(new RewardList() { RewardID = Reward1, RewardNum = RewardNum1 });
                if (Reward2 != 0)
                    _AllRewards.Add(new RewardList() { RewardID = Reward2, RewardNum = RewardNum2 });
                if (Reward3 != 0)
                    _AllRewards.Add(new RewardList() { RewardID = Reward3, RewardNum = RewardNum3 });
                if (Reward4 != 0)
                    _AllRewards.Add(new RewardList() { RewardID = Reward4, RewardNum = RewardNum4 });
                return _AllRewards;
            }
        }
    }

    /// <summary>
    /// Challenge config row found by ID; both Comment and Name go through MultiLanguageMgr on each
    /// read.
    /// </summary>
    public class ChallengeQuestInfo : IQuest
    {
        private string comment;
        public string Comment { get { return MultiLanguageMgr.Instance.GetStr(comment); } }
        public int Condition { get; set; }
        public int ConditionNum { get; set; }
        public int ID { get; set; }
        public int Time { get; set; }
        private string _Name;
        public string Name { get { return MultiLanguageMgr.Instance.GetStr(_Name); } }

        public int Reward1 { get; set; }
        public int Reward2 { get; set; }
        public int Reward3 { get; set; }
        public int Reward4 { get; set; }
        public int Type { get; set; }

        public int RewardNum1 { get; set; }
        public int RewardNum2 { get; set; }
        public int RewardNum3 { get; set; }
        public int RewardNum4 { get; set; }

        public int ProgressNeedNum { get { return ConditionNum; } }

        public string AtlasName { get; set; }
        public string SpriteName { get; set; }

        /// <summary>
        /// Time is not copied here; QuestInstance writes it onto the row when parsing a daily
        /// entry.
        /// </summary>
        public void Parse(tcgData.ChallengeQuestConfig src)
        {
            Type = src.Type;
            comment = src.Comment;
            Condition = src.Condition;
            ConditionNum = src.ConditionNum;
            ID = src.ID;
            _Name = src.Name;
            Reward1 = src.Reward1;
            Reward2 = src.Reward2;
            Reward3 = src.Reward3;
            Reward4 = src.Reward4;
            RewardNum1 = src.RewardNum1;
            RewardNum2 = src.RewardNum2;
            RewardNum3 = src.RewardNum3;
            RewardNum4 = src.RewardNum4;
            AtlasName = src.IconAtlas;
            SpriteName = src.IconSprite;
        }

        /// <summary>
        /// Throws NotSupportedException; challenge instances are matched by ID instead.
        /// </summary>
        public int GroudID { get { throw new System.NotSupportedException(); } }

        public int GroudNum { get { throw new System.NotSupportedException(); } }

        private List<IRewardList> _AllRewards = new List<IRewardList>();
        /// <summary>
        /// Same rebuild-on-read rule as the other AllRewards properties.
        /// </summary>
        public List<IRewardList> AllRewards
        {
            get
            {
                _AllRewards.Clear();
                if (Reward1 != 0)
                    _AllRewards.Add(new RewardList() { RewardID = Reward1, RewardNum = RewardNum1 });
                if (Reward2 != 0)
                    _AllRewards.Add(new RewardList() { RewardID = Reward2, RewardNum = RewardNum2 });
                if (Reward3 != 0)
                    _AllRewards.Add(new RewardList() { RewardID = Reward3, RewardNum = RewardNum3 });
                if (Reward4 != 0)
                    _AllRewards.Add(new RewardList() { RewardID = Reward4, RewardNum = RewardNum4 });
                return _AllRewards;
            }
        }
    }

    /// <summary>
    /// The contract QuestInstance relies on: ProgressNeedNum for completion, GroudID and GroudNum
    /// for main-quest updates, ID for daily and challenge updates, and a writable Time so daily
    /// parsing can store the server's time on the row.
    /// </summary>
    public interface IQuest
    {
        int ProgressNeedNum { get; }
        int GroudID { get; }
        int GroudNum { get; }
        int ID { get;}
        int Time { get; set; }
        List<IRewardList> AllRewards { get; }
    }

    /// <summary>
    /// Server-side progress for one quest: Progress holds the matched config row as IQuest and
    /// QuestInfo casts it to T. An instance is created empty and must go through one of the Parse
    /// overloads, which set its QuestType, config row and progress, before Update or IsComplete
    /// give meaningful results.
    /// </summary>
    public class QuestInstance<T> where T : IQuest
    {
        public System.Action OnRefresh;
        /// <summary>
        /// Invoked with the current config row at most once per assignment: CloseQuest and a step
        /// change in the main-quest Update both call it and then set it to null.
        /// </summary>
        public System.Action<T> OnFinished;
        public int currentProgress { get; private set; }
        private IQuest Progress;
        /// <summary>
        /// Server finish flag; IsComplete reads it only for Challenge instances.
        /// </summary>
        private bool isFinished;

        /// <summary>
        /// A second call does nothing, since the callback is cleared after its first call.
        /// </summary>
        public void CloseQuest()
        {
            if (OnFinished != null)
            {
                OnFinished(QuestInfo);
                OnFinished = null;
            }
        }

        public enum QuestType
        {
            Main,
            Daily,
            Challenge
        }

        /// <summary>
        /// When no config row was found this logs an error but still returns the cast, which is
        /// null for the class types used in this file.
        /// </summary>
        public T QuestInfo
        {
            get
            {
                if (Progress == null)
                {
                    Debug.LogError("配置中没找到每日任务");
                }
                return (T)Progress;
            }
        }

        /// <summary>
        /// Set by Parse; decides which completion rule IsComplete applies.
        /// </summary>
        public QuestType eQuestType;

        /// <summary>
        /// No config row means never complete. Challenge instances use the server's finish flag;
        /// Main and Daily instances compare progress with ConditionNum. Example: progress 3 against
        /// a ConditionNum of 3 is complete, 2 is not. Daily instances take this count rule even
        /// though they hold challenge config rows.
        /// </summary>
        public bool IsComplete
        {
            get
            {
                if (Progress == null)
                    return false;
                if (eQuestType == QuestType.Challenge)
                {
                    return isFinished;
                }
                return currentProgress >= Progress.ProgressNeedNum;
            }
        }

        /// <summary>
        /// Finds the config row whose GroupId and GroupNumber both match; if none does, Progress
        /// stays null. Returns this so new QuestInstance&lt;T&gt;().Parse(...) can be added to a
        /// list directly.
        /// </summary>
        public QuestInstance<T> Parse(tcgNetwork.MainQuestInfo info)
        {
            eQuestType = QuestType.Main;
            Progress = global::QuestInfo.MainQuestConfigs.Find(quest => quest.GroupId == info.GroupId && quest.GroupNumber == info.GroupNumber);
            currentProgress = info.num;
            return this;
        }
        public QuestInstance<T> Parse(tcgNetwork.DailyQuestInfo info)
        {
            eQuestType = QuestType.Daily;
            // Daily entries look up the challenge config table, and Time is written onto the
            // shared config row, so every instance using that row sees it. A missing row leaves
            // Progress null and Time is not written.
            Progress = global::QuestInfo.ChallengeQuestConfigs.Find(quest => quest.ID == info.QuestId);
            if (Progress != null)
                Progress.Time = info.time;
            currentProgress = info.num;
            return this;
        }
        public QuestInstance<T> Parse(tcgNetwork.ChallengeQuestInfo info)
        {
            eQuestType = QuestType.Challenge;
            Progress = global::QuestInfo.ChallengeQuestConfigs.Find(quest => quest.ID == info.QuestId);
            currentProgress = info.num;
            // Only a finish value of 1 counts as finished; any other value clears the flag.
            isFinished = info.finish == 1;
            return this;
        }

        /// <summary>
        /// Only an entry for this instance's group changes it. Progress is set first; if the step
        /// number differs, OnFinished fires with the old row, since QuestInfo is read before
        /// Progress is replaced, and the instance then switches to the row for the new step.
        /// Example: an instance at (10, 1) given (10, 2, num 0) reports row (10, 1) to OnFinished,
        /// then holds row (10, 2) with progress 0.
        /// </summary>
        public void Update(tcgNetwork.MainQuestInfo update)
        {
            UAssert.Assert(Progress != null, "服务器配置和客户端配置不匹配");
            if (Progress.GroudID == update.GroupId)
            {
                currentProgress = update.num;
                if (Progress.GroudNum != update.GroupNumber)
                {
                    if (OnFinished != null)
                    {
                        OnFinished(QuestInfo);
                        OnFinished = null;
                    }
                    Progress = global::QuestInfo.MainQuestConfigs.Find(quest => quest.GroupId == update.GroupId && quest.GroupNumber == update.GroupNumber);
                }
            }
        }

        /// <summary>
        /// Entries for other quest IDs are ignored; unlike Parse, Time on the config row is left as
        /// it was.
        /// </summary>
        public void Update(tcgNetwork.DailyQuestInfo info)
        {
            UAssert.Assert(Progress != null, "服务器配置和客户端配置不匹配");
            if (Progress.ID == info.QuestId)
            {
                currentProgress = info.num;
            }
        }

        public void Update(tcgNetwork.ChallengeQuestInfo info)
        {
            UAssert.Assert(Progress != null, "服务器配置和客户端配置不匹配");
            if (Progress.ID == info.QuestId)
            {
                currentProgress = info.num;
                // Progress and the finish flag change together, and only when the quest ID
                // matches.
                isFinished = info.finish == 1;
            }
        }
    }
    /// <summary>
    /// Ordering key for red-point entries: CompareTo returns -1 when this value has the higher
    /// weight, so an ascending sort puts higher weights first.
    /// </summary>
    public struct RedPointWeight : System.IComparable<RedPointWeight>
    {
        public enum PointType
        {
            Normal = 8,
            WithNumber = 2,
            Neither = 0,
        }
        public enum HasQuest
        {
            Has = 7,
            NoQuest = 3
        }
        public enum QuestType
        {
            Main = 6,
            Daily = 3,
            Challenge = 1,
        }

        public RedPointWeight.PointType pointTypeWeight;
        public RedPointWeight.HasQuest hasQuestWeight;
        public RedPointWeight.QuestType questTypeWeight;

        public int CompareTo(RedPointWeight other)
        {
            // Fields are compared in priority order, pointType, then hasQuest, then questType, by
            // their enum values; a later field only matters on a tie. Example: Normal (8) sorts
            // ahead of WithNumber (2) whatever the other fields are; with those two tied, Main (6)
            // sorts ahead of Daily (3).
            if (this.pointTypeWeight > other.pointTypeWeight)
                return -1;
            else if (this.pointTypeWeight < other.pointTypeWeight)
                return 1;
            if (this.hasQuestWeight > other.hasQuestWeight)
                return -1;
            else if (this.hasQuestWeight < other.hasQuestWeight)
                return 1;
            if (this.questTypeWeight > other.questTypeWeight)
                return -1;
            else if (this.questTypeWeight < other.questTypeWeight)
                return 1;
            // Returns 0 only when all three weights are equal.
            return 0;
        }
    }
}

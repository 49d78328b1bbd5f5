/*
 * Tracks the client's view of timed activities. Server Activity messages are matched to a category
 * from the static class config, parsed into ActivityData by joining the static ActivityInfo row,
 * and stored per category in ActivityClassData. ActivityClasses owns every category: it routes
 * adds, removals and progress updates by sub-activity ID, answers lookups of running activities,
 * and works out the next time the lists change. Red points come from per-category lists of seen
 * sub-activity IDs; these are loaded from the user's common pair when ActivityClasses is built and
 * written back by UploadRedpointInfoToServer. Parse and UpdateLimitShopInfo write start and end
 * times onto the config rows they look up, so every holder of those rows sees the new times.
 */
using System;
using System.Collections.Generic;
using tcgData;
using Pathfinding.Serialization.JsonFx;
using tcgNetwork;
using TCG;
using System.Linq;
using UnityEngine;
using UniRx;

/// <summary>
/// Holds one lazily built ActivityClasses and pushes its red-point total to the red-point module.
/// </summary>
public class ActivityMgr
{
	/// <summary>
	/// Server kind of an activity (ActivityInfo.ActivityType); 3 is the exchange shop, as
	/// ActivityInfo.TypeOfAcitivity.LimitShopActivity.
	/// </summary>
	public enum ActivityType
	{
		ExchangeShopActivity = 3,       // 兑换商店
		TimeLimitCardbagActivity = 4,   // 限时卡包
	}

	//活动类
	public class ActivityClassData	
	{		
		/// <summary>
		/// The seen-ID list is copied, so ClearRedPointState grows this category's own list rather
		/// than the caller's.
		/// </summary>
		public ActivityClassData (ActivityClassInfo classInfo,List<int> redpointNum)
		{
            subActivityDatas = new List<ActivityData>();
			ClassInfo = classInfo;
			ClassType = classInfo.Type;
			this.redpointNum = new List<int>(redpointNum);
		}
		//活动类(功能)内一个活动的数据
		public ActivityClassInfo.ActivityClassType ClassType
		{
			get;
			set;
		}
		//一类活动下的所有子活动数据
		public List<ActivityData> SubActivityDatas
		{
            get
            {
                return subActivityDatas;
            }
		}
		//活动类配置
		public ActivityClassInfo ClassInfo
		{
			get;
            set;
		}
		//停止时间显示
		public string StopTimeDesc
		{
			get;
			set;
		}

		//获取当前活动大类下进行中子活动列表
		public List<ActivityData> ActiveSubActivitys
		{
			get
			{
                // Rebuilt on each read: a sub-activity counts as running only when the current
                // time lies strictly between its start and end and the player's level reaches
                // UnlockLv. A start time of 0 reads as DateTime.MinValue, so only the end and
                // level checks matter for it.
                return subActivityDatas.FindAll(data => data.EndDateTime > TimeMgr.CurrentDateTime && 
					data.StartDateTime < TimeMgr.CurrentDateTime && 
					Globals.Instance.m_userData.m_nLv >= data.Activity.UnlockLv);
			}
		}
		//获取当前活动大类下筹划中子活动列表
		public List<ActivityData> InactiveSubActivitys
		{
			get
			{
				// Only a future start is tested, with no level check, so NextRefreshTime also
				// wakes for activities the player cannot yet see.
				return subActivityDatas.FindAll(data => (data.StartDateTime > TimeMgr.CurrentDateTime));
			}
		}

        /// <summary>
        /// Matching is by Activity.ID: a repeated ID replaces the old entry in its list position
        /// instead of adding a second one.
        /// </summary>
        public void AddSubActivity(ActivityData data)
        {
            var tmp = subActivityDatas.Find(activity => activity.Activity.ID.Equals(data.Activity.ID));
            if (tmp == null)
            {
                subActivityDatas.Add(data);
            }
            else
            {
                subActivityDatas[subActivityDatas.IndexOf(tmp)] = data;
            }
        }
        //通过子活动ID从当前活动大类中移除子活动
        public void RemoveSubActivityByID(int ID)
        {
            var tmp = subActivityDatas.Find(activity => activity.Activity.ID.Equals(ID));
            if (tmp != null)
            {
                subActivityDatas.Remove(tmp);
            }
        }
        //通过子活动ID更新子活动
        public void UpdateSubActivityValue(int ID,int Value)
        {
            // An unknown ID is ignored.
            var tmp = subActivityDatas.Find(activity => (activity.Activity.ID.Equals(ID)));
            if (tmp != null)
            {
                // The incoming value is the current progress and is stored in Num.
                tmp.Num = Value;
                switch (tmp.Activity.ActivityType)
                {
                    case (int)ActivityInfo.TypeOfAcitivity.LimitShopActivity: //当前的累积活动，领取完成后直接删除
                        {
                            // A limit-shop entry is dropped once Num equals MaxNum.
                            if (tmp.Num == tmp.MaxNum)
                            {
                                // Example: with MaxNum 3, an update to 3 removes the entry, while
                                // an update to 2 only stores the progress.
                                subActivityDatas.Remove(tmp);
                            }
                        } 
                    break;            
                    default:
                    break;
                }
            }
        }
        public void SetRedPointState(int state)
        {
        }
        /// <summary>
        /// Returns the live list rather than a copy, so the serialized state in
        /// UploadRedpointInfoToServer includes every ID added by ClearRedPointState.
        /// </summary>
        public List<int> GetRedPointState()
        {
          return redpointNum;  
        }
        public void ClearRedPointState()
        {
            // Marks each running sub-activity as seen by adding its ID. A Recharge entry whose
            // reward can be claimed, or an ItemExchange entry that can be exchanged, is left
            // unmarked, so its red point stays until that condition ends.
            ActiveSubActivitys.ForEach(sub => 
                {
                    if (redpointNum.Contains(sub.Activity.ID))
                    {
                        return;
                    }
                    if(ClassType==ActivityClassInfo.ActivityClassType.Recharge &&
                        sub.HasReward2Get.Value)//累计充值且满足领取条件则不需要清除红点
                    {
                        return;   
                    }
                    if (ClassType == ActivityClassInfo.ActivityClassType.ItemExchange &&
                        sub.IsExchangeable)//兑换商店且满足兑换条件则不需要清除红点
                    {
                        return;
                    }
                    redpointNum.Add(sub.Activity.ID);
                });
        }
        /// <summary>
        /// Counts running sub-activities that are unseen or still actionable. Example: for a
        /// Recharge class with running IDs 1, 2 and 3, where 1 and 2 are seen and 2 has a reward to
        /// claim, the result is 2 (ID 2 for its reward, ID 3 as unseen).
        /// </summary>
        public int GetActivityClassRedPointNum()
        {
            //特殊的处理
            if (ClassType == ActivityClassInfo.ActivityClassType.Recharge ||
                ClassType == ActivityClassInfo.ActivityClassType.DealDamage ||
                ClassType == ActivityClassInfo.ActivityClassType.SummonMinion ||
                ClassType == ActivityClassInfo.ActivityClassType.VsBattle ||
                ClassType == ActivityClassInfo.ActivityClassType.DrawCardsCount)
            {
                // HasReward2Get is set by Parse only, so this reflects the progress at the last
                // parse.
                return ActiveSubActivitys.FindAll(sub => (sub.HasReward2Get.Value || !redpointNum.Contains(sub.Activity.ID))).Count;
            }
            else if(ClassType == ActivityClassInfo.ActivityClassType.ItemExchange)
            {
                return ActiveSubActivitys.FindAll(sub => (sub.IsExchangeable || !redpointNum.Contains(sub.Activity.ID))).Count;
            }
            return ActiveSubActivitys.FindAll(sub => (!redpointNum.Contains(sub.Activity.ID))).Count;
        }
        private List<ActivityData> subActivityDatas;
        /// <summary>
        /// IDs of sub-activities already seen in this category; these are the values stored under
        /// the class ID key in the NEW_ACTIVITY_ALERT pair.
        /// </summary>
        private List<int> redpointNum;
	}	//活动子类
	//子活动
	public class ActivityData
	{
		//当前，最大进度值
		public ActivityInfo Activity
		{
			get;
			set;
		}
		public int Num
		{
			get;
			set;
		}

        private int _MaxNum = 0;
		/// <summary>
		/// A non-zero value from the server wins, then the config Var, and -1 marks an activity
		/// with no progress to show. Example: server maxNum 0 with Var 10 gives 10; both 0 gives
		/// -1.
		/// </summary>
		public int MaxNum
		{
            get { 
                if (_MaxNum != 0) { return _MaxNum; }
                else if (Activity.Var != 0) { return Activity.Var; }
                else { return -1; }
            }
            set
            {
                _MaxNum = value;
            }
		}

        /// <summary>
        /// Example: Num 3 and MaxNum 10 give "3/10"; with no progress (-1) the string is empty.
        /// </summary>
        public string ProgressStr {
            get{
                if (MaxNum == -1) { return string.Empty; }
                return string.Format("{0}/{1}", Num, MaxNum);
            }
        }

        public bool DisplayProgressf {
            get {  
                    return MaxNum != -1; 
            }
        }

        /// <summary>
        /// Example: 3 of 10 gives 0.3. Num 0 returns 0 without dividing.
        /// </summary>
        public float Progressf
        {
            get { 
                if(Num == 0)
                    return 0f;
                return Num / (float)MaxNum; 
            }
        }

        public bool HasReward
        {
            get{
                // Only the first two reward slots are tested.
                return Activity.Reward1 != 0 || Activity.Reward2 != 0;
            }
        }
        /// <summary>
        /// Exposed read-only so observers can only subscribe; Parse casts it back to the writable
        /// ReactiveProperty to set it.
        /// </summary>
        public UniRx.IReadOnlyReactiveProperty<bool> HasReward2Get = new UniRx.ReactiveProperty<bool>();


		/// <summary>
		/// Keyed by reward item ID, so slots sharing an ID collapse: the later slot's count
		/// overwrites the earlier one. For example, all unused slots with ID 0 leave one key 0
		/// holding RewardNum5.
		/// </summary>
		public Dictionary<int, int> AllRewards {
			get{
                var ret = new Dictionary<int,int>();
                ret[Activity.Reward1] = Activity.RewardNum1;
                ret[Activity.Reward2] = Activity.Reward2Num2;
                ret[Activity.Reward3] = Activity.RewardNum3;
                ret[Activity.Reward4] = Activity.RewardNum4;
                ret[Activity.Reward5] = Activity.RewardNum5;
                return ret;
			}
		}

		//所需开始，结束时间
		public System.DateTime StartDateTime
		{
			// A stored start of 0 means "no start", returned as DateTime.MinValue so the activity
			// counts as already started.
			get{
				var timeStamp = Activity.StartTime.ToString();
				if(timeStamp.Equals("0"))
					return DateTime.MinValue;
				return TimeMgr.TimeStamp2ServerDateTime(Activity.StartTime);
			}
		}
		
		public System.DateTime EndDateTime
		{
			// A stored end of 0 means "no end", returned as DateTime.MaxValue so the activity
			// never expires.
			get{
				var timeStamp = Activity.EndTime.ToString();
				if(timeStamp.Equals("0"))
					return DateTime.MaxValue;
				return TimeMgr.TimeStamp2ServerDateTime(Activity.EndTime);
			}
		}

		public string EndDate
		{
			get{
				if (Activity.EndTime == 0) {
					return string.Empty;
				}
                return EndDateTime.ToString("截止时间：yyyy年MM月dd日");
			}
		}
		
		public string EndTime
		{
			get{
				// For an activity with no end this formats DateTime.MaxValue, giving "23:59".
				return EndDateTime.ToString ("HH:mm");
			}
		}
        //解析发来的数据
		public void Parse(Activity activity)
		{
		    this.Num = activity.num;
			this.MaxNum = activity.maxNum;
		    Activity = StaticData.ms_activityConfig.Find(info => info.ID == activity.activityId);
		    ((UniRx.IReactiveProperty<bool>)HasReward2Get).Value = Num > 0 && MaxNum > 0 && !(Num < MaxNum);
            // These writes land on the shared row from StaticData.ms_activityConfig, so
            // PostActivities and every other ActivityData built on the same row see the server
            // times.
            Activity.StartTime = activity.startTime;
            Activity.EndTime = activity.endTime;
            //兑换商店信息
            limitShopItemInfo = StaticData.ms_limitShopItemConfig.Find(_limitShopItemInfo => _limitShopItemInfo.ActivityID == activity.activityId);
            // Starts at the full BuyCount. UpdateLimitShopInfo later replaces it with the count
            // left after purchases. Without a matching shop row it is 0, so the entry is never
            // exchangeable.
            LimitShopBuyCountLeft = limitShopItemInfo == null ? 0 : limitShopItemInfo.BuyCount;
		}

        /// <summary>
        /// 兑换商店活动
        /// </summary>
        LimitShopItemInfo limitShopItemInfo;
        public int LimitShopBuyCountLeft { get; set; }
        public bool IsExchangeable
        {
            get
            {
                // The && only reads limitShopItemInfo when purchases remain, and Parse only gives
                // a positive count when it found a row. Example: UseItemNum 50 with a holding of
                // 50 passes, while 49 fails.
                return (LimitShopBuyCountLeft > 0) && !(getCurrency(limitShopItemInfo.UseItemID) < limitShopItemInfo.UseItemNum);
            }
        }
        private int getCurrency(int id) 
        {
            // IDs 1 and 2 name the two user currencies, read by array index: 1 gives m_nRmb and 2
            // gives m_nGold. Any other ID, 0 and negatives included, is looked up as an item
            // count.
            if (id > 0 && id <= 2)
            {
                int[] currencies = new int[]{ 0, Globals.Instance.m_userData.m_nRmb, Globals.Instance.m_userData.m_nGold };
                return currencies[id];
            }
            else
            {
                return Globals.Instance.m_Items.getItemNum(id);
            }
        }
	}//活动数据
    /// <summary>
    /// A flat view over the ActivityData held in Activities, merged with entries built straight
    /// from the config.
    /// </summary>
    public class ActivitiesData
	{
		public List<ActivityData> Activities = new List<ActivityData>();

		public List<ActivityData> PostActivities
		{
			// Builds a new ActivityData for each config row whose end is still ahead, including
			// rows not yet started. These carry Num 0 and take MaxNum from Var, since Parse is not
			// called on them.
			get{
				List<ActivityData> allActivities = new List<ActivityData>();
				StaticData.ms_activityConfig.ForEach (info => { 
						var tmp = new ActivityData{Activity = info};
						if (tmp.EndDateTime > TimeMgr.CurrentDateTime) //必须是当前未结束的
						allActivities.Add (tmp);});
				return allActivities;
			}
		}
        //进行中的活动
		public List<ActivityData> ActiveActivities{
			get{
				// Server-supplied entries that have a config row and are inside their time window.
				List<ActivityData> res = Activities.FindAll(data=>(
				data.Activity != null && 
				data.StartDateTime < TimeMgr.CurrentDateTime && 
				data.EndDateTime > TimeMgr.CurrentDateTime));
				// Config entries in their window are added only when no server entry has the same
				// ID, so server progress takes priority.
				var postActivities = PostActivities.FindAll(data=>{
				return (res != null && 
						data.Activity != null && 
						!res.Exists(activityData=>activityData.Activity.ID == data.Activity.ID) && 
						data.StartDateTime < TimeMgr.CurrentDateTime && 
						data.EndDateTime > TimeMgr.CurrentDateTime);});
				if( res != null ){
					res.AddRange(postActivities);
					// Entries with Num -1 are dropped from the merged list.
					res = res.FindAll(data=>data.Num != -1);
				}
				// Sorted by ascending activity ID.
				res.Sort((a1, a2)=>{
					if(a1.Activity.ID<a2.Activity.ID)
						return -1;
					return 1;
				});
				return res;
			}
		}
		//判断下次需要刷新的时间（活动即将结束和即将开始的时间差最小值）
		public DateTime NextRefreshTime
		{
			get{
				DateTime firstUpdateTime = DateTime.MaxValue;
				// Takes the earliest future end among running entries and the earliest future
				// start among config entries. Example: one entry ends in 2 hours and another
				// starts in 1 hour, so the result is 1 hour from now.
				ActiveActivities.ForEach (data => { 
					firstUpdateTime = (data.EndDateTime > TimeMgr.CurrentDateTime && data.EndDateTime < firstUpdateTime)?data.EndDateTime:firstUpdateTime;});
				PostActivities.ForEach (data => { 
					firstUpdateTime = (data.StartDateTime > TimeMgr.CurrentDateTime && data.StartDateTime < firstUpdateTime)?data.StartDateTime:firstUpdateTime;});
                System.TimeSpan t = DateTime.MaxValue - firstUpdateTime;
				// The total span to MaxValue is tested, so only a real date is returned.
				return t.TotalSeconds > 5 ? firstUpdateTime : DateTime.MaxValue ;
			}
		}
	}//活动类数据
    /// <summary>
    /// Owns every activity category, keyed by class ID, plus a map from category type to the class
    /// IDs of that type in config order.
    /// </summary>
    public class ActivityClasses
    {
        /// <summary>
        /// 总数据
        /// </summary>
        private Dictionary<int, ActivityClassData> activityClasses;
        private Dictionary<ActivityClassInfo.ActivityClassType, List<int>> activityTypeIDMap;
        /// <summary>
        /// 构造函数
        /// </summary>
        public ActivityClasses()
        {
            activityClasses = new Dictionary<int, ActivityClassData>();
            activityTypeIDMap = new Dictionary<ActivityClassInfo.ActivityClassType, List<int>>();
            InitData();
        }
        public Dictionary<int, ActivityClassData> CurrActivityClasses
        {
            get
            {
                return activityClasses;
            }
        }
        /// <summary>
        /// Reads the stored JSON object, which maps class ID strings to seen-ID lists; the keys are
        /// strings because they are JSON object keys. An empty value, or one that fails to parse,
        /// starts every class with no seen IDs. Each class in the static config then gets its list,
        /// creating an empty one if the stored data has none.
        /// </summary>
        private void InitData()
        {
            Dictionary<string, List<int>> key2RedPoint = null;
            string temp = Globals.Instance.m_userData.GetCommonPair(UserData.COMMON_PAIR_KEY.NEW_ACTIVITY_ALERT);
            if (string.IsNullOrEmpty(temp))
            {
                key2RedPoint = new Dictionary<string, List<int>>();
            }
            else
            {
                try
                {
                    key2RedPoint = JsonReader.Deserialize<Dictionary<string, List<int>>>(temp);
                }
                catch (Exception e)
                {
                    LogMgr.Log(e.Message, LogType.Log);
                    key2RedPoint = new Dictionary<string, List<int>>();
                }
            }
				
			foreach (ActivityClassInfo activityClassInfo in StaticData.ms_activityClassConfig)
			{
                if (!key2RedPoint.ContainsKey(activityClassInfo.ID.ToString()))
                {
                    key2RedPoint[activityClassInfo.ID.ToString()] = new List<int>();
                }
                var classData = new ActivityClassData(activityClassInfo,key2RedPoint[activityClassInfo.ID.ToString()]);
                activityClasses[activityClassInfo.ID] = classData;
                if (!activityTypeIDMap.ContainsKey(activityClassInfo.Type))
                {
                    activityTypeIDMap[activityClassInfo.Type] = new List<int>();
                }
                if (!activityTypeIDMap[activityClassInfo.Type].Contains(activityClassInfo.ID))
                {
                    activityTypeIDMap[activityClassInfo.Type].Add(activityClassInfo.ID);
                }
			}
        }

        /// <summary>
        /// Re-reads the stored seen lists, so seen state not yet uploaded is lost.
        /// activityTypeIDMap is kept, and the Contains check in InitData stops its IDs from being
        /// added twice.
        /// </summary>
        public void ClearData()
        {
            activityClasses.Clear();
            InitData();
        }
        /// <summary>
        /// 添加活动
        /// </summary>
        /// <param name="rawActivity">活动内容</param>
        public void AddRawActivity(Activity rawActivity)
        {
             ActivityClassData activityClass = null;
            //在活动大类下,存在该子活动
             foreach (var pair in activityClasses)
             {
                 // The first category whose SubTypes lists the activity ID receives it. An
                 // activity listed under no category is dropped without being parsed.
                 if (pair.Value.ClassInfo.SubTypes.Contains(rawActivity.activityId))
                 {
                     activityClass = pair.Value;
                     break;
                 }
             }
             if (activityClass != null)
             {
                 var data = new ActivityData();
                 data.Parse(rawActivity);
                 activityClass.AddSubActivity(data);
             }
        }

        /// <summary>
        /// 删除活动
        /// </summary>
        /// <param name="ID">活动ID</param>
        public void RemoveActivityByID(int ID)
        {
            ActivityClassData activityClass = null;
            //在活动大类下,存在该子活动
            foreach (var pair in activityClasses)
            {
                // Uses the same first-category lookup as AddRawActivity. An ID no category claims
                // is ignored.
                if (pair.Value.ClassInfo.SubTypes.Contains(ID))
                {
                    activityClass = pair.Value;
                    break;
                }
            }
            if (activityClass != null)
            {
                activityClass.RemoveSubActivityByID(ID);
            }
        }

        /// <summary>
        /// 通过活动ID更活动
        /// </summary>
        /// <param name="ID"></param>
        /// <param name="Value"></param>
        public void UpdateActivityValueByID(int ID,int Value)
        {
            ActivityClassData activityClass = null;
            //在活动大类下,存在该子活动
            foreach (var pair in activityClasses)
            {
                // Uses the same first-category lookup. The category then applies the value and may
                // remove a completed limit-shop entry.
                if (pair.Value.ClassInfo.SubTypes.Contains(ID))
                {
                    activityClass = pair.Value;
                    break;
                }
            }
            if (activityClass != null)
            {
                activityClass.UpdateSubActivityValue(ID,Value);
            }
        }

        /// <summary>
        /// Same rule as ActivitiesData.NextRefreshTime, but over category lists. Ends come from
        /// level-filtered running entries, while starts come from every future entry.
        /// </summary>
        public DateTime NextRefreshTime
        {
            get
            {
                var firstUpdateTime = DateTime.MaxValue;
                foreach (KeyValuePair<int, ActivityClassData> activityClass in activityClasses)
                {
                    foreach (var ActiveSubActivity in activityClass.Value.ActiveSubActivitys)
                    {   
                        firstUpdateTime = (ActiveSubActivity.EndDateTime > TimeMgr.CurrentDateTime && 
                            ActiveSubActivity.EndDateTime < firstUpdateTime) ? ActiveSubActivity.EndDateTime : firstUpdateTime;
                    }
                    foreach (var InactiveSubActivity in activityClass.Value.InactiveSubActivitys)
                    {
                        firstUpdateTime = (InactiveSubActivity.StartDateTime > TimeMgr.CurrentDateTime && 
                             InactiveSubActivity.StartDateTime < firstUpdateTime) ? InactiveSubActivity.StartDateTime : firstUpdateTime;
                    }
                }
                TimeSpan t = DateTime.MaxValue - firstUpdateTime;
                // Uses the same total-span check as ActivitiesData.NextRefreshTime.
                return t.TotalSeconds > 5 ? firstUpdateTime : DateTime.MaxValue;
            }
        }
        /// <summary>
        /// 获取正在进行的活动
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public ActivityData GetActiveActivityByServerType(int type)
        {
            // Returns the first running sub-activity whose server ActivityType matches, in
            // dictionary enumeration order, or null if none matches.
            foreach (var activityClass in activityClasses)
            {
                foreach (var subActivity in activityClass.Value.ActiveSubActivitys)
                {
                    if (subActivity.Activity.ActivityType == type)
                    {
                        return subActivity;
                    }
                }
            }
            return null;
        }
        public ActivityData GetActiveActivbityByClientType(ActivityClassInfo.ActivityClassType type,Predicate<ActivityData> OtherCondition = null)
        {
            if (activityTypeIDMap.ContainsKey(type))
            {
                // Class IDs are tried in config order. With a condition, the first running entry
                // that satisfies it is returned. Without one, the first running entry of the first
                // class that has any is returned.
                foreach (var typeID in activityTypeIDMap[type])
                {
                    if (activityClasses.ContainsKey(typeID))
                    {
                        if (OtherCondition != null)
                        {
                            var tmp = activityClasses[typeID].ActiveSubActivitys.Find(activity => OtherCondition(activity));
                            if (tmp != null)
                            {
                                return tmp;
                            }
                        }
                        else
                        {
                            if (activityClasses[typeID].ActiveSubActivitys.Count > 0)
                            {
                                return activityClasses[typeID].ActiveSubActivitys[0];                            
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// 通过ID获取正在进行的活动
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public ActivityData GetActiveActivityByID(int ID)
        {
            // Only running entries are searched, so an ID that has not started, has ended or is
            // above the player's level returns null.
            foreach (var activityClass in activityClasses)
            {
                foreach (var subActivity in activityClass.Value.ActiveSubActivitys)
                {
                    if (subActivity.Activity.ID == ID)
                    {
                        return subActivity;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// 通过ActivityClassData类型获取数据
        /// </summary>
        /// <param name="classType"></param>
        /// <returns></returns>
        public ActivityClassData GetActivityClassByClassType(ActivityClassInfo.ActivityClassType classType)
        {
            // Returns the first category of this type in enumeration order, or null if there is
            // none.
            foreach (var activityClass in activityClasses)
            {
                if (activityClass.Value.ClassType == classType)
                {
                    return activityClass.Value;
                }
            }
            return null;
        }
	    /// <summary>
	    /// 普通活动
	    /// </summary>
	    /// <returns></returns>
	    public bool HasActiveActivity()
	    {
            foreach (var activityClass in activityClasses)
            {
                if (activityClass.Value.ActiveSubActivitys.Count > 0)
                {
                    return true;
                }
            }
            return false;
		}
        public void SetRedPointState(ActivityClassInfo.ActivityClassType classType, int state)
        {
            var tmp = GetActivityClassByClassType(classType);
            tmp.SetRedPointState(state);
        }
        /// <summary>
        /// 获取总的红点数量
        /// </summary>
        /// <returns></returns>
        public int GetAllRedpointSum()
        {
            // Sum of the per-category counts from GetActivityClassRedPointNum.
            int sum = 0;
            foreach (var activityClass in activityClasses)
            {
                sum += activityClass.Value.GetActivityClassRedPointNum();
            }
            return sum;
        }

        /// <summary>
        /// Writes the same class-ID-string to seen-list JSON that InitData reads, so the seen state
        /// carries across sessions.
        /// </summary>
        public void UploadRedpointInfoToServer()
        {
            Dictionary<string, List<int>> key2RedPoint = new Dictionary<string, List<int>>();
            foreach (var activityClass in activityClasses)
            {
                key2RedPoint[activityClass.Value.ClassInfo.ID.ToString()] = activityClass.Value.GetRedPointState();
            }
            Globals.Instance.m_userData.SetCommonPair(UserData.COMMON_PAIR_KEY.NEW_ACTIVITY_ALERT, JsonWriter.Serialize(key2RedPoint), true);        
        }
        public void UpdateLimitShopInfo(tcgNetwork.S2C_LimitShopInfo info)
        {
            //根据类型获取活动
            ActivityClassData activityClass = GetActivityClassByClassType(ActivityClassInfo.ActivityClassType.ItemExchange);
            // Each buy record goes from shopIndex to the static shop row, then to its ActivityID,
            // then to the running activity. Records whose activity is not running are skipped.
            foreach (var _info in info.buyCountInfo)
            {
                //根据兑换商店ID在静态表中查找ActivityID
                LimitShopItemInfo limitShopItemInfo = StaticData.ms_limitShopItemConfig.Find(_limitShopItemInfo => _limitShopItemInfo.ID == _info.shopIndex);
                //根据活动ID查找活动完成商店兑换
                ActivityData data = GetActiveActivityByID(limitShopItemInfo.ActivityID);
                if (data != null)
                {
                    // Like Parse, this overwrites the times on the shared config row.
                    data.Activity.StartTime = _info.startTime;
                    data.Activity.EndTime = _info.endTime;
                    // Example: BuyCount 5 with 2 already bought leaves 3.
                    data.LimitShopBuyCountLeft = limitShopItemInfo.BuyCount - _info.buyCount;                       
                }
            }
               
        }
        /// <summary>
        /// 返回大图
        /// </summary>
        /// <param name="isLarge">是否是大图</param>
        public string GetBannerName(bool isLarge = true)
        {
            // Picks the banner of the category with the lowest BannerPriority among those with
            // running entries. The strict comparison keeps the first one on ties, and priorities
            // of 100 or more are never chosen. With no match only "_L" or "_S" is returned.
            string result = string.Empty;
            int minPriority = 100;
            foreach (var classData in activityClasses)
            {
                if (classData.Value.ActiveSubActivitys.Count > 0 && minPriority > classData.Value.ClassInfo.BannerPriority)
                {
                    minPriority = classData.Value.ClassInfo.BannerPriority;
                    result = classData.Value.ClassInfo.BannerName;
                }
            }
            result = isLarge ? (result + "_L") : (result + "_S");
            return result;        
        }
    }
    /// <summary>
    /// type为服务器活动类型／ClientType为客户端活动类型
    /// </summary>
    private ActivityClasses _activityClasses;
    /// <summary>
    /// Built on first access, and that first access reads the static class config and the stored
    /// seen lists.
    /// </summary>
    public ActivityClasses mActivityClasses
    {
        get { 
            if (_activityClasses == null) 
            { 
                _activityClasses = new ActivityClasses(); 
            } 
            return _activityClasses; 
        }
    }
    public void RefreshRedPointInPVPMenu()
    { 
        int sum = mActivityClasses.GetAllRedpointSum();
        // The total goes in as both numeric values of the red-point entry.
        RedPointData redPointData = new RedPointData(RedPointData.Type.Activity_ReceiveProfit, sum, sum);
        DataRepository.GlobalRepo.FetchDataModule<RedPointModule>().UpdateRedPointData(redPointData);
    }
    public bool isAppJustOpen=true;
}

/*
 * Turns favor-related config rows into runtime objects for actions, heroes, stories, talk lines
 * and battles, and adds a small two-key index type. Each class copies a tcgData config row in its
 * Parse method. FavorHero.Parse also joins against two lists held by StaticData: the HeroInfo list
 * by hero ID, and the FavorBattle list by hero ID and level. Those lists must already be loaded
 * when FavorHero rows are parsed. Display text is stored as a language key and resolved through
 * MultiLanguageMgr each time the property is read, not at parse time.
 */
using System.Collections.Generic;
using tcgData;

#region 厌恶增加类型，这里定义表新增字段信息
public class FavorInfo
{
    public class FavorAction
    {
        public int Alignment { get; set; }
        public int Cost { get; set; }
        public int CostVitality { get; set; }
        public int Favor { get; set; }
        public int FavorLevelRequire { get; set; }
        public int ID { get; set; }
        private string _Name;
        /// <summary>
        /// Looks up the stored key on every read, so the returned text is never cached on this
        /// object.
        /// </summary>
        public string Name { get { return MultiLanguageMgr.Instance.GetStr(_Name); } }
        public int nIcon { get; private set; }
        public int RewardId { get; set; }
        public int RewardNum { get; set; }


        /// <summary>
        /// A RewardId of 0 is how a row says it has no reward.
        /// </summary>
        public bool HasReward { get { return RewardId != 0; } }

        /// <summary>
        /// Builds a new single-entry dictionary on each read, even when RewardId is 0, so callers
        /// check HasReward first if a 0 entry matters.
        /// </summary>
        public Dictionary<int, int> AllRewards
        {
            get
            {
                Dictionary<int, int> result = new Dictionary<int, int>();
                result.Add(RewardId, RewardNum);
                return result;
            }
        }

        /// <summary>
        /// The config's FavorLevel becomes FavorLevelRequire. Icon lands in nIcon, whose private
        /// setter leaves Parse as its only writer.
        /// </summary>
        public void Parse(tcgData.FavorActionConfig info)
        {

            Alignment = info.Alignment;
            Cost = info.Cost;
            CostVitality = info.CostVitality;

            Favor = info.Favor;
            FavorLevelRequire = info.FavorLevel;
            ID = info.ID;

            RewardId = info.RewardId;
            RewardNum = info.RewardNum;
            _Name = info.Name;
            nIcon = info.Icon;
        }
    }

    /// <summary>
    /// Exp and Lv are virtual, and the battle lookup in Parse keys on Lv.
    /// </summary>
    public class FavorHero
    {
        public int ID { get; set; }
        public virtual int Exp { get; set; }
        public virtual int Lv { get; set; }

        public int RewardId1 { get; private set; }
        public int RewardId2 { get; private set; }
        public int RewardId3 { get; private set; }
        public int RewardNum1 { get; private set; }
        public int RewardNum2 { get; private set; }
        public int RewardNum3 { get; private set; }

        public int StoryId { get; private set; }

        public int UnlockEvent { get; private set; }

        public HeroInfo HeroCard { get; private set; }

        public string DateTitle { get; set; }
        public string BindTitle { get; set; }
        public int TrainStage { get; set; }

        public int BattleIndex { get; set; }

        public int FavorTalkId;

        public int EmotionId { get; set; }


        public struct Reward
        {
            public int RewardID;
            public int RewardNum;
            /// <summary>
            /// Builds the RewardItemData from RewardID alone; RewardNum is not passed to it.
            /// </summary>
            public static implicit operator RewardItemData(Reward reward)
            {
                RewardItemData data = new RewardItemData(reward.RewardID);
                return data;
            }
        }

        /// <summary>
        /// Always returns exactly three entries in slot order, including slots whose ID is 0.
        /// </summary>
        public List<Reward> AllReward
        {
            get
            {
                List<Reward> result = new List<Reward>();
                result.Add(new Reward { RewardID = RewardId1, RewardNum = RewardNum1 });
                result.Add(new Reward { RewardID = RewardId2, RewardNum = RewardNum2 });
                result.Add(new Reward { RewardID = RewardId3, RewardNum = RewardNum3 });

                return result;
            }
        }

        /// <summary>
        /// Keyed by reward ID, so equal IDs collapse and the later slot wins. For example, IDs
        /// 5,5,0 with counts 1,2,3 give {5:2, 0:3}.
        /// </summary>
        public Dictionary<int, int> AllRewardDic
        {
            get
            {
                Dictionary<int, int> result = new Dictionary<int, int>();
                result[RewardId1] = RewardNum1;
                result[RewardId2] = RewardNum2;
                result[RewardId3] = RewardNum3;
                return result;
            }
        }

        /// <summary>
        /// Resets progress and reward fields and re-resolves HeroCard from the current ID. ID,
        /// titles, BattleIndex, FavorTalkId, EmotionId and TrainStage are left as they are.
        /// </summary>
        public void Zero()
        {
            this.Exp = 0;
            this.Lv = 0;
            this.RewardId1 = 0;
            this.RewardId2 = 0;
            this.RewardId3 = 0;
            this.RewardNum1 = 0;
            this.RewardNum2 = 0;
            this.RewardNum3 = 0;
            this.StoryId = 0;
            this.UnlockEvent = 0;

            this.HeroCard = StaticData.GetDataList<HeroInfo>(StaticData.DataType.DT_HeroInfo).Find(cardIt => { return cardIt.nID == this.ID; });
        }

        public void Parse(tcgData.FavorHeroConfig info)
        {
            Exp = info.Exp;
            ID = info.ID;
            Lv = info.Lv;
            RewardId1 = info.RewardId1;
            RewardId2 = info.RewardId2;
            RewardId3 = info.RewardId3;
            RewardNum1 = info.RewardNum1;
            RewardNum2 = info.RewardNum2;
            RewardNum3 = info.RewardNum3;
            int id = 0;
            // TryParse leaves id at 0 when FavorTalk is empty or not a number, so FavorTalkId
            // becomes 0 in those cases.
            int.TryParse(info.FavorTalk, out id);
            FavorTalkId = id;
            EmotionId = info.EmotionId;

            TrainStage = info.TrainStage;

            // HeroCard is null when no loaded HeroInfo has an nID equal to this ID.
            HeroCard = StaticData.GetDataList<HeroInfo>(StaticData.DataType.DT_HeroInfo).Find(cardIt => { return cardIt.nID == this.ID; });

            List<FavorInfo.FavorBattle> dCfg = StaticData.GetDataList<FavorInfo.FavorBattle>(StaticData.DataType.DT_FavorBattleConfig);
            // Matches on both hero ID and Lv, so Lv has to be assigned above before this lookup
            // runs.
            FavorInfo.FavorBattle datum = dCfg.Find(battle => { return battle.ID == ID && battle.Lv == Lv; });

            if (datum != null)
            {
                this.BattleIndex = datum.Num;
                this.StoryId = datum.StoryId;
                this.UnlockEvent = datum.StageId;
                this.DateTitle = datum.DateTitle;
                this.BindTitle = datum.BindTitle;
            }
            else
            {
                // With no matching battle row, BattleIndex becomes int.MaxValue, larger than any
                // real index. DateTitle and BindTitle keep whatever values they held before.
                this.BattleIndex = int.MaxValue;
                this.StoryId = 0;
                this.UnlockEvent = 0;
            }
        }
    }

    /// <summary>
    /// Two-level map from an outer key to an inner key to a value.
    /// </summary>
    public class DupKeyIndex<K, T>
    {
        Dictionary<K, Dictionary<K, T>> Indexed = new Dictionary<K, Dictionary<K, T>>();

        public bool isIndexed { get; private set; }

        public void Add(K k1, K k2, T v1)
        {
            if (!Indexed.ContainsKey(k1))
            {
                Indexed[k1] = new Dictionary<K, T>();
            }
            // Adding the same (k1, k2) pair again replaces the value. isIndexed turns true on the
            // first Add and nothing here sets it back.
            Indexed[k1][k2] = v1;
            isIndexed = true;
        }

        /// <summary>
        /// Returns null for an unknown outer key instead of throwing, so callers test for null or
        /// call HasKey.
        /// </summary>
        public Dictionary<K, T> this[K index]
        {
            get
            {
                if (Indexed.ContainsKey(index))
                {
                    return Indexed[index];
                }
                return null;
            }
        }

        public bool HasKey(K k1)
        {
            return Indexed.ContainsKey(k1);
        }
    }

    public class FavorStory
    {
        public int FavorLevel { get; set; }
        public int HeroId { get; set; }
        public int ID { get; set; }
        public int StoryId { get; set; }
        public int NormalStoryId { get; set; }
        public float Weight { get; set; }
        public string DateTitle { get; set; }
        public string BindTitle { get; set; }
        public string NormalTitle { get; set; }

        public void Parse(tcgData.FavorStoryConfig info)
        {
            FavorLevel = info.FavorLevel;
            HeroId = info.HeroId;
            ID = info.ID;
            StoryId = info.StoryId;
            DateTitle = info.DateTitle;
            BindTitle = info.BindTitle;
            NormalTitle = info.NormalTitle;
            int id = 0;
            // NormalStoryId changes only when the text parses as an integer; otherwise it keeps
            // its earlier value, which is 0 on a new object.
            if (int.TryParse(info.NormalStoryId, out id))
            {
                this.NormalStoryId = id;
            }
            // Weight does not come from the config and is reset to 0 on every Parse.
            Weight = 0;
        }
    }

    public class FavorTalk
    {
        public string TalkGroup { get; private set; }
        private string _TalkTXT;
        /// <summary>
        /// Localized on each read from the stored key.
        /// </summary>
        public string TalkTXT { get { return MultiLanguageMgr.Instance.GetStr(_TalkTXT); } }
        public string Sound { get; private set; }
        public string FaceIcon { get; private set; }
        public int Usage { get; private set; }

        public int Part { get; private set; }

        public void Parse(tcgData.FavorTalkConfig info)
        {
            TalkGroup = info.TalkGroup;
            _TalkTXT = info.TalkTXT;
            Sound = info.Sound;
            FaceIcon = info.FaceIcon;
            Usage = info.Usage;
            Part = info.Part;
        }
    }

    /// <summary>
    /// FavorHero.Parse reads these rows. Num becomes BattleIndex, StageId becomes UnlockEvent, and
    /// StoryId is copied across.
    /// </summary>
    public class FavorBattle
    {
        public int ID;
        public int StoryId;
        public int StageId;
        public int Lv;
        public int Num;
        private string _DateTitle;

        /// <summary>
        /// Only DateTitle is localized; BindTitle is handed on exactly as stored.
        /// </summary>
        public string DateTitle
        {
            get { return MultiLanguageMgr.Instance.GetStr(_DateTitle); }
        }
        public string BindTitle;

        public void Parse(tcgData.FavorBattleConfig info)
        {
            ID = info.ID;
            StoryId = info.StoryId;
            StageId = info.StageId;
            Lv = info.Lv;
            Num = info.Num;
            _DateTitle = info.DateTitle;
            BindTitle = info.BindTitle;
        }
    }



}
#endregion

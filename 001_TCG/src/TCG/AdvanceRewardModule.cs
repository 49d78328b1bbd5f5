/*
 * Data containers for the sign-in and level reward screens. MonthSignExtra holds a month's extra
 * reward item, resolved through ms_itemInfoDic. AdvanceRewardModule holds the selected tab,
 * current month and sign counters, which AdvanceRewardMgr fills from server replies. Its derived
 * properties read the current month's day map from the global AdvanceRewardMgr and the level
 * rewards from StaticData, so both must be ready before use.
 */
using System;
using System.Collections.Generic;
using TCG;
using tcgData;
using UnityEngine;

namespace TCG
{
    public class MonthSignExtra : DataContainer
    {
        public NumDataHandler<int> Month;
        public NumDataHandler<int> ExtraItemId;
        public NumDataHandler<int> ExtraNum;

        public bool HasExtraReward
        {
            get { return true;
                }
                
        }

        /// <summary>
        /// Null when the extra item ID has no ItemInfo entry.
        /// </summary>
        public ItemInfo RewardItem
        {
            get
            {
                ItemInfo info = null;
                if (StaticData.ms_itemInfoDic.ContainsKey(ExtraItemId.Value))
                {
                    info = StaticData.ms_itemInfoDic[ExtraItemId.Value];
                }
                return  info;
            }
        }

        public void Parse(MonthSignInExtraConfig config)
        {
            Month.Value = config.month;
            ExtraItemId.Value = config.extraItemID;
            ExtraNum.Value = config.extraNum;
        }
    }

    public class AdvanceRewardModule : DataContainer
    {
        public enum Tab
        {
            MonthReward = 0,     
            LevelReward = 1,
            ExchangeReward = 2,
        }

        public NumDataHandler<int> CurrentTab;
        public NumDataHandler<int> CurrentMonth;
        public NumDataHandler<int> SignedDayCount;
        public NumDataHandler<bool> HasSignedToday;
        public NumDataHandler<int>  AddSignCount;
        public NumDataHandler<bool> CanAddSign;

        public AdvanceRewardModule()
        {
            // Month 1 is the start value until AdvanceRewardMgr.Process sets a configured month.
            CurrentMonth.Value = 1;
        }
        
        public bool IsSignWholeMonth
        {
            get
            {
                // An empty day map counts as fully signed.
                foreach (var day in MonthSignMap)
                {
                    if(!day.Value.IsSigned.Value)
                        return false;
                }
                return true;
            }
        }

        public int MonthDays
        {
            get
            {
                // Uses the current date from TimeMgr, not CurrentMonth, so the result can differ
                // from MonthSignMap.Count.
                var now = TimeMgr.CurrentDateTime;
                var days = DateTime.DaysInMonth(now.Year, now.Month);
                return days;
            }
        } 

        public int RemainUnSigned
        {
            get
            {
                // For example, 30 configured days with 12 signed leave 18.
                return this.MonthSignMap.Count - this.SignedDayCount.Value;
            }
        }

        public MonthSignInfo LastSigned
        {
            get
            {
                var keys = new List<int>(this.MonthSignMap.Keys);
                foreach (var key in keys)
                {
                    if(!this.MonthSignMap[key].IsSigned.Value)
                    {
                        var remained = this.MonthSignMap[key];
                        return remained;
                    }
                }
                return null;
            }
        }
        
        public MonthSignInfo FirstUnsigned
        {
            get
            {
                // Scans days in the map's enumeration order and returns the first unsigned one, or
                // null when all are signed.
                var keys = new List<int>(this.MonthSignMap.Keys);
                foreach (var key in keys)
                {
                    if(!this.MonthSignMap[key].IsSigned.Value)
                    {
                        var remained = this.MonthSignMap[key];
                        return remained;
                    }
                }
                return null;
            }
        }

        public Dictionary<int, MonthSignInfo> MonthSignMap
        {
            get
            {
                // The dictionary indexer throws KeyNotFoundException if CurrentMonth is not a
                // configured month, as with the start value 1 unless month 1 exists.
                var ret = Globals.Instance.m_AdvanceRewardMgr.MonthSignInfos[CurrentMonth.Value];
                return ret;
            }
        }

        public Dictionary<int, LevelRewardModule> LevelRewards
        {
            get { return StaticData.ms_levelRewardInfos; }
        }

        public List<LevelRewardModule> LevelRewardSorded
        {
            get
            {
                // A new list over the static values in dictionary enumeration order; no sort is
                // applied here.
                var ret = new List<LevelRewardModule>(LevelRewards.Values);
                return ret;
            }
        }

        public LevelRewardModule MiniLevelReward
        {
            get
            {
                // Finds the lowest level among awardable rewards and looks it up by that level, so
                // the dictionary keys must equal each entry's Level. With levels 5, 10 and 15,
                // level 5 retrieved and player level 12, the result is 10; if nothing is awardable
                // the result is null.
                int min = int.MaxValue;
                foreach (var item in LevelRewards)
                {
                    if (item.Value.Awardable)
                    {
                        min = Mathf.Min(min, item.Value.Level);
                    }
                }
                if (min == int.MaxValue)
                {
                    return null;
                }
                return LevelRewards[min];
            }
        }
    }
}

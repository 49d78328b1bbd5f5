/*
 * Converts Unix second timestamps into wall-clock DateTimes for a given hour offset. It measures
 * absolute distances to TimeMgr's server clock and turns them into strings using MessageManager
 * templates. RefreshArenaCD reads the arena's opening hours and open weekdays from GlobalInfo, and
 * works out whether the arena is open now. It then finds the next close or open moment and formats
 * a countdown to it through GetArenaTimeStr. The string is stored in arenaCdStr and the open state
 * in isArenaOpenning, so callers read those fields after calling RefreshArenaCD.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


public static class TimeUtility
{
    /// <summary>
    /// The epoch plus timeZone hours plus seconds gives that zone's wall clock: time 0 with the
    /// default 8 gives 1970-01-01 08:00.
    /// </summary>
    public static DateTime TimeStamp2DateTime(long time, int timeZone = 8) // 时间戳转换！
    {
        DateTime dtStart = new DateTime(1970, 1, 1, 0, 0, 0, 0);
        DateTime toNow = dtStart.AddHours(timeZone).AddSeconds(time);

        return toNow;
    }

    public static DateTime GetTodayZero()
    {
        DateTime curDate = TimeMgr.CurrentZreoDateTime;

        // Keeps only the date of the zero-zone current time, giving midnight of that day.
        DateTime todayZero = new DateTime(curDate.Year, curDate.Month, curDate.Day, 0, 0, 0, 0);

        return todayZero;
    }

    public static TimeSpan GetTimeSpan(long timestamp)
    {
        // The timestamp uses the default zone of 8 hours, while the current time uses
        // ServerTimeZone.
        DateTime serDateTime = TimeStamp2DateTime(timestamp);
        DateTime curDateTime = TimeMgr.CurrentDateTime;

        TimeSpan startTime = new TimeSpan(serDateTime.Ticks);
        TimeSpan currentTime = new TimeSpan(curDateTime.Ticks);

        // Duration() drops the sign, so past and future timestamps at the same distance give the
        // same span.
        TimeSpan resultTime = startTime.Subtract(currentTime).Duration();
        return resultTime;
    }

    public static TimeSpan GetTimeSpan(DateTime curTime)
    {
        // Compared against the zero-zone clock, so curTime should be built in zone 0, like the
        // dates derived from GetTodayZero.
        DateTime toDateTime = TimeMgr.CurrentZreoDateTime;
        
        TimeSpan time = new TimeSpan(curTime.Ticks);
        TimeSpan toTime = new TimeSpan(toDateTime.Ticks);

        TimeSpan result = time.Subtract(toTime).Duration();
        return result;
    }

    public static string GetTimeStr(TimeSpan remain)
    {
        // Left empty under one day; only the multi-day template below receives it.
        string dayStr = remain.Days < 1 ? string.Empty : string.Format("{0}天", remain.Days);
        // Pads to two digits: 5 becomes "05", and 12 stays "12".
        string hourStr = remain.Hours < 10 ? string.Format("0{0}", remain.Hours) : remain.Hours.ToString();
        string minStr = remain.Minutes < 10 ? string.Format("0{0}", remain.Minutes) : remain.Minutes.ToString();
        string secStr = remain.Seconds < 10 ? string.Format("0{0}", remain.Seconds) : remain.Seconds.ToString();

        string timeStr = string.Empty;
        if (remain.Days < 1)
        {
            timeStr = string.Format(MessageManager.Instance.GetMessageInfo(723), hourStr, minStr, secStr);
        }
        else
        {
            timeStr = string.Format(MessageManager.Instance.GetMessageInfo(724), dayStr, hourStr, minStr, secStr);
        }

        return timeStr;
    }

    public static string OfflineTimeStr(long timestamp)
    {
        // int.MaxValue is a special value answered with a fixed message before any span is
        // computed.
        if (timestamp == int.MaxValue)
        {
            return MessageManager.Instance.GetMessageInfo(2503);
        }

        TimeSpan time = GetTimeSpan(timestamp);

        if (time.Days >= 365)
        {
            // Years round up: 400 days gives 400/365 ≈ 1.1, which becomes 2.
            int year = Mathf.CeilToInt(time.Days / 365f);
            return string.Format(MessageManager.Instance.GetMessageInfo(2502), year);
        }
        else if (time.Days >= 30 && time.Days < 365)
        {
            // Months round to nearest: 50 days gives 1.67, which becomes 2.
            int month = Mathf.RoundToInt(time.Days / 30f);
            return string.Format(MessageManager.Instance.GetMessageInfo(2501), month);
        }
        else if (time.Days >= 1 && time.Days < 30)
        {            
            return string.Format(MessageManager.Instance.GetMessageInfo(602), time.Days);
        }
        else if (time.Hours > 0 && time.Hours < 24)
        {
            return string.Format(MessageManager.Instance.GetMessageInfo(601), time.Hours);
        }
        else if (time.Minutes > 0 && time.Minutes < 60)
        {
            return string.Format(MessageManager.Instance.GetMessageInfo(2500), time.Minutes);
        }

        // Reached when days, hours and minutes are all zero, so 40 seconds is still shown as 1
        // minute.
        return String.Format(MessageManager.Instance.GetMessageInfo(2500), 1);
    }

    /// <summary>
    /// 返回每周的 天数
    /// </summary>
    /// <param name="day"></param>
    /// <returns></returns>
    public static int GetDayOfWeek(int day)
    {
        // Moves Sunday from 0 to 7, so weekdays run Monday = 1 to Sunday = 7 and compare with <
        // and >.
        if(day == 0)
        {
            return 7;
        }

        return day;
    }

    /// <summary>
    /// 返回每周天数
    /// </summary>
    /// <param name="day"></param>
    /// <returns></returns>
    public static int GetDayOfWeek(DayOfWeek day)
    {
        if(day == DayOfWeek.Sunday)
        {
            return 7;
        }

        return (int)day;
    }

    private static string GetArenaTimeStr(TimeSpan remain, bool openning)
    {
        string hourStr = remain.Hours < 10 ? string.Format("0{0}", remain.Hours) : remain.Hours.ToString();
        string minStr = remain.Minutes < 10 ? string.Format("0{0}", remain.Minutes) : remain.Minutes.ToString();
        string secStr = remain.Seconds < 10 ? string.Format("0{0}", remain.Seconds) : remain.Seconds.ToString();

        string timeStr = string.Empty;

        if (openning)
        {
            timeStr = string.Format(MessageManager.Instance.GetMessageInfo(420), remain.Days, hourStr, minStr, secStr);
        }
        else
        {
            timeStr = string.Format(MessageManager.Instance.GetMessageInfo(418), remain.Days, hourStr, minStr, secStr);
        }


        // Side effect: every formatted countdown also records whether the arena is open.
        isArenaOpenning = openning;
        return timeStr;
    }

    public static void RefreshArenaCD()
    {
        int startTime = GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.ARENA_START_TIME);//几点开始。
        int endTime = GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.ARENA_END_TIME);//几点结束
        string[] openWeek = GlobalInfo.GetParaByGlobalType(GlobalInfo.GLOBAL_TYPE.ARENA_WEEK_OPEN_TIME); //在哪些天（一周）开放

        List<int> openWeekList = new List<int>();

        for(int i = 0; i < openWeek.Length; ++i)
        {
            // int.Parse throws on an entry that is not a number.
            openWeekList.Add(int.Parse(openWeek[i]));
        }

        // A span of exactly 24 hours, for example start 0 and end 24, is treated as open all day
        // on open weekdays.
        bool isSameDay = (endTime - startTime == 24) ? true : false;//是否是同一天开始结束

        int today = TimeUtility.GetDayOfWeek(TimeMgr.CurrentDateTime.DayOfWeek);

        // Takes the first entry as the earliest open weekday and the last as the latest, so the
        // list must be non-empty and in ascending order.
        int startWeek = TimeUtility.GetDayOfWeek(openWeekList[0]);
        int endWeek = TimeUtility.GetDayOfWeek(openWeekList[openWeek.Length - 1]);


        string timeResult = string.Empty;
        
        DateTime today0 = TimeUtility.GetTodayZero();

        if (isSameDay)//同一天开始与结束
        {
            if (today < startWeek)//今天比最近开始时间值小
            {
                // Today 2 and startWeek 4 counts down 2 days to that day's midnight, while closed.
                DateTime dateToDay = today0.AddDays(startWeek - today);

                timeResult = GetArenaTimeStr(TimeUtility.GetTimeSpan(dateToDay), false);
            }
            else if (today >= startWeek && today <= endWeek)//今天在开始与结束值之间
            {
                // Open: counts to the midnight after endWeek. Today 3 and endWeek 5 gives today0 +
                // 2 days + 24 h.
                DateTime dateToDay = today0.AddDays(endWeek - today).AddHours(24);

                timeResult = GetArenaTimeStr(TimeUtility.GetTimeSpan(dateToDay), true);
            }
            else//超过此周最后的时间了
            {
                // Past the last open day, wraps to next week: today 6 and startWeek 2 gives +3
                // days.
                DateTime dateToDay = today0.AddDays(startWeek + 7 - today);

                timeResult = GetArenaTimeStr(TimeUtility.GetTimeSpan(dateToDay), false);
            }
        }
        else
        {
            if (today < startWeek)
            {
                // Same as the all-day case, but the target is startTime hours after that day's
                // midnight.
                DateTime dateToDay = today0.AddDays(startWeek - today).AddHours(startTime);
                timeResult = GetArenaTimeStr(TimeUtility.GetTimeSpan(dateToDay), false);
            }
            else if (today > endWeek)
            {
                DateTime dateToDay = today0.AddDays((startWeek + 7 - today)).AddHours(startTime);

                timeResult = GetArenaTimeStr(TimeUtility.GetTimeSpan(dateToDay), false);
            }

            for (int i = 0; i < openWeekList.Count; ++i)
            {
                if (today == TimeUtility.GetDayOfWeek(openWeekList[i]))
                {
                    // Only whole hours are compared: start 20 and end 22 counts as open from 20:00
                    // to 21:59.
                    if (TimeMgr.CurrentDateTime.Hour >= startTime && TimeMgr.CurrentDateTime.Hour < endTime)//时间相同；分钟还没算
                    {
                        DateTime dateToDay = today0.AddHours(endTime);//当天结束时间

                        timeResult = GetArenaTimeStr(TimeUtility.GetTimeSpan(dateToDay), true);
                    }
                    else
                    {
                        DateTime dateToDay = DateTime.Now;
                        if (TimeMgr.CurrentDateTime.Hour < startTime)
                        {
                            dateToDay = today0.AddHours(startTime);
                            timeResult = GetArenaTimeStr(TimeUtility.GetTimeSpan(dateToDay), false);
                        }
                        else
                        {
                            //过了结束时间后，如果明天开放，倒计时到明天的开始时间
                            bool isTommowOpen = openWeekList.Exists(d => TimeUtility.GetDayOfWeek(d) == TimeUtility.GetDayOfWeek(today0.AddDays(1).DayOfWeek));
                            // Tomorrow's weekday comes from today0 + 1 day, normalized to 1–7 like
                            // the list entries.
                            if (isTommowOpen)
                            {
                                dateToDay = today0.AddDays(1).AddHours(startTime);
                            }
                            //如果明天不可以开放，得算到一周之后那天的开始时间
                            else
                            {
                                // Tomorrow closed: counts to startWeek in the following week, so
                                // today 5 and startWeek 1 gives +3 days, a Monday.
                                DateTime sevenDaysBack = today0.AddDays(startWeek + 7 - today);
                                dateToDay = sevenDaysBack.AddHours(startTime);
                            }

                            timeResult = GetArenaTimeStr(TimeUtility.GetTimeSpan(dateToDay), false);
                        }
                    }

                    break;
                }
            }
        }


        // Published for callers; isArenaOpenning was already set by GetArenaTimeStr.
        arenaCdStr = timeResult;
    }

    public static string arenaCdStr = string.Empty;
    public static bool isArenaOpenning = false;
}

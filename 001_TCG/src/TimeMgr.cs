/*
 * Estimates two server clocks, the main one and the battle one, without polling. Each clock keeps
 * the last timestamp the server sent and the real time since startup at which it arrived, then
 * adds the real seconds elapsed since then. SyncTime asks for both clocks. Replies arrive through
 * the ServerSyncTime setter and through SetBatTime. SetBatTime looks up the send time that
 * GetRequestIndex stored under the same index, so it can correct for network delay.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public static class TimeMgr
{
    public static float PauseTime = 0;
    /// <summary>
    /// Raised by SyncTime and cleared when the main server time arrives.
    /// </summary>
    public static bool isWaitForSync = false;
    /// <summary>
    /// The SystemTime value at the moment the main server time was last set; CurrentTime counts
    /// elapsed seconds from here.
    /// </summary>
    public static float SyncedTime = 0;

    static private float _timeScaleTmp;

    /// <summary>
    /// 获取手机运行时间
    /// </summary>
    private static float SystemTime
    {
        get
        {
            // realtimeSinceStartup keeps advancing regardless of Time.timeScale, so SetTimeScale
            // does not skew either server clock estimate.
            return Time.realtimeSinceStartup;
        }
    }

    static private int _serverTime = 0;
    /// <summary>
    /// 获取与服务器同步的时间.
    /// </summary>
    public static int ServerSyncTime
    {
        get
        {
            return _serverTime;
        }

        set
        {
            _serverTime = value;
            // Recording the arrival moment is what lets CurrentTime extrapolate; without it the
            // clock would stand still at the received value.
            SyncedTime = SystemTime;

            if (isWaitForSync)
            {
                isWaitForSync = false;
            }
        }
    }

    static private int _serverTimeZone = 0;
    /// <summary>
    /// 获取服务器时区.
    /// </summary>
    public static int ServerTimeZone
    {
        get
        {
            return _serverTimeZone;
        }

        set
        { 
            _serverTimeZone = value;
        }
    }

    /// <summary>
    /// 获取本地时间(只读)（时间戳）
    /// </summary>
    static public int CurrentTime
    {
        get
        {
            // Partial seconds round up: a server time of 1000 set at SystemTime 50.2, read at
            // 53.5, gives ceil(3.3) = 4, so the result is 1004.
            int tCurrentTime = (Mathf.CeilToInt(SystemTime - SyncedTime) + ServerSyncTime);
            return tCurrentTime;
        }
    }

    /// <summary>
    /// 获取本地时间(只读)（服务端时区当地时间）
    /// </summary>
    public static DateTime CurrentDateTime
    {
        get 
        {
            // Time zones are whole hours, because TimeStamp2DateTime applies them with AddHours.
            return TimeUtility.TimeStamp2DateTime(CurrentTime, ServerTimeZone);
        }
    }

    /// <summary>
    /// 获取本地时间(只读)（0时区当地时间）
    /// </summary>
    public static DateTime CurrentZreoDateTime
    {
        get
        {
            return TimeUtility.TimeStamp2DateTime(CurrentTime, 0);
        }
    }

    /// <summary>
    /// 向服务器同步时间
    /// </summary>
    static public void SyncTime()
    {
        // Set before sending, so the reply's setter can clear it.
        isWaitForSync = true;

        _timeScaleTmp = Time.timeScale;

        NetSender.Instance.C2S_RequestServerTime();

        NetSender.Instance.C2S_RequestBatServerTime();
    }

    /// <summary>
    /// 时间戳转换为服务器对应的时区时间
    /// </summary>
    public static DateTime TimeStamp2ServerDateTime(int time)
    {
        return TimeUtility.TimeStamp2DateTime(time, ServerTimeZone);
    }

    /// <summary>
    /// 设置游戏内的timeScale
    /// </summary>
    /// <param name="timeScale"></param>
    public static void SetTimeScale(float timeScale)
    {
        Time.timeScale = timeScale;
    }


#region 战时服务器时间和系统的时间同步

    static private int _batServerTime = 0;
    /// <summary>
    /// 获取与战时服务器同步的时间.
    /// </summary>
    public static int BatServerSyncTime
    {
        get { return _batServerTime; }
        set
        {
            _batServerTime = value;
            // Kept apart from SyncedTime so the battle clock drifts from its own anchor.
            batSyncedTime = SystemTime;
        }
    }

    static private int _batServerTimeZone = 0;

    /// <summary>
    /// 获取战时服务器时区.
    /// </summary>
    public static int BatServerTimeZone
    {
        get
        {
            return _batServerTimeZone;
        }

        set
        {
            _batServerTimeZone = value;
        }
    }
    /// <summary>
    /// 获取本地时间(只读)
    /// </summary>
    static public int CurrentBatTime
    {
        get
        {
            int tCurrentTime = Mathf.CeilToInt(SystemTime - batSyncedTime) + BatServerSyncTime;
            return tCurrentTime;
        }
    }

    /// <summary>
    /// 获取本地时间(只读)
    /// </summary>
    public static DateTime CurrentBatDateTime
    {
        get
        {
            return TimeUtility.TimeStamp2DateTime(CurrentBatTime, BatServerTimeZone);
        }
    }

    public static float batSyncedTime = 0;

    private class BatRequstTimeInfo
    {
        public BatRequstTimeInfo()
        {
            batDelayTime = 0;
            batRequestDeltaTime = 0;
        }

        public float batDelayTime { get; set; }

        public float batRequestDeltaTime { get; set; }
    }

    private static int nRequestIndex = 0;
    /// <summary>
    /// Pending battle time requests keyed by index; an entry is removed once its reply is applied.
    /// </summary>
    private static Dictionary<int, BatRequstTimeInfo> dicReqTimeInfo = new Dictionary<int, BatRequstTimeInfo>();

    public static int GetRequestIndex()
    {
        BatRequstTimeInfo tInfo = new BatRequstTimeInfo();

        // The send moment uses Time.time, which is scaled game time, so the measured round trip
        // scales with timeScale.
        tInfo.batRequestDeltaTime = Time.time;
        tInfo.batDelayTime = 0.0f;

        dicReqTimeInfo[nRequestIndex] = tInfo;
        // Post-increment returns the index just stored and then advances it; the first call
        // returns 0.
        return nRequestIndex++;
    }

    public static void SetBatTime(int nReqIndex, int timezone, int serverTime)
    {
        BatRequstTimeInfo tTimeInfo = null;
        dicReqTimeInfo.TryGetValue(nReqIndex, out tTimeInfo);

        if (tTimeInfo != null)
        {
            // Half the round trip is taken as the one-way delay: sent at 10.0 and answered at 10.8
            // gives 0.4.
            tTimeInfo.batDelayTime = (Time.time - tTimeInfo.batRequestDeltaTime) * 0.5f;
            if (tTimeInfo.batDelayTime < 0.0f)
            {
                tTimeInfo.batDelayTime = 0.0f;
            }

            // A delay of one second or more (a round trip of at least 2 s) sends another request,
            // but this reply is still applied below.
            if (tTimeInfo.batDelayTime >= 1.0f)
            {
                NetSender.Instance.C2S_RequestBatServerTime();
            }

            // The int cast truncates the delay, so 0.4 adds nothing and 1.7 adds 1 second.
            BatServerSyncTime = serverTime + (int)tTimeInfo.batDelayTime;

            dicReqTimeInfo.Remove(nReqIndex);
        }
        else
        {
            // An unknown or already answered index applies the server time with no delay
            // correction.
            BatServerSyncTime = serverTime;
        }

        BatServerTimeZone = timezone;
    }
#endregion

    public struct Tone
    {
        public int TimeStamp;
        public Action callback;
    }
}

using System;

using UnityEngine;

/// <summary>
/// 本地推送：通过原生接口预约和取消系统通知。
/// Each NOTIF_ID is one slot on the device: sending it again replaces the earlier one.
/// </summary>
public static class LocalNotification
{
    public enum NOTIF_ID
    {
        OFFLINE_ONE_DAY = 1,    // 离线1天
        OFFLINE_THREE_DAY = 2,  // 离线3天
        OFFLINE_SEVEN_DAY = 3,  // 离线7天
        OPEN_ARENA = 4,         // 竞技场开启
        OPEN_TIMING_BOX = 5,    // 免费宝箱
        OPEN_VALID_BOX = 6,     // PVP宝箱
    }

    public static void SendNotification(NOTIF_ID id, TimeSpan delay, string strTitle, string strContent)
    {
        LogMgr.Log(string.Format("Notification {0} in {1}s", id, (int)delay.TotalSeconds), LogType.Log);
        NativeUtil.Call("SendNotification", ((int)id).ToString(), ((int)delay.TotalSeconds).ToString(), strTitle, strContent);
    }

    public static void CancelAllNotifications()
    {
        NativeUtil.Call("CancelAllNotifications");
    }
}

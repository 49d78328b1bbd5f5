using System;
using System.Collections.Generic;

using UnityEngine;

/// <summary>
/// 界面停留时间统计：离开一个入口界面时，把停留秒数报给统计 SDK (DataEye)。
/// </summary>
public class UIStayManager : Singleton<UIStayManager>
{
    private const string POINT_ID = "UIStayTime";

    /// <summary>
    /// nStartTime is the server time the entry was opened; a start of 0 (never opened) is not
    /// reported.
    /// </summary>
    public void SendUIStayTime(UIDefine.UIEventType eventType, int nStartTime)
    {
        if (nStartTime <= 0)
            return;

        int nSeconds = Math.Max(0, TimeMgr.CurrentTime - nStartTime);
        Dictionary<string, string> dic = new Dictionary<string, string>();
        dic["ui"] = eventType.ToString();
        dic["seconds"] = nSeconds.ToString();
        LogMgr.Log(string.Format("UI stay {0}: {1}s", eventType, nSeconds), LogType.Log);
        DCTracking.setEffectPoint(POINT_ID, dic);
    }
}

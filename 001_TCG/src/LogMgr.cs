using System;

using UnityEngine;

/// <summary>
/// 日志管理：所有日志经由 Debug 输出，带上 Init 时给出的模块、版本和渠道。
/// Plain Log lines are written while debug mode is on (the default); warnings, errors and
/// exceptions always are.
/// </summary>
public static class LogMgr
{
    private static string m_strModule = string.Empty;
    private static string m_strVersion = string.Empty;
    private static string m_strChannel = string.Empty;
    private static bool m_bDebugMode = true;

    public static void Init(string strModule, string strVersion, string strChannel)
    {
        m_strModule = strModule;
        m_strVersion = strVersion;
        m_strChannel = strChannel;
        Log(string.Format("LogMgr init: {0} {1} {2}", strModule, strVersion, strChannel), LogType.Log);
    }

    /// <summary>
    /// The native side turns debug mode on (SDK process message "DEBUG_MODE").
    /// </summary>
    public static void SetDebugMode(bool bDebug)
    {
        m_bDebugMode = bDebug;
    }

    public static void Log(object msg, LogType type = LogType.Log)
    {
        string strMsg = Convert.ToString(msg);
        string strLine = string.IsNullOrEmpty(m_strModule) ? strMsg : string.Format("[{0}] {1}", m_strModule, strMsg);
        switch (type)
        {
            case LogType.Warning:
                Debug.LogWarning(strLine);
                break;
            case LogType.Error:
            case LogType.Assert:
            case LogType.Exception:
                Debug.LogError(strLine);
                break;
            default:
                if (m_bDebugMode)
                    Debug.Log(strLine);
                break;
        }
    }

    /// <summary>
    /// 警告日志
    /// </summary>
    public static void wf(string strMsg)
    {
        Log(strMsg, LogType.Warning);
    }

    /// <summary>
    /// 错误日志
    /// </summary>
    public static void ef(string strMsg)
    {
        Log(strMsg, LogType.Error);
    }

    /// <summary>
    /// Called from Globals.OnDestroy: the last line names the session that ends.
    /// </summary>
    public static void OnDestroy()
    {
        Log(string.Format("LogMgr closed: {0} {1} {2}", m_strModule, m_strVersion, m_strChannel), LogType.Log);
    }
}

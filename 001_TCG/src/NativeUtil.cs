using System;

using UnityEngine;

/// <summary>
/// 原生平台接口：按方法名调用平台 SDK。
/// The native side answers through Globals.AndroidCallBack ("type,step[,payload]"); a call
/// that returns a value gets it straight back.
/// </summary>
public static class NativeUtil
{
    public static void Call(string strMethod, params object[] args)
    {
        LogMgr.Log("NativeUtil.Call " + strMethod, LogType.Log);
        PlatformSDK.NativeSDK.Call(strMethod, args);
    }

    /// <summary>
    /// A value the native side does not give (or gives as another type) comes back as default(T).
    /// </summary>
    public static T Call<T>(string strMethod, params object[] args)
    {
        LogMgr.Log("NativeUtil.Call<" + typeof(T).Name + "> " + strMethod, LogType.Log);
        object ret = PlatformSDK.NativeSDK.Call(strMethod, args);
        if (ret is T)
            return (T)ret;
        return default(T);
    }
}

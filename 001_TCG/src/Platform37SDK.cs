/*
 * Logs SDK init, login and logout and forwards each to native code by method name through
 * NativeUtil. TryAndGetInfo fetches the login parameter, stores it in Globals and reports whether
 * it is non-empty.
 */
using UnityEngine;

public class Platform37SDK
{
	public static void InitSDK()
	{
        LogMgr.Log("37 InitSDK", LogType.Log);
        NativeUtil.Call("Init37SDK");
	}

	public static void Login()
	{
        LogMgr.Log("37SDK Login", LogType.Log);
        NativeUtil.Call("Login37SDK");
	}

	public static void LogOut()
	{
        LogMgr.Log("37 LogOut", LogType.Log);
        NativeUtil.Call("LoginOut37SDK");
	}

    public static bool TryAndGetInfo(out string param)
    {
        param = NativeUtil.Call<string>("GetParam");
        Globals.Instance.m_37LoginParam = param;
        return !string.IsNullOrEmpty(param);
    }
}

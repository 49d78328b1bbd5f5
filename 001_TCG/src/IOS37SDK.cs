/*
 * Wraps native iOS functions linked into the app binary through DllImport "__Internal". They cover
 * an SDK's login, logout, init, login parameter, payment, price lookup, Game Center and Facebook
 * binding and login, server selection, level reporting and customer service. Each public static
 * method calls its extern counterpart only when the app is not running in the macOS Unity editor,
 * and otherwise does nothing. The class keeps no state, and only GetParam returns a value.
 */
using System.Runtime.InteropServices;
using UnityEngine;

public class IOS37SDK
{
    /// <summary>
    /// Each extern binds by EntryPoint to a C function linked into the iOS build. The string and
    /// int arguments are marshalled under the default P/Invoke rules.
    /// </summary>
    [DllImport("__Internal", EntryPoint = "_AuthLogin")]
    private static extern void _AuthLogin();

    [DllImport("__Internal", EntryPoint = "_AuthLoginOut")]
    private static extern void _AuthLoginOut();

    [DllImport("__Internal", EntryPoint = "_AuthInit")]
    private static extern void _AuthInit();

    [DllImport("__Internal", EntryPoint = "_GetParam")]
    private static extern string _GetParam();

    [DllImport("__Internal", EntryPoint = "_ReqPay")]
    private static extern void _ReqPay(string userId, string userName, string lv, string serverId, string shopId, string orderId, string price, string ext);

    [DllImport("__Internal", EntryPoint = "_GetPrice")]
    private static extern void _GetPrice(string tags);

    [DllImport("__Internal", EntryPoint = "_GCBind")]
    private static extern void _GCBind();

    [DllImport("__Internal", EntryPoint = "_GCUnBind")]
    private static extern void _GCUnBind();

    [DllImport("__Internal", EntryPoint = "_FacebookBind")]
    private static extern void _FacebookBind();

	[DllImport("__Internal", EntryPoint = "_FacebookLogin")]
	private static extern void _FacebookLogin();
		
	[DllImport("__Internal", EntryPoint = "_GCLogin")]
	private static extern void _GCLogin();

	[DllImport("__Internal", EntryPoint = "_FacebookUnBind")]
	private static extern void _FacebookUnBind();

	[DllImport("__Internal", EntryPoint = "_SendSelectServer")]
	private static extern void _SendSelectServer(string serverId);

	[DllImport("__Internal", EntryPoint = "_SendLvUpInfo")]
	private static extern void _SendLvUpInfo(int lv);

	[DllImport("__Internal", EntryPoint = "_CustomService")]
	private static extern void _CustomService();

    public static void AuthLogin()
    {
        // Only the macOS editor is excluded; every other platform makes the native call.
        if (Application.platform != RuntimePlatform.OSXEditor)
        {
            _AuthLogin();
        }
    }

    public static void AuthLoginOut()
    {
        if (Application.platform != RuntimePlatform.OSXEditor)
        {
            _AuthLoginOut();
        }
    }

    public static void AuthInit()
    {
        if (Application.platform != RuntimePlatform.OSXEditor)
        {
            _AuthInit();
        }
    }

    /// <summary>
    /// Returns null when the native call is skipped, so callers must treat null as "no parameter".
    /// </summary>
    public static string GetParam()
    {
        string empty = null;
        if (Application.platform != RuntimePlatform.OSXEditor)
        {
            empty=_GetParam();
        }
        return empty;
    }

    /// <summary>
    /// All eight values, including level and price, go to native code as strings in this fixed
    /// order. Swapping two of them would compile without error.
    /// </summary>
    public static void ReqPay(string userId, string userName, string lv, string serverId, string shopId, string orderId, string price, string ext)
    {
        if (Application.platform != RuntimePlatform.OSXEditor)
        {
            _ReqPay(userId, userName, lv, serverId, shopId, orderId, price, ext);
        }
    }

    public static void GetPrice(string tags)
    {
        if (Application.platform != RuntimePlatform.OSXEditor)
        {
            _GetPrice(tags);
        }
    }

    public static void GCBind()
    {
        if (Application.platform != RuntimePlatform.OSXEditor)
        {
            _GCBind();
        }
    }

    public static void GCUnBind()
    {
        if (Application.platform != RuntimePlatform.OSXEditor)
        {
            _GCUnBind();
        }
    }

    public static void FacebookBind()
    {
        if (Application.platform != RuntimePlatform.OSXEditor)
        {
            _FacebookBind();
        }
    }

	public static void FacebookLogin()
	{
		if (Application.platform != RuntimePlatform.OSXEditor)
		{
			_FacebookLogin();
		}
	}

	public static void GCLogin()
	{
		if (Application.platform != RuntimePlatform.OSXEditor)
		{
			_GCLogin();
		}
	}

	public static void FacebookUnBind()
	{
		if (Application.platform != RuntimePlatform.OSXEditor)
		{
			_FacebookUnBind();
		}
	}

	public static void SendSelectServer(string serverId)
	{
		if (Application.platform != RuntimePlatform.OSXEditor)
		{
			_SendSelectServer(serverId);
		}
	}

	/// <summary>
	/// Level goes to native code as an int here, while ReqPay takes it as a string.
	/// </summary>
	public static void SendLvUpInfo(int lv)
	{
		if (Application.platform != RuntimePlatform.OSXEditor)
		{
			_SendLvUpInfo(lv);
		}
	}

	public static void CustomService()
	{
		if (Application.platform != RuntimePlatform.OSXEditor)
		{
			_CustomService();
		}
	}
}

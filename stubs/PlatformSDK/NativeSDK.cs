// Stand-in for the platform SDK's native side (the Android/iOS 37 SDK the client calls by method
// name): it answers the way the device would, through UnitySendMessage to the receiver object's
// callback method, with "type,step[,payload]" messages.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace PlatformSDK
{
    public static class NativeSDK
    {
        // Callback types the client's receiver knows: 1 Alipay, 2 WeChat, 4 the 37 SDK.
        const string ALIPAY = "1", WECHAT = "2", SDK37 = "4";

        const string RECEIVER_OBJECT = "GlobalObject", RECEIVER_METHOD = "AndroidCallBack";
        // The local player signed in; its id comes from TCG_LOCAL_USER (default "local").
        static readonly string UserId = Environment.GetEnvironmentVariable("TCG_LOCAL_USER") ?? "local";
        static string LoginParam = string.Empty;
        // The ids of the notifications scheduled.
        static readonly HashSet<string> s_notifications = new HashSet<string>();

        public static object Call(string method, object[] args)
        {
            switch (method)
            {
                // Once up, the SDK signs its player in by itself, as on the device.
                case "Init37SDK": Send(SDK37, "37_INIT_SUC"); SignIn(); return null;
                case "Login37SDK": SignIn(); return null;
                case "GetParam": return LoginParam;
                case "LoginOut37SDK": LoginParam = string.Empty; Send(SDK37, "37_LOGOUT_SUC"); return null;
                case "IsEMA": return 0;
                // No store here: every payment ends unpaid.
                case "Req37Pay": Send(SDK37, "37_PAY", "fail"); return null;
                case "ReqAliPay": Send(ALIPAY, "6001"); return null;
                case "ReqWeChatPay": Send(WECHAT, "-2"); return null;
                // No Google or Facebook account on this device.
                case "GoogleBind": Send(SDK37, "GoogleBindFail", "no google account"); return null;
                case "GoogleUnBind": Send(SDK37, "GoogleUnBindFail", "no google account"); return null;
                case "FacebookBind": Send(SDK37, "FacebookBindFail", "no facebook account"); return null;
                case "FaceBookUnBind": Send(SDK37, "FacebookUnBindFail", "no facebook account"); return null;
                case "FBLogin": Send(SDK37, "FacebookLoginFail", "no facebook account"); return null;
                case "GGLogin": Send(SDK37, "GGLoginFail", "no google account"); return null;
                // Local notifications: one per id, shown after its delay unless cancelled.
                case "SendNotification":
                    s_notifications.Add((string)args[0]);
                    Debug.Log("Notification " + args[0] + " scheduled in " + args[1] + "s: " + args[2] + " | " + args[3]);
                    return null;
                case "CancelAllNotifications":
                    Debug.Log("Notifications cancelled: " + (s_notifications.Count == 0 ? "none" : string.Join(", ", s_notifications)));
                    s_notifications.Clear();
                    return null;
                default: return null;   // share, reports and prices: nothing to answer
            }
        }

        // Login parameter: userType#userId#sign#timeStamp#dev#gameCode#channelId#gpBind#fbBind#gpName#fbName
        static void SignIn()
        {
            long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            string sign = Guid.NewGuid().ToString("N");
            LoginParam = string.Join("#", "0", UserId, sign, now.ToString(), "local", "tcg", "0", "0", "0", "null", "null");
            Send(SDK37, "37_LOGIN_SUC", LoginParam);
        }

        static void Send(string type, string step, string payload = null)
        {
            string msg = payload == null ? type + "," + step : type + "," + step + "," + payload;
            GameObject receiver = GameObject.Find(RECEIVER_OBJECT);
            if (receiver != null)
                receiver.SendMessage(RECEIVER_METHOD, msg);
        }
    }
}

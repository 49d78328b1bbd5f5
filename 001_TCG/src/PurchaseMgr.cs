/*
 * Runs in-app purchases. Purchase records the order in payData, builds channel-specific order
 * fragments, and asks the server to create a deposit. When the server answers, it hands the trade
 * number (set by Process) to native pay code for the chosen channel. The native side reports back
 * through ConfirmPurchase, which invokes the close callback, maps the channel's result code, and
 * asks the server to verify successful payments. The 37 channel polls the server with delayed
 * refreshes instead. Gold purchases go through BuyGold, and the gold list is refreshed after each
 * one and whenever character info changes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using LitJson;
using TCG;
using tcgData;

public class PurchaseMgr : Singleton<PurchaseMgr>
{
    /// <summary>
    /// Details of the order in flight. Only one is held at a time, so a new Purchase overwrites the
    /// previous one.
    /// </summary>
    private PayData payData;
    private Action onClose;

    public readonly TCG.PurchaseModule purchaseModule = new TCG.PurchaseModule();

    public void Clear()
    {
        IsPaying = false;
        // payData is a struct field, so Clear resets it in place.
        payData.Clear();
    }

    public PurchaseMgr()
    {
        // The event handler is registered when the singleton is constructed and refreshes every
        // gold entry when character info changes.
        EventManager.RegisterEvent(GameEvent.EventType.UI_CHAR_INFO_CHANGED, (objects) =>
        {
            purchaseModule.goldPurchaseModules.Value.ForEach((arg)=>
            {
                arg.Refresh();
            });

        });
    }

    public void BuyGold(int id,Action<int> callback = null)
    {
        // The caller's callback runs before the gold entries are refreshed, whatever error code
        // comes back.
        Singleton<NetSender>.Instance.C2S_BUY_GOLD(id,(error)=>
        {
            if (callback != null)
            {
                callback.Invoke(error);
            }
            purchaseModule.goldPurchaseModules.Value.ForEach((modle)=>
            {
                modle.Refresh();
            });
        });
    }

    private bool IsPaying
    {
        get;
        set;
    }
    
    public void Purchase(ChannelType channel, int type,int money, string strItemName, string strItemDesc, Action _onClose = null,string strEMATag = null,string str37Tag = null,bool payingLockScreen = false)
    {
        // When paying is disabled in config, nothing is recorded and no callback runs.
        int EnablePay = GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.IS_ENABLE_PAY);
        if(EnablePay == 0)
        {
            return;
        }

        IsPaying = true;
        payData.Init(channel, money, strItemName, strItemDesc, payingLockScreen);
        onClose = _onClose;

        string strRet1 = string.Empty;
        string strRet2 = string.Empty;
        if (channel == ChannelType.DEPOSIT_CHANNEL_Alipay)
        {
            // The nonce and timestamp are generated inside these WeChat builders and stored in
            // payData, so the later native call reuses the same values.
            strRet1 = GetAlipayOrderInfo1();
            strRet2 = GetAlipayOrderInfo2();
        }
        else if (channel == ChannelType.DEPOSIT_CHANNEL_Wechat)
        {
            strRet1 = GetWeChatpayOrderInfo1();
            strRet2 = GetWeChatpayOrderInfo2();
        }
        else if (channel == ChannelType.DEPOSIT_CHANNEL_EMA)
        {
            // Do Nothings
        }
        else if (channel == ChannelType.DEPOSIT_CHANNEL_37)
        {
            // Do Nothings
        }
        else
        {
            // Any other channel clears the paying flag and stops before any server request.
            IsPaying = false;
            return;
        }

        // The channel enum goes to the server as its int value, so the numbers in ChannelType must
        // match the server's.
        Singleton<NetSender>.Instance.C2S_WX_CREATE_DEPOSIT((int)channel, type, money, strRet1, strRet2, (int errorCode) =>
            {
                if (errorCode != (int)GameDefine_Error_Code.ERROR_SUC)
                {
                    IsPaying = false;

                    Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.NORMAL, errorCode);

                    return;
                }

                // payTradeNo is filled only by Process, so the server's deposit info must arrive
                // before this callback for the payment to continue.
                if (String.IsNullOrEmpty(payData.payTradeNo))
                {
                    IsPaying = false;

                    return;
                }

                if (channel == ChannelType.DEPOSIT_CHANNEL_Alipay)
                {
                    // The first fragment ends with out_trade_no=" and the second starts with the
                    // closing quote, so the trade number sits inside the quotes as
                    // out_trade_no="<tradeNo>".
                    string strOrderInfo = GetAlipayOrderInfo1() + payData.payTradeNo + GetAlipayOrderInfo2();
                    NativeUtil.Call("ReqAliPay", strOrderInfo, payData.paySign);
                }
                else if (channel == ChannelType.DEPOSIT_CHANNEL_Wechat)
                {
                    NativeUtil.Call("ReqWeChatPay", payData.payTradeNo, payData.paySign, payData.strRandomNonce, payData.strTimeStamp);
                }
                else if (channel == ChannelType.DEPOSIT_CHANNEL_EMA)
                {
                    // Do Nothings
                }
                else if (channel == ChannelType.DEPOSIT_CHANNEL_37)
                {
                    LogMgr.Log("DEPOSIT_CHANNEL_37 Start!!!!!!!!!!!");
                    LoginServerData loginServerData = DataRepository.GlobalRepo.FetchDataModule<LoginServerData>();
                    // Sends the user ID, name, level, current server ID, the 37 tag and the trade
                    // number to native code. No close callback or verification happens at this
                    // point.
                    NativeUtil.Call("Req37Pay", Globals.Instance.m_userData.m_nUserID.ToString(), Globals.Instance.m_userData.strUserName, Globals.Instance.m_userData.m_nLv.ToString(), loginServerData.CurrServerInfo.id.Value.ToString(), str37Tag, payData.payTradeNo, string.Empty);
                }
            }
        );
    }

    /// <summary>
    /// Stores the deposit ID from the server as the trade number used by the create-deposit
    /// callback and by verification.
    /// </summary>
    public void Process(tcgNetwork.S2C_DepositInfo info)
    {
        payData.payTradeNo = info.depositId;
    }

    #region Native
    /// <summary>
    /// Called with the native payment result. It always clears the paying flag and invokes the
    /// close callback first, whatever the outcome.
    /// </summary>
    public void ConfirmPurchase(int type, string strErrorCode)
    {
        IsPaying = false;

		if (null != onClose)
		{
			onClose();
		}

        /// type = 1  Alipay
        /// type = 2  Wechat
        /// type = 3  37
		bool bSucceededToPurchase = false;
		// These type codes are separate from ChannelType: 1 here is Alipay while ChannelType 1 is
		// Wechat.
		if (1 == type)  //Alipay
		{
			switch (strErrorCode)
			{
				case "9000": //支付成功
					bSucceededToPurchase = true;
					break;
				case "8000": //正在处理中
					break;
				case "4000": //订单支付失败
					break;
				case "6001": //用户取消支付
					break;
				case "6002": //网络连接出错
					break;
			}
		}
		else if (2 == type)  //Wechat
		{
			/**
			* 0	成功	展示成功页面
			* -1	错误	可能的原因：签名错误、未注册APPID、项目设置APPID不正确、注册的APPID与设置的不匹配、其他异常等
			* -2	用户取消	无需处理。发生场景：用户不支付了，点击取消，返回APP。
			*/
			switch (strErrorCode)
			{
				case "0": //支付成功
					bSucceededToPurchase = true;
					break;
				case "-1": //错误
					break;
				case "-2": //用户取消
					break;
				case "100": //用户在微信中提示超时
                    Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, 1025);
					break;

				case "101": //用户在微信中取消操作
                    Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, 1026);
					break;
			}
		}
		else if (3 == type)  //37
		{
            // The lock screen is shown once per order; the flag is cleared so a repeat callback
            // does not show it again.
            if (payData.payingLockScreen)
            {
                Singleton<TemplateWaiting>.Instance.OnShowWaiting(true, MessageManager.Instance.GetMessageInfo(623), true, true, 10f);
                payData.payingLockScreen = false;
            }
            // Type 3 never sets success. Instead it schedules server refreshes at 1, 11, 41 and
            // 121 seconds so the balance updates once the payment settles.
            Globals.Instance.Coroutine.AddCoroutine(DelayRefresh((int)payData.payChannel, 1), CoroutineMgr.CoroutineType.None);
            Globals.Instance.Coroutine.AddCoroutine(DelayRefresh((int)payData.payChannel, 11), CoroutineMgr.CoroutineType.None);
            Globals.Instance.Coroutine.AddCoroutine(DelayRefresh((int)payData.payChannel, 41), CoroutineMgr.CoroutineType.None);
            Globals.Instance.Coroutine.AddCoroutine(DelayRefresh((int)payData.payChannel, 121), CoroutineMgr.CoroutineType.None);
		}
        else if (4 == type) //GooglePlay
        {
            switch (strErrorCode)
            {
                case "1": //支付成功
                    bSucceededToPurchase = true;
                    break;
                default:
                    // Any code other than "1" is shown to the user as an error using the raw code
                    // string.
                    Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, strErrorCode);
                    break;
            }
        }

		// Only success codes reach server verification. Pending, cancelled, failed, 37 and
		// unrecognized types stop here.
		if (!bSucceededToPurchase)
		{
			return;
		}

        Singleton<NetSender>.Instance.C2S_VERIFY_DEPOSIT(payData.payTradeNo, (int errorCode) =>
            {
                if (errorCode == (int)GameDefine_Error_Code.ERROR_SUC)
                {
                    Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.NORMAL, 1502);
                }
                else
                {
                    Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, errorCode);
                }
            }
        );
    }
    #endregion

    /// <summary>
    /// Runs as a coroutine: it waits nSecond seconds, then asks the server to refresh deposits for
    /// the channel.
    /// </summary>
    private IEnumerator DelayRefresh(int nChannel, int nSecond)
    {
        yield return new WaitForSeconds(nSecond);
        Singleton<NetSender>.Instance.C2S_WX_REFRESH_DEPOSIT(nChannel);
    }
    #region 支付宝规定的格式
    /// <summary>
    /// Builds the quoted key="value" pairs up to the open quote of out_trade_no. The trade number
    /// is inserted between this and GetAlipayOrderInfo2.
    /// </summary>
    private string GetAlipayOrderInfo1()
    {
        string orderInfo = "_input_charset=\"utf-8\"";
        orderInfo += "&app_id=\"YOUR_ALIPAY_APP_ID\"";
        orderInfo += "&body=\"" + payData.payItemDesc + "\"";
        orderInfo += "&it_b_pay=\"1h\"";
        orderInfo += "&notify_url=\"" + urls.pack2("/tcg_order/notify_url.jsp") + "\"";
        orderInfo += "&out_trade_no=\"";

        return orderInfo;
    }
    private string GetAlipayOrderInfo2()
    {
        string orderInfo = "\"";

        orderInfo += "&partner=\"YOUR_ALIPAY_PARTNER_ID\"";
        orderInfo += "&payment_type=\"1\"";
        orderInfo += "&seller_id=\"seller@shop.example\"";
        orderInfo += "&service=\"mobile.securitypay.pay\"";
        orderInfo += "&subject=\"" + payData.payItemName + "\"";
        // payMoney is scaled by 0.01, so a payMoney of 600 gives a total_fee of 6.
        orderInfo += "&total_fee=\"" + (payData.payMoney * 0.01).ToString() + "\"";

        return orderInfo;
    }
    #endregion


    #region 微信规定的格式
    /// <summary>
    /// Ends with "prepayid=" so the value can be appended. A new 32-character nonce is stored in
    /// payData on each call.
    /// </summary>
    private string GetWeChatpayOrderInfo1()
    {
        string strParam = "appid=YOUR_WECHAT_APP_ID";
        payData.strRandomNonce = GenerateCheckCode(32);
        strParam += "&noncestr=" + payData.strRandomNonce;
        strParam += "&package=Sign=WXPay";
        strParam += "&partnerid=YOUR_WECHAT_PARTNER_ID";
        strParam += "&prepayid=";

        return strParam;
    }
    private string GetWeChatpayOrderInfo2()
    {
        // Whole seconds since the Unix epoch, stored in payData as a string.
        TimeSpan ts = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0);
        payData.strTimeStamp = Convert.ToInt64(ts.TotalSeconds).ToString();
        string strParam = "&timestamp=" + payData.strTimeStamp;

        return strParam;
    }
    #endregion

    /// <summary>
    /// Builds codeCount characters from cryptographic random bytes. The sign bit is masked off so
    /// num is never negative. An even num gives the digit '0' + num % 10, and an odd num gives the
    /// letter 'a' + num % 26. For example, 14 gives '4' and 27 gives 'b'.
    /// </summary>
    private string GenerateCheckCode(int codeCount)
    {
        string str = string.Empty;

        using (System.Security.Cryptography.RNGCryptoServiceProvider random = new System.Security.Cryptography.RNGCryptoServiceProvider())
        {
            byte[] buffer = new byte[4];
            for (int i = 0; i < codeCount; i++)
            {
                char ch;
                random.GetBytes(buffer);
                int num = BitConverter.ToInt32(buffer, 0) & 0x7fffffff;
                if ((num % 2) == 0)
                {
                    ch = (char)(0x30 + ((ushort)(num % 10)));
                }
                else
                {
                    ch = (char)(0x61 + ((ushort)(num % 0x1a)));
                }
                str = str + ch.ToString();
            }
        }
        return str;
    }

    /// <summary>
    /// A mutable struct held in a field, so calls like payData.Init change the stored copy
    /// directly.
    /// </summary>
    private struct PayData
    {
        public ChannelType payChannel { get; set; }
        public int payMoney { get; set; }
        public string payItemName { get; set; }
        public string payItemDesc { get; set; }
        public string strRandomNonce { get; set; }
        public string strTimeStamp { get; set; }
        public string payTradeNo { get; set; }
        public string paySign { get; set; }
        public bool payingLockScreen { get; set; }

        public void Init(ChannelType _channel, int _money, string _strItemName, string _strItemDesc, bool _payingLockScreen)
        {
            // Clearing first makes sure the nonce, timestamp, trade number and sign from an
            // earlier order don't carry over.
            Clear();
            payChannel = _channel;
            payMoney = _money;
            payItemName = _strItemName;
            payItemDesc = _strItemDesc;
            payingLockScreen = _payingLockScreen;
        }

        public void Clear()
        {
            payChannel = ChannelType.DEPOSIT_CHANNEL_Alipay;
            payMoney = 0;
            payingLockScreen = false;
            payItemName = String.Empty;
            payItemDesc = String.Empty;
            strRandomNonce = String.Empty;
            strTimeStamp = String.Empty;
            payTradeNo = String.Empty;
            paySign = String.Empty;
        }
    }

    /// <summary>
    /// The explicit values are sent to the server as ints by Purchase and DelayRefresh.
    /// </summary>
    public enum ChannelType
    {
        DEPOSIT_CHANNEL_Wechat	=	1,			//微信
        DEPOSIT_CHANNEL_Alipay	=	2,			//支付宝
        DEPOSIT_CHANNEL_EMA = 3,			    //EMA
        DEPOSIT_CHANNEL_37  =	4,		
    }
}

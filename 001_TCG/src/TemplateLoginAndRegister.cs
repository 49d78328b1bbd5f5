/*
 * Runs one popup prefab that switches between the login, register, terms, forgot-password,
 * new-password, account-binding and mobile-binding panels through a SimpleStateControl, starting
 * on the panel named in the injected InitArgs. OnSafeAwake caches the state control, and
 * OnSafeStart must run after it to choose the start panel, fill the localized labels and wire
 * every button. A button that talks to the login server first runs a Check method, which reads the
 * live input fields and shows an error dialog on bad input. It then starts a coroutine that goes
 * through _Do, where only a reply that passes CheckCommonRespond reaches the action's callback.
 */
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// 登录&注册模板.
/// </summary>
public class TemplateLoginAndRegister : TemplateBase {
	public const string RES_PATH = "Prefab/UI/TemplateUI/LoginUI/TemplateLoginAndRegister";
	/// <summary>
	/// These names are assigned to stateCtrl.CurrentState to swap panels. initArgs.state also holds
	/// one of them, to pick the opening panel and later to decide where Back and a successful
	/// registration lead.
	/// </summary>
	public const string STA_LOGIN = "login";
	public const string STA_REGISTER = "register";
	public const string STA_PROTOCOL = "protocol";
	public const string STA_FORGET = "forget";
	public const string STA_NEWPASS = "newpass";
	public const string STA_BINDACCOUNT = "bindaccount";
	public const string STA_BINDMOBILE = "bindmobile";
	
	#region Data Define
	/// <summary>
	/// Filled by TCG data injection before OnSafeStart reads it. DEFAULT opens on the login panel
	/// with isMod true, so the backdrop close handler is left unwired.
	/// </summary>
	public class InitArgs : TCG.DataContainer
	{
		public static readonly InitArgs DEFAULT = new InitArgs { state = STA_LOGIN , isMod = true };
		public string state;
		//模式---账号与绑定
		public bool isMod = false;
		/// <summary>
		/// Invoked by CloseWindow after the popup is taken down, which happens after guest entry or
		/// a successful login or registration; it may be null.
		/// </summary>
		public System.Action OnCloseWithActionDone;
	}

	// Data
	[TCG.InjectData]
	InitArgs initArgs = null;
	#endregion
	
	#region View Cache
	#endregion

	#region State Control
	/// <summary>
	/// Cached in OnSafeAwake; in this class every panel change is an assignment to its
	/// CurrentState.
	/// </summary>
	SimpleStateControl stateCtrl;
	#endregion
	
	/// <summary>
	/// 构造函数
	/// </summary>
	public TemplateLoginAndRegister() : base(UIDefine.UI_DEPTH.TEMPLATE)
	{
	}
	
	#region Event Handler
	/// <summary>
	/// 服务器响应属性.
	/// </summary>
	class ServerResponse
	{
		/// <summary>
		/// Status code that CheckCommonRespond examines; only 0 and codes outside its switch let
		/// the action callback run.
		/// </summary>
		public int result;
		/// <summary>
		/// Saved by SaveAccountBy after login or registration, and read back through the Token
		/// property for the mobile-binding requests.
		/// </summary>
		public string token;
		public int accountId;
	}
	/// <summary>
	/// Stores the token, the account id and the typed account name through PlayerPrefsManager,
	/// where the Token and AccountId properties later read them.
	/// </summary>
	void SaveAccountBy(ServerResponse res, string accountName)
	{
		PlayerPrefsManager.Instance.SaveServerToken(res.token, res.accountId, accountName);
	}
	#endregion
	
	#region Release Resource
	/// <summary>
	/// Takes the popup down through UIManager, then runs the caller's optional callback.
	/// </summary>
	void CloseWindow()
	{
		UIManager.Instance.Popdown(gameObject);
		if (initArgs.OnCloseWithActionDone != null)
			initArgs.OnCloseWithActionDone();
	}
	#endregion

	#region Public Interface
	#endregion

	#region Protected Methods
	/// <summary>
	/// 设置创建数据绑定，删除掉访问或设置数据是的非法性判定~
	/// 调用在构造函数之后，OnSafeStart之前
	/// </summary>
	protected override void OnSafeAwake()
	{
		name = "TemplateLoginAndRegister";
		// Must be cached here because OnSafeStart sets the opening state straight away.
		stateCtrl = GetComponent<SimpleStateControl>();
	}
	protected override void OnSafeStart()
	{
		// The opening panel comes from the caller; for example, DEFAULT opens on STA_LOGIN.
		stateCtrl.CurrentState = initArgs.state;
		if (!initArgs.isMod)
		{
			RespondButtonClick("BlackBG", OnCloseClick);
		}

		// Several labels share one message id; for example, 2707 fills the register title, the
		// register confirm button and Login/RegisterButton, so editing that message changes all
		// three.
		MGUtility.GetCompt<UILabel>(gameObject, "Register/Label").text = MessageManager.Instance.GetMessageInfo(2707);
		MGUtility.GetCompt<UILabel>(gameObject, "Register/YesButton/Label").text = MessageManager.Instance.GetMessageInfo(2707);
		MGUtility.GetCompt<UILabel>(gameObject, "Register/NameTitle/NameWidget/Label").text = MessageManager.Instance.GetMessageInfo(2708);
		MGUtility.GetCompt<UILabel>(gameObject, "Register/PasswordTitle/NameWidget/Label").text = MessageManager.Instance.GetMessageInfo(2709);
		MGUtility.GetCompt<UILabel>(gameObject, "Register/Password2Title/NameWidget/Label").text = MessageManager.Instance.GetMessageInfo(2710);

		MGUtility.GetCompt<UILabel>(gameObject, "Login/Label").text = MessageManager.Instance.GetMessageInfo(2711);
		MGUtility.GetCompt<UILabel>(gameObject, "Login/NameTitle/NameWidget/Label").text = MessageManager.Instance.GetMessageInfo(2708);
		MGUtility.GetCompt<UILabel>(gameObject, "Login/PasswordTitle/NameWidget/Label").text = MessageManager.Instance.GetMessageInfo(2709);
		MGUtility.GetCompt<UILabel>(gameObject, "Login/RegisterButton").text = MessageManager.Instance.GetMessageInfo(2707);
        MGUtility.GetCompt<UILabel>(gameObject, "Login/YesButton/Label").text = MessageManager.Instance.GetMessageInfo(2712); 

		#region Base State
		// Validation runs on the click itself, and only a passing check starts the request
		// coroutine, so an empty field never reaches the server.
		RespondButtonClick("Register/YesButton", (go) => {
			if (CheckRegister()) {
				StartCoroutine(DoRegister());
			}
		});
		
		// Opens the terms panel, whose close button always leads back to the register panel.
		RespondButtonClick("Register/protocol", (go) => {
			stateCtrl.CurrentState = STA_PROTOCOL;
		});
		
		//返回登录
		RespondButtonClick("Register/BackBtn", (go) => {
			//特殊设置返回绑定界面
			if(initArgs.state == STA_BINDACCOUNT)
			{
				// initArgs.state is the state the window opened on, not the current one, so Back
				// returns to the binding panel whenever the window was opened there, even after
				// visiting other panels.
				stateCtrl.CurrentState = STA_BINDACCOUNT;
			}
			else
			{
				stateCtrl.CurrentState = STA_LOGIN;
			}
			
		});
		
		
		// Guest entry sends no server request; it calls LoginSuc(true) on the LayoutLoginMenu
		// found by absolute scene path, and the window closes even if that object or component is
		// missing.
		RespondButtonClick("Login/GuestButton", (go) => {
			GameObject goRoot = GameObject.Find("/UI Root/LayoutLoginMenu");
			if(goRoot)
			{
				LayoutLoginMenu comp = goRoot.GetComponent<LayoutLoginMenu>();
				if (comp != null)
				{
					comp.LoginSuc(true);
				}
			}
			CloseWindow();
		});
		RespondButtonClick("Login/YesButton", (go) => {
			if (CheckLogin()) {
				StartCoroutine(DoLogin());
			}
		});
		RespondButtonClick("Login/RegisterButton", (go) => {
			stateCtrl.CurrentState = STA_REGISTER;
		});
		RespondButtonClick("Login/ForgetButton", (go) => {
			stateCtrl.CurrentState = STA_FORGET;
		});
		#endregion
		
		#region Forget State
		// Sending the SMS needs only the phone number, so CheckForget(true) skips the
		// verification-code field.
		RespondButtonClick("Forget/SMSButton", (go) => {
			if (CheckForget(true)) {
				StartCoroutine(DoSendForgetSMS());
			}
		});
		// Sends nothing; it only checks that phone and code are filled and then moves to the
		// new-password panel, where DoNewPassword sends both along with the new password.
		RespondButtonClick("Forget/YesButton", (go) => {
			if (CheckForget()) {
				stateCtrl.CurrentState = STA_NEWPASS;
			}
		});
		RespondButtonClick("Forget/BackButton", (go) => {
			stateCtrl.CurrentState = STA_LOGIN;
		});
		#endregion
		
		#region NewPass State
		RespondButtonClick("NewPass/YesButton", (go) => {
			if (CheckNewPassword()) {
				StartCoroutine(DoNewPassword());
			}
		});
		RespondButtonClick("NewPass/BackButton", (go) => {
			stateCtrl.CurrentState = STA_FORGET;
		});
		#endregion
		
		#region BindAccount State
		//注意文本列表填写顺序约定
		// 头部标题
		// 头部描述1 绑定描述
		// 头部描述2 检查账户
		// 提交按钮
		// 取消按钮
		MGUtility.GetCompt<UILabel>(gameObject, "BindAccount/Label").text = MessageManager.Instance.GetMessageInfo(2706);
		MGUtility.GetCompt<UILabel>(gameObject, "BindAccount/Label_Title").text = MessageManager.Instance.GetMessageInfo(2705);
		MGUtility.GetCompt<UILabel>(gameObject, "BindAccount/Label_Title1").text = MessageManager.Instance.GetMessageInfo(2701);
		
		MGUtility.GetCompt<UILabel>(gameObject, "BindAccount/GCItems/Label").text = MessageManager.Instance.GetMessageInfo(2703);
		MGUtility.GetCompt<UILabel>(gameObject, "BindAccount/GGItems/Label").text = MessageManager.Instance.GetMessageInfo(2714);
		
		MGUtility.GetCompt<UILabel>(gameObject, "BindAccount/GCItems/Bind/Label_bind").text = MessageManager.Instance.GetMessageInfo(2704);
		MGUtility.GetCompt<UILabel>(gameObject, "BindAccount/GGItems/Bind/Label_bind").text = MessageManager.Instance.GetMessageInfo(2704);
		MGUtility.GetCompt<UILabel>(gameObject, "BindAccount/GCLogin/Label_bind").text = MessageManager.Instance.GetMessageInfo(2703);
		MGUtility.GetCompt<UILabel>(gameObject, "BindAccount/GGLogin/Label_bind").text = MessageManager.Instance.GetMessageInfo(2714);
		MGUtility.GetCompt<UILabel>(gameObject, "BindAccount/FBItems/Label").text = MessageManager.Instance.GetMessageInfo(2702);
		MGUtility.GetCompt<UILabel>(gameObject, "BindAccount/FBItems/Bind/Label_bind").text = MessageManager.Instance.GetMessageInfo(2704);
		MGUtility.GetCompt<UILabel>(gameObject, "BindAccount/FBLogin/Label_bind").text = MessageManager.Instance.GetMessageInfo(2702);
		
		//UID显示
		if(Globals.Instance.isGPbind)
		{
			// Each bind row shows the linked name plus message 2713 on its button when bound, or
			// message 2700 as the name plus 2704 when not; BindFB and BindGP repeat the bound case
			// later.
			MGUtility.GetCompt<UILabel>(gameObject, "BindAccount/GGItems/UserName").text = Globals.Instance.gpname;
			MGUtility.GetCompt<UILabel>(gameObject, "BindAccount/GGItems/Bind/Label_bind").text = MessageManager.Instance.GetMessageInfo(2713);
		}
		else
		{
			MGUtility.GetCompt<UILabel>(gameObject, "BindAccount/GGItems/UserName").text = MessageManager.Instance.GetMessageInfo(2700);
			MGUtility.GetCompt<UILabel>(gameObject, "BindAccount/GGItems/Bind/Label_bind").text = MessageManager.Instance.GetMessageInfo(2704);
		}
		
		if(Globals.Instance.isFBbind)
		{
			MGUtility.GetCompt<UILabel>(gameObject, "BindAccount/FBItems/UserName").text = Globals.Instance.fbname;
			MGUtility.GetCompt<UILabel>(gameObject, "BindAccount/FBItems/Bind/Label_bind").text = MessageManager.Instance.GetMessageInfo(2713);
		}
		else
		{
			MGUtility.GetCompt<UILabel>(gameObject, "BindAccount/FBItems/UserName").text = MessageManager.Instance.GetMessageInfo(2700);
			MGUtility.GetCompt<UILabel>(gameObject, "BindAccount/FBItems/Bind/Label_bind").text = MessageManager.Instance.GetMessageInfo(2704);
		}
		
		//绑定方法实现
		
		//Game Center Bind
		RespondButtonClick("BindAccount/GCItems/Bind", (go) => {
			//IOS
			if (!Globals.Instance.isGPbind)
			{
				IOS37SDK.GCBind();
			}
			else
			{
				IOS37SDK.GCUnBind();
			}
		});
		// Google rows are always shown and Game Center rows always hidden here, whatever the
		// platform.
		MGUtility.GetObj(gameObject, "BindAccount/GGItems").SetActive(true);
		MGUtility.GetObj(gameObject, "BindAccount/GCItems").SetActive(false);
		MGUtility.GetObj(gameObject, "BindAccount/GGLogin").SetActive(true);
		MGUtility.GetObj(gameObject, "BindAccount/GCLogin").SetActive(false);

		//绑定方法实现 放在开始自动绑定
		RespondButtonClick("BindAccount/GGItems/Bind", (go) => {
				
				// Toggles on the current flag: bind when not yet bound, otherwise unbind, by
				// passing the matching name to NativeUtil.Call.
				if(!Globals.Instance.isGPbind)
				{
					LogMgr.Log("GoogleBind OnClick!", LogType.Log);
					NativeUtil.Call("GoogleBind");
				}
				else
				{
					LogMgr.Log("GoogleUnBind OnClick!", LogType.Log);
					NativeUtil.Call("GoogleUnBind");
				}

			});
		
		
		RespondButtonClick("BindAccount/FBItems/Bind", (go) => {
			
				
				// Same toggle as the Google row, keyed on isFBbind.
				if(!Globals.Instance.isFBbind)
				{
					LogMgr.Log("FacebookBind OnClick!", LogType.Log);
					NativeUtil.Call("FacebookBind");
				}
				else
				{
					NativeUtil.Call("FaceBookUnBind");
				}
				
		});
			
		//隐藏二级
		RespondButtonClick("BindAccount/FBLogin", (go) => {
			NativeUtil.Call("FBLogin");
		});
		RespondButtonClick("BindAccount/GCLogin", (go) => {
				// 暂时 隐藏
		});

		RespondButtonClick("BindAccount/GGLogin", (go) => {
				
				NativeUtil.Call("GGLogin");
		});
		
		// Uses the base OnCloseClick handler rather than CloseWindow.
		RespondButtonClick("BindAccount/CloseBtn", OnCloseClick);
		#endregion
		
		#region BindMobile State
		// The SMS request needs only the phone number, so the verification field is skipped; both
		// binding requests send the saved Token, which is an empty string when none was saved.
		RespondButtonClick("BindMobile/SMSButton", (go) => {
			if (CheckBindMobile(true)) {
				StartCoroutine(DoSendBindMobileSMS());
			}
		});
		RespondButtonClick("BindMobile/YesButton", (go) => {
			if (CheckBindMobile()) {
				StartCoroutine(DoBindMobile());
			}
		});
		RespondButtonClick("BindMobile/CloseButton", OnCloseClick);
		#endregion
		
		#region Protocol State
		RespondButtonClick("Protocol/CloseButton", (go) => {
			// 营销需求 
			// 点击 协议 关闭按钮 固定 到注册 --- 服务器无法对应 特殊情形。
			stateCtrl.CurrentState = STA_REGISTER;
		});
		#endregion

	}
	#endregion
	
	#region Private Methods - HttpRequest
	/// <summary>
	/// Builds the address from the current LoginServerData host and port, with the path "mock_"
	/// plus urlId, so "webapi_login" becomes "mock_webapi_login". resParams is laid out by callers
	/// as alternating name and value entries. A download that is not done shows error 1057 and ends
	/// without a callback. Otherwise the text is parsed as ServerResponse, and the callback runs
	/// only if CheckCommonRespond passes. The using block disposes the downloader on every exit,
	/// including yield break.
	/// </summary>
	IEnumerator _Do(string urlId, string[] resParams, Action<ServerResponse> callback = null)
	{
		using(var http = new HttpDownloader())
		{
			var loginServer = TCG.DataRepository.GlobalRepo.FetchDataModule<LoginServerData>();
			var url = string.Format("http://{0}:{1}/mock_{2}", loginServer.CurrServerInfo.host.Value, loginServer.CurrServerInfo.port.Value, urlId);

			LogMgr.Log(string.Format("Request: {0}", urlId));
			Debug.Log("_Do:" + url + "  " + urlId);

			// Running the download as a nested coroutine makes _Do resume only once it has
			// finished.
			yield return StartCoroutine(http.Download(url, resParams));
			if (!http.IsDone)
			{
				UIManager.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, 1057);
				yield break;
			}
			
			// The try also covers the callback, so an exception thrown there is logged and
			// swallowed, and the window stays in whatever state it reached.
			try
			{
				var res = Pathfinding.Serialization.JsonFx.JsonReader.Deserialize<ServerResponse>(http.GetDataAsText());
				if (CheckCommonRespond(res))
				{
					if (callback != null)
						callback(res);
				}
			}
			catch(Exception ex)
			{
				LogMgr.Log(ex, LogType.Exception);
			}
		}
	}
	
	// 注册
	IEnumerator DoRegister()
	{	
		// Returns _Do's enumerator directly. On success it saves the account under the typed name,
		// then either returns to the binding panel when the window opened there, or notifies
		// LayoutLoginMenu through LoginSuc() and closes.
		return _Do("webapi_register", new string[] {
			"account", RegisterName,
			"passwd", RegisterPassword
		}, res =>
		           {
			SaveAccountBy(res, RegisterName);
			//特殊逻辑 
			if(initArgs.state == STA_BINDACCOUNT)
			{
				stateCtrl.CurrentState = STA_BINDACCOUNT;
			}
			else
			{
				GameObject goRoot = GameObject.Find("/UI Root/LayoutLoginMenu");
				if(goRoot)
				{
					LayoutLoginMenu comp = goRoot.GetComponent<LayoutLoginMenu>();
					if (comp != null)
					{
						comp.LoginSuc();
					}
				}
				CloseWindow();
			}

		});
	}
	
	// 登录
	IEnumerator DoLogin()
	{	
		// On success it saves the account, notifies LayoutLoginMenu if it is found by scene path,
		// and closes the window either way.
		return _Do("webapi_login", new string[] {
			"account", LoginName,
			"passwd", LoginPassword
		}, res =>
		           {
			SaveAccountBy(res, LoginName);
			
			GameObject goRoot = GameObject.Find("/UI Root/LayoutLoginMenu");
			if(goRoot)
			{
				LayoutLoginMenu comp = goRoot.GetComponent<LayoutLoginMenu>();
				if (comp != null)
				{
					comp.LoginSuc();
				}
			}
			
			CloseWindow();
		});
	}
	
	// 绑定手机：发送短信验证码
	IEnumerator DoSendBindMobileSMS()
	{
		// Passes no callback, so a success only clears CheckCommonRespond and the panel stays
		// where it is.
		return _Do("webapi_bindSendSMS", new string[] {
			"token", Token,
			"phoneNumber", BindMobile,
		});
	}
	
	// 绑定手机
	IEnumerator DoBindMobile()
	{	
		return _Do("webapi_bindMobile", new string[] {
			"token", Token,
			"phoneNumber", BindMobile,
			"SMSCode", BindMobileVerification,
		});
	}
	// 忘记密码：发送短信验证码
	IEnumerator DoSendForgetSMS()
	{	
		// Also has no callback; the user stays on the forgot-password panel to enter the received
		// code.
		return _Do("webapi_forgetSendSMS", new string[] {
			"phoneNumber", ForgetMobile,
		});
	}
	
	// 忘记密码：验证短信
	IEnumerator DoNewPassword()
	{	
		// After the server accepts the new password, the window returns to the login panel.
		return _Do("webapi_forgetChange", new string[] {
			"phoneNumber", ForgetMobile,
			"SMSCode", ForgetVerification,
			"newPassword", NewPassword
		}, res => {
			stateCtrl.CurrentState = STA_LOGIN;
		});
	}
	
	/// <summary>
	/// 检查公共返回参数.
	/// </summary>
	bool CheckCommonRespond(ServerResponse res)
	{
		// 0 proceeds. -1 shows message 1058, and codes 1 to 15 show message 1058 plus the code
		// (for example, 4 shows 1062). Each of these returns false, while a value not listed here
		// falls through to true.
		switch (res.result)
		{
		    //公共处理部分
			case 0:
		    	//成功下面继续处理
		    	break;
			case -1:
				UIManager.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, 1058);
				return false;
			case 1:
				UIManager.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, 1059);
				return false;
			case 2:
				UIManager.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, 1060);
				return false;
			case 3:
				UIManager.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, 1061);
				return false;
			case 4:
				UIManager.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, 1062);
				return false;
			case 5:
				UIManager.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, 1063);
				return false;
			case 6:
				UIManager.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, 1064);
				return false;
			case 7:
				UIManager.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, 1065);
				return false;
			case 8:
				UIManager.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, 1066);
				return false;
			case 9:
				UIManager.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, 1067);
				return false;
			case 10:
				UIManager.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, 1068);
				return false;
			case 11:
				UIManager.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, 1069);
				return false;
			case 12:
				UIManager.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, 1070);
				return false;
			case 13:
				UIManager.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, 1071);
				return false;
			case 14:
				UIManager.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, 1072);
				return false;
			case 15:
				UIManager.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, 1073);
				return false;
		}
		return true;
	}
	#endregion
	
	#region Private Methods - Check
	/// <summary>
	/// 检查注册.
	/// </summary>
	bool CheckRegister()
	{
		// Checks run in order (name, password, length, confirmation), and the first failure shows
		// its dialog and stops; for example, a five-character password fails with 1039 even when
		// both entries match.
		if (string.IsNullOrEmpty(RegisterName))
		{
			UIManager.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, 1037);
			return false;
		}
		if (string.IsNullOrEmpty(RegisterPassword))
		{
			UIManager.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, 1038);
			return false;
		}
		if (RegisterPassword.Length < MIN_PASSWORD)
		{
			UIManager.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, 1039);
			return false;
		}
		if (RegisterPassword != RegisterPassword2)
		{
			UIManager.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, 1040);
			return false;
		}
		return true;
	}
	/// <summary>
	/// 检查登录.
	/// </summary>
	bool CheckLogin()
	{
		// Login checks only that the fields are present; there is no length rule here.
		if (string.IsNullOrEmpty(LoginName))
		{
			UIManager.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, 1037);
			return false;
		}
		if (string.IsNullOrEmpty(LoginPassword))
		{
			UIManager.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, 1038);
			return false;
		}
		return true;
	}
	/// <summary>
	/// 检查手机绑定.
	/// </summary>
	bool CheckBindMobile(bool skipVerification = false)
	{
		// skipVerification is true only for the SMS send, which has no code yet.
		if (string.IsNullOrEmpty(BindMobile))
		{
			UIManager.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, 1074);
			return false;
		}
		if (!skipVerification && string.IsNullOrEmpty(BindMobileVerification))
		{
			UIManager.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, 1075);
			return false;
		}
		return true;
	}
	/// <summary>
	/// 检查忘记密码.
	/// </summary>
	bool CheckForget(bool skipVerification = false)
	{
		// Same pattern as CheckBindMobile, but reading the forgot-password fields.
		if (string.IsNullOrEmpty(ForgetMobile))
		{
			UIManager.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, 1074);
			return false;
		}
		if (!skipVerification && string.IsNullOrEmpty(ForgetVerification))
		{
			UIManager.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, 1075);
			return false;
		}
		return true;
	}
	/// <summary>
	/// 检查新密码.
	/// </summary>
	bool CheckNewPassword()
	{
		// Same rules as registration: not empty, at least MIN_PASSWORD characters, and both
		// entries equal.
		if (string.IsNullOrEmpty(NewPassword))
		{
			UIManager.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, 1038);
			return false;
		}
		if (NewPassword.Length < MIN_PASSWORD)
		{
			UIManager.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, 1039);
			return false;
		}
		if (NewPassword != NewPassword2)
		{
			UIManager.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, 1040);
			return false;
		}
		return true;
	}
	bool CheckBindAccount()
	{
		// Requires the binding panel's account name and password, with the same password-empty
		// message as the other checks.
		if (string.IsNullOrEmpty(BindAccount))
		{
			UIManager.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, 1076);
			return false;
		}
		if (string.IsNullOrEmpty(BindAccountPassword))
		{
			UIManager.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, 1038);
			return false;
		}
		
		return true;
	}
	#endregion
	
	#region Properties
	/// <summary>
	/// Reads the saved token on each access and returns an empty string when nothing has been
	/// saved.
	/// </summary>
	string Token
	{
		get
		{
			string token; int accountId;
			return PlayerPrefsManager.Instance.TryAndGetServerToken(out token, out accountId) ? token : string.Empty;
		}
	}
	/// <summary>
	/// Returns 0 when nothing has been saved.
	/// </summary>
	int AccountId
	{
		get
		{
			string token; int accountId;
			return PlayerPrefsManager.Instance.TryAndGetServerToken(out token, out accountId) ? accountId : 0;
		}
	}
	/// <summary>
	/// Each input property looks up the UIInput by its path inside the prefab on every read and
	/// caches nothing, so renaming a prefab node breaks the matching property.
	/// </summary>
	string RegisterName
	{
		get
		{
			return MGUtility.GetCompt<UIInput>(gameObject, "Register/NameInput").value;
		}
	}
	string RegisterPassword
	{
		get
		{
			return MGUtility.GetCompt<UIInput>(gameObject, "Register/PasswordInput").value;
		}
	}
	string RegisterPassword2
	{
		get
		{
			return MGUtility.GetCompt<UIInput>(gameObject, "Register/Password2Input").value;
		}
	}
	string LoginName
	{
		get
		{
			return MGUtility.GetCompt<UIInput>(gameObject, "Login/NameInput").value;
		}
	}
	string LoginPassword
	{
		get
		{
			return MGUtility.GetCompt<UIInput>(gameObject, "Login/PasswordInput").value;
		}
	}
	string ForgetMobile
	{
		get
		{
			return MGUtility.GetCompt<UIInput>(gameObject, "Forget/MobileInput").value;
		}
	}
	string ForgetVerification
	{
		get
		{
			return MGUtility.GetCompt<UIInput>(gameObject, "Forget/VerificationInput").value;
		}
	}
	string NewPassword
	{
		get
		{
			return MGUtility.GetCompt<UIInput>(gameObject, "NewPass/PasswordInput").value;
		}
	}
	string NewPassword2
	{
		get
		{
			return MGUtility.GetCompt<UIInput>(gameObject, "NewPass/Password2Input").value;
		}
	}

	string BindAccount
	{
		get
		{
			return MGUtility.GetCompt<UIInput>(gameObject, "BindAccount/NameInput").value;
		}
	}
	string BindAccountPassword
	{
		get
		{
			return MGUtility.GetCompt<UIInput>(gameObject, "BindAccount/PasswordInput").value;
		}
	}

	string BindMobile
	{
		get
		{
			return MGUtility.GetCompt<UIInput>(gameObject, "BindMobile/MobileInput").value;
		}
	}
	string BindMobileVerification
	{
		get
		{
			return MGUtility.GetCompt<UIInput>(gameObject, "BindMobile/VerificationInput").value;
		}
	}
	#endregion

	#region  Custom Functions
	/// <summary>
	/// Used by CheckRegister and CheckNewPassword; a password of 5 characters fails and one of 6
	/// passes.
	/// </summary>
	const int MIN_PASSWORD = 6;
	const bool SKIP_VERIFICATION = true;
	
	// 更新第二个界面显示
	public void BindFB()
	{
		// Repeats the bound-case labels from OnSafeStart so the Facebook row can be refreshed once
		// Globals.Instance.fbname is set.
		MGUtility.GetCompt<UILabel>(gameObject, "BindAccount/FBItems/UserName").text = Globals.Instance.fbname;
		MGUtility.GetCompt<UILabel>(gameObject, "BindAccount/FBItems/Bind/Label_bind").text = MessageManager.Instance.GetMessageInfo(2713);
	}
	
	public void BindGP()
	{
		// Updates the Game Center row as well, even though OnSafeStart hides it.
		MGUtility.GetCompt<UILabel>(gameObject, "BindAccount/GGItems/UserName").text = Globals.Instance.gpname;
		MGUtility.GetCompt<UILabel>(gameObject, "BindAccount/GGItems/Bind/Label_bind").text = MessageManager.Instance.GetMessageInfo(2713);
		
		MGUtility.GetCompt<UILabel>(gameObject, "BindAccount/GCItems/UserName").text = Globals.Instance.gpname;
		MGUtility.GetCompt<UILabel>(gameObject, "BindAccount/GCItems/Bind/Label_bind").text = MessageManager.Instance.GetMessageInfo(2713);
	}
	#endregion

}

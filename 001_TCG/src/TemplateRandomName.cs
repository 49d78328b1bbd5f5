/*
 * Name-entry dialog for the player name. OnSafeAwake sets the texts, wires the input and buttons,
 * and fills in a random name. OK skips the request when a realName already exists. Otherwise it
 * sends the name with SetNameSuccess as callback, or grays OK for a rejected name until the input
 * changes. Success runs the teaching setup if it has not run yet and destroys the dialog.
 */
using System;

public class TemplateRandomName : TemplateBase
{
	private UnityEngine.GameObject m_objRandomBtn;
	private UISprite m_objOKBtn;
	private UIInput m_inputName;
	private UnityEngine.GameObject m_obj;
	/// <summary>
	/// Built once in OnSafeAwake so every name request passes the same delegate.
	/// </summary>
	private Action<int> callBack;

	public TemplateRandomName() : base(UIDefine.UI_DEPTH.TEMPLATE)
	{
	}

	protected override void OnSafeAwake()
	{
		MGUtility.GetCompt<UILabel>(base.gameObject, "MainWidget/TitleLab").text = MessageManager.Instance.GetMessageInfo(8900, new string[0]);
		MGUtility.GetCompt<UILabel>(base.gameObject, "MainWidget/Label").text = MessageManager.Instance.GetMessageInfo(8901, new string[0]);
		MGUtility.GetCompt<UILabel>(base.gameObject, "MainWidget/OKBtn/Label").text = MessageManager.Instance.GetMessageInfo(8902, new string[0]);
		this.m_obj = base.gameObject;
		this.m_objRandomBtn = MGUtility.GetObj(this.m_obj, "MainWidget/RandomBtn");
		this.m_objOKBtn = MGUtility.GetCompt<UISprite>(this.m_obj, "MainWidget/OKBtn");
		this.m_inputName = MGUtility.GetCompt<UIInput>(this.m_obj, "MainWidget/Input");
		this.callBack = new Action<int>(this.SetNameSuccess);
		EventDelegate.Add(this.m_inputName.onSubmit, new EventDelegate.Callback(this.ShieldWord));
		EventDelegate.Add(this.m_inputName.onChange, new EventDelegate.Callback(this.OnChangeInput));
		base.RespondButtonClick(this.m_objRandomBtn, new UIEventListener.VoidDelegate(this.OnClickRandomName));
		base.RespondButtonClick(this.m_objOKBtn.gameObject, new UIEventListener.VoidDelegate(this.OnClickFinish));
		base.RespondButtonClick(this.m_inputName.gameObject, new UIEventListener.VoidDelegate(this.OnClearInput));
		this.OnClickRandomName(null);
	}

	public override void ReInit()
	{
	}

	protected override void OnDisable()
	{
	}

	/// <summary>
	/// Draws names until one passes CheckWord with false as the third argument. After that loop,
	/// the value is rebuilt from nameArray: first and second parts, or first and third when the
	/// second is empty. Example: parts "A", "" and "C" give "A C".
	/// </summary>
	private void OnClickRandomName(UnityEngine.GameObject obj)
	{
		string text = Singleton<RadomNameManager>.Instance.RadomName();
		while (!Singleton<UIToolsClass>.Instance.CheckWord(text, UIToolsClass.ShieldType.NAME, false))
		{
			text = Singleton<RadomNameManager>.Instance.RadomName();
		}
		this.m_inputName.value = text;
		string text2 = Singleton<RadomNameManager>.Instance.nameArray[0];
		string text3 = Singleton<RadomNameManager>.Instance.nameArray[1];
		string text4 = Singleton<RadomNameManager>.Instance.nameArray[2];
		if (string.IsNullOrEmpty(text3))
		{
			this.m_inputName.value = text2 + " " + text4;
		}
		else
		{
			this.m_inputName.value = text2 + " " + text3;
		}
	}

	private void OnClickFinish(UnityEngine.GameObject obj)
	{
		// An existing realName is treated as success code 0 without contacting the server.
		if (!string.IsNullOrEmpty(Globals.Instance.m_userData.realName))
		{
			this.SetNameSuccess(0);
			return;
		}
		if (Singleton<UIToolsClass>.Instance.CheckWord(this.m_inputName.value, UIToolsClass.ShieldType.NAME, true))
		{
			Singleton<NetSender>.Instance.C2S_SET_USERNAME(this.m_inputName.value, this.callBack);
		}
		else
		{
			// OK stays disabled until OnChangeInput runs on the next edit.
			this.m_objOKBtn.Gray = true;
			this.m_objOKBtn.GetComponent<UnityEngine.BoxCollider>().enabled = false;
		}
	}

	private void SetNameSuccess(int nCode)
	{
		// Any non-zero code leaves the dialog open.
		if (nCode == 0)
		{
			if (!Singleton<TeachManager>.Instance.m_bInit)
			{
				Singleton<TeachManager>.Instance.SetMainTeachData();
			}
			UnityEngine.Object.Destroy(base.gameObject);
		}
	}

	private void ShieldWord()
	{
		// Runs on submit. The CheckWord result is not used here.
		Singleton<UIToolsClass>.Instance.CheckWord(this.m_inputName.value, UIToolsClass.ShieldType.NAME, true);
	}

	private void OnClearInput(UnityEngine.GameObject obj)
	{
	}

	private void OnChangeInput()
	{
		this.m_objOKBtn.Gray = false;
		this.m_objOKBtn.GetComponent<UnityEngine.BoxCollider>().enabled = true;
	}
}

/*
 * Collects an exchange code from a text input, sends it to the server, and replaces itself with a
 * reward popup when the reward list arrives. Each edit goes through OnChangeExchangeText, which
 * keeps a space-free copy in strExchange. Submitting the input or pressing OK sends that copy, not
 * the text on display. The UI_SHOW_EXCHANGE_REWARD handler is registered for the window's
 * lifetime; it opens and fills the reward popup and then destroys this window.
 */
using UnityEngine;
using System.Collections.Generic;

public class TemplateExchangeRewardWindow : TemplateBase
{
	#region members
	private const string REWARD_PATH = "Prefab/UI/TemplateUI/TemplateExChangeReward";

	private UIInput m_inputExchange;
	private GameObject m_objBack;
	private GameObject m_objOKBtn;
	
	private string strOriginalExchange;
	
	private GameObject m_obj;
	
	/// <summary>
	/// Holds the space-free code rebuilt on each input change; it starts empty, so sending before
	/// any edit sends an empty string.
	/// </summary>
	private string strExchange = string.Empty;

	#endregion

	#region Unity lifecircle
	public TemplateExchangeRewardWindow() : base(UIDefine.UI_DEPTH.TEMPLATE){ }
	protected override void OnSafeAwake()
	{
		m_obj = gameObject;

		m_inputExchange = MGUtility.GetCompt<UIInput>(m_obj, "ExchangeInput");
		m_objBack = MGUtility.GetObj(m_obj,"BackBtn");
		m_objOKBtn = MGUtility.GetObj(m_obj,"OkBtn");

		EventDelegate.Add(m_inputExchange.onSubmit, OnSendExchange);
		EventDelegate.Add(m_inputExchange.onChange, OnChangeExchangeText);

		RespondButtonClick(m_objOKBtn,delegate(GameObject go) {
			OnSendExchange();
		});
		
		RespondButtonClick(m_objBack,delegate(GameObject go) {
			Singleton<GameDataManager>.Instance.DestroyObject(gameObject);
		});

		EventManager.RegisterEvent(GameEvent.EventType.UI_SHOW_EXCHANGE_REWARD,OnShowExchageReward,false).AddTo(Disposable);

	}

	protected override void OnSafeStart()
	{
		MGUtility.GetCompt<UILabel> (gameObject,"FramWidget/Label").text = MessageManager.Instance.GetMessageInfo(2305)+":";
		MGUtility.GetCompt<UILabel> (gameObject,"ExchangeInput/Label").text = MessageManager.Instance.GetMessageInfo(2305);
		MGUtility.GetCompt<UILabel> (gameObject,"OkBtn/Label").text = MessageManager.Instance.GetMessageInfo(2306);
	}
	
	public override void ReInit ()
	{
		m_nDepth = 330;
	}
	#endregion
	
	#region private method
	private void OnChangeExchangeText()
	{
		strExchange = string.Empty;
		// Every character except code 32 (space) is kept: typing "AB CD" leaves strExchange as
		// "ABCD" before the display is reformatted.
		for(int i =0;i<m_inputExchange.value.ToCharArray().Length;i++)
		{
			if(System.Convert.ToInt32(m_inputExchange.value.ToCharArray()[i]) != 32)
			{
				strExchange += m_inputExchange.value.ToCharArray()[i];
			}
		}
		m_inputExchange.value = Singleton<UIToolsClass>.Instance.GetNewlineString(strExchange,7," ");

		Debug.Log("m_inputExchange2:"+m_inputExchange.value);


	}
	
	private void OnSendExchange()
	{
		LogMgr.Log(m_inputExchange.value,LogType.Log);
		Singleton<NetSender>.Instance.C2S_EXCHANGE_REWARD(strExchange);
	}
	
	private void OnShowExchageReward(object[] args)
	{
		if (args == null || args.Length == 0)
			return;
		
		// A missing list, or a first argument of some other type, returns early and leaves the
		// window open.
		List<RewardObjectData> rewardList = args[0] as List<RewardObjectData>;
		if (rewardList == null)
			return;
		
		var popup = Singleton<UIManager>.Instance.Popup(REWARD_PATH);
		
		if(popup != null)
		{
			Singleton<UIManager>.Instance.Attach(GameObject.Find("/UI Root"),popup);
			TemplateExchangeRewardItems exchangeWidgetItem = popup.GetComponent<TemplateExchangeRewardItems>();
			exchangeWidgetItem.SetRewardInfo(rewardList);
		}
		
		// The window is destroyed even when Popup returned null, and in that case no reward popup
		// is shown.
		Singleton<GameDataManager>.Instance.DestroyObject(m_obj);
		
	}
	#endregion
}

/*
 * Shows a login notice popup from the injected text, splitting it on '|' so the first part fills
 * the Protocol/Num label and the second fills the scroll view content; the backdrop and the close
 * button both dismiss it.
 */
using UnityEngine;

public class TemplateLoginNotice : TemplateBase {
	public const string RES_PATH = "Prefab/UI/TemplateUI/LoginUI/TemplateLoginNotice";

	#region Data Define
	public class LoginNoticeArgs : TCG.DataContainer
	{
		public int nResult;
		public string strNotice; 
	}
	
	// Data
	[TCG.InjectData]
	LoginNoticeArgs initArgs = null;
	#endregion
	
	/// <summary>
	/// 构造函数
	/// </summary>
	public TemplateLoginNotice() : base(UIDefine.UI_DEPTH.TEMPLATE)
	{
	}

	#region Release Resource
	#endregion
	
	#region Protected Methods
	/// <summary>
	/// 设置创建数据绑定，删除掉访问或设置数据是的非法性判定~
	/// 调用在构造函数之后，OnSafeStart之前
	/// </summary>
	protected override void OnSafeAwake()
	{
	}
	protected override void OnSafeStart()
	{
		RespondButtonClick("BlackBG", OnCloseClick);
		RespondButtonClick("Protocol/CloseButton", OnCloseClick);
		
		// For example, "A|B|C" shows A and B and ignores C, while text with no '|' fills only Num.
		string[] parArr = initArgs.strNotice.Split('|');
		if(parArr != null)
		{
			if(parArr.Length >= 1)
			{
				MGUtility.GetCompt<UILabel>(gameObject, "Protocol/Num").text = parArr[0];
			}
			
			if(parArr.Length >= 2)
			{
				MGUtility.GetCompt<UILabel>(gameObject, "Protocol/LabelScrollView/Content").text = parArr[1];
			}
			
		}
		
	}
	#endregion

}

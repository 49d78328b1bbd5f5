/*
 * One entry in the cost filter list: SetCostIndex sets the value and caption, and a click sends
 * them to LayoutArrayCard.CardFliter.
 */
using UnityEngine;

public class ChoseCardByCost : TemplateBase
{
	public int m_nCostIndex;
	private GameObject m_obj;
	private UILabel m_label;
	GameObject m_shadow;

	public ChoseCardByCost()
		: base(UIDefine.UI_DEPTH.TEMPLATE)
	{
	}


	protected override void OnSafeAwake()
	{
		m_obj = gameObject;
		m_label = MGUtility.GetCompt<UILabel>(m_obj, "CostList");
		m_shadow = MGUtility.GetObj(m_obj, "AliShadow");
		m_nCostIndex = -1; 
		m_label.text = MessageManager.Instance.GetMessageInfo(1016);
		UIEventListener.Get(m_obj).onClick = delegate(GameObject go)
		{
			OutPutCostFliter(m_nCostIndex);
		};
	}

	/// <summary>  
	/// 卡牌的特性值：越后直接输入消耗值
	/// </summary>  
	public void SetCostIndex(int nCostIndex = -1,int nNowcost = 0)
	{
		m_nCostIndex = nCostIndex;
        // The shadow is only ever hidden here, when this entry differs from the current cost; a
        // matching entry keeps whatever state it had.
        if (nCostIndex != nNowcost)
        {
            m_shadow.SetActive(false);
        }
		// -1 shows message 1016, index 1 is captioned 0~1, 7 is captioned 7+, and any other index
		// shows its own number.
		if (nCostIndex == -1)
		{
			m_label.text = MessageManager.Instance.GetMessageInfo(1016);
		}
		else if (nCostIndex == 1)
		{
			m_label.text = "0~1";
		}
		else if (nCostIndex == 7)
		{
			m_label.text = "7+";
		}
		else
		{
			m_label.text = nCostIndex.ToString();
		}

       
        


		
	}

	public void OutPutCostFliter(int nCostIndex)
	{
		LayoutArrayCard arrayCardUI = UIManager.Instance.FindUI<LayoutArrayCard>();
		// -1 sends message 1018 as the caption, and other values send the label text.
		arrayCardUI.CardFliter(LayoutArrayCard.FLITER_TYPE.COST, m_nCostIndex, m_nCostIndex == -1 ? MessageManager.Instance.GetMessageInfo(1018) : m_label.text);
	}
}

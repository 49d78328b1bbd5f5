/*
 * One entry in the rarity filter list. SetSelectionArrayList sets the rarity and caption, and a
 * click sends them to LayoutArrayCard.CardFliter, with rarity value 0 captioned by message 1020.
 */
using UnityEngine;

public class ChoseCardByRare : TemplateBase
{

	private GameDefine.RARE m_eRare;
	private UILabel m_label;
	private GameObject m_shadow;

	public ChoseCardByRare()
		: base(UIDefine.UI_DEPTH.TEMPLATE)
	{
	}


	protected override void OnSafeAwake()
	{
		m_eRare = GameDefine.RARE.RARE_NONE;
		m_label = MGUtility.GetCompt<UILabel>(gameObject, "RareList");
		m_shadow = MGUtility.GetObj(gameObject, "Shadow");
		m_shadow.SetActive(false);

		m_label.text = MessageManager.Instance.GetMessageInfo(1016);

		UIEventListener.Get(gameObject).onClick = delegate(GameObject go)
		{
			LayoutArrayCard arrayCardUI = UIManager.Instance.FindUI<LayoutArrayCard>();
			arrayCardUI.CardFliter(LayoutArrayCard.FLITER_TYPE.RARE, (int)m_eRare, m_eRare == 0 ? MessageManager.Instance.GetMessageInfo(1020) : m_label.text);
		};
	}

	public void SetSelectionArrayList(GameDefine.RARE rare = GameDefine.RARE.RARE_NONE, GameDefine.RARE curRare = GameDefine.RARE.RARE_NONE)
	{
		m_eRare = rare;
		// The shadow shows only for the entry whose rarity equals the current rarity.
		m_shadow.SetActive(m_eRare == curRare);
		// The rarity's integer value indexes this table, so it must lie between 0 and 5.
		int[] msgIDList ={ 1016, 617, 618, 619, 620, 621 };
		m_label.text = MessageManager.Instance.GetMessageInfo(msgIDList[(int)m_eRare]);
	}
}

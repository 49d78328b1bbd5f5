/*
 * One entry in the alignment filter list. SetAlignArrayList picks the caption, the highlight
 * shadow and the value to send, and clicking passes that value and caption to
 * LayoutArrayCard.CardFliter.
 */
using UnityEngine;

public class ChoseCardByAlign : TemplateBase
{

	private int m_nAlignId;
    private int heroid;
	private UILabel m_label;
	GameObject m_shadow;

	public ChoseCardByAlign()
		: base(UIDefine.UI_DEPTH.TEMPLATE)
	{
	}


	protected override void OnSafeAwake()
	{
		m_label = MGUtility.GetCompt<UILabel>(gameObject, "CampList");
		m_shadow = MGUtility.GetObj(gameObject, "AliShadow");
		m_nAlignId = -1;
        heroid = -1;
		m_label.text = MessageManager.Instance.GetMessageInfo(1016);
		m_shadow.SetActive(true);

		UIEventListener.Get(gameObject).onClick = delegate(GameObject go)
		{
            OutPutAliFliter(m_nAlignId, heroid);
        };

	}

    /// <summary>
    /// Example: SetAlignArrayList(3, 3, -1) shows message 1003 with the shadow on and sends 3. With
    /// the default isInHero of -3 neither branch runs, so the shadow is only hidden and the id
    /// stored.
    /// </summary>
    public void SetAlignArrayList(int n_AlignId = -1, int NowAli = -2, int isInHero = -3)
	{
		m_nAlignId = n_AlignId;
		m_shadow.SetActive(false);



		if (isInHero == -1)
		{
			if (n_AlignId == -1)
			{
				if(NowAli == n_AlignId)
				    m_shadow.SetActive(true);

				m_label.text = MessageManager.Instance.GetMessageInfo(1016);
			}
			else if(n_AlignId== 6)
			{
                // Id 6 is sent as -2, and its shadow shows when the current selection is -2.
                if (NowAli == -2)
                    m_shadow.SetActive(true);
				 m_nAlignId =-2;
				m_label.text = MessageManager.Instance.GetMessageInfo(1017);
			}
			else
			{
				if(n_AlignId == NowAli)
				    m_shadow.SetActive(true);
				m_label.text = MessageManager.Instance.GetMessageInfo(n_AlignId == 6 ? 1017 : 1000+n_AlignId);
			}
		}
		else if (isInHero > -1)
		{
            heroid = isInHero;
            if (n_AlignId == isInHero && NowAli == -2)
            {
                m_shadow.SetActive(true);
            }
            else if(n_AlignId == NowAli)
            {
                m_shadow.SetActive(true);
            }


			
			if (n_AlignId < 100)
			{
				if (n_AlignId == -1)
				{
					m_label.text = MessageManager.Instance.GetMessageInfo(1016);
				}
				else
					m_label.text = MessageManager.Instance.GetMessageInfo(1000+n_AlignId);
			}
			else if (n_AlignId > 100)
			{
				m_nAlignId = -2;
				m_label.text = MessageManager.Instance.GetMessageInfo(960 + isInHero);
			}				
		}
	}

	public void OutPutAliFliter(int m_nAlignId,int heroid)
	{
		LayoutArrayCard arrayCardUI = UIManager.Instance.FindUI<LayoutArrayCard>();

		// The parameter shadows the field; -1 sends message 1019 as the caption instead of the
		// label text.
		arrayCardUI.CardFliter(LayoutArrayCard.FLITER_TYPE.ALIGNMENT, m_nAlignId, m_nAlignId == -1 ? MessageManager.Instance.GetMessageInfo(1019) : m_label.text);
	}
}

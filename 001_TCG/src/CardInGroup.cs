/*
 * Drives one card row in a deck list, showing the card's name, count, cost, art and alignment
 * frame. Awake caches the widgets and wires up input. When a LayoutArrayCard is found, drag, drop,
 * press and click are forwarded to it. Otherwise only press is forwarded, and only to a
 * ReplayDeckInfo object if one exists. The handlers read dcData when the event fires, so
 * SetCardData must be called before the row is touched. SetCardInGroup is a separate filling path
 * driven by CardInGroupData.
 */
using System;
using UnityEngine;

using ICSharpCode.SharpZipLib.Zip;
using System.Text;


public class CardInGroup : MonoBehaviour
{
	#region 变量
	public CardInGroupData m_cardInGroupData;        //卡牌数据

	private UILabel m_labCardName;                   //卡牌的名字
	public UILabel m_labCardNum;                    //卡牌的数量

	private UILabel m_labCardCost;                  //卡牌的费用
	private UITexture m_turCardIconBg;              //卡牌的背景

	private GameObject m_obj;
    LayoutArrayCard array;
    ReplayDeckInfo replayDeckInfo;

    TCG.DeckCardData dcData;
    private UITexture m_sprCardIcon;					//卡牌的脸(棕色）
	#endregion 变量

	#region 主要方法
    Texture2D tex = null;

	private void Awake()
	{
		m_obj = gameObject;
		m_labCardName = MGUtility.GetCompt<UILabel>(m_obj, "CardName");
		m_labCardNum = MGUtility.GetCompt<UILabel>(m_obj, "CardNum");
		m_labCardCost = MGUtility.GetCompt<UILabel>(m_obj, "Mana/Cost");
		m_sprCardIcon = MGUtility.GetCompt<UITexture>(m_obj, "CardIcon");
		m_turCardIconBg = MGUtility.GetCompt<UITexture>(m_obj, "CarkAlignment");
		// The result picks the input wiring: non-null routes drag, drop, press and click to the
		// deck builder, and null falls back to the replay view.
		array = Singleton<UIManager>.Instance.FindUI<LayoutArrayCard>();

        if (array != null)
        {
            UIEventListener listener = UIEventListener.Get(m_obj);

            listener.onDrag = delegate(GameObject go, Vector2 delta)
            {
				array.DragCard(m_obj, delta, dcData.cardId.Value, 2, dcData.isHave.Value);
            };

            listener.onDragEnd = delegate(GameObject go)
            {
				array.DragOver(m_obj, dcData.cardId.Value, 2, dcData.isHave.Value);
            };
            listener.onPress = delegate(GameObject go, bool State)
            {
				array.ViewSmallCard(go, dcData.cardId.Value, State, dcData.isHave.Value);
            };
            listener.onClick = delegate(GameObject go)
            {
				// Only a card the player does not own opens the replacement panel; clicking an
				// owned card does nothing.
				if (!dcData.isHave.Value)
				{
					TCG.CardReplaceData cardReplaceData = TCG.DataRepository.GlobalRepo.FetchDataModule<TCG.CardReplaceData>();
					if (cardReplaceData != null)
					{
						// The row's card data is stored in the replace module before the panel is
						// instantiated under the deck builder and passed to DataInjector.
						cardReplaceData.SetReplaceData(dcData);
						GameObject obj = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/ArrayCard/RecommendDeck/TemplateCardReplace");
						GameObject objInst = MonoBehaviour.Instantiate(obj) as GameObject;
						objInst.transform.SetParent(array.gameObject.transform);
						objInst.transform.localPosition = Vector3.zero;
						objInst.transform.localRotation = Quaternion.identity;
						objInst.transform.localScale = Vector3.one;

						Singleton<TCG.DataInjector>.Instance.Inject(objInst);
					}
				}
			};
        }
        else
        {
            try
            {
                // When no ReplayDeckInfo object exists, Find returns null and GetComponent throws;
                // the catch then returns, leaving the row without input handlers.
                replayDeckInfo = GameObject.Find("ReplayDeckInfo").GetComponent<ReplayDeckInfo>();
            }
            catch (Exception)
            {
                return;
            }
            if (null != replayDeckInfo)
            { 
                UIEventListener listener = UIEventListener.Get(this.gameObject);
                if (null == listener)
                {
                    this.gameObject.AddComponent<UIEventListener>();
                }
                listener.onPress = delegate(GameObject go, bool State)
                {
                    replayDeckInfo.ViewSmallCard(go, dcData.cardId.Value, State, dcData.isHave.Value);
                };
            }
        }
    }

	void Start()
	{
		
	}

	public void SetCardInGroup(CardInGroupData _cardData)
	{
        m_cardInGroupData = _cardData;
		m_sprCardIcon.mainTexture = Singleton<GameDataManager>.Instance.LoadObject<Texture>("Hero/HeroCard" + m_cardInGroupData.m_strIconName);
        m_turCardIconBg.mainTexture = Singleton<GameDataManager>.Instance.LoadObject<Texture>(m_cardInGroupData.m_strIconBg);
        // Names over 10 bytes in Encoding.Default are shortened through UIToolsClass.GetString
        // with 8 and given a trailing ellipsis; shorter names are shown whole.
        m_labCardName.text = (System.Text.Encoding.Default.GetByteCount(m_cardInGroupData.m_cardInfo.strName) > 10) ? Singleton<UIToolsClass>.Instance.GetString(m_cardInGroupData.m_cardInfo.strName, 8) + "..." : m_cardInGroupData.m_cardInfo.strName;
		m_labCardNum.text = m_cardInGroupData.m_nCardNum.ToString();
		m_labCardCost.text = m_cardInGroupData.m_cardInfo.nCost.ToString();
	}

	public void SetCardData(TCG.DeckCardData _dcData)
	{
        dcData = _dcData;
		// The card id must be a key of ms_cardConfigDic, since the indexer is used here rather
		// than TryGetValue.
		CardInfo cardInfo = StaticData.ms_cardConfigDic[dcData.cardId.Value];
        if (cardInfo != null)
		{
            m_labCardNum.text = dcData.num.Value.ToString();
            m_labCardName.text = (System.Text.Encoding.Default.GetByteCount(cardInfo.strName) > 10) ? Singleton<UIToolsClass>.Instance.GetString(cardInfo.strName, 8) + "..." : cardInfo.strName;
            m_labCardName.color = GameDefine.GetColor(GameDefine.COLOR_TYPE.COLOR_WHITE);
            m_labCardCost.text = cardInfo.nCost.ToString();
			m_turCardIconBg.mainTexture = Singleton<GameDataManager>.Instance.LoadObject<Texture2D>("Textures/Alignment_" + cardInfo.nAlignment);
			m_sprCardIcon.mainTexture = Singleton<GameDataManager>.Instance.LoadObject<Texture>("Hero/HeroCard/" + cardInfo.nSpriteName);
                     // Unowned cards get a blue name, and owned ones a white name.
                     m_labCardName.color = (!dcData.isHave.Value) ? GameDefine.GetColor(GameDefine.COLOR_TYPE.COLOR_BLUE) : GameDefine.GetColor(GameDefine.COLOR_TYPE.COLOR_WHITE);
			// Every visual part of the row, including the root sprite, is grayed when the card is
			// not owned and ungrayed when it is.
			m_sprCardIcon.Gray = !dcData.isHave.Value;
			m_turCardIconBg.Gray = !dcData.isHave.Value;
			MGUtility.GetCompt<UISprite>(m_obj, "Mana").Gray = !dcData.isHave.Value;
			MGUtility.GetCompt<UISprite>(m_obj, "NumFram").Gray = !dcData.isHave.Value;
			MGUtility.GetCompt<UISprite>(m_obj, "NameFram").Gray = !dcData.isHave.Value;
			m_obj.GetComponent<UISprite>().Gray = !dcData.isHave.Value;
		}
	}
	#endregion 主要方法
}

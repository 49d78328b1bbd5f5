using System.Collections.Generic;
using UnityEngine;
using TCG;

/// <summary>
/// 上面的卡组信息: the deck being built in LayoutArrayCard, read from the shared DeckDetailData:
/// its name, a row per card (dragged out of the deck to remove it), its card count against the
/// deck size, and the rename panel, which starts from the name the deck had when it was opened.
/// </summary>
public class TemplateDeckInfo : TemplateBase
{
    private const string COLOR_RED = "[FF0000]";
    private const string COLOR_NORM = "[FFFFFF]";
    private const string CARDINGROUP_PATH = "Prefab/UI/TemplateUI/TemplateCardInGroup";

    private UILabel m_labName;
    private UILabel m_labCardNum;
    private UIInput m_inputName;
    private UIGrid m_cardGrid;
    private List<GameObject> m_listRow = new List<GameObject>();

    private string m_strOriginalName = string.Empty;

    public TemplateDeckInfo()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    {
    }

    protected override void OnSafeAwake()
    {
        m_labName = MGUtility.GetCompt<UILabel>(gameObject, "HeroTitle/GroupList/Name");
        m_labCardNum = MGUtility.GetCompt<UILabel>(gameObject, "DeckNum/num");
        m_inputName = MGUtility.GetCompt<UIInput>(gameObject, "DeckSetup/InputName/Filed");
        m_cardGrid = MGUtility.GetCompt<UIGrid>(gameObject, "CardInGroupList/ScrollViewCard/GridCard");
    }

    /// <summary>
    /// The name of the saved deck just opened for editing.
    /// </summary>
    public void SetOriginalName(string strName)
    {
        m_strOriginalName = strName;
        m_labName.text = strName;
    }

    /// <summary>
    /// Sets the panel for the deck just opened: its rows and count, and the rename panel on the
    /// deck's current name (the name it was opened with if it has none yet).
    /// </summary>
    public void setTemplateDeck()
    {
        DeckDetailData deck = DataRepository.GlobalRepo.FetchDataModule<DeckDetailData>();
        string strName = deck != null ? deck.groupCardName.Value : null;
        m_inputName.value = string.IsNullOrEmpty(strName) ? m_strOriginalName : strName;
        UpdateGridAndNum();
    }

    /// <summary>
    /// Every row is rebuilt, one per card of the deck. The count turns red while the deck is
    /// short of the deck size.
    /// </summary>
    public void UpdateGridAndNum()
    {
        DeckDetailData deck = DataRepository.GlobalRepo.FetchDataModule<DeckDetailData>();
        if (deck == null)
        {
            return;
        }
        m_labName.text = deck.groupCardName.Value;

        int nMax = GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.GLOBAL_TYPE_CARDNUM_MAX);
        int nNum = deck.GetCardNum();
        m_labCardNum.text = (nNum < nMax ? COLOR_RED : COLOR_NORM) + nNum + "/" + nMax;

        for (int i = 0; i < m_listRow.Count; i++)
            DestroyImmediate(m_listRow[i]);
        m_listRow.Clear();
        for (int i = 0; i < deck.cardList.Value.Count; i++)
        {
            GameObject obj = Instantiate(Singleton<GameDataManager>.Instance.LoadObject<GameObject>(CARDINGROUP_PATH)) as GameObject;
            obj.name = "TemplateCardInGroup" + i.ToString();
            Singleton<UIManager>.Instance.Attach(m_cardGrid.gameObject, obj);
            obj.GetComponent<CardInGroup>().SetCardData(deck.cardList.Value[i]);
            m_listRow.Add(obj);
        }
        m_cardGrid.Reposition();
    }
}

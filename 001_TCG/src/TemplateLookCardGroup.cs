/*
 * Shows a deck's card list. SetCardGroup sorts the given entries with CardInGroupComparer and
 * removes every row made by the last call. It then creates one TemplateCardInGroup row per entry
 * under the grid and writes the summed copy count against the configured deck cap. Rows are
 * tracked in m_listobjCardGroup, so only rows made here are removed on the next call.
 */
using System.Collections.Generic;
using UnityEngine;

public class TemplateLookCardGroup : TemplateBase
{
    private const string CARDINGROUP_LIST_PATH = "Prefab/UI/TemplateUI/TemplateCardInGroup";

    private UIGrid m_gridCardGroup;
    private UILabel m_labCurCardNum;
    private int m_nAllCardsNum;

    private GameObject m_obj;
    /// <summary>
    /// Deck size cap, read once from global config in OnSafeAwake and shown as the denominator of
    /// the count label.
    /// </summary>
    private int CARD_MAX_NUM;

    private List<GameObject> m_listobjCardGroup = new List<GameObject>();

    public TemplateLookCardGroup()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    {

    }

    protected override void OnSafeAwake()
    {
        m_obj = gameObject;
        m_gridCardGroup = MGUtility.GetCompt<UIGrid>(m_obj, "CardScrollView/Grid");
        m_labCurCardNum = MGUtility.GetCompt<UILabel>(m_obj, "DeckNumFram/Name");
        CARD_MAX_NUM = GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.GLOBAL_TYPE_CARDNUM_MAX);
    }

    public void SetCardGroup(List<CardInGroupData> listCardInGroupData)
    {
        // List.Sort works in place, so the caller's list comes back in the new order too.
        listCardInGroupData.Sort(new CardInGroupComparer());
        // DestroyImmediate removes the old rows at once, so the grid's Reposition below lays out
        // only the new ones.
        for (int i = 0; i < m_listobjCardGroup.Count; i++)
            DestroyImmediate(m_listobjCardGroup[i]);

        m_listobjCardGroup.Clear();

        m_nAllCardsNum = 0;
        for (int i = 0; i < listCardInGroupData.Count; i++)
        {
            // The total counts copies, not entries: entries with counts 3, 2 and 1 give 6.
            m_nAllCardsNum += listCardInGroupData[i].m_nCardNum;
            GameObject obj = null;
            if (i < m_listobjCardGroup.Count)
            {
                obj = m_listobjCardGroup[i];
            }
            else
            {
                obj = Instantiate(
                    Singleton<GameDataManager>.Instance.LoadObject<GameObject>(CARDINGROUP_LIST_PATH)) as GameObject;
                CardInGroup comp = obj.GetComponent<CardInGroup>();

                obj.name = "TemplateCardInGroup" + i.ToString();

                Singleton<UIManager>.Instance.Attach(m_gridCardGroup.gameObject, obj);
                comp.SetCardInGroup(listCardInGroupData[i]);

                m_listobjCardGroup.Add(obj);
            }
        }
        m_gridCardGroup.Reposition();
        // With 6 copies and a cap of 40 this reads "6/40".
        m_labCurCardNum.text = m_nAllCardsNum + "/" + CARD_MAX_NUM;
    }
}

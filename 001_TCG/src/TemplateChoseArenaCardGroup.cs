using System;
using UnityEngine;

/// <summary>
/// 竞技场选卡组: one of the two card groups the arena offers. The cards first show their backs;
/// ShowCard turns them over (the second group's callback turns every group once it is laid out).
/// Picking a group tells the server which one.
/// </summary>
public class TemplateChoseArenaCardGroup : TemplateBase
{
    private const int ARENA_ACTION_CHOSE = 3;       // 竞技场选择（英雄或卡组）

    private UIGrid m_cardGrid;
    private int m_nGroupIndex;

    public TemplateChoseArenaCardGroup()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    {
    }

    protected override void OnSafeAwake()
    {
        m_cardGrid = MGUtility.GetCompt<UIGrid>(gameObject, "CardGrid");
        RespondButtonClick("ChoseBtn", go => Singleton<NetSender>.Instance.CS_ARENA_INFO(ARENA_ACTION_CHOSE, m_nGroupIndex));
    }

    public void SetCardAtt(int[] arrCardId, int nGroupIndex, Action onLaidOut)
    {
        m_nGroupIndex = nGroupIndex;

        for (int i = 0; i < arrCardId.Length; i++)
        {
            GameObject cardObj = MGUtility.GetObj(gameObject, "CardGrid/Card" + i);
            CardInfo cardInfo;
            StaticData.ms_cardConfigDic.TryGetValue(arrCardId[i], out cardInfo);
            MGUtility.GetCompt<UILabel>(cardObj, "Front/NameLab").text = cardInfo != null ? cardInfo.strName : string.Empty;
            MGUtility.GetObj(cardObj, "Front").SetActive(false);
            MGUtility.GetObj(cardObj, "Back").SetActive(true);
        }
        m_cardGrid.Reposition();
        StartCoroutine(WaitLaidOut(onLaidOut));
    }

    /// <summary>
    /// The grid lays the cards out on the next frame. Each call keeps its own callback, so a later
    /// call without one (the card group refresh in the same frame) does not drop it.
    /// </summary>
    private System.Collections.IEnumerator WaitLaidOut(Action onLaidOut)
    {
        yield return null;
        if (onLaidOut != null)
        {
            onLaidOut();
        }
    }

    public void ShowCard()
    {
        foreach (Transform card in m_cardGrid.GetChildList())
        {
            MGUtility.GetObj(card.gameObject, "Front").SetActive(true);
            MGUtility.GetObj(card.gameObject, "Back").SetActive(false);
        }
    }
}

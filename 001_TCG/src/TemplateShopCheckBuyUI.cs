using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Offers the item a draw is short of (a hidden shop item): its name, how many the offer gives and
/// its price; the count can be raised and lowered. OK buys that many and then runs the caller's
/// handle (which retries what was short); Cancel only closes.
/// </summary>
public class TemplateShopCheckBuyUI : TemplateBase
{
    private ShopItemInfo m_itemInfo;
    private Action m_handle;
    private int m_nCount = 1;

    private UILabel m_labCount;
    private UILabel m_labPrice;

    public TemplateShopCheckBuyUI()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    {
    }

    protected override void OnSafeAwake()
    {
        m_labCount = MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/Count");
        m_labPrice = MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/Price");
        RespondButtonClick("MainWidget/AddBtn", go => SetCount(m_nCount + 1));
        RespondButtonClick("MainWidget/SubBtn", go => SetCount(m_nCount - 1));
        RespondButtonClick("MainWidget/OKBtn", OnClickOK);
        RespondButtonClick("MainWidget/CancelBtn", go => Close());
    }

    /// <summary>
    /// The first offer of the list is shown; the caller object is the draw panel that asked.
    /// </summary>
    public void SetHiddenItemInfo(List<ShopItemInfo> listItem, GameObject caller, Action handle = null)
    {
        m_itemInfo = listItem.Count > 0 ? listItem[0] : null;
        m_handle = handle;
        if (m_itemInfo == null)
        {
            Close();
            return;
        }
        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/ItemName").text = m_itemInfo.StrItemName;
        SetCount(1);
    }

    /// <summary>
    /// At least one is bought; the price shown is for the whole count, in the offer's currency.
    /// </summary>
    private void SetCount(int nCount)
    {
        m_nCount = Mathf.Max(1, nCount);
        m_labCount.text = (m_nCount * m_itemInfo.nNum).ToString();
        int nPrice = m_itemInfo.Gold != 0 ? m_itemInfo.Gold : m_itemInfo.Rmb;
        m_labPrice.text = (m_nCount * nPrice).ToString();
    }

    private void OnClickOK(GameObject go)
    {
        Singleton<NetSender>.Instance.C2S_SHOP_BUY(m_itemInfo.nIndex, m_nCount);
        if (m_handle != null)
        {
            m_handle();
        }
        Close();
    }
}

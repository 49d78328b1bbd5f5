/*
 * Shows what decomposing a card yields: ReInit finds the card's config row by id and fills up to
 * two reward lines, each a rarity-colored item name followed by its price in white.
 */
using UnityEngine;
using System.Collections.Generic;

public class TemplateDecomposeUI :TemplateBase
{
    [BindTarget("MainWidget/Item1Name")]
    public UILabel m_Item1Name;

    [BindTarget("MainWidget/Item1Num")]
    public UILabel m_Item1Num;

    [BindTarget("MainWidget/Item2Name")]
    public UILabel m_Item2Name;

    [BindTarget("MainWidget/Item2Num")]
    public UILabel m_Item2Num;

    public TemplateDecomposeUI() : base(UIDefine.UI_DEPTH.TEMPLATE) { }

    /// <summary>
    /// Editor context menu that runs BindTargetAttribute.Init with the MainWidget/ prefix for the
    /// fields above.
    /// </summary>
    [ContextMenu("BindTaget")]
    void BindTarget()
    {
        BindTargetAttribute.Init(this, "MainWidget/");
    }

    public void ReInit(int CardID)
    {
        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/FramWidget/Label").text = MessageManager.Instance.GetMessageInfo(4100);
        List<CardInfo> cardInfoConfig = StaticData.GetDataList<CardInfo>(StaticData.DataType.DT_CardInfo);
        CardInfo _cardInfo = cardInfoConfig.Find((CardInfo _info) =>
        {
            return _info.nID == CardID; 
        });
        // An unknown id is logged and returns before the labels are cleared, so they keep the
        // previous card's text.
        if (null == _cardInfo)
        {
            LogMgr.Log("### 分解物品ID:"+ CardID + "不存在。", LogType.Log);
            return;
        }
        // The Num labels are only cleared here; each price is part of its Name line instead.
        m_Item1Name.text = string.Empty ;
        m_Item2Name.text = string.Empty;
        m_Item1Num.text = string.Empty;
        m_Item2Num.text = string.Empty;
        // A resource id of 0 or less leaves that line empty; the name is formatted with message
        // 253 and the price with message 254.
        if (_cardInfo.nSell_Resource1 > 0)
        {
            RewardItemData _RewardItemData = new RewardItemData(_cardInfo.nSell_Resource1);
            m_Item1Name.text = string.Format(MessageManager.Instance.GetMessageInfo(253), GameDefine.GetColorStr((GameDefine.COLOR_TYPE)_RewardItemData.m_itemInfo.nRare) + _RewardItemData.strName)
                                + " " + GameDefine.GetColorStr(GameDefine.COLOR_TYPE.COLOR_WHITE) + string.Format(MessageManager.Instance.GetMessageInfo(254), _cardInfo.nSell_Resource1_Price);
			}
        if (_cardInfo.nSell_Resource2 > 0)
        {
            RewardItemData _RewardItemData = new RewardItemData(_cardInfo.nSell_Resource2);
            m_Item2Name.text = string.Format(MessageManager.Instance.GetMessageInfo(253), GameDefine.GetColorStr((GameDefine.COLOR_TYPE)_RewardItemData.m_itemInfo.nRare) + _RewardItemData.strName)
                                + " " + GameDefine.GetColorStr(GameDefine.COLOR_TYPE.COLOR_WHITE) + string.Format(MessageManager.Instance.GetMessageInfo(254), _cardInfo.nSell_Resource2_Price);
		}
    }
}

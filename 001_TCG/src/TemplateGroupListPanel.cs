/*
 * Displays one saved card group in a deck list: its base card, its card count coloured against the
 * configured maximum, and its equipment icons. OnSafeAwake finds the count label, the equipment
 * grid and the delete button, and SetGroup must then supply data before deletion works. Deleting
 * asks for confirmation and sends a delete request for the group's index. On success, it passes
 * the parent GameObject to OnDeleted.
 */
using UnityEngine;
using TCG;


public class TemplateGroupListPanel : TemplateBase
{
    #region  页面对象
    private UILabel m_deckNum = null;
    private UIGrid m_equipGrid = null;
    private GameObject mDelBtn = null;
    #endregion
    #region 数据

    private GroupListData m_groupCardData = null;

    #endregion
    /// <summary>
    /// The maximum is read once from global config when the panel is constructed.
    /// </summary>
    private readonly int CARD_MAX_NUM = GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.GLOBAL_TYPE_CARDNUM_MAX);
    private const string COLOR_RED = "[FF0000]";
    private const string COLOR_NORM = "[FFFFFF]";

    public TemplateGroupListPanel()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    {
    }

    #region 属性方法

    public GroupListData CardgroupData
    {
        get { return m_groupCardData; }
    }

    /// <summary>
    /// 组件 卡片删除之后回调，移除卡片
    /// </summary>
    public System.Action<GameObject> OnDeleted;

    #endregion

    #region unity监听
    protected override void OnSafeAwake()
    {
        m_deckNum = MGUtility.GetCompt<UILabel>(this.gameObject, "DeckNum/num");
        this.m_equipGrid = MGUtility.GetCompt<UIGrid>(this.gameObject, "EquipGrid");
        this.mDelBtn = MGUtility.GetObj(this.gameObject, "DelBtn");
        // The delete button only opens a confirmation dialog; the request waits until OK is
        // chosen.
        RespondButtonClick(this.mDelBtn, DeleteGroup);
    }

    protected override void OnSafeStart()
    {
    }

    #endregion

    #region 点击

    /// <summary>
    /// 删除按钮点击，弹出确认框
    /// </summary>
    private void DeleteGroup(GameObject obj)
    {
        Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.SELECT, MessageManager.Instance.GetMessageInfo(153), DeleteGroupOK, null, 1);
    }

    private void DeleteGroupOK()
    {
        ClickDeleteGroupCard();
    }

    /// <summary>
    /// 主点击点击事件 OK
    /// </summary>
    /// <returns></returns>
    public void ClickDeleteGroupCard()
    {
        // An index of -1 sends no request, so OnDeleted is never called.
        if (m_groupCardData.m_nCardIndex == -1)
        {
            return;
        }

        Singleton<NetSender>.Instance.C2S_GROUP_CARD_DELETE(m_groupCardData.m_nCardIndex, delegate (int errorCode)
        {
            if (errorCode == 0)
            {
                if (this.OnDeleted!=null)
                {
                    // The parent object is passed rather than this one, so the receiver gets the
                    // container this panel sits under.
                    this.OnDeleted((((Transform)base.gameObject.transform.parent).gameObject));
                }
            }
        });
    }

    /// <summary>
    /// 替换当前卡组为某组数据
    /// </summary>
    /// <param name="_groupcarddata"></param>
    public void SetGroup(GroupListData _groupcarddata)
    {
        m_groupCardData = _groupcarddata;
        // A null group is stored and then returns early, which leaves the labels and equipment
        // icons showing the previous group.
        if (m_groupCardData == null)
        {
            return;
        }

        GroupBaseCard cdui = base.GetComponentInChildren<GroupBaseCard>();
        if (null != cdui)
        {
            cdui.SetGroupBaseCard(m_groupCardData);
        }

        int nCardNum = 0;
        // The dictionary values are summed as counts. For example, values 2 and 3 give 5, and with
        // a maximum of 40 the label shows 5/40 in red NGUI colour markup.
        foreach (System.Collections.Generic.KeyValuePair<int, int> kvp in m_groupCardData.m_listCardInfo)
        {
            nCardNum += kvp.Value;
        }

        // Only a total below the maximum is red; a total equal to or above it is white.
        if (nCardNum < CARD_MAX_NUM)
        {
            m_deckNum.text = COLOR_RED + nCardNum + "/" + CARD_MAX_NUM.ToString();
        }
        else
        {
            m_deckNum.text = COLOR_NORM + nCardNum + "/" + CARD_MAX_NUM.ToString();
        }

        RefreshEquipment();
    }

    #endregion 点击

    private void RefreshEquipment()
    {
        ItemInfo itemInfo = null;
        EquipInfo equipInfo = null;

        // Expects exactly four equipment IDs; an empty slot (-1) is skipped.
        for (int i = 0; i < 4; ++i)
        {
            StaticData.ms_itemInfoDic.TryGetValue(m_groupCardData.m_listEquipData[i], out itemInfo);
            StaticData.ms_equipDic.TryGetValue(m_groupCardData.m_listEquipData[i], out equipInfo);

            if (equipInfo==null)
            {
                continue;
            }
            // 通过对应的EquipType获取对应controller
            EquipComponent ss = MGUtility.GetCompt<EquipComponent>(
                this.m_equipGrid.gameObject,
                "equip" + equipInfo.nEquipType
                );
            // Only the ID is passed, so heroId stays -1, clicking is disabled and the slot's
            // OnClickEquip is cleared.
            ss.SetItemData(
                itemInfo.nID
                );

        }
    }

    protected override void OnSafeDestroy()
    {
        base.OnSafeDestroy();
        this.OnDeleted = null;
    }

}

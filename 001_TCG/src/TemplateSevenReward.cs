/*
 * Shows the seven-day login reward window bound to the global SevenBagMgr. The reward grid and the
 * OK label are rebuilt through RespondData whenever the bound fields update. Closing claims the
 * reward if one is pending, then queues the month-sign popup.
 */
using UnityEngine;
using TCG;
public class TemplateSevenReward : TemplateBase
{
    public const string RewardPath = "Prefab/UI/TemplateUI/MonthSign/TemplateBag";
    /// <summary>
    /// This initial instance is replaced in OnSafeStart by Globals.Instance.m_SevenBagMgr, and the
    /// bindings below use that global manager.
    /// </summary>
    SevenBagMgr bagmgr = new SevenBagMgr();

    public TemplateSevenReward()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    {
    }

    protected override void OnSafeStart()
    {
        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/Title/Label").text = MessageManager.Instance.GetMessageInfo(3100);
        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/OKBtn/Label").text = MessageManager.Instance.GetMessageInfo(3101);

        bagmgr = Globals.Instance.m_SevenBagMgr;
        // Grid children named "1" to "7" receive one TemplateBag each from _seveninfos, keyed from
        // 1. The loop stops at 7, so 9 entries fill slots 1 to 7. Each update creates new popups.
        RespondData<Transform>("MainWidget/RewardGrid", bagmgr._curbag, "nId", args =>
            {
                for (int i = 1; i < bagmgr._seveninfos.Keys.Count + 1; i++)
                {
                    if (i > 7)
                    {
                        break;
                    }
                    GameObject obj = UIManager.Instance.Popup(RewardPath);
                    UIManager.Instance.Attach(args.target.FindChild(i.ToString()).gameObject, obj);
                    TemplateBag tempBag = obj.GetComponent<TemplateBag>();
                    tempBag.SetInfo(bagmgr._seveninfos[i]);
                }
            });

        // The OK label reads the bound isHaveNew value: message 1901 when a reward is pending,
        // otherwise 604.
        RespondData<UILabel>("MainWidget/OKBtn/Label", bagmgr, "isHaveNew", args =>
            {
                if ((bool)args.updateData.Value)
                {
                    args.target.text = MessageManager.Instance.GetMessageInfo(1901);
                }
                else
                {
                    args.target.text = MessageManager.Instance.GetMessageInfo(604);
                }
            });


        RespondButtonClick("MainWidget/OKBtn", go =>
        {
            Close();
        });

        RespondButtonClick("MainWidget/CloseBtn", go =>
        {
            Close();
        });
    }

    /// <summary>
    /// The claim request is sent only while isHaveNew is true. The window is then destroyed
    /// immediately and MONTH_SIGN is added to UIManager's popup data.
    /// </summary>
    void Close()
    {
        if (Globals.Instance.m_SevenBagMgr.isHaveNew.Value)
        {
            Singleton<NetSender>.Instance.C2S_GET_SEVEN_LOGIN_REWARD();
        }
        GameObject.DestroyImmediate(gameObject);
        UIManager.Instance.AddPopupWindowData2(UIDefine.POPUPWINDOW_TYPE.MONTH_SIGN);
    }
    public override void ReInit()
    {
    }

    protected override void OnDisable()
    {
    }
}

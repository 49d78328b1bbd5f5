/*
 * Monthly sign-in window: it fills the grid with one TemplateSign per day entry of the
 * AdvanceRewardModule and signs the player in through AdvanceRewardMgr. The sign button is
 * disabled and greyed once HasSignedToday is true. Closing the window through the background or
 * the close button also tries to sign before destroying it.
 */
using UnityEngine;
using System.Collections.Generic;
using TCG;

public class TemplateMonthSign : TemplateBase
{
    public TemplateMonthSign()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    {
        
    }

    protected override void OnSafeStart()
    {
        var signLabel = MGUtility.GetCompt<UILabel>(gameObject, "SignBtn/Label");
        signLabel.text = MessageManager.Instance.GetMessageInfo(3000);
        var title = MGUtility.GetCompt<UILabel>(gameObject, "Title/Label");
        title.text = MessageManager.Instance.GetMessageInfo(3001);
        

        var _advanceRewardModule = Globals.Instance.m_AdvanceRewardMgr.AdvanceRewardMdule;

        // The grid is built when the module's CurrentMonth value updates. Each MonthSignMap entry
        // gets a new TemplateSign with that entry injected into its object.
        RespondData<UIGrid>("Grid", _advanceRewardModule, _advanceRewardModule.CurrentMonth.Name, args =>
        {
            var map = _advanceRewardModule.MonthSignMap;
            var keys = new List<int>(map.Keys);
            foreach (var key in keys)
            {
                var templateSign = TemplateSign.Create();

                Singleton<DataInjector>.Instance.Inject(templateSign.gameObject, map[key]);

                args.target.AddChild(templateSign.transform);

                templateSign.transform.localPosition = Vector3.zero;
                templateSign.transform.localScale = Vector3.one;
            }
            args.target.Reposition();
        });

        RespondData<UISprite>("SignBtn", _advanceRewardModule, "HasSignedToday", args =>
        {
            var isSigned = (bool)args.updateData.Value;
            args.target.GetComponent<BoxCollider>().enabled = !isSigned;
            args.target.GetComponent<UIWidget>().Gray = isSigned;
        });

        RespondButtonClick("SignBtn", btn =>
        {
            Sign(_advanceRewardModule);
        });

        // Sign runs before Destroy, and its callback uses UIManager rather than this window.
        RespondButtonClick("BlackBG", go =>
        {
            Sign(_advanceRewardModule);
            Destroy(this.gameObject);
        });

        RespondButtonClick("CloseBtn", go =>
        {
            Sign(_advanceRewardModule);
            Destroy(this.gameObject);  
        });
    }

    public override void ReInit()
    {
        
    }

    protected override  void OnDisable()
    {

    }

    /// <summary>
    /// Does nothing if the player has already signed today. The first unsigned entry's ID and count
    /// are read before the request, so the reward popup shows that entry. On error code 0, the
    /// current popup closes and a reward popup is queued.
    /// </summary>
    void Sign(AdvanceRewardModule _advanceRewardModule)
    {
        if (_advanceRewardModule.HasSignedToday.Value == false)
        {
            var rewardId = _advanceRewardModule.FirstUnsigned.Id.Value;
            var rewardNum = _advanceRewardModule.FirstUnsigned.Num.Value;
            Globals.Instance.m_AdvanceRewardMgr.Sign(errorCode =>
            {
                if (errorCode != 0)
                {
                    return;
                }
                var reward = new Dictionary<int, int>{{rewardId, rewardNum}};
                Singleton<UIManager>.Instance.DestoryCurPopupWindow();
                Singleton<UIManager>.Instance.AddPopupWindowData(UIDefine.POPUPWINDOW_TYPE.REWARD_UI,
                    new System.Object[]
                    {
                    MessageManager.Instance.GetMessageInfo(1900),
                    true,
                    reward
                    });

            });
        } 
    }
}

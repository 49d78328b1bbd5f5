/*
 * Shows a badge for one RedPointData.Type. OnSafeStart scans the module's red point list for the
 * first entry of that type and injects it into this object if no data is injected yet. It then
 * subscribes to its num and showStatus changes, so UpdateRedPointStatus redraws the badge. The
 * badge and count label start hidden in OnSafeAwake.
 */
using TCG;
using UnityEngine;

public class TemplateRedPoint : TemplateBase
{
    [InjectData]
    private RedPointModule redPointModule;

    [InjectData]
    private RedPointData redPointData;

    /// <summary>
    /// Chooses which list entry this badge follows; entries whose type value is 0 are skipped.
    /// </summary>
    public RedPointData.Type m_redPointType;
    
    private UISprite m_sprRedPoint;
    private UILabel m_labNum;

    public TemplateRedPoint()
       : base(UIDefine.UI_DEPTH.TEMPLATE)
    {
    }

    protected override void OnSafeAwake()
    {
        redPointModule = TCG.DataRepository.GlobalRepo.FetchDataModule<RedPointModule>();
        m_sprRedPoint = MGUtility.GetCompt<UISprite>(gameObject, "RedPoint");
        m_labNum = MGUtility.GetCompt<UILabel>(gameObject, "LabNum");
        m_sprRedPoint.gameObject.SetActive(false);
        m_labNum.gameObject.SetActive(false);
    }

    protected override void OnSafeStart()
    {
        // A null list leaves the badge hidden and subscribes to nothing.
        var dataList = redPointModule.redPointList.Value;
        if (dataList == null)
        {
            return;
        }
        foreach (var v in dataList)
        {
            if (v == null)
                continue;

            if (v.type.Value == 0)
                continue;

            if (v.type.Value == (int)m_redPointType)
            {
                // Injection is done only when no data is injected yet, so data set earlier is
                // kept.
                if (redPointData == null)
                {
                    Singleton<DataInjector>.Instance.Inject(gameObject, v);
                }
                if (redPointData != null)
                {
                    RespondData(redPointData, "num", args1 =>
                        {
                            UpdateRedPointStatus(redPointData);
                        });

                    RespondData(redPointData, "showStatus", args1 =>
                       {
                           UpdateRedPointStatus(redPointData);
                       });
                }
                // Stops at the first matching entry, so later entries with the same type are
                // ignored.
                break;
            }
        }
    }

    /// <summary>
    /// Example: showStatus 0 hides both widgets, num 0 or below shows "!", num 4 shows "4", and num
    /// 12 shows "9+".
    /// </summary>
    private void UpdateRedPointStatus(RedPointData data)
    {
        if (data.type.Value == 0)
            return;

        if (data.type.Value != (int)m_redPointType)
            return;

        if (data.showStatus.Value == 0)  // 隐藏结束直接返回
        {
            m_sprRedPoint.gameObject.SetActive(false);
            m_labNum.gameObject.SetActive(false);
            return;
        }

        m_sprRedPoint.gameObject.SetActive(true);
        m_labNum.gameObject.SetActive(true);
        if (data.num.Value <= 0)
        {
            m_labNum.text = "!";
        }
        else
        {
            m_labNum.text = data.num.Value > 9 ? "9+" : data.num.Value.ToString();
        }
    }

    /// <summary>
    /// Sets the badge background to 30 wide for a count label narrower than 17, and to 47
    /// otherwise.
    /// </summary>
    private void RedPointFramEdit()
    {
        if (MGUtility.GetCompt<UILabel>(gameObject, "LabNum").width < 17)
        {
            MGUtility.GetCompt<UISprite>(gameObject, "RedPoint").width = 30;
        }
        else
        {
            MGUtility.GetCompt<UISprite>(gameObject, "RedPoint").width = 47;
        }
    }
}

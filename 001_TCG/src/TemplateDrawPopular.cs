using System;
using UnityEngine;

/// <summary>
/// The tips page of a card bag (its tip button): the bag's name and its description of what the
/// bag gives. Close takes it down and runs the caller's callback, if any.
/// </summary>
public class TemplateDrawPopular : TemplateBase
{
    public const string RES_PATH = "Prefab/UI/TemplateUI/ShopUI/TemplateDrawPopular";

    private Action m_onClose;

    public TemplateDrawPopular()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    {
    }

    public static TemplateDrawPopular Create()
    {
        GameObject go = Singleton<UIManager>.Instance.Popup(RES_PATH);
        return go.GetComponent<TemplateDrawPopular>();
    }

    protected override void OnSafeAwake()
    {
        RespondButtonClick("MainWidget/CloseBtn", go => Close());
    }

    public void Init(CardShopInfo cardShopInfo, Action onClose)
    {
        m_onClose = onClose;
        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/Title").text = cardShopInfo.StrCardGroupName;
        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/Description").text = cardShopInfo.Description;
    }

    public override void Close()
    {
        if (m_onClose != null)
        {
            m_onClose();
        }
        base.Close();
    }
}

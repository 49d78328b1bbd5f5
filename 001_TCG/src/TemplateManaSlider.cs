/*
 * Fills one bar of a mana-cost curve: SetCostCurve writes the fill to the UISlider on this object
 * and the cost number and name to its two child labels.
 */
using UnityEngine;

public class TemplateManaSlider : TemplateBase
{
    private UILabel m_labCostNum;
    private UILabel m_labName;
    private UISlider m_sliderCurve;

    private GameObject m_obj;

    public TemplateManaSlider()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    {

    }

    protected override void OnSafeAwake()
    {
        m_obj = gameObject;

        m_labCostNum = MGUtility.GetCompt<UILabel>(m_obj, "CostNum");
        m_labName = MGUtility.GetCompt<UILabel>(m_obj, "CostName");
        m_sliderCurve = GetComponent<UISlider>();
    }

    public void SetCostCurve(float value, int strCostNum, string strCostName)
    {
        // NGUI clamps slider values to the 0 to 1 range, so the fill is a fraction.
        m_sliderCurve.value = value;
        m_labCostNum.text = strCostNum.ToString();
        m_labName.text = strCostName;
    }
}

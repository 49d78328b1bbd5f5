/*
 * A marker that hides itself on awake and is shown or hidden by UI_SHOW_LIGHTPOINT and
 * UI_HIDE_LIGHTPOINT events whose type equals its m_LightPointType. Both handlers are registered
 * in OnSafeAwake and removed in OnSafeDestroy.
 */
using UnityEngine;

public class TemplateLightPoint : TemplateBase
{
    public UIDefine.UILightPointType m_LightPointType;

    GameObject m_obj;

    public TemplateLightPoint():base(UIDefine.UI_DEPTH.TEMPLATE)
    {
    }

    protected override void OnSafeAwake()
    {
        m_obj = this.gameObject;
        m_obj.SetActive(false);

        EventManager.RegisterEvent(GameEvent.EventType.UI_SHOW_LIGHTPOINT, OnShowLightPoint, false);
        EventManager.RegisterEvent(GameEvent.EventType.UI_HIDE_LIGHTPOINT, OnHideLightPoint, false);
    }

    protected override void OnSafeDestroy()
    {
        EventManager.UnRegisterEvent(GameEvent.EventType.UI_SHOW_LIGHTPOINT, OnShowLightPoint);
        EventManager.UnRegisterEvent(GameEvent.EventType.UI_HIDE_LIGHTPOINT, OnHideLightPoint);
    }

    private void OnShowLightPoint(object[] args)
    {
        // args[0] is expected to hold the UILightPointType; events for other types leave this
        // object unchanged.
        UIDefine.UILightPointType type = ((UIDefine.UILightPointType)args[0]);
        if (m_LightPointType == type)
        {
            m_obj.SetActive(true);
        }
    }

    private void OnHideLightPoint(object[] args)
    {
        UIDefine.UILightPointType type = ((UIDefine.UILightPointType)args[0]);
        if (m_LightPointType == type)
        {
            m_obj.SetActive(false);
        }
    }
}

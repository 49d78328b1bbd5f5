/*
 * Stage entry template. Awake caches the stage sprite, and OnClickEnterPoint lets the caller
 * supply its click handler.
 */
using UnityEngine;

public class TemplateSmallBattleEnter : TemplateBase
{
    private UISprite m_sprStageBg;
    private GameObject m_obj;
    public TemplateSmallBattleEnter()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    {

    }
    protected override void OnSafeAwake()
    {
        m_obj = gameObject;
        m_sprStageBg = MGUtility.GetCompt<UISprite>(m_obj, "MainWidget/BtnStage");
    }

    /// <summary>
    /// Assigns the handler with "=", replacing any earlier one on that sprite.
    /// </summary>
    public void OnClickEnterPoint(UIEventListener.VoidDelegate callback)
    {
        UIEventListener.Get(m_sprStageBg.gameObject).onClick = callback;
    }
}

/*
 * Template that caches the Animator on its own GameObject at Awake. AddNewBag, ReInit and
 * OnDisable have empty bodies.
 */
using UnityEngine;

public class TemplateStairCardViewOpen : TemplateBase
{
    private GameObject m_obj;
    private Animator ani;

    public TemplateStairCardViewOpen()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    {

    }
    protected override void OnSafeAwake()
    {
        m_obj = gameObject;
        ani = m_obj.GetComponent<Animator>();
    }

    public void AddNewBag()
    {
       
    }

    public override void ReInit()
    {
    }

    protected override void OnDisable()
    {
    }
}

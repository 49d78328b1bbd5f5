/*
 * Shows one equipment entry with a rarity-colored name, an icon and a rarity frame, and reports
 * through m_deleAniFinish when its "Start" animation finishes.
 */
using UnityEngine;

public class TemplateEquip : TemplateBase
{
    public delegate void m_deleAlready();

    private EquipData m_equipData;

    private UILabel m_labEquipName;
    private UISprite m_sprEquipRare;
    private UISprite m_sprIcon;
    private Animator m_aniUpEquip;
    /// <summary>
    /// Optional; Update calls it at the end of each play of the "Start" state.
    /// </summary>
    public m_deleAlready m_deleAniFinish;
    /// <summary>
    /// Keeps the handler from firing on every frame while the state sits at its end.
    /// </summary>
    private bool m_bAniFinished;

    private GameObject m_obj;

    public TemplateEquip() : base(UIDefine.UI_DEPTH.TEMPLATE) { }

    protected override void OnSafeAwake()
    {
        m_obj = gameObject;

        m_aniUpEquip = m_obj.GetComponent<Animator>();

        m_labEquipName = MGUtility.GetCompt<UILabel>(m_obj, "NameLab");
        m_sprEquipRare = MGUtility.GetCompt<UISprite>(m_obj, "EquipRare");
        m_sprIcon = MGUtility.GetCompt<UISprite>(m_obj, "EquipIcon");
    }

    void Update()
    {
        // Calls m_deleAniFinish once each time the "Start" state reaches
        // normalizedTime ≥ 1, if a handler is set.
        if (m_aniUpEquip.GetCurrentAnimatorStateInfo(0).IsName("Start"))
        {
            if (m_aniUpEquip.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f)
            {
                if (!m_bAniFinished)
                {
                    m_bAniFinished = true;
                    if (m_deleAniFinish != null)
                        m_deleAniFinish();
                }
            }
            else
            {
                // Re-arms the callback so the next play of "Start" fires it again.
                m_bAniFinished = false;
            }
            
        }
        else
        {
            m_bAniFinished = false;
        }
    }

    /// <summary>
    /// The icon comes from a RewardItemData built from the equip's nID, while the name, rarity
    /// color and frame sprite come from equipData itself.
    /// </summary>
    public void SetEquipAtt(EquipData equipData)
    {
        m_equipData = equipData;
        RewardItemData rewardItemData = new RewardItemData(m_equipData.m_equipInfo.nID);

        m_labEquipName.text = GameDefine.GetColorStr((GameDefine.COLOR_TYPE)m_equipData.m_itemInfo.nRare) + m_equipData.m_strEquipName;

        MGUtility.ChangeAtlas(m_sprIcon, rewardItemData.m_itemInfo.strAtlas, rewardItemData.strIcon, false);
        m_sprEquipRare.spriteName = m_equipData.m_strEquipRare;
    }
}

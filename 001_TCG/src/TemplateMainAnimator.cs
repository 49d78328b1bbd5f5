/*
 * Drives the main-menu selector animators. Awake finds the LayoutMainMenu object by name and
 * caches the main, PVP and quest widgets with their Animators. Each time this component is
 * enabled, it sets each Animator's State parameter through SoundManager according to m_ObjType.
 * Main sets the PVP and quest widgets to 1 and the main widget to 0; Pvp does the reverse.
 * Disabling sets all three back to 1.
 */
using UnityEngine;

public class TemplateMainAnimator : MonoBehaviour
{
    private GameObject m_obj;
    private GameObject m_mainbutton;
    private GameObject m_pvpbutton;
    private GameObject m_questbutton;
    private Animator m_mainAni;
    private Animator m_pvpAni;
    private Animator m_questAni;
    /// <summary>
    /// Set in the inspector; it picks which branch OnEnable runs.
    /// </summary>
    public ObjType m_ObjType;

    public enum ObjType
    {
        Main,
        Pvp
    }

    public TemplateMainAnimator()
    { 
       
    }

    void OnAwake()
    {

    }


    void Awake()
    {
        // Unity runs Awake before the first OnEnable, so these references are looked up before
        // OnEnable uses them; GameObject.Find returns null when no active object has this name.
        m_obj = GameObject.Find("LayoutMainMenu");
        m_mainbutton = MGUtility.GetObj(m_obj, "MainWidget/TemplateMainSelectUI");
        m_pvpbutton = MGUtility.GetObj(m_obj, "MainWidget/TemplatePVPSelectUI");
        m_questbutton = MGUtility.GetObj(m_obj, "MainWidget/QuestRefreshWidget");
        m_mainAni = MGUtility.GetCompt<Animator>(m_obj, "MainWidget/TemplateMainSelectUI");
        m_pvpAni = MGUtility.GetCompt<Animator>(m_obj, "MainWidget/TemplatePVPSelectUI");
        m_questAni = MGUtility.GetCompt<Animator>(m_obj, "MainWidget/QuestRefreshWidget");
    }

    void OnEnable()
    {
        if (m_ObjType == TemplateMainAnimator.ObjType.Main)
        {
            OpenPveBtn();
        }
        else if (m_ObjType == TemplateMainAnimator.ObjType.Pvp)
        {
            OpenPVPBtn();
        }
    }

    void OnDisable()
    {
        // Resets all three widgets to State 1, whichever type was opened.
        Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_mainAni, "State", 1, true);
        Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_pvpAni, "State", 1, true);
        Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_questAni, "State", 1, true);
    }

    void OpenPVPBtn()
    {
        // When the main widget was not found, only the PVP and quest animators are set.
        if (m_mainbutton != null)
        {
            Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_mainAni, "State", 1, true);
            Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_pvpAni, "State", 0, true);
            Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_questAni, "State", 0, true);
        }
        else
        {
            Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_pvpAni, "State", 0, true);
            Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_questAni, "State", 0, true);
        }
    }

    void OpenPveBtn()
    {
        // The PVP and quest animators are each set only when their widget was found; the main
        // animator gets State 0 in both branches.
        if (m_pvpbutton != null || m_questbutton != null)
        {
            if (m_pvpbutton != null)
            {
                Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_pvpAni, "State", 1, true);
            }
            if (m_questbutton != null)
            {
                Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_questAni, "State", 1, true);
            }
            Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_mainAni, "State", 0, true);
        }
        else
        {
            Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_mainAni, "State", 0, true);
        }
    }

	void Start()
    {
	
	}
	
	void Update()
    {
	
	}
}

/*
 * Main menu module, held as a lazily created singleton. It owns the PVE, arena and team battle
 * data, the chosen card group and an elapsed-seconds counter, and it opens popups from the menu.
 * The setting, check and reward windows are each built by loading a prefab, instantiating it and
 * attaching it under "/UI Root". Clear resets every field, replacing the data objects with fresh
 * ones.
 */
using System.Collections;
using UnityEngine;
using TCG;

/// <summary>
/// 主菜单模块.
/// </summary>
public class ModuleGIMainMenu
{
    #region Member

    private const string CHECK_UI_PATH = "Prefab/UI/TemplateUI/TemplateCheckUI";
    private const string SET_WINDOW_PATH = "Prefab/UI/TemplateUI/TemplateSetWindow";
    private const string EXCHANGE_REWARD_PATH = "Prefab/UI/TemplateUI/TemplateExchangeRewardWindow";

    public PVEData m_pveData = new PVEData();

	public ArenaUIData m_arenaData = new ArenaUIData();

    public TeamBattleData m_teamBattleData = new TeamBattleData();

    public int m_nTime = 0;
    public string m_strChoseCardGroupName;
    public int m_nChoseCardGroupID = 0;

    LayoutBattleReady m_layoutBattleReady = null;
    public TemplateGroupChooseWindow m_templateChoseBattleCardGroup = null;
    /// <summary>
    /// This is the open check popup. While it is non-null, OnPushCheckUI returns early, and in the
    /// shown code only Clear sets it back to null.
    /// </summary>
    GameObject m_objCheckUI = null;
    #endregion

    #region public method
    /// <summary>
    /// 实例.
    /// </summary>
    static public ModuleGIMainMenu sInstance;
    /// <summary>
    /// The instance is created on first access, and later accesses return the same object unless
    /// the public sInstance field is reassigned.
    /// </summary>
    static public ModuleGIMainMenu Instance
    {
        get
        {
            if (sInstance == null)
            {
                sInstance = new ModuleGIMainMenu();
            }

            return sInstance;
        }
    }

    public void Clear()
    {
        m_nTime = 0;
        m_strChoseCardGroupName = string.Empty;
        m_nChoseCardGroupID = 0;
        m_pveData = new PVEData();
		m_arenaData = new ArenaUIData();
        m_teamBattleData = new TeamBattleData();
        m_objCheckUI = null;
    }

    public void OnPushAddAP() // AddAP
    {
        // 请求购买体力
        Singleton<NetSender>.Instance.CS_BuyVitality();
    }

    public void OnPushCommunication() // 组队交流
    {
        // The first call creates the battle-ready layout and keeps the reference. Later calls find
        // the layout through UIManager, show it and re-run its initialisation with the same flags.
        // In both cases the main menu layout is hidden.
        if (m_layoutBattleReady == null)
        {
            m_layoutBattleReady = Singleton<UIManager>.Instance.CreatUI(UIDefine.LAYOUT_TYPE.LayoutBattleReady, null) as LayoutBattleReady;
            m_layoutBattleReady.SetActiveInit(true, false, true, true);
        }
        else
        {
            Singleton<UIManager>.Instance.FindUI<LayoutBattleReady>().SetVisible(true);
            Singleton<UIManager>.Instance.FindUI<LayoutBattleReady>().ActiveInit(true, false, true, true);
        }

        Singleton<UIManager>.Instance.FindUI<LayoutMainMenu>().SetVisible(false);
    }

    public void OnPushSet() // 设置
    {
        GameObject templateObj = Object.Instantiate(Singleton<GameDataManager>.Instance.LoadObject<GameObject>(SET_WINDOW_PATH)) as GameObject;
        Singleton<UIManager>.Instance.Attach(GameObject.Find("/UI Root"), templateObj);
    }

    public void OnPushCheckUI(CheckUIType type, int nTypeId, int nId, int nMoney) // 弹出确认UI
    {
        if (m_objCheckUI != null)
        {
            return;
        }

        // The type, IDs and cost go straight to TemplateCheckUI once the prefab is attached.
        m_objCheckUI = Object.Instantiate(Singleton<GameDataManager>.Instance.LoadObject<GameObject>(CHECK_UI_PATH)) as GameObject;
        Singleton<UIManager>.Instance.Attach(GameObject.Find("/UI Root"), m_objCheckUI);

        TemplateCheckUI checkUI = m_objCheckUI.GetComponent<TemplateCheckUI>();
        checkUI.SetCheckUIInfo(type, nTypeId, nId, nMoney);
    }

    public void OnPushReward() // 弹出领奖UI
    {
        GameObject templateObj = Object.Instantiate(Singleton<GameDataManager>.Instance.LoadObject<GameObject>(EXCHANGE_REWARD_PATH)) as GameObject;
        Singleton<UIManager>.Instance.Attach(GameObject.Find("/UI Root"), templateObj);
    }

    /// <summary>
    /// This coroutine adds one to m_nTime each second and never ends by itself. It runs only once
    /// started through StartCoroutine.
    /// </summary>
    public IEnumerator TimeCountDown()
    {
        while (true)
        {
            yield return new WaitForSeconds(1.0f);
            m_nTime += 1;
        }
    }

    #endregion
}

/*
 * Runs the NGUI interface for the game: it builds full-screen layouts under the "/UI Root" object,
 * keeps them cached, and switches between them. It also queues confirm dialogs and deferred popup
 * windows and shows them one at a time. A layout enum name is used three ways: as the prefab file
 * name, as the child object name, and as the component type name. OpenLayout hides the other
 * cached layouts by fading their panels and records each opened layout on a stack; the
 * back-navigation methods read that stack. Update drives the queues: UpdateConfirm always shows
 * the first queued dialog, and UpdatePopupWindow creates at most one popup per call. A popup is
 * created only while no confirm object and no current popup object exist. The remaining helpers
 * instantiate template prefabs, parent them under a node, and reassign panel depths.
 */
using UnityEngine;
using TCG;
using System.Collections;
using System.Collections.Generic;

public class UIManager : Singleton<UIManager>
{
    /// <summary>
    /// One queued popup request: the window kind plus the loose arguments that CreatePopupWindow
    /// casts by position for that kind.
    /// </summary>
    public struct PopupWindowData
    {
        public UIDefine.POPUPWINDOW_TYPE m_type;
        public object[] m_args;

        /// <summary>
        /// Decides whether this queued popup may be created now, given the layout on top of the
        /// record stack. Any type with no case here yields false, so UpdatePopupWindow never
        /// creates or removes such an entry.
        /// </summary>
        public bool CheckShowCondition(UIDefine.LAYOUT_TYPE curLayout)
        {
            bool bIsShow = false;
            switch (m_type)
            {
                case UIDefine.POPUPWINDOW_TYPE.UPLEVEL:
                    {
                        // A level-up window waits until the main scene is active and IsHaveTeach
                        // reports no battle teach for this check.
                        if (Singleton<SceneManager>.Instance.getCurSceneType() == SceneManager.SCENE_TYPE.SCENE_TYPE_MAIN && !Singleton<TeachManager>.Instance.IsHaveTeach(TeachManager.TEACH_TYPE.BATTLE_TEACH, -1, true))
                            bIsShow = true;
                    }
                    break;
                case UIDefine.POPUPWINDOW_TYPE.CREATE_NAME:
                    {
                        bIsShow = true;
                    }
                    break;
                case UIDefine.POPUPWINDOW_TYPE.GUILD_TRADE_END:
                    {
                        // The guild trade result shows only during normal game status and only
                        // while the top layout is card arrangement, the PvP menu or the guild
                        // layout.
                        if (Globals.Instance.m_gameStatus == GameDefine.GAME_STATUS.GAME_STA_GAME &&
                            (curLayout == UIDefine.LAYOUT_TYPE.LayoutArrayCard || curLayout == UIDefine.LAYOUT_TYPE.LayoutPvPMenu
                            || curLayout == UIDefine.LAYOUT_TYPE.LayoutGuild))
                            bIsShow = true;
                    }
                    break;
                case UIDefine.POPUPWINDOW_TYPE.QUEST_FINISH:
                    {
                        bIsShow = true;
                    }
                    break;
                case UIDefine.POPUPWINDOW_TYPE.PIECE_BILD:
                    {
                        if (Singleton<SceneManager>.Instance.getCurSceneType() == SceneManager.SCENE_TYPE.SCENE_TYPE_MAIN
                            && curLayout != UIDefine.LAYOUT_TYPE.LayoutMainMenu)
                            bIsShow = true;
                    }
                    break;
                case UIDefine.POPUPWINDOW_TYPE.HERO_GET:
                    {
                        if (Singleton<SceneManager>.Instance.getCurSceneType() == SceneManager.SCENE_TYPE.SCENE_TYPE_MAIN
                            && curLayout != UIDefine.LAYOUT_TYPE.LayoutMainMenu)
                            bIsShow = true;
                    }
                    break;
                // These five types share one gate, built from the stored new-hand state and the
                // main teach progress, on top of the main-scene and not-on-main-menu checks.
                case UIDefine.POPUPWINDOW_TYPE.Seven_Bag:
                case UIDefine.POPUPWINDOW_TYPE.PVP_SEASON:
                case UIDefine.POPUPWINDOW_TYPE.ACTIVITY_AD:
                case UIDefine.POPUPWINDOW_TYPE.RANK_UI:
				case UIDefine.POPUPWINDOW_TYPE.MONTH_SIGN:
                    {
                        bool bPopCon = false;
                        // An empty or missing pair value leaves bPopCon false, so these popups
                        // stay queued until the value exists. A value other than "1" or "0" has
                        // the same effect.
                        string val = Globals.Instance.m_userData.GetCommonPair(UserData.COMMON_PAIR_KEY.PLAYER_NEW_HAND_STATE);
                        if (!string.IsNullOrEmpty(val))
                        {
                            // State "1" is checked against main teach 11, and state "0" is checked
                            // against main teach 30. For example, with val "1", the popup may show
                            // only once IsHaveTeach returns false for MAIN_TEACH with 11.
                            if ((val.CompareTo("1") == 0 && !Singleton<TeachManager>.Instance.IsHaveTeach(TeachManager.TEACH_TYPE.MAIN_TEACH, 11, false))
                            || (val.CompareTo("0") == 0 && !Singleton<TeachManager>.Instance.IsHaveTeach(TeachManager.TEACH_TYPE.MAIN_TEACH, 30, false)))
                                bPopCon = true;
                        }

                        if (Singleton<SceneManager>.Instance.getCurSceneType() == SceneManager.SCENE_TYPE.SCENE_TYPE_MAIN
                            && bPopCon
                            && !Singleton<TeachManager>.Instance.IsHaveTeach(TeachManager.TEACH_TYPE.BATTLE_TEACH, -1, true)
                            && curLayout != UIDefine.LAYOUT_TYPE.LayoutMainMenu)
                            bIsShow = true;
                    }
                    break;

				case UIDefine.POPUPWINDOW_TYPE.PVP_TO_PVE_TIPS:
                case UIDefine.POPUPWINDOW_TYPE.CARD_BAG_OPEN:
                    {
                        if (Singleton<SceneManager>.Instance.getCurSceneType() == SceneManager.SCENE_TYPE.SCENE_TYPE_MAIN
                            && curLayout != UIDefine.LAYOUT_TYPE.LayoutMainMenu)
                            bIsShow = true;
                    }
                    break;
                case UIDefine.POPUPWINDOW_TYPE.REWARD_UI:
                    {
                        bool bPopCon = false;
                        // REWARD_UI uses the same new-hand gate as the group above, but applies it
                        // in two scenes.
                        string val = Globals.Instance.m_userData.GetCommonPair(UserData.COMMON_PAIR_KEY.PLAYER_NEW_HAND_STATE);
                        if (!string.IsNullOrEmpty(val))
                        {
                            if ((val.CompareTo("1") == 0 && !Singleton<TeachManager>.Instance.IsHaveTeach(TeachManager.TEACH_TYPE.MAIN_TEACH, 11, false))
                            || (val.CompareTo("0") == 0 && !Singleton<TeachManager>.Instance.IsHaveTeach(TeachManager.TEACH_TYPE.MAIN_TEACH, 30, false)))
                                bPopCon = true;
                        }

                        // In the main scene it shows on any layout except the story talk UI,
                        // including the main menu.
                        if (Singleton<SceneManager>.Instance.getCurSceneType() == SceneManager.SCENE_TYPE.SCENE_TYPE_MAIN && curLayout != UIDefine.LAYOUT_TYPE.LayoutStoryTalkUI
                            && bPopCon)
                            bIsShow = true;

                        // 因为有教学且是教学内容在战斗中展示的话
                        if (Singleton<SceneManager>.Instance.getCurSceneType() == SceneManager.SCENE_TYPE.SCENE_TYPE_BATTLE && LayoutBattleMainUI.bIsShowBattleEnd && bPopCon)
                            bIsShow = true;
                    }
                    break;
                // The seven-day recharge view has no condition and shows as soon as the queue
                // reaches it.
                case UIDefine.POPUPWINDOW_TYPE.SEVEN_RECHARGE:
                    bIsShow = true;
                    break;
            }

            return bIsShow;
        }
    }
    /// <summary>
    /// Pairs a panel with the depth that PlaneDepthSort computed for it. All depths are collected
    /// first and assigned in a second pass.
    /// </summary>
    private struct DepthData
    {
        public UIPanel uiPanel;
        public int nDepth;
    }

    /// <summary>
    /// FIFO queue of deferred popups. AddPopupWindowData2 can put an entry at the front, and
    /// UpdatePopupWindow removes an entry only after creating its window.
    /// </summary>
    List<PopupWindowData> m_listPopupWindowData = null;
    public int m_nLayoutCount;
    public int m_nTemplateCount;
    /// <summary>
    /// Each record holds one opened layout type. OpenLayout pushes, and GetLastOpenLayout peeks or
    /// pops.
    /// </summary>
    Stack<UIExecuteRecord> m_stackRecord;

    /// <summary>
    /// Looks the root up by path on every access and does not cache it. Using this before the root
    /// exists throws on .transform.
    /// </summary>
    public UnityEngine.Transform Root { get{return GameObject.Find("/UI Root").transform;}}

    /// <summary>
    /// Cache of created layout components keyed by layout type. Clear empties it without destroying
    /// the objects.
    /// </summary>
    Dictionary<UIDefine.LAYOUT_TYPE, Component> m_dicComp = new Dictionary<UIDefine.LAYOUT_TYPE, Component>();
    public Dictionary<UIDefine.LAYOUT_TYPE, Component> DicComp
    {
        get
        {
            if (null == m_dicComp)
            {
                m_dicComp = new Dictionary<UIDefine.LAYOUT_TYPE, Component>();
            }
            return m_dicComp;
        }
    }

    /// <summary>
    /// The shared top title bar. OpenLayout creates it once and retargets it for every layout it
    /// opens.
    /// </summary>
    GameObject m_objTitle;
    /// <summary>
    /// Reusable confirm dialog object. UpdateConfirm creates it on demand and keeps it hidden
    /// between dialogs. While it exists, UpdatePopupWindow creates no popup.
    /// </summary>
    GameObject m_ObjConfirm;
    /// <summary>
    /// 当前打开的弹出窗口
    /// </summary>
    GameObject m_ObjCurPopupWindow;

    /// <summary>
    /// Lets outside code register a window as the current popup, which blocks the queue. It is
    /// ignored if a current popup is already set, so it never replaces one.
    /// </summary>
    public void SetCurPopupWindow(GameObject popupWindow)
    {
        if (m_ObjCurPopupWindow == null)
        {
            m_ObjCurPopupWindow = popupWindow;
        }
    }

    /// <summary>
    /// Queue of confirm dialogs. Index 0 is always the entry shown next, and error entries are
    /// inserted there.
    /// </summary>
    List<ConfirmData> m_listConfirmData;
    // 是否公告播放完毕
    public bool m_bIsNoticePlayEnd;

    /// <summary>
    /// Sets up the same empty state that Clear(true) restores, and registers the battle start
    /// listener. Clear(true) does not register the listener again.
    /// </summary>
    public UIManager()
    {
        m_stackRecord = new Stack<UIExecuteRecord>();
        m_listConfirmData = new List<ConfirmData>();
        m_listPopupWindowData = new List<PopupWindowData>();

        m_objTitle = null;
        m_ObjConfirm = null;
        m_ObjCurPopupWindow = null;

        m_bIsNoticePlayEnd = true;  // 初始公告播放完毕

        m_nLayoutCount = 0;
        m_nTemplateCount = 0;

        InitEventListener();
    }

    void InitEventListener()
    {
        EventManager.RegisterEvent(GameEvent.EventType.BATTLE_START, OnBattleStartHandle, false);
    }

    /// <summary>
    /// Always empties the layout cache; the layout objects themselves are left in the scene. Only
    /// when bIsAllClear is true does it also reset the queues, object references, counters and the
    /// create-name flag to constructor values.
    /// </summary>
    public void Clear(bool bIsAllClear = false)
    {
        if (null != m_dicComp)
            m_dicComp.Clear();

        if (bIsAllClear)
        {
            m_stackRecord = new Stack<UIExecuteRecord>();
            m_listConfirmData = new List<ConfirmData>();
            m_listPopupWindowData = new List<PopupWindowData>();

            m_objTitle = null;
            m_ObjConfirm = null;
            m_ObjCurPopupWindow = null;

            m_bIsNoticePlayEnd = true;  // 初始公告播放完毕

            m_nLayoutCount = 0;
            m_nTemplateCount = 0;

            bIsloadedCreateName = false;
        }
    }

    #region 显示更新

    /// <summary>
    /// 用于一些UI显示的逻辑
    /// </summary>
    public void Update()
    {
        // Notices and popups advance only in game or battle status and only after the main UI
        // animation has ended. Confirm dialogs are processed on every call whatever the status.
        if (Globals.Instance.m_gameStatus == GameDefine.GAME_STATUS.GAME_STA_GAME || Globals.Instance.m_gameStatus == GameDefine.GAME_STATUS.GAME_STA_BATTLE)
        {
            if (Globals.Instance.m_bIsPlayMainUIAniEnd)
            {
                // 更新公告
                UpdateNotice();
                // 更新待显示的弹出窗口
                UpdatePopupWindow();
            }
        }

        // 只要有注释数据存在，并未显示的话 显示传来的文字
        UpdateConfirm();
    }

    /// <summary>
    /// 更新公告
    /// </summary>
    void UpdateNotice()
    {
        // 播放一个广播时候不会弹出下一个
        if (!m_bIsNoticePlayEnd)
            return;

        // Pops one notify entry per call while no notice is playing. If that entry yields an empty
        // string, it is consumed and nothing is shown.
        string strNotice = NoticeInfo.GetNotice(Globals.Instance.m_notifyInfo.PopNotify());
        if (string.IsNullOrEmpty(strNotice))
            return;

        // Popup with no parent leaves the object unparented, so it is attached to the root right
        // after.
        GameObject obj = Popup("Prefab/UI/TemplateUI/TemplateNoticeUI");
        if (null == obj)
            return;

        // 挂到根下
        UIManager.Instance.Attach(GameObject.Find("/UI Root"), obj);

        TemplateNotice templateNotice = obj.GetComponent<TemplateNotice>();
        if (templateNotice)
        {
            templateNotice.SetNoticeContent(strNotice);
            // The flag stays false until other code sets the public m_bIsNoticePlayEnd back to
            // true, so at most one notice plays at a time. If TemplateNotice is missing, the flag
            // stays true and the next notice can show on the next call.
            m_bIsNoticePlayEnd = false;
        }
    }

    /// <summary>
    /// Set when the create-name window is first built. After that, a CREATE_NAME entry is consumed
    /// without showing anything until Clear(true) resets the flag.
    /// </summary>
    bool bIsloadedCreateName = false;
    /// <summary>
    /// 更新弹出窗口
    /// </summary>
    void UpdatePopupWindow()
    {
        // 等待个人信息返回
        if (!Globals.Instance.m_userData.m_bIsLoginEnd)
            return;

        // 如果当前有弹出窗口显示，等待关闭
        if (m_ObjConfirm != null || m_ObjCurPopupWindow != null)
            return;

        // The gates run in this order: login finished, no confirm or popup object present, queue
        // not empty, and no delay flag set.
        if (m_listPopupWindowData == null || m_listPopupWindowData.Count == 0)
            return;

        if (m_ObjCurPopupWindow == null)
        {
            // 存在延迟弹出的情况，不能立即弹出的话就跳过这一次
            bool bExitDelayPop = false;
            // If any entry in the global delay table is true, this call does nothing. The queue is
            // then checked again on a later Update.
            foreach(KeyValuePair<int, bool> kvp in Globals.Instance.m_dicTypeDelay)
            {
                if(kvp.Value)
                {
                    bExitDelayPop = true;
                    break;
                }
            }
            if (bExitDelayPop)
                return;

            // Peeks without popping, so checking popup conditions never changes the layout record
            // stack.
            UIDefine.LAYOUT_TYPE curLayout = GetLastOpenLayout(false);
            // Entries are scanned in queue order, and ones whose condition fails are skipped
            // rather than blocking the rest. Example: queue [UPLEVEL, QUEST_FINISH] while not in
            // the main scene skips UPLEVEL and shows QUEST_FINISH. Removing during foreach is
            // allowed here only because the loop breaks straight after.
            foreach (var v in m_listPopupWindowData)
            {
                if (!v.CheckShowCondition(curLayout))
                    continue;

                // 创建弹出窗口
                CreatePopupWindow(v);

                m_listPopupWindowData.Remove(v);
                break;
            }
        }
    }

    /// <summary>
    /// Destroys the current popup but does not null the field. Once Unity has destroyed the object,
    /// the field compares equal to null through Unity's overloaded ==, which lets UpdatePopupWindow
    /// continue.
    /// </summary>
    public void DestoryCurPopupWindow()
    {
        if (m_ObjCurPopupWindow == null)
            return;

        GameObject.Destroy(m_ObjCurPopupWindow);
    }

    /// <summary>
    /// 更新提示
    /// </summary>
    void UpdateConfirm()
    {
        if (m_listConfirmData == null || m_listConfirmData.Count == 0)
            return;

        if (m_ObjConfirm == null)
        {
            // Attach activates the object, so SetActive(false) has to follow it. The dialog is
            // then filled and shown by the block below within the same call.
            m_ObjConfirm = UIManager.Instance.Popup("Prefab/UI/TemplateUI/TemplateConfirmUI");
            UIManager.Instance.Attach(GameObject.Find("/UI Root"), m_ObjConfirm);
            m_ObjConfirm.SetActive(false);
        }

        if (m_ObjConfirm != null && m_ObjConfirm.activeSelf == false)
        {
            // The dialog shows the first entry in the list. The entry is not removed here; it stays
            // queued until DeleteConfirmData drops it. If the dialog is hidden while the entry is
            // still present, the same entry is shown again, unless an error was queued in front
            // of it.
            ConfirmData confirmData = m_listConfirmData[0];
            TemplateConfirm tempConfrim = m_ObjConfirm.GetComponent<TemplateConfirm>();
            if (tempConfrim != null)
            {
                tempConfrim.SetData(confirmData);
                m_ObjConfirm.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Removes every queued entry whose id matches, not only the first one. All dynamic-text
    /// dialogs have id 0, so deleting one of them deletes every id-0 entry. Stepping i back after
    /// RemoveAt keeps the next element from being skipped.
    /// </summary>
    public void DeleteConfirmData(ConfirmData conData)
    {
        for (int i = 0; i < m_listConfirmData.Count; ++i)
        {
            if (m_listConfirmData[i].id == conData.id)
            {
                m_listConfirmData.RemoveAt(i);
                --i;
            }
        }
    }

    #endregion

    #region UI管理

    /// <summary>
    /// Returns the top recorded layout, or LayoutMainMenu when the stack is empty or the record is
    /// null. With bIsPop true the record is also removed; with false the stack is unchanged.
    /// </summary>
    public UIDefine.LAYOUT_TYPE GetLastOpenLayout(bool bIsPop = false)
    {
        UIDefine.LAYOUT_TYPE layoutType = UIDefine.LAYOUT_TYPE.LayoutMainMenu;
        if (m_stackRecord != null && m_stackRecord.Count > 0)
        {
            UIExecuteRecord record;
            if (bIsPop)
            {
                record = m_stackRecord.Pop();
            }
            else
            {
                record = m_stackRecord.Peek();
            }
            if (record != null)
            {
                layoutType = record.m_layoutType;
            }
        }
        return layoutType;
    }

    /// <summary>
    /// Shows the given layout: optionally resets the record stack, hides other cached layouts, then
    /// reuses the cached component or creates a new one. It records the layout, updates the title
    /// bar, and sends the main menu toggle event for that layout. Returns the layout's GameObject.
    /// </summary>
    public GameObject OpenLayout(UIDefine.LAYOUT_TYPE layoutType, bool bIsClearRecord = false)
    {
        if (bIsClearRecord && m_stackRecord != null)
        {
            m_stackRecord.Clear();
        }

        if (m_dicComp == null)
            m_dicComp = new Dictionary<UIDefine.LAYOUT_TYPE, Component>();

        Component comp = null;
        if (m_dicComp.ContainsKey(layoutType))
            comp = m_dicComp[layoutType];

        // The battle main UI and main menu are never hidden here, and neither is the layout being
        // opened.
        UIDefine.LAYOUT_TYPE[] retainArr = new UIDefine.LAYOUT_TYPE[] {
            UIDefine.LAYOUT_TYPE.LayoutBattleMainUI,
            UIDefine.LAYOUT_TYPE.LayoutMainMenu,
            layoutType
        };
        HideUIExcept(retainArr);

        if (comp == null)
        {
            // With no usable cached component, DestroyUI first removes any leftover entry whose
            // object is still under the root. CreatUI then loads a fresh instance under the same
            // name.
            DestroyUI(layoutType);
            comp = CreatUI(layoutType);
        }
        else
        {
            if (comp.gameObject != null)
            {
                // An active layout was hidden by HideUIExcept, so its alpha and mesh renderers are
                // restored. An inactive one is just activated; its alpha is not changed.
                if (comp.gameObject.activeSelf)
                {
                    UIPanel panel = comp.gameObject.GetComponent<UIPanel>();
                    if (panel != null)
                    {
                        panel.alpha = 1;

                        Component[] children = panel.GetComponentsInChildren<MeshRenderer>();
                        foreach (MeshRenderer mr in children)
                        {
                            mr.enabled = true;
                        }
                    }
                }
                else
                {
                    comp.gameObject.SetActive(true);
                }
            }
        }

        /// 记录执行命令的堆栈 目前该逻辑 只用于界面
        if (m_stackRecord != null && layoutType != UIDefine.LAYOUT_TYPE.LayoutMainMenu
            && layoutType != UIDefine.LAYOUT_TYPE.LayoutStoryTalkUI)
        {
            UIExecuteRecord record = new UIExecuteRecord();
            record.m_layoutType = layoutType;
            m_stackRecord.Push(record);
        }

        // 创建顶部title
        if (m_objTitle == null)
        {
            m_objTitle = GameObject.Instantiate(Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/TemplateTitle")) as GameObject;
            Attach(GameObject.Find("/UI Root"), m_objTitle);
        }

        if (m_objTitle != null)
        {
            System.Action callBack = null;
            // The title bar's back action is the opened layout's OnUIBack. Layouts without a
            // UIBase get a null callback.
            UIBase uiBase = comp.gameObject.GetComponent<UIBase>();
            if (uiBase != null)
                callBack = uiBase.OnUIBack;

            TemplateTitle title = m_objTitle.GetComponent<TemplateTitle>();
            title.SetTitleType(layoutType, callBack);
        }

		// Each layout maps to one toggle event on the main menu; some pass a third boolean
		// argument and some omit it. Layouts not listed send no event.
		switch(layoutType)
		{
		case UIDefine.LAYOUT_TYPE.LayoutArrayCard:	// 上阵
            EventManager.SendEvent(GameEvent.EventType.UI_MAINMENU_TOGGLE_STATE_CHANGE, MainMenuToggleType.ToggleBattle, true);
			break;
        case UIDefine.LAYOUT_TYPE.LayoutPurchase:
            EventManager.SendEvent(GameEvent.EventType.UI_MAINMENU_TOGGLE_STATE_CHANGE, MainMenuToggleType.ToggleBattle, false);
            break;
        case UIDefine.LAYOUT_TYPE.LayoutBattlePVE:
        case UIDefine.LAYOUT_TYPE.LayoutFriend:
        case UIDefine.LAYOUT_TYPE.LayoutQuestUI:
        case UIDefine.LAYOUT_TYPE.LayoutMailUI:
        case UIDefine.LAYOUT_TYPE.LayoutTeamBattleUI:
        case UIDefine.LAYOUT_TYPE.LayoutPvPMenu:
			EventManager.SendEvent(GameEvent.EventType.UI_MAINMENU_TOGGLE_STATE_CHANGE, MainMenuToggleType.ToggleBattle);
            break;
        case UIDefine.LAYOUT_TYPE.LayoutArenaUI:
        case UIDefine.LAYOUT_TYPE.LayoutRankUI:
        case UIDefine.LAYOUT_TYPE.LayoutAdvanceReward:
            EventManager.SendEvent(GameEvent.EventType.UI_MAINMENU_TOGGLE_STATE_CHANGE, MainMenuToggleType.ToggleBattle, false);
            break;
        case UIDefine.LAYOUT_TYPE.LayoutDeckStore:
            EventManager.SendEvent(GameEvent.EventType.UI_MAINMENU_TOGGLE_STATE_CHANGE, MainMenuToggleType.ToggleDeckStore);
            break;
        case UIDefine.LAYOUT_TYPE.LayoutShopUI:
            // The shop toggle event is skipped while a draw bag child instance is present under
            // the shop layout.
            if (null == comp.transform.FindChild("TemplateDrawBagUI(Clone)"))
            {
                EventManager.SendEvent(GameEvent.EventType.UI_MAINMENU_TOGGLE_STATE_CHANGE, MainMenuToggleType.ToggleShop);
            }
            break;
        case UIDefine.LAYOUT_TYPE.LayoutGuild:
            EventManager.SendEvent(GameEvent.EventType.UI_MAINMENU_TOGGLE_STATE_CHANGE, MainMenuToggleType.ToggleGuild);
            break;
        case UIDefine.LAYOUT_TYPE.LayoutActivity:
            EventManager.SendEvent(GameEvent.EventType.UI_MAINMENU_TOGGLE_STATE_CHANGE, MainMenuToggleType.ToggleBattle, true);
            break;
		}
        
        return comp.gameObject;
    }

    /// <summary>
    /// 用路径的最后一截命名
    /// 根据路径创建 ui resource实例
    /// </summary>
    /// <param name="layoutType"></param>
    /// <param name="callBack"></param>
    /// <returns></returns>
    public Component CreatUI(UIDefine.LAYOUT_TYPE layoutType, System.Action callBack = null)
    {
        string strUIName = layoutType.ToString();
        if (string.IsNullOrEmpty(strUIName))
            return null;

        if (m_dicComp == null)
            m_dicComp = new Dictionary<UIDefine.LAYOUT_TYPE, Component>();

        Component comp = null;

        // 存在 直接返回   
        if (m_dicComp.ContainsKey(layoutType))
        {
            comp = m_dicComp[layoutType];
        }
        else
        {    
            if (LoadPrefab(layoutType.ToString(), ref comp))
            {
                m_dicComp[layoutType] = comp;		// 存储预制体
            }
        }

        if (callBack != null)
            callBack();

        return comp;
    }

    /// <summary>
    /// 加载预制体
    /// </summary>
    private bool LoadPrefab(string uiName, ref Component comp)
    {
        // The enum name is both the prefab path suffix and, below, the name of the component type
        // added by string. Both must exist for a layout to load, and the object is renamed to that
        // same name so DestroyUI can find it.
        string strPath = "Prefab/UI/MainUI/" + uiName;

        // Unity's Instantiate does not accept a null prefab, so a missing prefab path throws
        // before the method can return.
        GameObject uiPrefab = GameObject.Instantiate(Singleton<GameDataManager>.Instance.LoadObject<GameObject>(strPath)) as GameObject;
        uiPrefab.name = uiName;
        uiPrefab.transform.parent = GameObject.Find("/UI Root").transform;
        uiPrefab.transform.localScale = Vector3.one;

        // 挂上View脚本
        comp = uiPrefab.AddComponent(uiName);

        return true;
    }    

    /// <summary>
    /// Finds the layout object as a root child named after the enum value and destroys it
    /// immediately. This means a following CreatUI never sees the old object with the same name. If
    /// the root or the child is not found, it logs and leaves the dictionary entry in place.
    /// </summary>
    public void DestroyUI(UIDefine.LAYOUT_TYPE layoutType)
    {
        if (m_dicComp == null)
            return;

        if (m_dicComp.ContainsKey(layoutType))
        {
            GameObject objUIRoot = GameObject.Find("/UI Root");
            if (objUIRoot == null)
            {
                LogMgr.Log("DestroyUI Error : layoutType = " + layoutType + " ; m_obj is null", LogType.Log);
                return;
            }

            Transform tsUI = objUIRoot.transform.Find(layoutType.ToString());
            if (tsUI == null)
            {
                LogMgr.Log("DestroyUI Error : layoutType = " + layoutType + " ; transform is null", LogType.Log);
                return;
            }

            GameObject obj = tsUI.gameObject;
            if (objUIRoot == null)
            {
                LogMgr.Log("DestroyUI Error : layoutType = " + layoutType + " ; obj is null", LogType.Log);
                return;
            }
            GameObject.DestroyImmediate(obj);
			
			// 去掉dic中的记录
            m_dicComp.Remove(layoutType);
        }
    }

    public void DestroyUI(UIDefine.LAYOUT_TYPE[] arrType)
    {
        if (arrType == null)
            return;

        for (int i = 0; i < arrType.Length; ++i)
        {
            DestroyUI(arrType[i]);
        }
    }

    /// <summary>
    /// Walks every value of the layout enum, not just cached ones, and destroys all layouts not
    /// listed. A null array destroys every layout.
    /// </summary>
    public void DestroyUIExcept(UIDefine.LAYOUT_TYPE[] exceptArrType)
    {
        // 枚举类型的值
        foreach (UIDefine.LAYOUT_TYPE value in System.Enum.GetValues(typeof(UIDefine.LAYOUT_TYPE)))
        {
            bool bIsDestory = true;
            if (exceptArrType != null)
            {
                for (int i = 0; i < exceptArrType.Length; ++i)
                {
                    UIDefine.LAYOUT_TYPE intType = exceptArrType[i];
                    if (intType == value)
                    {
                        bIsDestory = false;
                        break;
                    }
                }
            }

            if (!bIsDestory)
                continue;

            DestroyUI(value);
        }
    }


    /// <summary>
    /// Hides cached layouts not listed by setting panel alpha to 0 and disabling mesh renderers;
    /// the objects stay active. Unlike DestroyUIExcept, a null array hides nothing.
    /// </summary>
    public void HideUIExcept(UIDefine.LAYOUT_TYPE[] exceptArrType)
    {
        if (exceptArrType == null)
            return;

        foreach (KeyValuePair<UIDefine.LAYOUT_TYPE, Component> kvp in m_dicComp)
        {
            bool bIsHide = true;
            for (int i = 0; i < exceptArrType.Length; ++i)
            {
                UIDefine.LAYOUT_TYPE intType = exceptArrType[i];
                if (intType == kvp.Key)
                {
                    bIsHide = false;
                    break;
                }
            }

            if (!bIsHide)
                continue;

            if (kvp.Value == null || kvp.Value.gameObject == null)
                continue;

            UIPanel panel = kvp.Value.gameObject.GetComponent<UIPanel>();
            if (panel != null)
            {
                panel.alpha = 0f;

                Component[] children = panel.GetComponentsInChildren<MeshRenderer>();
                foreach (MeshRenderer mr in children)
                {
                    mr.enabled = false;
                }
            }
        }
    }


    /// <summary>
    /// Uses the type name of T as a layout enum name. Enum.Parse throws if no such member exists,
    /// and the cast throws if the cached component is of another type. Returns default(T) when the
    /// layout is not cached.
    /// </summary>
    public T FindUI<T>()
    {
        T obj = default(T);

        string strUIName = typeof(T).Name;
        if (string.IsNullOrEmpty(strUIName))
            return obj;

        UIDefine.LAYOUT_TYPE layoutType = (UIDefine.LAYOUT_TYPE)(System.Enum.Parse(typeof(UIDefine.LAYOUT_TYPE), strUIName));
        if (m_dicComp == null)
            return obj;

        if (!m_dicComp.ContainsKey(layoutType))
            return obj;

        object temp = m_dicComp[layoutType];
        return (T)temp;
    }

    /// <summary>
    /// Returns the largest depth among all live UIPanels, never less than 0. Example: depths 3, 7
    /// and -2 give 7; only negative depths give 0.
    /// </summary>
    public int GetPanelDepth(bool bIsFront = true)
    {
        int nDepth = 0;

        List<UIPanel> list = UIPanel.list;
        if (list == null || list.Count == 0)
            return nDepth;

        foreach (var v in list)
        {
            if (v == null || v.gameObject == null)
                continue;

            if (v.depth > nDepth)
            {
                nDepth = v.depth;
            }
        }

        return nDepth;
    }

    /// <summary>
    /// Gives objRoot's own panel depth nBaseDepth + 1, and gives each panel under it nBaseDepth + 1
    /// + the number of transforms climbed from the panel's parent up to objRoot. Example with
    /// nBaseDepth 20: a panel whose parent is objRoot itself gets 22, and one whose parent sits one
    /// level lower gets 23. Panels not under objRoot keep their depth.
    /// </summary>
    public void PlaneDepthSort(GameObject objRoot, int nBaseDepth)
    {
        if (objRoot == null)
            return;

        List<UIPanel> list = UIPanel.list;
        if (list == null || list.Count == 0)
            return;

        List<DepthData> listDepthData = new List<DepthData>();
        foreach (var v in list)
        {
            if (v == null || v.gameObject == null)
                continue;

            // 1.如果是特效则直接设置深度
            if (v.gameObject == objRoot)
            {
                DepthData data;
                data.uiPanel = v;
                data.nDepth = 1 + nBaseDepth;
                listDepthData.Add(data);
                continue;
            }

            // 2.否则需要判断父路上是否有挂特效脚本的控件节点
            if (v.parent == null)
                continue;

            bool bIsDirty = false;
            int nDepth = 1;
            // nDepth starts at 1 and grows once per visited transform, including the matching one.
            // The loop stops at objRoot or at a transform with no parent.
            for (Transform ts = v.parent.transform; ts != null; ts = ts.parent.transform)
            {
                nDepth++;
                if (ts.transform.gameObject == objRoot)
                {
                    bIsDirty = true;
                    break;
                }
                if (ts.parent == null)
                    break;
            }

            if (!bIsDirty)
                continue;

            DepthData data2;
            data2.uiPanel = v;
            data2.nDepth = nDepth + nBaseDepth;
            listDepthData.Add(data2);
        }

        foreach (var v in listDepthData)
        {
            if (v.uiPanel == null)
                continue;

            v.uiPanel.depth = v.nDepth;
        }
    }

    #endregion

    #region TemplateUI管理

    // 通过资源地址找到对应的资源对象， 复制实例化并设置其父对象是非常经常用到的，所以提供一个 统一的接口
    public GameObject CreateObject(string prefabPath, GameObject parent, bool setDepeth = true)
    {
        // Loads and instantiates the prefab. When a parent is given, the local transform is reset
        // so the object sits at the parent's origin at unit scale.
        GameObject prefab = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(prefabPath);
        GameObject gameObj = (GameObject)GameObject.Instantiate(prefab);
        if (parent != null)
        {
            gameObj.transform.SetParent(parent.transform);
            gameObj.transform.localPosition = Vector3.zero;
            gameObj.transform.localRotation = Quaternion.identity;
            gameObj.transform.localScale = Vector3.one;

            // 兼容TemplateBase
            TemplateBase tempBase = gameObj.GetComponent<TemplateBase>();
            if (tempBase != null && parent.GetComponent<UIPanel>() != null)
            {
                int baseDepth = parent.GetComponent<UIPanel>().depth;
                // The count includes the parent's own panel and the new object's panels, because
                // the object is already parented. Example: parent depth 10, with the parent plus 2
                // more panels found, gives SetParentDepth(13, true).
                int aa = parent.GetComponentsInChildren<UIPanel>().Length;
                if (setDepeth)
                {
                    tempBase.SetParentDepth(baseDepth + aa, true);
                }
            }
        }
        return gameObj;
    }

    public GameObject Popup(string prefabPath)
    {
        // The cast selects the GameObject overload; a bare null would also match the IDataModule
        // overload.
        return Popup(prefabPath, (GameObject)null);
    }

    public GameObject Popup(string prefabPath, TCG.IDataModule dataMdl)
    {
        return Popup(prefabPath, null, dataMdl);
    }

    /// <summary>
    /// Every Popup overload ends here. Without a data module the object is injected with default
    /// data; otherwise it is injected with the given module.
    /// </summary>
    public GameObject Popup(string prefabPath, GameObject parent, TCG.IDataModule dataMdl, bool setDepeth = true)
    {
        GameObject obj = CreateObject(prefabPath, parent, setDepeth);
        if (dataMdl == null)
        {
            DataInjector.Instance.Inject(obj);
        }
        else
        {
            DataInjector.Instance.Inject(obj, dataMdl);
        }
        return obj;
    }

    public GameObject Popup(string prefabPath, GameObject parent)
    {
        return Popup(prefabPath, parent, null);
    }

    public GameObject Popup(string prefabPath, UIDefine.LAYOUT_TYPE layout, bool setDepeth = true)
    {
        return Popup(prefabPath, layout, null, setDepeth);
    }

    public GameObject Popup(string prefabPath, UIDefine.LAYOUT_TYPE layout, TCG.IDataModule dataMdl, bool setDepeth = true)
    {
        // Parents the popup under the layout's object when that layout exists under the root, and
        // falls back to the root itself with a warning.
        GameObject uiRootObj = MGUtility.GetObj(null, "/UI Root");
        GameObject layoutObj = MGUtility.GetObj(uiRootObj, layout.ToString());

        if (layoutObj == null)
        {
            LogMgr.Log(string.Format("layout {0} is null, pop up to uiroot", layout.ToString()), LogType.Warning);
        }

        return Popup(prefabPath, layoutObj ?? uiRootObj, dataMdl, setDepeth);
    }

    public void Popdown(GameObject obj)
    {
        if (obj != null)
        {
            GameDataManager.Instance.DestroyObject(obj);
        }
    }

    /// <summary>
    /// 父子节点设置
    /// </summary>
    /// <param name="parentObj"></param>
    /// <param name="targObj"></param>
    public void Attach(GameObject parentObj, GameObject targObj)
    {
        // Returns early only for a null parent; a null target throws. Attach also activates the
        // target, so any hiding must be done after this call.
        if (parentObj == null)
        {
            Debug.Log("Attach Obj is null!!!");
            return;
        }
        targObj.transform.parent = parentObj.transform;
        targObj.transform.localPosition = Vector3.zero;
        targObj.transform.localScale = Vector3.one;
        targObj.SetActive(true);
    }
    #endregion

    #region 进入一些界面时的快速创建

    /// <summary>
    /// 快速创建对应的Layout
    /// </summary>
    public void QuickEntrance(UIDefine.LAYOUT_TYPE layoutType, int nParam = 0)
    {
        // Opens a layout by a shortcut. Some types first check conditions or pass nParam to the
        // layout, and any other type falls through to OpenLayout.
        switch(layoutType)
        {
            case UIDefine.LAYOUT_TYPE.LayoutBattlePVE:
                {
                    // 章节界面
                    if (nParam < 1000)
                    {
                        // 章节检查
                        if (nParam > 0)
                        {
                            // 最大章节的判定 && 等级限制判定 && 进度判定
                            List<BattleEnterInfo> chapter = TCG.ScenarioDataModule.GetStageListInChapter(nParam);
                            // The chapter is refused when it is past the global maximum chapter
                            // id, or has no stage list, or the player level is below the first
                            // stage's unlock level. It is also refused when elite progress + 1 is
                            // below the first stage's stage number. A refusal queues error 1013
                            // and opens nothing.
                            if (nParam > GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.CHAPTER_MAX_ID)
                                || chapter == null || Globals.Instance.m_userData.m_nLv < chapter[0].nUnlockLv
                                || ModuleGIMainMenu.Instance.m_pveData.m_nEliteStage + 1 < chapter[0].nStageNum)
                            {
                                CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, 1013);
                                return;
                            }
                        }

                        // 这两种类型属于直接调用达到打开界面的效果，在当前界面处理
                        UIDefine.LAYOUT_TYPE[] arrType = new UIDefine.LAYOUT_TYPE[]{
                            UIDefine.LAYOUT_TYPE.LayoutMainMenu
                        };

                        // Every layout except the main menu is destroyed before the scenario data
                        // is initialised and the PVE layout is reopened.
                        Singleton<UIManager>.Instance.DestroyUIExcept(arrType);
                        DataRepository.GlobalRepo.FetchDataModule<TCG.ScenarioDataModule>().Init(0, nParam);
                        OpenLayout(UIDefine.LAYOUT_TYPE.LayoutBattlePVE);
                    }
                    else
                    {
                        // 打开章节中的关卡
                        LayoutBattlePVE.StageInterface(nParam);
                    }
                }
                break;

            case UIDefine.LAYOUT_TYPE.LayoutGuild:
                {
                    GameObject obj = Singleton<UIManager>.Instance.OpenLayout(UIDefine.LAYOUT_TYPE.LayoutGuild);
                    TCG.DataInjector.Instance.Inject(obj);
                }
                break;

            case UIDefine.LAYOUT_TYPE.LayoutPurchase:
                {
                    LayoutPurchase purchaseUI;
                    // nParam 1 opens the coin page. Any other value opens the diamond page only
                    // when the IS_ENABLE_PAY global is non-zero, and otherwise opens nothing.
                    if(nParam == 1)
                    {
                        purchaseUI = OpenLayout(UIDefine.LAYOUT_TYPE.LayoutPurchase).GetComponent<LayoutPurchase>();
                        purchaseUI.SetOpenMethod(LayoutPurchase.OpenMethod.OpenCoin);
                    }
                    else
                    {
                        int enablePay = GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.IS_ENABLE_PAY);
                        if (enablePay != 0)
                        {
                            purchaseUI = OpenLayout(UIDefine.LAYOUT_TYPE.LayoutPurchase).GetComponent<LayoutPurchase>();
                            purchaseUI.SetOpenMethod(LayoutPurchase.OpenMethod.OpenDiamond);
                        }
                    }
                }
                break;

            case UIDefine.LAYOUT_TYPE.LayoutArenaUI:
                {
                    // When CheckLock returns true, the arena layout is not opened.
                    if (UnlockManager.CheckLock(UnlockManager.UnlockType.Arena))
                        return;
                    else
                        Singleton<UIManager>.Instance.OpenLayout(layoutType);
                }
                break;

            // 默认就是直接打开
            default:
                Singleton<UIManager>.Instance.OpenLayout(layoutType);
                break;
        }
    }

    #endregion

    #region ConfirmData

    /// <summary>
    /// Queues a dialog with literal text and id 0. An error is put at the front of the queue and
    /// UI_HIDE_CONFIRM is sent. Other types go to the back. No duplicate check is made.
    /// </summary>
    public void CreateConfirm(UIDefine.CONFIRM_TYPE type, string strContent, System.Action okHandle = null, System.Action cancelHandle = null, int option = 1)
    {
        if (m_listConfirmData == null)
            m_listConfirmData = new List<ConfirmData>();

        ConfirmData confirmData;
        confirmData.id = 0;     // 0.代表是动态文字
        confirmData.type = type;
        confirmData.strContent = strContent;
        confirmData.okHandle = okHandle;
        confirmData.cancelHandle = cancelHandle;
        confirmData.option = option;

        // 如果是错误的弹框，优先打开
        if (type == UIDefine.CONFIRM_TYPE.ERROR)
        {
            m_listConfirmData.Insert(0, confirmData);
            EventManager.SendEvent(GameEvent.EventType.UI_HIDE_CONFIRM);
        }
        else
        {
            m_listConfirmData.Add(confirmData);
        }
    }

    // 1. 提示框支持错误ID：意味着如果存在错误信息表会优先显示自定义的提示框
    // 2. 支持提示ID 0  是 动态传入的文字参数
    // 3. 如果ID 不是0 && 选择错误框 搜索与Error.xml相同ID
    // 4. 如果ID 不是0 && 不是错误框 搜索message.xml相同ID
    public void CreateConfirm(UIDefine.CONFIRM_TYPE type, int nID, System.Action okHandle = null, System.Action cancelHandle = null, int option = 1)
    {
        if (m_listConfirmData == null)
            m_listConfirmData = new List<ConfirmData>();

        //相同的提示只打开一次--相同由提示内容和按钮类型判断
        bool bIsRepeat = false;
        // Duplicates are matched on id and type only, so callbacks and option values do not
        // matter. This also means an id-0 request is dropped while a dynamic-text dialog of the
        // same type is queued.
        for(int i = 0;i<m_listConfirmData.Count;++i)
        {
            if (m_listConfirmData[i].id == nID)
            {
                if (m_listConfirmData[i].type == type)
                {
                    bIsRepeat = true;
                    break;
                }
            }
        }
        if (bIsRepeat)
            return;
        // -------------------------------------

        string strContent = string.Empty;
        switch (type)
        {
            case UIDefine.CONFIRM_TYPE.ERROR:
                {
                    ErrorInfo errInfo = null;
                    // An unknown error id falls back to message 635 followed by the id and a
                    // closing parenthesis. Confirm types not listed below keep empty content.
                    StaticData.ms_dicErrorInfo.TryGetValue(nID, out errInfo);
                    if (errInfo != null)
                    {
                        strContent = errInfo.strError;
                    }
                    else
                    {
                        strContent = MessageManager.Instance.GetMessageInfo(635) + nID + ")";
                    }
                }
                break;
            // 临时添加
            case UIDefine.CONFIRM_TYPE.NORMAL:
            case UIDefine.CONFIRM_TYPE.ONLYOK:
            case UIDefine.CONFIRM_TYPE.EXIT:
            case UIDefine.CONFIRM_TYPE.SELECT:
                {
                    strContent = MessageManager.Instance.GetMessageInfo(nID);
                }
                break;
        }

        ConfirmData confirmData;
        confirmData.id = nID;
        confirmData.type = type;
        confirmData.strContent = strContent;
        confirmData.okHandle = okHandle;
        confirmData.cancelHandle = cancelHandle;
        confirmData.option = option;

        // 如果是错误的弹框，优先打开
        if (type == UIDefine.CONFIRM_TYPE.ERROR && m_listConfirmData.Count > 0)
        {
            m_listConfirmData.Insert(0, confirmData);
            EventManager.SendEvent(GameEvent.EventType.UI_HIDE_CONFIRM);
        }
        else
        {
            m_listConfirmData.Add(confirmData);
        }
    }

    #endregion

    #region 标题

    /// <summary>
    /// Showing re-enables the Animator on the title's MainWidget child before activating. Hiding
    /// only deactivates. Both do nothing before the title exists.
    /// </summary>
    public void ChangeTitleStatus(bool bIsShow)
    {
        if (m_objTitle == null)
            return;

        if (bIsShow)
        {
            Animator animator = MGUtility.GetCompt<Animator>(m_objTitle, "MainWidget");
            if (animator != null)
            {
                animator.enabled = true;
            }
            m_objTitle.SetActive(true);
        }
        else
        {
            m_objTitle.SetActive(false);
        }
    }
    #endregion

    #region 弹出窗口

    /// <summary>
    /// Appends without any duplicate check. Arguments must follow the positional layout that
    /// CreatePopupWindow expects for the type.
    /// </summary>
    public void AddPopupWindowData(UIDefine.POPUPWINDOW_TYPE type, params object[] args)
    {
        PopupWindowData data;
        data.m_type = type;
        data.m_args = args;
        m_listPopupWindowData.Add(data);
    }

    /// <summary>
    /// With bCheckRepeat, any queued entry of the same type blocks the add, whatever its arguments.
    /// bFirst puts the entry at the front so it is checked first. Because args come after the two
    /// optional booleans, callers must pass both booleans to supply arguments.
    /// </summary>
    public void AddPopupWindowData2(UIDefine.POPUPWINDOW_TYPE type, bool bCheckRepeat = true, bool bFirst = false, params object[] args)
    {
        PopupWindowData data;
        data.m_type = type;
        data.m_args = args;

        if (bCheckRepeat)
        {
            for (int i = 0; i < m_listPopupWindowData.Count; ++i)
            {
                if (m_listPopupWindowData[i].m_type == type)
                    return;
            }
        }

        if (bFirst)
        {
            m_listPopupWindowData.Insert(0, data);
        }
        else
        {
            m_listPopupWindowData.Add(data);
        }
    }

    /// <summary>
    /// 创建弹出窗口
    /// </summary>
    /// <param name="data"></param>
    private void CreatePopupWindow(PopupWindowData data)
    {
        // Creates the window for a dequeued request. Most branches store the result in
        // m_ObjCurPopupWindow, which holds back the next popup until that object is gone.
        switch (data.m_type)
        {
            case UIDefine.POPUPWINDOW_TYPE.UPLEVEL://大厅升级
                {
                    m_ObjCurPopupWindow = this.Popup("Prefab/UI/TemplateUI/AfterBattleUI/TemplateLevelUpWindow");
                    if (m_ObjCurPopupWindow != null)
                    {
                        this.Attach(GameObject.Find("/UI Root"), m_ObjCurPopupWindow);
                        TemplateLevelUp level = m_ObjCurPopupWindow.GetComponent<TemplateLevelUp>();
                        if (level != null)
                        {
                            // UPLEVEL expects args[0] to be a UserLVData; the "as" cast passes
                            // null if it is not.
                            level.SetData(data.m_args[0] as UserLVData);
                        }
                    }
                }
                break;
            case UIDefine.POPUPWINDOW_TYPE.CREATE_NAME:
                {
                    // CREATE_NAME is built only once per full clear. A later request is still
                    // removed from the queue by the caller, but nothing is shown.
                    if (!bIsloadedCreateName)
                    {
                        m_ObjCurPopupWindow = this.Popup("Prefab/UI/TemplateUI/TemplateRandomNameUI");
                        if (m_ObjCurPopupWindow != null)
                        {
                            this.Attach(GameObject.Find("/UI Root"), m_ObjCurPopupWindow);
                        }
                        bIsloadedCreateName = true;
                    }
                }
                break;
            case UIDefine.POPUPWINDOW_TYPE.GUILD_TRADE_END:
                {
                    m_ObjCurPopupWindow = UIManager.Instance.Popup("Prefab/UI/TemplateUI/GuildUI/TemplateGuildTradeOver", data.m_args[0] as TCG.ChangeSoulInfoData);
                    if (m_ObjCurPopupWindow != null)
                    {
                        this.Attach(GameObject.Find("/UI Root"), m_ObjCurPopupWindow);
                    }
                }
                break;
            case UIDefine.POPUPWINDOW_TYPE.QUEST_FINISH:
                {
                    // 任务完成图标
                    m_ObjCurPopupWindow = UIManager.Instance.Popup("Prefab/UI/TemplateUI/QuestUI/TemplateFinishQuestUI");
                    if (m_ObjCurPopupWindow != null)
                    {
                        // 挂到根下
                        this.Attach(GameObject.Find("/UI Root"), m_ObjCurPopupWindow);

                        TemplateFinishQuestUI finishQuestUI = m_ObjCurPopupWindow.GetComponent<TemplateFinishQuestUI>();
                        if (finishQuestUI != null)
                        {
                            // QUEST_FINISH expects args[0] as an int and args[1] as a reward list.
                            // Without a list, the window is shown but ReInit is not called.
                            List<QuestInfo.IRewardList> tempArr = data.m_args[1] as List<QuestInfo.IRewardList>;
                            if (tempArr != null)
                            {
                                finishQuestUI.ReInit((int)data.m_args[0], tempArr.ToArray());
                            }
                        }
                    }
                }
                break;

            case UIDefine.POPUPWINDOW_TYPE.HERO_GET://抽到新英雄弹结果
                {
                    m_ObjCurPopupWindow = UIManager.Instance.Popup("Prefab/UI/TemplateUI/TemplateGetHeroOrCard");
                    if (m_ObjCurPopupWindow != null)
                    {
                        // 挂到根下
                        this.Attach(GameObject.Find("/UI Root"), m_ObjCurPopupWindow);

                        TemplateGetHeroOrCard templateCard = m_ObjCurPopupWindow.GetComponent<TemplateGetHeroOrCard>();
                        if (templateCard != null)
                        {
                            // HERO_GET and PIECE_BILD share one prefab and both need args[0] to be
                            // an int card id. Here it goes to HeroGet; the next case calls
                            // BuildGet.
                            int nCardId = (int)data.m_args[0];
                            templateCard.HeroGet(nCardId);
                        }
                    }
                }
                break;
            case UIDefine.POPUPWINDOW_TYPE.PIECE_BILD:
                {
                    m_ObjCurPopupWindow = UIManager.Instance.Popup("Prefab/UI/TemplateUI/TemplateGetHeroOrCard");
                    if (m_ObjCurPopupWindow != null)
                    {
                        // 挂到根下
                        this.Attach(GameObject.Find("/UI Root"), m_ObjCurPopupWindow);

                        TemplateGetHeroOrCard templateCard = m_ObjCurPopupWindow.GetComponent<TemplateGetHeroOrCard>();
                        if (templateCard != null)
                        {
                            int nCardId = (int)data.m_args[0];
                            templateCard.BuildGet(nCardId);
                        }
                    }
                }
                break;
            case UIDefine.POPUPWINDOW_TYPE.Seven_Bag://七日大礼包
                {
                    m_ObjCurPopupWindow = this.Popup("Prefab/UI/TemplateUI/MonthSign/TemplateSevenReward");
                    if (m_ObjCurPopupWindow != null)
                    {
                        // 挂到根下
                        this.Attach(GameObject.Find("/UI Root"), m_ObjCurPopupWindow);
                    }
                }
                break;
		case UIDefine.POPUPWINDOW_TYPE.MONTH_SIGN://月签到
			{
				m_ObjCurPopupWindow = this.Popup("Prefab/UI/TemplateUI/MonthSign/TemplateMonthSign");
				if(m_ObjCurPopupWindow != null)
				{
					this.Attach(GameObject.Find("/UI Root"), m_ObjCurPopupWindow);
				}
			}
			break;
		case UIDefine.POPUPWINDOW_TYPE.ACTIVITY_AD://活动广告
			{
				m_ObjCurPopupWindow = this.Popup("Prefab/UI/TemplateUI/Activity/TemplateActivityAd");
				if(m_ObjCurPopupWindow != null)
				{
					this.Attach(GameObject.Find("/UI Root"), m_ObjCurPopupWindow);
				}
			}
			break;
                case UIDefine.POPUPWINDOW_TYPE.PVP_TO_PVE_TIPS://连胜逃跑
                    {
                        m_ObjCurPopupWindow = this.Popup("Prefab/UI/TemplateUI/TemplateToPVEGuide");
                        if (m_ObjCurPopupWindow != null)
                        {
                            this.Attach(GameObject.Find("/UI Root"), m_ObjCurPopupWindow);
                        }
                    }
                    break;
		case UIDefine.POPUPWINDOW_TYPE.CARD_BAG_OPEN://资源包开启
            {
                m_ObjCurPopupWindow = this.Popup("Prefab/UI/TemplateUI/AfterBattleUI/TemplateStairCardViewOpen");
                if (m_ObjCurPopupWindow != null)
                {
                    this.Attach(GameObject.Find("/UI Root"), m_ObjCurPopupWindow);

                    TemplateCardBagOpen rCardBagOpenView = m_ObjCurPopupWindow.GetComponent<TemplateCardBagOpen>();
                    if (rCardBagOpenView != null)
                    {
                        // args[0] must be a boxed int, which is unboxed before the cast to the
                        // view's enum.
                        TemplateCardBagOpen.TYPE ldtType = (TemplateCardBagOpen.TYPE)(int)data.m_args[0];
                        rCardBagOpenView.Init(ldtType);
                    }
                }
            }
			break;

                case UIDefine.POPUPWINDOW_TYPE.RANK_UI:
                    {
                        // RANK_UI expects seven arguments in this order: old score, current score,
                        // first-time flag, then four ints for win, bonus, energy gained and energy
                        // lost. A wrong boxed type throws when unboxed.
                        int nOldScore = (int)data.m_args[0];
                        int nCurScore = (int)data.m_args[1];
                        bool bFirstTime = (bool)data.m_args[2];

                        int winGet = (int)data.m_args[3];
                        int bonusGet = (int)data.m_args[4];
                        int energyGet = (int)data.m_args[5];
                        int energyLost = (int)data.m_args[6];

                        TCG.RankStair stair = new TCG.RankStair(nOldScore, nCurScore, bFirstTime);

                        if (stair.IsLegend)
                        {
                            // The legend view takes the old score from user data rather than
                            // args[0]. Its score and first-trigger values come from the RankStair.
                            TemplateRankLegend tpl = TemplateRankLegend.Create(Globals.Instance.m_userData.m_oldStairScore, stair.StairScore, stair.IsFirstTrigger);
                            m_ObjCurPopupWindow = tpl.gameObject;
                            tpl.transform.parent = Singleton<UIManager>.Instance.Root;
                            tpl.transform.localScale = Vector3.one;
                        }
                        else
                        {
                            var tpl = TemplateRankUI.Create();
                            m_ObjCurPopupWindow = tpl.gameObject;
                            tpl.ReInit(winGet, bonusGet, energyGet, energyLost, 0.2f);
                            tpl.transform.parent = Singleton<UIManager>.Instance.Root;
                            tpl.transform.localScale = Vector3.one;
                        }
                    }
                    break;

                case UIDefine.POPUPWINDOW_TYPE.PVP_SEASON:
                    {
                        // Cleared first, so a season request with neither a reward nor a review
                        // shows nothing, yet it is still consumed.
                        m_ObjCurPopupWindow = null;
                        // 读原数据保存
                        bool ifShare = !(Globals.Instance.m_userData.m_oldStairScore == Globals.Instance.m_userData.m_stairScore);
                        bool firstTime = Globals.Instance.m_userData.m_oldStairScore == 0 && ifShare;
                        TCG.RankStair stair = new TCG.RankStair(
                            Globals.Instance.m_userData.m_stair,
                            Globals.Instance.m_userData.m_stairScore,
                            firstTime);

                        if (stair == null)
                            break;

                        // The stored pair value is rewritten every time this case runs, before
                        // either view is chosen.
                        Globals.Instance.m_userData.SetCommonPair(UserData.COMMON_PAIR_KEY.LAST_SHARE_PVP_VALUE, "25,0", false);

                        if (Globals.Instance.m_userData.hasPickableReward)
                        {
                            // The treasure view clears hasPickableReward at once, and its close
                            // callback also copies the current score into the old score and clears
                            // both flags. The review branch clears all three immediately instead.
                            var treasure = TemplatePVPTreasure.Create(stair, delegate
                            {
                                Globals.Instance.m_userData.m_oldStairScore = Globals.Instance.m_userData.m_stairScore;
                                Globals.Instance.m_userData.hasPickableReward = false;
                                Globals.Instance.m_userData.hasPvPReview = false;
                            });
                            treasure.transform.parent = Singleton<UIManager>.Instance.Root;
                            treasure.transform.localScale = Vector3.one;
                            m_ObjCurPopupWindow = treasure.gameObject;
                            Globals.Instance.m_userData.hasPickableReward = false;
                        }
                        else if (Globals.Instance.m_userData.hasPvPReview)
                        {
                            var season = TemplatePVPSeason.Create(stair, delegate
                            {
                                Singleton<NetSender>.Instance.C2S_SEASON_WATCH(null);
                            });
                            season.transform.parent = Singleton<UIManager>.Instance.Root;
                            season.transform.localScale = Vector3.one;
                            m_ObjCurPopupWindow = season.gameObject;
                            Globals.Instance.m_userData.m_oldStairScore = Globals.Instance.m_userData.m_stairScore;
                            Globals.Instance.m_userData.hasPickableReward = false;
                            Globals.Instance.m_userData.hasPvPReview = false;
                        }
                    }
                    break;

            case UIDefine.POPUPWINDOW_TYPE.REWARD_UI:
                {
                    // data.m_args[0] 是窗口的标题名
                    string strTitle = (string)data.m_args[0];

                    // data.m_args[1] 窗口是不是晶石获得动画
                    bool isDiamondGet = (bool)data.m_args[1];

                    Dictionary<int, int> dicRewards = null;

                    // data.m_args[2] 窗口上的物品列表
                    List<RewardItemData> listRewards = data.m_args[2] as List<RewardItemData>;
                    if(listRewards == null)
                    {
                        dicRewards = data.m_args[2] as Dictionary<int, int>;
                    }

                    TemplateRewardUI rewardUI = TemplateRewardUI.Create(strTitle, isDiamondGet);
                    if (rewardUI != null)
                    {
                        // When args[2] is neither type, the reward view is created but not
                        // registered or attached, and the queue moves on.
                        if (listRewards != null || dicRewards != null)
                        {
                            m_ObjCurPopupWindow = rewardUI.gameObject;

                            if (listRewards != null)
                            {
                                rewardUI.Init(listRewards);
                            }
                            else if (dicRewards != null)
                            {
                                rewardUI.Init(dicRewards);
                            }

                            // 挂到根下
                            this.Attach(GameObject.Find("/UI Root"), m_ObjCurPopupWindow);
                        }
                    }
                }
                break;


            case UIDefine.POPUPWINDOW_TYPE.SEVEN_RECHARGE:
                // The created view is not stored as the current popup, so it does not hold back
                // the next queued popup.
                TemplateSevenDepositView.Create();
				break;

            default:
                break;
        }
    }
    #endregion

    #region 系统事件处理

    /// <summary>
    /// Starting a battle switches to the PVE load scene when in the main scene or when
    /// reconnecting. It then destroys the main-scene layouts that battle does not use.
    /// </summary>
    void OnBattleStartHandle(params object[] args)
    {
        if (Singleton<SceneManager>.Instance.getCurSceneType() == SceneManager.SCENE_TYPE.SCENE_TYPE_MAIN || BattleData.Instance.m_bIsReConnect)
            Singleton<SceneManager>.Instance.ChangeScene(SceneManager.SCENE_TYPE.SCENE_TYPE_PVE_LOAD);

        UIDefine.LAYOUT_TYPE[] arrReDestroyType = new UIDefine.LAYOUT_TYPE[]{
            UIDefine.LAYOUT_TYPE.LayoutMainMenu,
            UIDefine.LAYOUT_TYPE.LayoutBattleReady,
            UIDefine.LAYOUT_TYPE.LayoutBattlePVE,
            UIDefine.LAYOUT_TYPE.LayoutArrayCard,
            UIDefine.LAYOUT_TYPE.LayoutArenaUI,
            UIDefine.LAYOUT_TYPE.LayoutLoginMenu,
            UIDefine.LAYOUT_TYPE.LayoutQuestUI,
            UIDefine.LAYOUT_TYPE.LayoutGalUI,
            UIDefine.LAYOUT_TYPE.LayoutMailUI,
            UIDefine.LAYOUT_TYPE.LayoutShopUI,
            UIDefine.LAYOUT_TYPE.LayoutTeamBattleUI
        };
        DestroyUI(arrReDestroyType);
    }
    #endregion

    #region 弹出事件UI, PopupMsg各种写法保存
    /// <summary>
    /// Back action: closes the open confirm or popup window if there is one; otherwise it goes back
    /// from the top recorded layout.
    /// </summary>
    public void BackToPreviousView()
    {
        TemplateBase basePopupView = GetTemplateView();

        if (basePopupView != null)
        {
            basePopupView.Close();
        }
        else
        {
            BackToPreviousLayout();
        }
    }

    /// <summary>
    /// 返回到前一个Layout
    /// </summary>
    private void BackToPreviousLayout()
    {
        // The PvP menu on top means back asks, through exit message 622, whether to quit the game.
        // Any other layout, including the main menu for an empty stack, gets its own OnUIBack when
        // cached.
        UIDefine.LAYOUT_TYPE curLayout = GetLastOpenLayout();
        if (curLayout == UIDefine.LAYOUT_TYPE.LayoutPvPMenu)
        {
			UIManager.Instance.CreateConfirm (UIDefine.CONFIRM_TYPE.EXIT, 622, () => {
				Globals.Instance.Quit();
			}, null);
        }
        else
        {
            if (m_dicComp.ContainsKey(curLayout))
            {
                UIBase uiBase = m_dicComp[curLayout].gameObject.GetComponent<UIBase>();
                if (uiBase != null)
                    uiBase.OnUIBack();
            }
        }
    }

    /// <summary>
    /// 返回当前界面上的弹框
    /// </summary>
    /// <returns></returns>
    private TemplateBase GetTemplateView()
    {
        // The confirm object takes priority over the popup. Its reference is always cleared, so
        // the next UpdateConfirm builds a fresh dialog, and an entry that was not deleted is shown
        // again.
        GameObject pupupWindow = m_ObjConfirm ?? m_ObjCurPopupWindow;
        m_ObjConfirm = null;

        if (pupupWindow == null)
            return null;

        TemplateBase basePopupView = pupupWindow.GetComponent<TemplateBase>();
        return basePopupView;
    }
    #endregion
}

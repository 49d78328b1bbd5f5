using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

/// <summary>
/// 场景管理：记录当前场景类型，切换时载入对应的 Unity 场景并搭好该场景的界面。
/// STARTUP, LOGIN and MAIN are whole scenes: the level is loaded, then the scene's screen is built
/// (with the UI root and its camera when the scene has none). LOAD, PVE_LOAD and
/// BAT_RECONNECT are screens put over the current scene. The battle scenes are loaded by the
/// loading screens (LoadLevelAsync "SceneBattle", "SceneBattleRecord"); once loaded, OnLevelLoaded
/// builds what they hold and the type becomes SCENE_TYPE_BATTLE.
/// </summary>
public class SceneManager : Singleton<SceneManager>
{
    public enum SCENE_TYPE
    {
        SCENE_TYPE_NONE = 0,
        SCENE_TYPE_STARTUP,         // 启动（更新、读表）
        SCENE_TYPE_LOGIN,           // 登录
        SCENE_TYPE_MAIN,            // 主界面
        SCENE_TYPE_LOAD,            // PVP匹配
        SCENE_TYPE_PVE_LOAD,        // PVE载入
        SCENE_TYPE_BATTLE,          // 战斗
        SCENE_TYPE_BAT_RECONNECT,   // 战斗断线重连
    }

    private const string UI_ROOT_NAME = "UI Root";
    private const string UI_CAMERA_NAME = "Camera0";
    private const string SCREEN_PATH = "Prefab/UI/MainUI/";

    // Unity scene of each whole scene; the others stay in the scene they are opened from.
    private static readonly Dictionary<SCENE_TYPE, string> m_dicLevelName = new Dictionary<SCENE_TYPE, string>()
    {
        { SCENE_TYPE.SCENE_TYPE_STARTUP, "SceneStartup" },
        { SCENE_TYPE.SCENE_TYPE_LOGIN, "SceneLogin" },
        { SCENE_TYPE.SCENE_TYPE_MAIN, "SceneMain" },
    };

    // The client is started in the startup scene.
    private SCENE_TYPE m_curSceneType = SCENE_TYPE.SCENE_TYPE_STARTUP;
    private GameObject m_objScreen = null;

    public SCENE_TYPE getCurSceneType()
    {
        return m_curSceneType;
    }

    public void ChangeScene(SCENE_TYPE type)
    {
        LogMgr.Log(string.Format("ChangeScene {0} -> {1}", m_curSceneType, type), LogType.Log);

        // The screen of the previous scene step (matching, loading, reconnect) goes in any case.
        if (m_objScreen != null)
        {
            GameObject.Destroy(m_objScreen);
            m_objScreen = null;
        }
        m_curSceneType = type;

        string strLevel = null;
        if (m_dicLevelName.TryGetValue(type, out strLevel))
        {
            // The layouts go with the old scene, so UIManager forgets them now; the new scene is
            // built once its level has loaded (objects made before would be unloaded with the old
            // one). Globals is kept across loads, so it runs the wait.
            Singleton<UIManager>.Instance.DestroyUIExcept(null);
            Singleton<UIManager>.Instance.Clear();
            Globals.Instance.StartCoroutine(LoadScene(type, strLevel));
            return;
        }

        switch (type)
        {
            case SCENE_TYPE.SCENE_TYPE_LOAD:
                m_objScreen = CreateScreen<LayoutPVPReady>("LayoutPVPReady");
                break;
            case SCENE_TYPE.SCENE_TYPE_PVE_LOAD:
                m_objScreen = CreateScreen<LayoutPveLoadingUI>("LayoutPveLoadingUI");
                break;
            case SCENE_TYPE.SCENE_TYPE_BAT_RECONNECT:
                m_objScreen = CreateScreen<LayoutBatReconnect>("LayoutBatReconnect");
                break;
            default:
                break;
        }
    }

    private IEnumerator LoadScene(SCENE_TYPE type, string strLevel)
    {
        yield return Application.LoadLevelAsync(strLevel);

        // A later change while this level loaded has taken over.
        if (m_curSceneType != type)
            yield break;

        switch (type)
        {
            case SCENE_TYPE.SCENE_TYPE_STARTUP:
                {
                    // Startup runs only from the NONE status, so the restart resets it first.
                    Globals.Instance.m_gameStatus = GameDefine.GAME_STATUS.GAME_STA_NONE;
                    m_objScreen = CreateScreen<LayoutLoading>("LayoutLoading");
                    Globals.Instance.StartCoroutine(Singleton<Startup>.Instance.Start());
                }
                break;
            case SCENE_TYPE.SCENE_TYPE_LOGIN:
                {
                    Globals.Instance.m_gameStatus = GameDefine.GAME_STATUS.GAME_STA_LOGIN;
                    GetUIRoot();
                    Singleton<UIManager>.Instance.OpenLayout(UIDefine.LAYOUT_TYPE.LayoutLoginMenu, true);
                }
                break;
            case SCENE_TYPE.SCENE_TYPE_MAIN:
                {
                    Globals.Instance.m_gameStatus = GameDefine.GAME_STATUS.GAME_STA_GAME;
                    // MainUI opens the main menu and the layout of the last battle once the root
                    // is ready; it stays until the next whole-scene change.
                    GameObject objMain = new GameObject("MainUI");
                    objMain.transform.parent = GetUIRoot().transform;
                    objMain.AddComponent<MainUI>();
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// After a battle scene's level has loaded: its UI root, the board's camera, the damage numbers'
    /// layer (FightNumUILayer, its camera and panel), the six positions of the player's side
    /// (BattleGrid/Grid1-6) and the battle's BattleMain (a replay's BattleRecord), whose set-up
    /// builds the battle screen.
    /// </summary>
    public void OnLevelLoaded(string strLevel)
    {
        if (strLevel != "SceneBattle" && strLevel != "SceneBattleRecord")
            return;
        m_curSceneType = SCENE_TYPE.SCENE_TYPE_BATTLE;
        m_objScreen = null;
        Singleton<UIManager>.Instance.Clear();
        GetUIRoot();
        GameObject objCamera = new GameObject("Main Camera");
        objCamera.tag = "MainCamera";
        objCamera.AddComponent<Camera>();
        GameObject objFightNum = new GameObject("FightNumUILayer");
        new GameObject("Camera").AddComponent<Camera>().transform.parent = objFightNum.transform;
        new GameObject("HurtNumPanel").transform.parent = objFightNum.transform;
        GameObject objGrids = new GameObject("BattleGrid");
        for (int i = 0; i < 6; i++)
        {
            GameObject objGrid = new GameObject("Grid" + (i + 1));
            objGrid.transform.parent = objGrids.transform;
            objGrid.AddComponent<BattleGrid>().m_gridIndex = (GRID_INDEX)i;
        }
        GameObject objBattle = new GameObject("BattleMain");
        if (strLevel == "SceneBattle")
            objBattle.AddComponent<BattleMain>();
        else
            objBattle.AddComponent<BattleRecord>();
    }

    /// <summary>
    /// Returns "/UI Root", building it with its camera ("UI Root/Camera0", with UICamera and the
    /// blur MainUI and the deck screens turn off) when the scene has none.
    /// </summary>
    private GameObject GetUIRoot()
    {
        GameObject objRoot = GameObject.Find("/" + UI_ROOT_NAME);
        if (objRoot != null)
            return objRoot;

        objRoot = new GameObject(UI_ROOT_NAME);
        GameObject objCamera = new GameObject(UI_CAMERA_NAME);
        objCamera.transform.parent = objRoot.transform;
        objCamera.AddComponent<Camera>();
        objCamera.AddComponent<UICamera>();
        objCamera.AddComponent<CameraEffectBlur>();
        return objRoot;
    }

    /// <summary>
    /// Instantiates the screen prefab under the UI root, named after it, with its script (added
    /// the way UIManager adds layout scripts when the prefab does not carry it).
    /// </summary>
    private GameObject CreateScreen<T>(string strName) where T : Component
    {
        GameObject objRoot = GetUIRoot();
        GameObject obj = GameObject.Instantiate(Singleton<GameDataManager>.Instance.LoadObject<GameObject>(SCREEN_PATH + strName)) as GameObject;
        obj.name = strName;
        obj.transform.parent = objRoot.transform;
        obj.transform.localScale = Vector3.one;
        if (obj.GetComponent<T>() == null)
            obj.AddComponent<T>();
        return obj;
    }
}

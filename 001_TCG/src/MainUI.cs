/*
 * Opens the first screens once this scene starts. Awake turns off the blur effect on the UI
 * camera. Start waits until the end of the frame, then opens the main menu and queues the name or
 * season popups. It also opens a follow-on layout picked from BattleData's battle type and enter
 * info. The battle type is then reset to none, so a later call does not reopen the same layout.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using TCG;
/// <summary>
/// 空界面，只提供UICamera，用作在第一个界面前加载
/// </summary>
public class MainUI : MonoBehaviour 
{
    UICamera m_cam;

    void Awake() 
    {
        m_cam = GameObject.Find("UI Root/Camera0").GetComponent<UICamera>();
        m_cam.GetComponent<CameraEffectBlur>().enabled = false;
    }

    // Use this for initialization
	void Start () 
	{
        StartCoroutine(DoLater());
    }

    System.Collections.IEnumerator DoLater()
    {
        // Opening is put off until the end of the first frame instead of happening inside Start.
        yield return new WaitForEndOfFrame();

        CheckBattleToMain();
    }

    public void CheckBattleToMain()
    {
        Singleton<UIManager>.Instance.OpenLayout(UIDefine.LAYOUT_TYPE.LayoutMainMenu);

        // A player with no real name gets the name-creation popup; main teach data is set only
        // when a name exists and TeachManager is not yet initialised.
        if (string.IsNullOrEmpty(Globals.Instance.m_userData.realName))
        {
            Singleton<UIManager>.Instance.AddPopupWindowData(UIDefine.POPUPWINDOW_TYPE.CREATE_NAME);
        }
        else
        {
            if (Singleton<TeachManager>.Instance.m_bInit == false)
            {
                Singleton<TeachManager>.Instance.SetMainTeachData();
            }
        }

        //check new hand guide
        if (Singleton<TeachManager>.Instance.m_bInit && !Singleton<TeachManager>.Instance.IsHaveTeach(TeachManager.TEACH_TYPE.MAIN_TEACH) && BattleData.Instance.m_battleEnterInfo == null)
        {
            var newTutorialStep = Globals.Instance.m_userData.GetCommonPair(UserData.COMMON_PAIR_KEY.PLAYER_NEW_HAND_STATE);
            if (!Singleton<TeachManager>.Instance.IsAllBattleTeachComplete(false))
            {
                BattleData.Instance.m_battleType = BATTLE_TYPE.BATTLE_PVE;
            }
            else if (!Singleton<TeachManager>.Instance.IsAllBattleTeachComplete(true))
            {
                BattleData.Instance.m_battleType = BATTLE_TYPE.BATTLE_NONE;
            }
        }
        Singleton<UIManager>.Instance.AddPopupWindowData2(UIDefine.POPUPWINDOW_TYPE.PVP_SEASON, false);

        bool isNewHandTutorial = false;
        switch (BattleData.Instance.m_battleType)
        {
            case BATTLE_TYPE.BATTLE_PVE:
                // The three back types return to the layout named by the enter info. With no enter
                // info or any other back type, the scenario module is reset with (0, -1),
                // BattlePVE opens, and the tutorial flag keeps m_bIsStart unset below.
                if (BattleData.Instance.m_battleEnterInfo != null && BattleData.Instance.m_battleEnterInfo.uiBackType == BattleEnterInfo.UIBackType.GAL)
                {
                    Singleton<UIManager>.Instance.OpenLayout(UIDefine.LAYOUT_TYPE.LayoutBattlePVE);
                }
                else if (BattleData.Instance.m_battleEnterInfo != null && BattleData.Instance.m_battleEnterInfo.uiBackType == BattleEnterInfo.UIBackType.PVPMENU)
                {
                    Singleton<UIManager>.Instance.OpenLayout(UIDefine.LAYOUT_TYPE.LayoutPvPMenu);
                }
                else if (BattleData.Instance.m_battleEnterInfo != null && BattleData.Instance.m_battleEnterInfo.uiBackType == BattleEnterInfo.UIBackType.Guild)
                {

                    var obj = Singleton<UIManager>.Instance.OpenLayout(UIDefine.LAYOUT_TYPE.LayoutGuild);
                    Singleton<DataInjector>.Instance.Inject(obj);
                    //从死战邀请战斗回来，不需要新标记，因为在死战界面
                }
                else
                {
                    DataRepository.GlobalRepo.FetchDataModule<ScenarioDataModule>().Init(0, -1);
                    Singleton<UIManager>.Instance.OpenLayout(UIDefine.LAYOUT_TYPE.LayoutBattlePVE);
                    isNewHandTutorial = true;
                }
                break;
            case BATTLE_TYPE.BATTLE_FRIEND:
                {
                    var obj = Singleton<UIManager>.Instance.OpenLayout(UIDefine.LAYOUT_TYPE.LayoutGuild);
                    Singleton<DataInjector>.Instance.Inject(obj);
                }
                break;
            // PVP and team battles both return to the PvP menu and send the quest refresh event;
            // BATTLE_NONE and any other type reach the default branch.
            case BATTLE_TYPE.BATTLE_PVP:
            case BATTLE_TYPE.BATTLE_TEAM:
                Singleton<UIManager>.Instance.OpenLayout(UIDefine.LAYOUT_TYPE.LayoutPvPMenu);
                EventManager.SendEvent(GameEvent.EventType.UI_QUEST_REFRESHED_CHALLANE);
                break;
            case BATTLE_TYPE.BATTLE_ARENA:
                Singleton<UIManager>.Instance.OpenLayout(UIDefine.LAYOUT_TYPE.LayoutArenaUI);
                break;
            default:
                Singleton<UIManager>.Instance.OpenLayout(UIDefine.LAYOUT_TYPE.LayoutPvPMenu);
                break;
        }
        //取消自动战斗类型
        BattleData.Instance.m_battleType = BATTLE_TYPE.BATTLE_NONE;
        if (isNewHandTutorial == false)
        {
            Singleton<TeachManager>.Instance.m_bIsStart = true;
        }

        // When m_isRecord is set, the deck store layout opens after all of the above.
        if (Globals.Instance.m_isRecord == true)
        {
            Singleton<UIManager>.Instance.OpenLayout(UIDefine.LAYOUT_TYPE.LayoutDeckStore, true);
        }
    }
}

/*
 * Shows the options popup in one of two layouts, chosen by whether the game is in battle. The
 * main-screen layout has a menu, audio sliders and a player icon; the battle layout has surrender,
 * exit and its own sliders. OnSafeAwake localizes the labels, wires every button and slider, shows
 * the matching layout and seeds the sliders from saved volumes. OnSafeStart then loads the player
 * icon and subscribes to icon refresh events, and OnSafeDestroy unsubscribes. The volume
 * properties and handlers run the same battle-status test, so they always act on the sliders of
 * the visible layout.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections; 
using TCG;

public class TemplateSetWindow : TemplateBase
{
    /// <summary>
    /// Prefab paths loaded by SelectLanguage, SelectIcon and Exchange. Each click creates a new
    /// instance and attaches it under "/UI Root", not under this window.
    /// </summary>
    private const string Language_WINDOW_PATH = "Prefab/UI/TemplateUI/TemplateLanguage";
    private const string PLAYER_ICON_WINDOW_PATH = "Prefab/UI/TemplateUI/TemplatePlayerIconSet";
    private const string EXCHANGE_WINDOW_PATH = "Prefab/UI/TemplateUI/TemplateExchangeRewardWindow";


    /// <summary>
    /// Switches sub-panels using the three state names below, which must match the states set up on
    /// the prefab's SimpleStateControl. Close puts it back to STA_MENU.
    /// </summary>
    private SimpleStateControl stateCtrl;
    private UILabel _playerTitle;
    private UILabel _playerDescrtion;
    /// <summary>
    /// STA_GameSETTING is reached from the settings button, and STA_SETTING from the audio button
    /// inside that panel.
    /// </summary>
    private const string STA_MENU = "menu";
    private const string STA_SETTING = "setting";
    private const string STA_GameSETTING = "gameSetting";

    /// <summary>
    /// Passes the OPTION depth to TemplateBase, so this popup is layered at the option level rather
    /// than the template level.
    /// </summary>
    private TemplateSetWindow() :
    base(UIDefine.UI_DEPTH.OPTION)
    {
    }
    protected override void OnSafeAwake()
    {
        // Both layouts are localized here before any wiring. The battle layout reuses message ids
        // 3402 and 3404 for its exit button and title.
        MGUtility.GetCompt<UILabel>(gameObject, "MainWiget/Menu/Grid/BindAccountButton/Label").text = MessageManager.Instance.GetMessageInfo(3401); //绑定账号
        MGUtility.GetCompt<UILabel>(gameObject, "MainWiget/Menu/Grid/ExitButton/Label").text = MessageManager.Instance.GetMessageInfo(3402); //退出游戏
        MGUtility.GetCompt<UILabel>(gameObject, "MainWiget/Menu/Grid/LanguageButton/Label").text = MessageManager.Instance.GetMessageInfo(3403); //语言
        MGUtility.GetCompt<UILabel>(gameObject, "MainWiget/Bg/Label").text = MessageManager.Instance.GetMessageInfo(3404); //主界面
        MGUtility.GetCompt<UILabel>(gameObject, "MainWiget/Player/SelectBtn/Label").text = MessageManager.Instance.GetMessageInfo(3405); //选择
        MGUtility.GetCompt<UILabel>(gameObject, "MainWiget/Menu/Grid/ExchangeButton/Label").text = MessageManager.Instance.GetMessageInfo(2107); //兑换
        MGUtility.GetCompt<UILabel>(gameObject, "BattleWiget/Menu/Grid/SurrenderButton/Label").text = MessageManager.Instance.GetMessageInfo(3400); //投降
        MGUtility.GetCompt<UILabel>(gameObject, "BattleWiget/Menu/Grid/ExitButton/Label").text = MessageManager.Instance.GetMessageInfo(3402); //退出
        MGUtility.GetCompt<UILabel>(gameObject, "MainWiget/Menu/Grid/CSButton/Label").text = MessageManager.Instance.GetMessageInfo(2420);// 客服图
        MGUtility.GetCompt<UILabel>(gameObject, "BattleWiget/Bg/Label").text = MessageManager.Instance.GetMessageInfo(3404); //主界面


        // Registers this object with UIManager as the current popup before anything else runs.
        UIManager.Instance.SetCurPopupWindow(gameObject);
        // Every state-changing delegate and Close read this field, so the prefab must carry a
        // SimpleStateControl on the root object.
        stateCtrl = this.GetComponent<SimpleStateControl>();
        GameObject oBtnSur = MGUtility.GetObj(gameObject, "BattleWiget/Menu/Grid/SurrenderButton");
        GameObject oBtnSettings = MGUtility.GetObj(gameObject, "MainWiget/Menu/Grid/SettingButton"); 
        GameObject oBtnLogout = MGUtility.GetObj(gameObject, "MainWiget/Menu/Grid/LogoutButton");
        GameObject oBtnBindAccount = MGUtility.GetObj(gameObject, "MainWiget/Menu/Grid/BindAccountButton");
        GameObject oBtnBindMobile = MGUtility.GetObj(gameObject, "MainWiget/Menu/Grid/BindMobileButton");
        GameObject oBtnExitGame = MGUtility.GetObj(gameObject, "MainWiget/Menu/Grid/ExitButton");
        GameObject oBtnCustomerService = MGUtility.GetObj(gameObject, "MainWiget/Menu/Grid/CSButton");
        GameObject oBtnExitGameOnBattle = MGUtility.GetObj(gameObject, "BattleWiget/Menu/Grid/ExitButton");
        GameObject oBtnLanguageBtn = MGUtility.GetObj(gameObject, "MainWiget/Menu/Grid/LanguageButton");
        GameObject oBtnExchangeBtn = MGUtility.GetObj(gameObject, "MainWiget/Menu/Grid/ExchangeButton");

        // Gift flag values 1 and 2 show the exchange button, and 0 and 3 hide it. Any other value
        // leaves the button as the prefab had it.
        int nIsEnableGift = GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.IS_ENABLE_GIFT);
        if (nIsEnableGift == 0)
        {
            oBtnExchangeBtn.gameObject.SetActive(false);
        }
        else if (nIsEnableGift == 1)
        {
            oBtnExchangeBtn.gameObject.SetActive(true);
        }
        else if (nIsEnableGift == 2)
        {
            oBtnExchangeBtn.gameObject.SetActive(true);
        }
        else if (nIsEnableGift == 3)
        {
            oBtnExchangeBtn.gameObject.SetActive(false);
        }

        GameObject oBtnSelectIconBtn = MGUtility.GetObj(gameObject, "MainWiget/Player/SelectBtn");

        // Both slider pairs are looked up and wired even though only one layout is shown. The
        // handlers do not use these locals; they read the value back through BGMSettingValue and
        // SFXSettingValue.
        UISlider oMusicSlider = MGUtility.GetCompt<UISlider>(gameObject, "MainWiget/Settings/MusicSlider");
        UISlider oSoundSlider = MGUtility.GetCompt<UISlider>(gameObject, "MainWiget/Settings/SoundSlider");

        UISlider oMusicSliderOnBattle = MGUtility.GetCompt<UISlider>(gameObject, "BattleWiget/Settings/MusicSlider"); 
        UISlider oSoundSliderOnBattle = MGUtility.GetCompt<UISlider>(gameObject, "BattleWiget/Settings/SoundSlider");

        _playerTitle = MGUtility.GetCompt<UILabel>(gameObject, "MainWiget/Player/Label1");
        _playerDescrtion = MGUtility.GetCompt<UILabel>(gameObject, "MainWiget/Player/Label2");

        GameObject oPlayer = MGUtility.GetObj(gameObject, "MainWiget/Player");
        GameObject oMenu = MGUtility.GetObj(gameObject, "MainWiget/Menu");

        // Each slider calls the same handler on every value change and again when a drag ends. The
        // volume is therefore saved repeatedly while dragging and once more on release.
        EventDelegate.Add(oMusicSlider.onChange, OnChangeBGM);
        EventDelegate.Add(oSoundSlider.onChange, OnChangeSFX);

        oMusicSlider.onDragFinished = OnChangeBGM;
        oSoundSlider.onDragFinished = OnChangeSFX;

        EventDelegate.Add(oMusicSliderOnBattle.onChange, OnChangeBGM);
        EventDelegate.Add(oSoundSliderOnBattle.onChange, OnChangeSFX);

        oMusicSliderOnBattle.onDragFinished = OnChangeBGM;
        oSoundSliderOnBattle.onDragFinished = OnChangeSFX;

        // Both layouts close through Close. It resets the sub-panel state before handing off to
        // OnCloseClick.
        RespondButtonClick("MainWiget/BlackBG", new UIEventListener.VoidDelegate(Close));
        RespondButtonClick("MainWiget/BackBtn", new UIEventListener.VoidDelegate(Close));
        RespondButtonClick("BattleWiget/BlackBG", new UIEventListener.VoidDelegate(Close));
        RespondButtonClick("BattleWiget/BackBtn", new UIEventListener.VoidDelegate(Close));

        RespondButtonClick("MainWiget/GameSetting/Grid/AudioSettingButton", delegate(GameObject go) { stateCtrl.CurrentState = STA_SETTING; });
        // Hero setting replaces this popup rather than stacking on it. The new TemplateSetHomeHero
        // is parented to "/UI Root" with unit scale and zero position.
        RespondButtonClick("MainWiget/GameSetting/Grid/HeroSettingButton", delegate(GameObject go)
        {
            // Unity's Destroy takes effect at the end of the frame, so the rest of this delegate
            // still runs and builds the hero window.
            GameObject.Destroy(gameObject);
            TemplateSetHomeHero tempSetHomeHero = TemplateSetHomeHero.Create();
            tempSetHomeHero.transform.parent = GameObject.Find("/UI Root").transform;
            tempSetHomeHero.transform.localScale = Vector3.one;
            tempSetHomeHero.transform.localPosition = Vector3.zero;
        });
        // The restore-purchase button is hidden unconditionally here.
        GameObject oRestoreBtn = MGUtility.GetObj(gameObject, "MainWiget/GameSetting/Grid/RestorePurchaseButton");
        oRestoreBtn.SetActive(false);
        RespondButtonClick(oBtnSettings, delegate(GameObject go) { stateCtrl.CurrentState = STA_GameSETTING; });  
        RespondButtonClick(oBtnSur, Surrender);
        RespondButtonClick(oBtnExitGame, ExitGame);
        RespondButtonClick(oBtnCustomerService, CustomerService);
        RespondButtonClick(oBtnExitGameOnBattle, ExitGame);
        RespondButtonClick(oBtnLogout, Logout);
        RespondButtonClick(oBtnBindAccount, BindAccount);
        RespondButtonClick(oBtnBindMobile, BindMobile);
        RespondButtonClick(oBtnLanguageBtn, SelectLanguage);
        RespondButtonClick(oBtnExchangeBtn, Exchange);
        RespondButtonClick(oBtnSelectIconBtn, SelectIcon);

        // Exactly one of MainWiget and BattleWiget ends up active. The volume properties repeat
        // this test, so they address the sliders that are visible.
        bool bStatus = (Globals.Instance.m_gameStatus == GameDefine.GAME_STATUS.GAME_STA_BATTLE);
        if (bStatus) // 如果是在战斗场景中
        {
            MGUtility.GetObj(gameObject, "MainWiget").SetActive(false);
            MGUtility.GetObj(gameObject, "BattleWiget").SetActive(true);
        }
        else
        {
            MGUtility.GetObj(gameObject, "MainWiget").SetActive(true);
            MGUtility.GetObj(gameObject, "BattleWiget").SetActive(false);
        }
        // In the end the customer-service and bind-account buttons are shown and bind-mobile is
        // hidden. These calls override the exchange-button logic only for other buttons.
        oBtnCustomerService.SetActive(false);
        oBtnBindAccount.SetActive(true);
        oBtnBindMobile.SetActive(false);
        oBtnCustomerService.SetActive(true);
        // Copies the saved volumes into the sliders of the active layout. This runs after the
        // onChange handlers are attached.
        BGMSettingValue = Singleton<PlayerPrefsManager>.Instance.GetBGMVolume();
        SFXSettingValue = Singleton<PlayerPrefsManager>.Instance.GetSFXVolume();
    }

    /// <summary>
    /// Loads the icon once and then listens for REFRESH_PLAYER_ICON. OnSafeDestroy removes this
    /// listener.
    /// </summary>
    protected override void OnSafeStart()
    {
        InitPlayerIcon();
        EventManager.RegisterEvent(GameEvent.EventType.REFRESH_PLAYER_ICON, RefreshIcon);
    }

    /// <summary>
    /// Looks up the user's current icon id in the icon config and loads the texture at "Path/Icon".
    /// For example, Path "Icons" and Icon "p01" load "Icons/p01". If the id is missing, the current
    /// texture stays.
    /// </summary>
    void RefreshIcon(object[] args)
    {
        PlayerIconData data = null;
        if (StaticData.ms_dicPlayerIconConfig.TryGetValue(Globals.Instance.m_userData.m_iconId, out data))
        {
            string strPath = System.String.Format("{0}/{1}", data.Path.Value, data.Icon.Value);
            UITexture oIconTexture = MGUtility.GetCompt<UITexture>(gameObject, "MainWiget/Player/Icon");
            oIconTexture.mainTexture = Singleton<GameDataManager>.Instance.LoadObject<Texture>(strPath);
        }
    }

    public override void ReInit()
    {

    }

    protected override void OnDisable()
    {
    }

    /// <summary>
    /// Same lookup and load as RefreshIcon, run once from OnSafeStart so the icon shows before any
    /// refresh event arrives.
    /// </summary>
    void InitPlayerIcon()
    {
        PlayerIconData data = null;
        if (StaticData.ms_dicPlayerIconConfig.TryGetValue(Globals.Instance.m_userData.m_iconId, out data))
        {
            string strPath = System.String.Format("{0}/{1}", data.Path.Value, data.Icon.Value);
            UITexture oIconTexture = MGUtility.GetCompt<UITexture>(gameObject, "MainWiget/Player/Icon");
            oIconTexture.mainTexture = Singleton<GameDataManager>.Instance.LoadObject<Texture>(strPath);
        }
    }

    /// <summary>
    /// Opens the login/register popup in its "bindmobile" state with this window as owner. When
    /// that popup closes after finishing its action, this window is popped down too.
    /// </summary>
    void BindMobile(GameObject a)
    {
        UIManager.Instance.Popup("Prefab/UI/TemplateUI/LoginUI/TemplateLoginAndRegister", gameObject, new TemplateLoginAndRegister.InitArgs()
        {
            state = "bindmobile",
            OnCloseWithActionDone = () =>
            {
                UIManager.Instance.Popdown(gameObject);
            }
        },true);
    }

    /// <summary>
    /// Same flow as BindMobile, but opens the popup in the "bindaccount" state.
    /// </summary>
    void BindAccount(GameObject a)
    {

        UIManager.Instance.Popup("Prefab/UI/TemplateUI/LoginUI/TemplateLoginAndRegister", gameObject, new TemplateLoginAndRegister.InitArgs()
        {
            state = "bindaccount",
            OnCloseWithActionDone = () =>
            {
                UIManager.Instance.Popdown(gameObject);
            }
        }, true);
    }

    /// <summary>
    /// Runs logout as a coroutine so the status request goes out one frame before Globals.Logout.
    /// </summary>
    void Logout(GameObject a)
    {
        StartCoroutine(ChangeStateAndLogout());
    }

    /// <summary>
    /// Every click instantiates a fresh language window. No existing copy is looked up first.
    /// </summary>
    void SelectLanguage(GameObject go)
    {
        GameObject oLanguage = Object.Instantiate(Singleton<GameDataManager>.Instance.LoadObject<GameObject>(Language_WINDOW_PATH)) as GameObject;
        UIManager.Instance.Attach(GameObject.Find("/UI Root"), oLanguage);
    }

    void SelectIcon(GameObject go)
    {
        GameObject oIcon = Object.Instantiate(Singleton<GameDataManager>.Instance.LoadObject<GameObject>(PLAYER_ICON_WINDOW_PATH)) as GameObject;
        UIManager.Instance.Attach(GameObject.Find("/UI Root"), oIcon);
    }

    void Exchange(GameObject go)
    {
        GameObject oExchange = Object.Instantiate(Singleton<GameDataManager>.Instance.LoadObject<GameObject>(EXCHANGE_WINDOW_PATH)) as GameObject;
        UIManager.Instance.Attach(GameObject.Find("/UI Root"), oExchange);
    }

    /// <summary>
    /// Sends a friend status of -1, yields one frame, and only then calls Logout(true). The request
    /// is therefore issued before logout state takes over.
    /// </summary>
    IEnumerator ChangeStateAndLogout()
    {
        Singleton<NetSender>.Instance.C2S_FRIEND_INFO_ChangeStatus(-1);
        yield return null;
        Globals.Instance.Logout(true);
    }

    /// <summary>
    /// Sends the battle-fail request and removes this popup at once with DestroyImmediate, not at
    /// frame end.
    /// </summary>
    void Surrender(GameObject a)
    {
        Singleton<NetSender>.Instance.C2S_BATTLE_FAIL();
        Object.DestroyImmediate(gameObject);
    }

    /// <summary>
    /// Shared by the exit buttons of both layouts.
    /// </summary>
    void ExitGame(GameObject a)
    {
        Globals.Instance.Quit();
    }

    /// <summary>
    /// Calls the native side with the "CustomService" name.
    /// </summary>
    void CustomerService(GameObject obj)
    {
        NativeUtil.Call("CustomService");
    }

    /// <summary>
    /// Holds no value of its own. Each get or set looks up the music slider of the layout that
    /// matches the current game status and uses its value.
    /// </summary>
    float BGMSettingValue
    {
        set
        {
            if (Globals.Instance.m_gameStatus == GameDefine.GAME_STATUS.GAME_STA_BATTLE)
            {
                UISlider oMusicSliderOnBattle = MGUtility.GetCompt<UISlider>(gameObject, "BattleWiget/Settings/MusicSlider");
                oMusicSliderOnBattle.value = value;
            }
            else
            {
                UISlider oBgmSlider = MGUtility.GetCompt<UISlider>(gameObject, "MainWiget/Settings/MusicSlider");
                oBgmSlider.value = value;
            }
        }
        get
        {
            if (Globals.Instance.m_gameStatus == GameDefine.GAME_STATUS.GAME_STA_BATTLE)
            {
                UISlider oMusicSliderOnBattle = MGUtility.GetCompt<UISlider>(gameObject, "BattleWiget/Settings/MusicSlider");
                return oMusicSliderOnBattle.value;
            }
            UISlider oBgmSlider = MGUtility.GetCompt<UISlider>(gameObject, "MainWiget/Settings/MusicSlider");
            return oBgmSlider.value;
        }
    }

    /// <summary>
    /// Works like BGMSettingValue but uses the sound slider of the active layout.
    /// </summary>
    float SFXSettingValue
    {
        set
        {
            if (Globals.Instance.m_gameStatus == GameDefine.GAME_STATUS.GAME_STA_BATTLE)
            {
                UISlider oSoundSliderOnBattle = MGUtility.GetCompt<UISlider>(gameObject, "BattleWiget/Settings/SoundSlider");
                oSoundSliderOnBattle.value = value;
            }
            else
            {
                UISlider oSfxSlider = MGUtility.GetCompt<UISlider>(gameObject, "MainWiget/Settings/SoundSlider");
                oSfxSlider.value = value;
            }
        }
        get
        {
            if (Globals.Instance.m_gameStatus == GameDefine.GAME_STATUS.GAME_STA_BATTLE)
            {
                UISlider oSoundSliderOnBattle = MGUtility.GetCompt<UISlider>(gameObject, "BattleWiget/Settings/SoundSlider");
                return oSoundSliderOnBattle.value;
            }
            UISlider oSfxSlider = MGUtility.GetCompt<UISlider>(gameObject, "MainWiget/Settings/SoundSlider");
            return oSfxSlider.value;
        }
    }

    /// <summary>
    /// Persists the active music slider's value and broadcasts it through SOUND_FADING. Both reads
    /// of the property hit the same slider.
    /// </summary>
    void OnChangeBGM()
    {
        Singleton<PlayerPrefsManager>.Instance.SaveBGMVolume(BGMSettingValue);
        EventManager.SendEvent(GameEvent.EventType.SOUND_FADING, BGMSettingValue);
    }

    /// <summary>
    /// Only persists the sound value; unlike music, no event is sent.
    /// </summary>
    void OnChangeSFX()
    {
        Singleton<PlayerPrefsManager>.Instance.SaveSFXVolume(SFXSettingValue);
    }

    /// <summary>
    /// Resetting to STA_MENU first means the popup reopens on the main menu, not on a sub-panel.
    /// </summary>
    void Close(GameObject go)
    {
        stateCtrl.CurrentState = STA_MENU;
        OnCloseClick(go);
    }

    /// <summary>
    /// Runs the base teardown, then removes the icon listener added in OnSafeStart so events no
    /// longer reach this object.
    /// </summary>
    protected override void OnSafeDestroy()
    {
        base.OnSafeDestroy();
        EventManager.UnRegisterEvent(GameEvent.EventType.REFRESH_PLAYER_ICON, RefreshIcon);
    }
}

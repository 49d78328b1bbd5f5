/*
 * Plays a card battle on screen from a queue of server packets. Update passes one queued packet at
 * a time to the network router, and the next packet is released only when RECORD_PLAYOVER or
 * SetPlayOver sets isPlayerOver again. RecordStart builds the board and registers the battle
 * handlers; the VS-end handler then starts InitMonData, which places the opening monsters and
 * deals hands, and the change-card handlers alternate between the hero's side and the opposing
 * player's side. Card placements and moves push CaradEmbbattleRecord entries onto BattleData's
 * stack, so a server rejection, an invalid target or a rollback request can undo them newest
 * first. Battle events are drained from BattleData's show queue by a chain of coroutines that
 * share m_curProBattleEvent and m_curSmallBattleEvent, flash the attacker's grid, dispatch on
 * event and effect type, and wait on completion flags that the event handlers set.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using tcgNetwork;


/// <summary>
/// One scene component per battle. Awake stores it in m_instance for the static Instance property,
/// OnDestroy clears it, and OnBattleUIEndHandle destroys this game object when the battle screen
/// closes.
/// </summary>
public class BattleRecord : MonoBehaviour
{
    /// <summary>
    /// Start resets all four order flags to false. ORDER_BATTLE_CHANGE_CARD picks which side a
    /// change-card step works on: false means the hero (m_cHero) and true means the opposing player
    /// (m_cPlayer). OnInitCardMoveInEnd flips it after each completed change, so successive
    /// change-card packets alternate between the two sides.
    /// </summary>
    public bool ORDER_BATTLE_START = false;
    public bool ORDER_BATTLE_CHANGE_CARD = false;
    public bool ORDER_BATTLE_LAYOUT = false;
    public bool ORDER_BATTLE_LAYOUT_EVENT = false;

    /// <summary>
    /// Resource path of the card prefab that OnShowCardMosterDisplay creates under the MonCard
    /// widget for a non-hero card. The created object is kept in disArrayCard and destroyed when
    /// the display is hidden.
    /// </summary>
    private const string DISPLAY_CARD_PATH = "Prefab/UI/TemplateUI/TypeCardUI/TemplateBaseArrayCard";

    /// <summary>
    /// Six board grids per side. Each of the three transform arrays below holds one slot per grid,
    /// indexed by grid index, which is fight position minus one (FIGHT_POS_3 uses slot 2).
    /// </summary>
    private const int FLASH_GRID_NUM = 6;
    /// <summary>
    /// Filled by InitFlashGridTransformData from the FlashGrid0N prefabs. OnBattleShowGridHandle
    /// uses it to place the single grid highlight. A slot whose prefab failed to load keeps a
    /// default TransformData.
    /// </summary>
    private TransformData[] DOWN_FLASH_GRID_TRANSFORM = new TransformData[FLASH_GRID_NUM];
    /// <summary>
    /// Transforms for the upper flash effect, loaded from the FlashGridBling1N prefabs and used by
    /// PlayGridBlingBling.
    /// </summary>
    private TransformData[] UP_FLASH_GRID_BLING_TRANSFORM = new TransformData[FLASH_GRID_NUM];
    /// <summary>
    /// Transforms for the lower flash effect, loaded from the FlashGridBling0N prefabs. Besides
    /// PlayGridBlingBling, the move-card markers and the teaching marker are also placed from this
    /// array.
    /// </summary>
    private TransformData[] DOWN_FLASH_GRID_BLING_TRANSFORM = new TransformData[FLASH_GRID_NUM];
    /// <summary>
    /// Hand and card logic for the local user's side. Wherever a net id matches
    /// m_heroData.m_nNetId, the work goes to this object; other ids go to m_cPlayer.
    /// </summary>
    private Hero m_cHero = null;
    /// <summary>
    /// Hand logic for the opposing side. RecordStart creates it only when it is still null, so an
    /// existing instance is reused, while m_cHero is always replaced.
    /// </summary>
    private Player m_cPlayer = null;
    /// <summary>
    /// Owns every monster on the board. It is created and initialised in RecordStart; the public
    /// getters at the end of the class return null until then.
    /// </summary>
    public MonsterManager m_MonsterManager = null;

    /// <summary>
    /// Full-screen dark board, render queue 2100. It is shown only when BATTLE_UPDATE_DARK arrives
    /// with type 1, and any other type hides it.
    /// </summary>
    private GameObject m_objDarkLayer = null;
    private SkeletonAnimation m_areaSkeAni = null;
    /// <summary>
    /// Battle background skeleton, render queue 2000. It plays "animation" once and stays hidden
    /// until RecordStart has created all the other board objects.
    /// </summary>
    private SkeletonAnimation m_areaSkeAni2 = null;

    /// <summary>
    /// Holds at most three move-destination markers. OnShowMoveCardGridAndFlag destroys the
    /// previous markers before creating new ones.
    /// </summary>
    private SkeletonAnimation[] m_moveCardSkeAni = new SkeletonAnimation[3];
    /// <summary>
    /// Click targets that stand for the two players when a card needs a target. The selection code
    /// recognises them by their instance names "EnemyHeadCollider(Clone)" and
    /// "HeroHeadCollider(Clone)", so renaming these objects or their prefabs changes targeting.
    /// </summary>
    private GameObject m_objEnemyHeadCollider = null;
    private GameObject m_objHeroHeadCollider = null;
    /// <summary>
    /// The most recently created preview card under the display widget. Hiding the display destroys
    /// it immediately.
    /// </summary>
    private GameObject disArrayCard = null;
    
    /// <summary>
    /// Single grid highlight moved by the show-grid and hide-grid events. It plays "dj01" once each
    /// time it is shown.
    /// </summary>
    private SkeletonAnimation m_gridSkeAni = null;
    /// <summary>
    /// Looping grid marker used by teaching steps. OnTeachChangeSomeDisplay creates it the first
    /// time it is needed.
    /// </summary>
    private SkeletonAnimation m_gridSkeAniForTeach = null;
    /// <summary>
    /// The two flash effects shown together on an attacker's grid. Their Spine End callbacks call
    /// GridFlashOver and then hide the effect, so whichever finishes first releases the wait in
    /// PlayBattleEventRecord.
    /// </summary>
    private SkeletonAnimation m_gridFlashSkeAniUp = null;
    private SkeletonAnimation m_gridFlashSkeAniDown = null;
    /// <summary>
    /// One entry per grid: true once that grid's flash has played.
    /// OnUIBattlePlayRecordEmbattleHandle clears all six, and PlayGridBlingBling skips a grid whose
    /// flag is still set.
    /// </summary>
    private bool[] m_bGridIsFlash = new bool[FLASH_GRID_NUM];
    /// <summary>
    /// Set by GridFlashOver. PlayBattleEventRecord assigns it from PlayGridBlingBling's return
    /// value and then waits while it is false.
    /// </summary>
    private bool m_bGridFlashOver = false;

    /// <summary>
    /// Progress of the opening hand change: NEW before any change, CHANGE after the old cards have
    /// moved out, CHANGEOVER after the new cards have moved in. Embattle start hides the replace
    /// button only in NEW or CHANGEOVER.
    /// </summary>
    enum INIT_CARD_STATE
    {
        INIT_CARD_STATE_NEW = 0,
        INIT_CARD_STATE_CHANGE,
        INIT_CARD_STATE_CHANGEOVER,
    }
    /// <summary>
    /// Kept as an int and compared against the enum cast to int; InitMonData sets it back to NEW,
    /// or to CHANGEOVER on reconnect.
    /// </summary>
    private int m_nChangeCardState = (int)INIT_CARD_STATE.INIT_CARD_STATE_NEW;

    /// <summary>
    /// Set in RecordStart from TeachManager for PVE battles that have an enter entry. The teaching
    /// checks elsewhere in this class read BattleMain.m_bIsHaveTeach instead.
    /// </summary>
    public static bool m_bIsHaveTeach = false;

    /// <summary>
    /// Set by OnBattleEndHandle. If battle events are still queued, PlayBattleEventRecord calls
    /// ProcessBattleEnd once the queue has drained, instead of asking the server for the next play
    /// round.
    /// </summary>
    private bool m_bIsBattleEnd = false;
    /// <summary>
    /// Result value taken from the BATTLE_BAT_END arguments, 0 when none were given. It is passed
    /// on to the UI in ProcessBattleEnd.
    /// </summary>
    private int m_nBattleResult = 0;

    /// <summary>
    /// Root of the card preview popup, placed under "/UI Root". It holds the MonCard and HeroWidget
    /// children that the display handlers look up by path.
    /// </summary>
    [HideInInspector]
    public GameObject m_objCardMosterOnDisPlay = null;

    /// <summary>
    /// The battle event now being played, shared by the whole playback coroutine chain. Setting it
    /// to null before starting PlayBattleEventRecord makes that coroutine dequeue a fresh event.
    /// </summary>
    private CliBattleEventData m_curProBattleEvent = null;
    /// <summary>
    /// The small event now being played. Many effect handlers take no parameter and read this
    /// field, so they must run while it is set; the open and default processors clear it after each
    /// small event.
    /// </summary>
    private CliBatSmallEventData m_curSmallBattleEvent = null;

    /// <summary>
    /// Fight position of the monster last shown in its pre-attack pose. ProcessBeforeAtkEvent
    /// restores that monster when a different position attacks next, and the end of playback resets
    /// the field to NONE.
    /// </summary>
    private BATTLE_FIGHT_POS m_lastAtkPos = BATTLE_FIGHT_POS.FIGHT_POS_NONE;

    /// <summary>
    /// Attacker string and card object of a skill card the opponent revealed during a small event.
    /// The card's effect is finished when a later small event from the same attacker completes, or
    /// when the event queue has drained.
    /// </summary>
    private string m_tempOpenAttacker = null;
    private GameObject m_tempOpenCardObj = null;

    /// <summary>
    /// Playback speed applied by SetGameRate(true). RecordStart sets it to Rate1_1.
    /// </summary>
    private GameDefine.GameRate m_gameRate = GameDefine.GameRate.Rate1_1;

    /// <summary>
    /// Completion flag for the kill-not-open effect. BATTLE_EVENT_SMALL_EVENT_OVER sets it through
    /// OnBattleEventSmallEventOver.
    /// </summary>
    private bool m_bSmallEffectOver = false;

    /// <summary>
    /// These four flags follow one pattern: a coroutine sets a flag false, starts an animation that
    /// reports through a game event, and yields until the matching handler sets the flag true. If
    /// the event is never sent, the coroutine waits for ever.
    /// </summary>
    private bool m_bIsGainReturnOver = false;
    private bool m_bIsUpdateMPOver = false;
    private bool m_bIsCardMonRestoreOver = false;
    private bool m_bIsCardReturnStoreOver = false;

    /// <summary>
    /// Number of attack small events finished in the current attack event. ProcessAttack adds 1 and
    /// ProcessAttack2 adds 2, and StartPlayBERecord polls the count before moving on.
    /// </summary>
    private int m_nMonsAtkOverCount = 0;
    /// <summary>
    /// While true, Update stops handing queued packets to the router; a packet already being played
    /// is not affected.
    /// </summary>
    public bool m_isPause = false;
    IEnumerator m_recordCoroutine = null;

    /// <summary>
    /// Pre-attack animations still running. It is raised before OnPreAttack and lowered by the
    /// BeforeAtkOver callback.
    /// </summary>
    private int m_nBeforeAtkCount = 0;

    /// <summary>
    /// Side that was hit last: GRID_1 for the hero and GRID_2 for the enemy.
    /// DelayHideHurtPerformance sends it to hide the hurt display on that side.
    /// </summary>
    private int m_nHitter = (int)GRID_INDEX.GRID_1;

    /// <summary>
    /// Packet gate. StartExplainPacket clears it and RECORD_PLAYOVER or SetPlayOver sets it, so at
    /// most one packet is being played at a time.
    /// </summary>
    public bool isPlayerOver = true;

    #region static methord

    private static BattleRecord m_instance = null;
    /// <summary>
    /// Returns the component that Awake stored. When none is stored, the getter constructs one with
    /// new and keeps it.
    /// </summary>
    public static BattleRecord Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new BattleRecord();                
            }

            return m_instance;
        }
    }

    /// <summary>
    /// Looks the buff up in StaticData and returns the effect id of its first effect, cast to
    /// BATTLE_EFFECT_TYPE. It returns EFFECT_NONE when the buff is unknown or has no effects; later
    /// effects in the list are ignored.
    /// </summary>
    public static GameDefine.BATTLE_EFFECT_TYPE GetBuffEffectType(int nBuffID)
    {
        BuffInfo buffInfo = null;
        StaticData.ms_dicBuffInfo.TryGetValue(nBuffID, out buffInfo);
        if (buffInfo == null)
        {
            return GameDefine.BATTLE_EFFECT_TYPE.EFFECT_NONE;
        }

        if (buffInfo.arrListBuffEffect == null || buffInfo.arrListBuffEffect.Count == 0)
        {
            return GameDefine.BATTLE_EFFECT_TYPE.EFFECT_NONE;
        }

        BuffEffectStruct buffEffectStruct = (BuffEffectStruct)buffInfo.arrListBuffEffect[0];
        int nEffectType = buffEffectStruct.nBuffEffectID;

        return (GameDefine.BATTLE_EFFECT_TYPE)nEffectType;
    }

    /// <summary>
    /// Same lookup, also returning the first parameter of the first effect in nEffectData1. The out
    /// value is set to 0 before the early returns, so it is 0 for an unknown buff or a buff with no
    /// parameters.
    /// </summary>
    public static GameDefine.BATTLE_EFFECT_TYPE GetBuffEffectType(int nBuffID, out int nEffectData1)
    {
        nEffectData1 = 0;

        BuffInfo buffInfo = null;
        StaticData.ms_dicBuffInfo.TryGetValue(nBuffID, out buffInfo);
        if (buffInfo == null)
        {
            return GameDefine.BATTLE_EFFECT_TYPE.EFFECT_NONE;
        }

        if (buffInfo.arrListBuffEffect == null || buffInfo.arrListBuffEffect.Count == 0)
        {
            return GameDefine.BATTLE_EFFECT_TYPE.EFFECT_NONE;
        }

        BuffEffectStruct buffEffectStruct = (BuffEffectStruct)buffInfo.arrListBuffEffect[0];
        int nEffectType = buffEffectStruct.nBuffEffectID;
        if (buffEffectStruct.arrListBuffParam != null && buffEffectStruct.arrListBuffParam.Count > 0)
        {
            nEffectData1 = (int)buffEffectStruct.arrListBuffParam[0];
        }

        return (GameDefine.BATTLE_EFFECT_TYPE)nEffectType;
    }

    /// <summary>
    /// Same lookup, copying the first effect's parameters into the caller's array in order.
    /// Parameters beyond the array's length are dropped and array slots beyond the parameter count
    /// keep their old values. Example: parameters [5,7,9] into a two-slot array gives [5,7]. The
    /// array must not be null when parameters exist, and an unknown buff leaves it untouched.
    /// </summary>
    public static GameDefine.BATTLE_EFFECT_TYPE GetBuffEffectType(int nBuffID, ref int[] nEffectArr)
    {
        BuffInfo buffInfo = null;
        StaticData.ms_dicBuffInfo.TryGetValue(nBuffID, out buffInfo);
        if (buffInfo == null)
        {
            return GameDefine.BATTLE_EFFECT_TYPE.EFFECT_NONE;
        }

        if (buffInfo.arrListBuffEffect == null || buffInfo.arrListBuffEffect.Count == 0)
        {
            return GameDefine.BATTLE_EFFECT_TYPE.EFFECT_NONE;
        }

        BuffEffectStruct buffEffectStruct = (BuffEffectStruct)buffInfo.arrListBuffEffect[0];
        int nEffectType = buffEffectStruct.nBuffEffectID;
        if (buffEffectStruct.arrListBuffParam != null)
        {
            // Stops at whichever runs out first, the parameter list or the caller's array.
            for (int i = 0; i < buffEffectStruct.arrListBuffParam.Count; i++ )
            {
                if (i >= nEffectArr.Length)
                    break;

                nEffectArr[i] = (int)buffEffectStruct.arrListBuffParam[i];
            }
        }

        return (GameDefine.BATTLE_EFFECT_TYPE)nEffectType;
    }
  
    #endregion

    #region init event and step

    /// <summary>
    /// Registers this component as the instance before any Start or event handler can ask for it.
    /// </summary>
    private void Awake()
    {
        m_instance = this;
    }

    /// <summary>
    /// The battle's set-up, run on RECORD_START for a record (BattleMain runs it for a live battle).
    /// It loads the board, colliders and grid effects, registers the battle events, builds the
    /// battle screen, then sends PLAY_VS; the VS-end handler then starts placing the opening monsters.
    /// </summary>
    protected void RecordStart(object[] args)
    {

        // Resets the playback speed for the new battle; SetGameRate(true) applies this value
        // later.
        m_gameRate = GameDefine.GameRate.Rate1_1;

        // The grid transforms must be loaded before any show-grid, flash or move-marker handler
        // runs, because those handlers index the arrays directly.
        InitFlashGridTransformData();

        // Handlers are registered before PLAY_VS is sent at the end of this method, because the
        // VS-end handler is among them and it is what starts the opening placement.
        RegisterEvent();
        // Battle config is found by matching its nID to the enemy's net id; Find returns null when
        // nothing matches, and the background type then falls back to 0.
        BattleData.Instance.m_battleInfo = StaticData.GetDataList<BattleInfo>(StaticData.DataType.DT_BattleInfo_Config).Find(
             delegate(BattleInfo info)
             {
                 return info.nID == BattleData.Instance.m_enemyData.m_nNetId;
             }
        );

        int nBKType = BattleData.Instance.m_battleInfo == null ? 0 : BattleData.Instance.m_battleInfo.nResType;
        // PVE battles also look up the enter config with the same id, which decides the chapter
        // type, the PVE battle type and whether a teaching script is attached.
        if (BattleData.Instance.m_battleType == BATTLE_TYPE.BATTLE_PVE)
        {
            BattleData.Instance.m_battleEnterInfo = StaticData.GetDataList<BattleEnterInfo>(StaticData.DataType.DT_BattleEnter_Config).Find(
                 delegate(BattleEnterInfo info)
                 {
                     return info.nID == BattleData.Instance.m_enemyData.m_nNetId;
                 }
            );

            if(  BattleData.Instance.m_battleEnterInfo  !=  null )
            {
                ModuleGIMainMenu.Instance.m_pveData.m_curPVE_ChapterType = (CHAPTER_TYPE)BattleData.Instance.m_battleEnterInfo.nType;
                BattleData.Instance.m_pveBattleType = (PVE_BATTLE_TYPE)BattleData.Instance.m_battleEnterInfo.nType;
                m_bIsHaveTeach = Singleton<TeachManager>.Instance.SetBattleTeachData(BattleData.Instance.m_enemyData.m_nNetId, BattleData.Instance.m_battleEnterInfo.nStageNum);
            }

            Singleton<SoundManager>.Instance.PlayBGM(BattleData.Instance.m_battleInfo.nBGMID);
        }
        else
        {
            Singleton<SoundManager>.Instance.PlayBGM("pvp");
        }

        // PVE picks the background from the battle config's resource type, while PVP picks one at
        // random.
        string strPath;
        if (BattleData.Instance.m_battleType == BATTLE_TYPE.BATTLE_PVE)
        {
            strPath = BattleResourceInfo.GetBatResByType(nBKType);//获取对应的场景底图
        }
        else
        {
            strPath = BattleResourceInfo.RandomBatRes();
        }

        GameObject prefab = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(strPath);
        GameObject bgParentObj = GameObject.Instantiate(prefab, prefab.transform.position, prefab.transform.rotation) as GameObject;
        bgParentObj.name = "skeleton";
        m_areaSkeAni2 = bgParentObj.GetComponent<SkeletonAnimation>();

        // Render queues used here stack as follows: background 2000, grid effects 2001, dark layer
        // 2100, head-target highlights 5001. The dark layer therefore covers the grid effects but
        // not the head highlights.
        m_areaSkeAni2.SetRenderQueue(2000, true);
        SetAnimation(m_areaSkeAni2, "animation", false);
        // The background is hidden while the rest of the board is built and shown again just
        // before the UI is created.
        m_areaSkeAni2.gameObject.SetActive(false);

        strPath = "Prefab/Terrain/darkBoard/darkBoardPrefab";
        prefab = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(strPath);
        m_objDarkLayer = GameObject.Instantiate(prefab, prefab.transform.position, prefab.transform.rotation) as GameObject;
        m_objDarkLayer.renderer.material.renderQueue = 2100;
        m_objDarkLayer.SetActive(false);

        strPath = "Prefab/BattleArea/Collider/EnemyHeadCollider";
        prefab = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(strPath);
        m_objEnemyHeadCollider = GameObject.Instantiate(prefab, prefab.transform.position, prefab.transform.rotation) as GameObject;

        strPath = "Prefab/BattleArea/Collider/HeroHeadCollider";
        prefab = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(strPath);
        m_objHeroHeadCollider = GameObject.Instantiate(prefab, prefab.transform.position, prefab.transform.rotation) as GameObject;
        // The hero's head collider rests at y -8. ChangeHeroHeadStateBySel moves it to y -5.2
        // while it is a selectable target and back to -8 afterwards.
        m_objHeroHeadCollider.transform.position = new Vector3(0.0f, -8.0f, 12.0f);

        // A fresh Hero and MonsterManager are created for each battle; the MonsterObjData
        // transforms are initialised after the manager so that monsters created later can be
        // placed.
        m_cHero = new Hero();
        if (m_cPlayer == null)
        {
            m_cPlayer = new Player();
        }
        m_MonsterManager = new MonsterManager();
        m_MonsterManager.Init();
        MonsterObjData.InitTransformData();
        m_bIsBattleEnd = false;

        //布阵插槽展示
        prefab = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/UI/MainUI/LayoutMonsterDisPlay");
        // The preview popup is created once per battle and hidden; the display handlers only
        // toggle and reposition its children.
        GameObject newDisplayCard = GameObject.Instantiate(prefab, new Vector3(0.0f, 0.0f, 0.0f), new Quaternion(0.0f, 0.0f, 0.0f, 0.0f)) as GameObject;
        m_objCardMosterOnDisPlay = newDisplayCard;
        m_objCardMosterOnDisPlay.transform.parent = GameObject.Find("/UI Root").transform;
        m_objCardMosterOnDisPlay.transform.name = "LayoutMonsterDisPlay";
        m_objCardMosterOnDisPlay.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        newDisplayCard.SetActive(false);


        //地图底格子
        prefab = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/Effect/DituDiKuang");
        // Grid highlight starts hidden; OnBattleShowGridHandle moves it and plays it.
        GameObject newSklAni = GameObject.Instantiate(prefab, new Vector3(0.0f, 0.0f, -1.0f), new Quaternion(0.0f, 0.0f, 0.0f, 0.0f)) as GameObject;
        m_gridSkeAni = newSklAni.GetComponent<SkeletonAnimation>();
        m_gridSkeAni.gameObject.SetActive(false);
        m_gridSkeAni.SetRenderQueue(2001,true);

        //闪烁的格子
        prefab = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/Effect/DiTuDiKuangBling");
        GameObject newGridAni = GameObject.Instantiate(prefab, new Vector3(0.0f, 0.0f, -1.0f), new Quaternion(0.0f, 0.0f, 0.0f, 0.0f)) as GameObject;
        m_gridFlashSkeAniUp = newGridAni.GetComponent<SkeletonAnimation>();
        m_gridFlashSkeAniUp.SetRenderQueue(2001, true);
        // When the upper flash animation ends, it releases the playback wait and hides itself.
        m_gridFlashSkeAniUp.state.End += delegate(Spine.AnimationState state, int trackIndex)
        {
            GridFlashOver();
            m_gridFlashSkeAniUp.gameObject.SetActive(false);
        };
        m_gridFlashSkeAniUp.gameObject.SetActive(false);

        prefab = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/Effect/DiTuDiKuangBling");
        GameObject newGridAni2 = GameObject.Instantiate(prefab, new Vector3(0.0f, 0.0f, -1.0f), new Quaternion(0.0f, 0.0f, 0.0f, 0.0f)) as GameObject;
        m_gridFlashSkeAniDown = newGridAni2.GetComponent<SkeletonAnimation>();
        m_gridFlashSkeAniDown.SetRenderQueue(2001, true);
        // The lower flash reports completion the same way, so either of the two animations ending
        // releases the wait.
        m_gridFlashSkeAniDown.state.End += delegate(Spine.AnimationState state, int trackIndex)
        {
            GridFlashOver();
            m_gridFlashSkeAniDown.gameObject.SetActive(false);
        };
        m_gridFlashSkeAniDown.gameObject.SetActive(false);
        m_areaSkeAni2.gameObject.SetActive(true);

        // Globals.m_isRecord chooses between the record UI and the normal battle UI.
        Singleton<UIManager>.Instance.CreatUI(Globals.Instance.m_isRecord ? UIDefine.LAYOUT_TYPE.LayoutRecordBattleUI : UIDefine.LAYOUT_TYPE.LayoutBattleMainUI, null);

        // Starts the VS animation. When the UI reports PLAY_VS_END, OnBattleUIPlayVSEndHandle
        // refreshes the attributes and starts InitMonData.
        EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_PLAY_VS);
    }

    /// <summary>
    /// Deals the opposing player's opening cards. When InitCard returns false, there are no cards
    /// to animate, so move-in-over is sent at once to keep the change-card chain going.
    /// </summary>
    void RecordStart2(object[] args)
    {
        if (!m_cPlayer.InitCard())
        {
            EventManager.SendEvent(GameEvent.EventType.BATTLE_REPLACE_CARD_MOVEINOVER);
        }
    }


    /// <summary>
    /// For each of the six grids, loads three marker prefabs whose names end in a fixed digit
    /// followed by the grid index, and copies their position, rotation and scale. Example for i =
    /// 2: FlashGrid02 fills DOWN_FLASH_GRID_TRANSFORM[2], FlashGridBling12 fills
    /// UP_FLASH_GRID_BLING_TRANSFORM[2], and FlashGridBling02 fills
    /// DOWN_FLASH_GRID_BLING_TRANSFORM[2]. A missing prefab is logged and its slot keeps the
    /// default value.
    /// </summary>
    private void InitFlashGridTransformData()
    {
        for (int i = 0; i < FLASH_GRID_NUM; i++ )
        {
            // One local struct is reused for the three copies; each branch writes all three of its
            // fields before storing it, so nothing from an earlier prefab carries over.
            TransformData transformData;
            string strPath = "Prefab/BattleArea/FlashGridPos/FlashGrid0" + i;
            GameObject prefab = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(strPath);
            if (null == prefab)
            {
                LogMgr.Log("Can not find : " + strPath, LogType.Error); 
            }
            else
            {
                transformData.m_VecPos = prefab.transform.position;
                transformData.m_QuatRot = prefab.transform.rotation;
                transformData.m_VecScale = prefab.transform.localScale;

                DOWN_FLASH_GRID_TRANSFORM[i] = transformData;
            }


            strPath = "Prefab/BattleArea/FlashGridPos/FlashGridBling1" + i;
            prefab = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(strPath);
            if (null == prefab)
            {
                LogMgr.Log("Can not find : " + strPath, LogType.Error);
            }
            else
            {
                transformData.m_VecPos = prefab.transform.position;
                transformData.m_QuatRot = prefab.transform.rotation;
                transformData.m_VecScale = prefab.transform.localScale;
                UP_FLASH_GRID_BLING_TRANSFORM[i] = transformData;
            }

            strPath = "Prefab/BattleArea/FlashGridPos/FlashGridBling0" + i;
            prefab = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(strPath);
            if (null == prefab)
            {
                LogMgr.Log("Can not find : " + strPath, LogType.Error);
            }
            else
            {
                transformData.m_VecPos = prefab.transform.position;
                transformData.m_QuatRot = prefab.transform.rotation;
                transformData.m_VecScale = prefab.transform.localScale;
                DOWN_FLASH_GRID_BLING_TRANSFORM[i] = transformData;
            }
        }
    }

    /// <summary>
    /// Registers the battle-flow handlers when a battle starts. The record-control handlers are
    /// registered separately in Start, and OnDestroy unregisters both sets, so a handler added here
    /// needs a matching removal there.
    /// </summary>
    private void RegisterEvent()
    {
        EventManager.RegisterEvent(GameEvent.EventType.BATTLE_START_EMBATTLE, new System.Action<object[]>(OnBattleStartEmbattleHandle));
        EventManager.RegisterEvent(GameEvent.EventType.BATTLE_PLAY_RECORD_EMBATTLE, new System.Action<object[]>(OnBattlePlayRecordEmbattleHandle));
        EventManager.RegisterEvent(GameEvent.EventType.BATTLE_BAT_END, new System.Action<object[]>(OnBattleEndHandle));
        EventManager.RegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_BATSTART_PLAY_END, new System.Action<object[]>(OnUIBattlePlayRecordEmbattleHandle));
        EventManager.RegisterEvent(GameEvent.EventType.BATTLE_SHOW_GRID, new System.Action<object[]>(OnBattleShowGridHandle));
        EventManager.RegisterEvent(GameEvent.EventType.BATTLE_HIDE_GRID, new System.Action<object[]>(OnBattleHideGridHandle));

        EventManager.RegisterEvent(GameEvent.EventType.BATTLE_READY_EMBATTLE_CARD, new System.Action<object[]>(OnCardEmbattle));
        EventManager.RegisterEvent(GameEvent.EventType.BATTLE_READY_MOVE_CARD, new System.Action<object[]>(OnCardMoveEmbattle));
        EventManager.RegisterEvent(GameEvent.EventType.BATTLE_READY_EMBATTLE_SEL_TARGET, new System.Action<object[]>(OnCardSelTargetEmbattle));
        EventManager.RegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_CLOSESTARTARRCARD, new System.Action<object[]>(OnUIBattleClickFinishBtnHandler));

        EventManager.RegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_ENDOVER, new System.Action<object[]>(OnBattleUIEndHandle));
        EventManager.RegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_PLAY_VS_END, new System.Action<object[]>(OnBattleUIPlayVSEndHandle));
        EventManager.RegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_PLAY_ROUND_END, new System.Action<object[]>(OnBattleUIPlayRoundEndHandle));
        EventManager.RegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_PLAY_ROUND_END2, new System.Action<object[]>(OnBattleUIPlayRoundEndHandle2));
        EventManager.RegisterEvent(GameEvent.EventType.BATTLE_REPLACE_CARD_MOVEOUTOVER, new System.Action<object[]>(OnInitCardMoveOutEnd));
        EventManager.RegisterEvent(GameEvent.EventType.BATTLE_REPLACE_CARD_MOVEINOVER, new System.Action<object[]>(OnInitCardMoveInEnd));
        EventManager.RegisterEvent(GameEvent.EventType.BATTLE_REQ_EMBATTLE_END, new System.Action<object[]>(OnUIReqEmbattleEnd));

        EventManager.RegisterEvent(GameEvent.EventType.BATTLE_PLAYER_ON_HURT, new System.Action<object[]>(OnPlayerHurt));

        EventManager.RegisterEvent(GameEvent.EventType.BATTLE_SHOW_CARDMOSTERDISPLAY, new System.Action<object[]>(OnShowCardMosterDisplay));
        EventManager.RegisterEvent(GameEvent.EventType.BATTLE_SHOW_HEROCARDDISPLAY, new System.Action<object[]>(OnShowHandHeroCardDisplay));

        EventManager.RegisterEvent(GameEvent.EventType.BATTLE_UPDATE_HANDSCARD_STATE, new System.Action<object[]>(OnUpdateHandsCardState));
        EventManager.RegisterEvent(GameEvent.EventType.BATTLE_GRID_SIDE_CHANGE, new System.Action<object[]>(OnBattleGridSideChange));
        EventManager.RegisterEvent(GameEvent.EventType.BATTLE_ALLOW_EMBATTLE, new System.Action<object[]>(OnAllowEmbattle));

        EventManager.RegisterEvent(GameEvent.EventType.BATTLE_EVENT_OPEN_SKILLCARD, new System.Action<object[]>(OnBattleEventOpenSkillCard));
        EventManager.RegisterEvent(GameEvent.EventType.BATTLE_EVENT_SMALL_EVENT_OVER, new System.Action<object[]>(OnBattleEventSmallEventOver));
        EventManager.RegisterEvent(GameEvent.EventType.BATTLE_EVENT_CARD_GAIN_RETURN_OVER, new System.Action<object[]>(OnBattleEventGainReturnOver));
        EventManager.RegisterEvent(GameEvent.EventType.BATTLE_UPDATE_DARK, new System.Action<object[]>(OnUpdateDark));

        EventManager.RegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_ADD_MAGIC_END, new System.Action<object[]>(OnEffectUpdateMpOver));
        EventManager.RegisterEvent(GameEvent.EventType.BATTLE_CARDMON_RESTORE_OVER, new System.Action<object[]>(OnCardMonOnRestoreOver));

        EventManager.RegisterEvent(GameEvent.EventType.BATTLE_EVENT_CARD_RETURN_STORE_OVER, new System.Action<object[]>(OnBattleEventCardReturnStoreOver));

        EventManager.RegisterEvent(GameEvent.EventType.TEACH_CHANGE_SOME_DISPLAY, new System.Action<object[]>(OnTeachChangeSomeDisplay));

        EventManager.RegisterEvent(GameEvent.EventType.BATTLE_ROLL_BACK, new System.Action<object[]>(OnRollBack));
    }


    /// <summary>
    /// Removes every handler that Start and RegisterEvent added, so that no handler of this
    /// destroyed component is reached after the scene changes, then lets the hero, player and
    /// monster manager release their own objects.
    /// </summary>
    private void OnDestroy()
    {
        EventManager.UnRegisterEvent(GameEvent.EventType.BATTLE_START_EMBATTLE, new System.Action<object[]>(OnBattleStartEmbattleHandle));
        EventManager.UnRegisterEvent(GameEvent.EventType.BATTLE_PLAY_RECORD_EMBATTLE, new System.Action<object[]>(OnBattlePlayRecordEmbattleHandle));
        EventManager.UnRegisterEvent(GameEvent.EventType.BATTLE_BAT_END, new System.Action<object[]>(OnBattleEndHandle));
        EventManager.UnRegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_BATSTART_PLAY_END, new System.Action<object[]>(OnUIBattlePlayRecordEmbattleHandle));
        EventManager.UnRegisterEvent(GameEvent.EventType.BATTLE_SHOW_GRID, new System.Action<object[]>(OnBattleShowGridHandle));
        EventManager.UnRegisterEvent(GameEvent.EventType.BATTLE_HIDE_GRID, new System.Action<object[]>(OnBattleHideGridHandle));

        EventManager.UnRegisterEvent(GameEvent.EventType.BATTLE_READY_MOVE_CARD, new System.Action<object[]>(OnCardMoveEmbattle));
        EventManager.UnRegisterEvent(GameEvent.EventType.BATTLE_READY_EMBATTLE_CARD, new System.Action<object[]>(OnCardEmbattle));
        EventManager.UnRegisterEvent(GameEvent.EventType.BATTLE_READY_EMBATTLE_SEL_TARGET, new System.Action<object[]>(OnCardSelTargetEmbattle));
        EventManager.UnRegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_CLOSESTARTARRCARD, new System.Action<object[]>(OnUIBattleClickFinishBtnHandler));

        EventManager.UnRegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_ENDOVER, new System.Action<object[]>(OnBattleUIEndHandle));
        EventManager.UnRegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_PLAY_VS_END, new System.Action<object[]>(OnBattleUIPlayVSEndHandle));
        EventManager.UnRegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_PLAY_ROUND_END, new System.Action<object[]>(OnBattleUIPlayRoundEndHandle));
        EventManager.UnRegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_PLAY_ROUND_END2, new System.Action<object[]>(OnBattleUIPlayRoundEndHandle2));
        EventManager.UnRegisterEvent(GameEvent.EventType.BATTLE_REPLACE_CARD_MOVEOUTOVER, new System.Action<object[]>(OnInitCardMoveOutEnd));
        EventManager.UnRegisterEvent(GameEvent.EventType.BATTLE_REPLACE_CARD_MOVEINOVER, new System.Action<object[]>(OnInitCardMoveInEnd));
        EventManager.UnRegisterEvent(GameEvent.EventType.BATTLE_REQ_EMBATTLE_END, new System.Action<object[]>(OnUIReqEmbattleEnd));

        EventManager.UnRegisterEvent(GameEvent.EventType.BATTLE_PLAYER_ON_HURT, new System.Action<object[]>(OnPlayerHurt));

        EventManager.UnRegisterEvent(GameEvent.EventType.BATTLE_SHOW_CARDMOSTERDISPLAY, new System.Action<object[]>(OnShowCardMosterDisplay));
        EventManager.UnRegisterEvent(GameEvent.EventType.BATTLE_SHOW_HEROCARDDISPLAY, new System.Action<object[]>(OnShowHandHeroCardDisplay));

        EventManager.UnRegisterEvent(GameEvent.EventType.BATTLE_UPDATE_HANDSCARD_STATE, new System.Action<object[]>(OnUpdateHandsCardState));
        EventManager.UnRegisterEvent(GameEvent.EventType.BATTLE_GRID_SIDE_CHANGE, new System.Action<object[]>(OnBattleGridSideChange));
        EventManager.UnRegisterEvent(GameEvent.EventType.BATTLE_ALLOW_EMBATTLE, new System.Action<object[]>(OnAllowEmbattle));

        EventManager.UnRegisterEvent(GameEvent.EventType.BATTLE_EVENT_OPEN_SKILLCARD, new System.Action<object[]>(OnBattleEventOpenSkillCard));
        EventManager.UnRegisterEvent(GameEvent.EventType.BATTLE_EVENT_SMALL_EVENT_OVER, new System.Action<object[]>(OnBattleEventSmallEventOver));
        EventManager.UnRegisterEvent(GameEvent.EventType.BATTLE_EVENT_CARD_GAIN_RETURN_OVER, new System.Action<object[]>(OnBattleEventGainReturnOver));
        EventManager.UnRegisterEvent(GameEvent.EventType.BATTLE_UPDATE_DARK, new System.Action<object[]>(OnUpdateDark));

        EventManager.UnRegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_ADD_MAGIC_END, new System.Action<object[]>(OnEffectUpdateMpOver));
        EventManager.UnRegisterEvent(GameEvent.EventType.BATTLE_CARDMON_RESTORE_OVER, new System.Action<object[]>(OnCardMonOnRestoreOver));

        EventManager.UnRegisterEvent(GameEvent.EventType.BATTLE_EVENT_CARD_RETURN_STORE_OVER, new System.Action<object[]>(OnBattleEventCardReturnStoreOver));
        EventManager.UnRegisterEvent(GameEvent.EventType.TEACH_CHANGE_SOME_DISPLAY, new System.Action<object[]>(OnTeachChangeSomeDisplay));
        EventManager.UnRegisterEvent(GameEvent.EventType.BATTLE_ROLL_BACK, new System.Action<object[]>(OnRollBack));

        EventManager.UnRegisterEvent(GameEvent.EventType.RECORD_START, new System.Action<object[]>(RecordStart));
        EventManager.UnRegisterEvent(GameEvent.EventType.RECORD_START2, new System.Action<object[]>(RecordStart2));
        EventManager.UnRegisterEvent(GameEvent.EventType.RECORD_PLAYOVER, new System.Action<object[]>(OnPlayOver));

        EventManager.UnRegisterEvent(GameEvent.EventType.CHANGE_CARD, new System.Action<object[]>(OnBattleChangeCard));

        EventManager.UnRegisterEvent(GameEvent.EventType.BATTLE_START_ENEMY_EMBATTLE, new System.Action<object[]>(OnBattleStartEnemyEmbattleHandle));
        EventManager.UnRegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_BATSTART_HERO_END, new System.Action<object[]>(OnUIBattlePlayRecordHrbattleHandle));
        EventManager.UnRegisterEvent(GameEvent.EventType.BATTLE_PLAY_RECORD_HRBATTLE, new System.Action<object[]>(OnUIBattlePlayRecordHrbattleHandle));

        EventManager.UnRegisterEvent(GameEvent.EventType.RECORD_DELETE_HANDCARD, new System.Action<object[]>(OnDeleteHandCard));
        // Each sub-object is released only if RecordStart created it, since the component can be
        // destroyed before a battle has started.
        if (m_cHero != null)
        {
            m_cHero.OnDestroy();
        }

        if (m_cPlayer != null)
        {
            m_cPlayer.OnDestroy();
        }

        if (m_MonsterManager != null )
        {
            m_MonsterManager.OnDestroy();
        }
        m_instance = null;
    }

    // Update is called once per frame
    void Update()
    {
        // Drives playback: at most one packet per frame, and only when the queue is not empty, the
        // previous packet has finished and playback is not paused.
        if (Globals.Instance.record_Queue.Count > 0 && isPlayerOver && m_isPause == false)
        {
            StartExplainPacket();
        }
    }

	/// <summary>
	/// Sets the default speed and game status, clears the order flags and registers the
	/// record-control events. RECORD_START, one of these, is what later runs RecordStart and builds
	/// the battle.
	/// </summary>
	void Start () 
	{
        Globals.Instance.SetGameRate(GameDefine.GameRate.Default);
        Globals.Instance.m_gameStatus = GameDefine.GAME_STATUS.GAME_STA_GAME;
		ORDER_BATTLE_START    = false;
		ORDER_BATTLE_CHANGE_CARD = false;
		ORDER_BATTLE_LAYOUT   = false;
		ORDER_BATTLE_LAYOUT_EVENT = false;

		EventManager.RegisterEvent(GameEvent.EventType.RECORD_START, new System.Action<object[]>(RecordStart));
		EventManager.RegisterEvent(GameEvent.EventType.RECORD_START2, new System.Action<object[]>(RecordStart2));
		EventManager.RegisterEvent(GameEvent.EventType.RECORD_PLAYOVER, new System.Action<object[]>(OnPlayOver));
		EventManager.RegisterEvent(GameEvent.EventType.CHANGE_CARD, new System.Action<object[]>(OnBattleChangeCard));
		EventManager.RegisterEvent(GameEvent.EventType.BATTLE_START_ENEMY_EMBATTLE, new System.Action<object[]>(OnBattleStartEnemyEmbattleHandle));
		EventManager.RegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_BATSTART_HERO_END, new System.Action<object[]>(OnUIBattlePlayRecordHrbattleHandle));
		EventManager.RegisterEvent(GameEvent.EventType.BATTLE_PLAY_RECORD_HRBATTLE, new System.Action<object[]>(OnUIBattlePlayRecordHrbattleHandle));
		EventManager.RegisterEvent(GameEvent.EventType.RECORD_DELETE_HANDCARD, new System.Action<object[]>(OnDeleteHandCard));
	}


	/// <summary>
	/// isPlayerOver is cleared before the packet is routed, so Update dequeues nothing more until
	/// RECORD_PLAYOVER arrives or SetPlayOver is called. The queue must not be empty when this is
	/// called, because Dequeue throws on an empty queue.
	/// </summary>
	public void StartExplainPacket()
	{
		isPlayerOver = false;
		Packet packet = Globals.Instance.record_Queue.Dequeue();
        Singleton<NetManager>.Instance.OnPacketRoute(packet);
	} 


	/// <summary>
	/// Handler for RECORD_PLAYOVER, which PlayBattleEventRecord and OnBattleChangeCard send when
	/// they finish; it reopens the packet gate.
	/// </summary>
	private void OnPlayOver(object[] args)
	{
		isPlayerOver = true;
	}

	/// <summary>
	/// Opens the packet gate directly, for callers that finish a packet without sending
	/// RECORD_PLAYOVER.
	/// </summary>
	public void SetPlayOver()
	{
		isPlayerOver = true;
	}

    /// <summary>
    /// 玩家血量改变时（战报播放时，可能会发生超时无战报更新的玩家伤血）
    /// </summary>
    /// <param name="args"></param>
    private void OnPlayerHurt( object[] args )
    {
        // Expects the hurt monster-card data at index 1 of the arguments.
        if (args == null || args.Length <= 0)
            return;

        CliBatMonCardData cliBatMonCardData = args[1] as CliBatMonCardData;
        if (cliBatMonCardData != null)
        {
            // A matching net id updates the hero's HP; any other id updates the enemy's HP.
            if (cliBatMonCardData.m_nUserID == BattleData.Instance.m_heroData.m_nNetId)
            {
                BattleData.Instance.m_heroData.m_nCurHp = cliBatMonCardData.m_nHp;
            }
            else
            {
                BattleData.Instance.m_enemyData.m_nCurHp = cliBatMonCardData.m_nHp;
            }

            EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_REFRESHALLATT);
        }
    }

    /// <summary>
    /// Tells the server that the hero has finished placing cards for the current big round.
    /// </summary>
    private void OnUIReqEmbattleEnd(object[] args)
    {
        Singleton<NetSender>.Instance.CS_ReqEmbattleEnd(BattleData.Instance.m_nBigRound);
    }

    /// <summary>
    /// Finish button of the opening hand change. The status moves to DEAL_END and the kicked cards
    /// are sent to the server. On success, when cards were kicked, replacements arrived and
    /// changing is allowed, the old cards animate out; the move-out-over handler continues the
    /// chain. Otherwise, if an embattle packet has already arrived, the embattle phase starts at
    /// once. A non-zero error code does nothing.
    /// </summary>
    private void OnUIBattleClickFinishBtnHandler(object[] args)
    {
        BattleData.Instance.m_battleStatus = GameDefine.BATTLE_STATUS.BAT_STA_DEAL_END;
        Singleton<NetSender>.Instance.CS_ReqChangeCard(BattleData.Instance.m_listKickCards, delegate(int err)
        {
            if (err == 0)
            {
                if (BattleData.Instance.m_listKickCards.Count > 0 && BattleData.Instance.m_listChangeNewCards.Count > 0 && BattleData.Instance.m_bIsCanChangeHandCard)
                {
                    m_cHero.InitCardMoveOut();
                }
                else
                {
                    //换牌结束后，验证是否有战报消息，如有战报，则播放战报，如无，则出牌
                    if (BattleData.Instance.m_bIsRecEmbattlePac)
                    {
                        OnBattleStartEmbattleHandle(null);
                    }
                }
            }
        });
    }

    //战报换牌
    public  void OnBattleChangeCard(object[] args)
    {
        // Change-card step during record playback. With replacement cards present, the side picked
        // by ORDER_BATTLE_CHANGE_CARD animates its old cards out. With none, move-in-over is sent
        // at once so the side order still flips, and RECORD_PLAYOVER follows a second later to
        // release the next packet.
        if (BattleData.Instance.m_listChangeNewCards.Count > 0 && BattleData.Instance.m_bIsCanChangeHandCard)
        {
            if (ORDER_BATTLE_CHANGE_CARD == false)
            {
                m_cHero.InitCardMoveOutForRecord();
            }
            else
            {
                m_cPlayer.InitCardMoveOutForRecord();
            }
        }
        else
        {
            EventManager.SendEvent(GameEvent.EventType.BATTLE_REPLACE_CARD_MOVEINOVER);
            TCGTimer.Timer.AddTimeListener(delegate()
            {
                EventManager.SendEvent(GameEvent.EventType.RECORD_PLAYOVER);
            }
            ,1.0f,TCGTimer.TimerListerType.NULL);
           
        }
    }

    /// <summary>
    /// The old cards have left: marks the change as in progress and brings the new cards in for the
    /// same side the flag still points to.
    /// </summary>
    private void OnInitCardMoveOutEnd(object[] args)
    {
        m_nChangeCardState = (int)INIT_CARD_STATE.INIT_CARD_STATE_CHANGE;
        if (ORDER_BATTLE_CHANGE_CARD == false)
        {
            m_cHero.InitCardMoveIn();
        }
        else
        {
            m_cPlayer.InitCardMoveIn();
        }
    }

    /// <summary>
    /// The new cards have arrived: marks the change finished and clears the change-request flags
    /// that OnBattleStartEmbattleHandle checks.
    /// </summary>
    private void OnInitCardMoveInEnd(object[] args)
    {
        m_nChangeCardState = (int)INIT_CARD_STATE.INIT_CARD_STATE_CHANGEOVER;
        BattleData.Instance.m_bIsReqChangeHandCard = false;
        BattleData.Instance.m_bIsChangeHandCardOver = false;
        // True means the opposing side has just changed, so its cards are laid out and the
        // embattle phase starts; for the hero's side only the hand is laid out.
        if (ORDER_BATTLE_CHANGE_CARD == true)
        {
            //换他方的卡
            m_cPlayer.TakeCardToHand();
            OnBattleStartEmbattleHandle(null);
        }
        else
        {
            m_cHero.TakeCardToHand();
        }

        // Flips the side for the next change-card step. Example: the first step runs with false
        // (hero), the flag becomes true, so the second step works on the player, after which it is
        // false again.
        if (ORDER_BATTLE_CHANGE_CARD == false)
        {
            ORDER_BATTLE_CHANGE_CARD = true;
        }
        else
        {
            ORDER_BATTLE_CHANGE_CARD = false;
        }
    }

    /// <summary>
    /// Tells whether a targeted card has anything to aim at on the board right now. The four
    /// whole-side target types are always valid. For the other types, monsters are scanned,
    /// skipping those whose back object is active, and the first match returns true. An empty
    /// board, a null card, or a type not handled below gives false.
    /// </summary>
    public bool IsHaveEffectiveTarget(CardInfo cardInfo)
    {
        if (cardInfo == null)
        {
            return false;
        }

        bool bIsTarget = false;

        switch ((GameDefine.CARD_TARGET_TYPE)cardInfo.nTargetType)
        {
            case GameDefine.CARD_TARGET_TYPE.CARD_TARGET_TYPE_ALL:
            case GameDefine.CARD_TARGET_TYPE.CARD_TARGET_TYPE_ALL_USER:
            case GameDefine.CARD_TARGET_TYPE.CARD_TARGET_TYPE_ALL_ENEMY:
            case GameDefine.CARD_TARGET_TYPE.CARD_TARGET_TYPE_ALL_FRIEND:
                {
                    bIsTarget = true;
                }
                break;

            default:
                {
                    if (m_MonsterManager.m_listObjMon != null && m_MonsterManager.m_listObjMon.Count > 0)
                    {
                        for (int i = 0; i < m_MonsterManager.m_listObjMon.Count; i++)
                        {
                            // A monster whose back object is active and enabled is passed over, so
                            // it cannot make a card playable.
                            if (m_MonsterManager.m_listObjMon[i].m_objCardMonBack != null && m_MonsterManager.m_listObjMon[i].m_objCardMonBack.isActiveAndEnabled)continue;

                            if (cardInfo.nTargetType == (int)GameDefine.CARD_TARGET_TYPE.CARD_TARGET_TYPE_ALL_MONSTER)
                            {
                                bIsTarget = true;
                                break;
                            }
                            else if (cardInfo.nTargetType == (int)GameDefine.CARD_TARGET_TYPE.CARD_TARGET_TYPE_ALL_ENEMY_MON)
                            {
                                if (m_MonsterManager.m_listObjMon[i].m_bIsBelongToHero == false)
                                {
                                    bIsTarget = true;
                                    break;
                                }
                            }
                            else if (cardInfo.nTargetType == (int)GameDefine.CARD_TARGET_TYPE.CARD_TARGET_TYPE_ALL_FRIEND_MON)
                            {
                                if (m_MonsterManager.m_listObjMon[i].m_bIsBelongToHero == true)
                                {
                                    bIsTarget = true;
                                    break;
                                }
                            }
                            else if (cardInfo.nTargetType == (int)GameDefine.CARD_TARGET_TYPE.CARD_TARGET_TYPE_ALL_ORANGE_MON)
                            {
                                // Rarity 4 or more counts as orange here; below 4 counts as not
                                // orange.
                                if (m_MonsterManager.m_listObjMon[i].m_cardMonDataVo.m_cardInfo.nRare >= 4)
                                {
                                    bIsTarget = true;
                                    break;
                                }
                            }
                            else if (cardInfo.nTargetType == (int)GameDefine.CARD_TARGET_TYPE.CARD_TARGET_TYPE_ALL_UNORANGE_MON)
                            {
                                if (m_MonsterManager.m_listObjMon[i].m_cardMonDataVo.m_cardInfo.nRare < 4)
                                {
                                    bIsTarget = true;
                                    break;
                                }
                            }
                            else if (cardInfo.nTargetType == (int)GameDefine.CARD_TARGET_TYPE.CARD_TARGET_TYPE_ALL_FEMALE_MON)
                            {
                                if (m_MonsterManager.m_listObjMon[i].m_cardMonDataVo.m_cardInfo.nSex == (int)GameDefine.CARD_SEX_TYPE.CARD_SEX_TYPE_FEMALE)
                                {
                                    bIsTarget = true;
                                    break;
                                }
                            }
                            else if (cardInfo.nTargetType == (int)GameDefine.CARD_TARGET_TYPE.CARD_TARGET_TYPE_ALL_MALE_MON)
                            {
                                if (m_MonsterManager.m_listObjMon[i].m_cardMonDataVo.m_cardInfo.nSex == (int)GameDefine.CARD_SEX_TYPE.CARD_SEX_TYPE_MALE)
                                {
                                    bIsTarget = true;
                                    break;
                                }
                            }
                            else if (cardInfo.nTargetType == (int)GameDefine.CARD_TARGET_TYPE.CARD_TARGET_TYPE_ALL_HURT_MON)
                            {
                                // A monster counts as hurt when its current defence value is below
                                // its maximum HP.
                                if (m_MonsterManager.m_listObjMon[i].m_cardMonDataVo.m_nCurDef < m_MonsterManager.m_listObjMon[i].m_cardMonDataVo.m_nMaxHp)
                                {
                                    bIsTarget = true;
                                    break;
                                }
                            }
                            else if (cardInfo.nTargetType >= (int)GameDefine.CARD_TARGET_TYPE.CARD_TARGET_TYPE_RACE_BEGIN)
                            {
                                if (m_MonsterManager.m_listObjMon[i].m_cardMonDataVo.m_cardInfo.nRace1 == cardInfo.nTargetType - (int)GameDefine.CARD_TARGET_TYPE.CARD_TARGET_TYPE_RACE_BEGIN
                                    || m_MonsterManager.m_listObjMon[i].m_cardMonDataVo.m_cardInfo.nRace2 == cardInfo.nTargetType - (int)GameDefine.CARD_TARGET_TYPE.CARD_TARGET_TYPE_RACE_BEGIN)
                                {
                                    bIsTarget = true;
                                    break;
                                }
                            }
                        }
                    }
                }
                break;

        }

        return bIsTarget;
    }

    /// <summary>
    /// Lights up every valid target with effect 100075 once a targeted card has been placed.
    /// Monsters are filtered like IsHaveEffectiveTarget, but as skip rules: a type that has no
    /// rule, such as ALL or ALL_MONSTER, lights every visible monster, and USER lights none. The
    /// head colliders are lit after that. Returns true only when the hero's head was raised as a
    /// target; the caller keeps that so the head is lowered again later.
    /// </summary>
    private bool UpdateTargetState(CardInfo cardInfo)
    {
        bool bIsTarget = false;

        for (int i = 0; i < m_MonsterManager.m_listObjMon.Count; i++)
        {
            if (m_MonsterManager.m_listObjMon[i].m_objCardMonBack != null && m_MonsterManager.m_listObjMon[i].m_objCardMonBack.isActiveAndEnabled)continue;

            if (cardInfo.nTargetType == (int)GameDefine.CARD_TARGET_TYPE.CARD_TARGET_TYPE_USER)
            {
                continue;
            }
            else if (cardInfo.nTargetType == (int)GameDefine.CARD_TARGET_TYPE.CARD_TARGET_TYPE_ALL_ENEMY_MON || cardInfo.nTargetType == (int)GameDefine.CARD_TARGET_TYPE.CARD_TARGET_TYPE_ENEMY_USER)
            {
                if (m_MonsterManager.m_listObjMon[i].m_bIsBelongToHero == true)
                {
                    continue;
                }
            }
            else if (cardInfo.nTargetType == (int)GameDefine.CARD_TARGET_TYPE.CARD_TARGET_TYPE_ALL_FRIEND_MON || cardInfo.nTargetType == (int)GameDefine.CARD_TARGET_TYPE.CARD_TARGET_TYPE_FRIEND_USER)
            {
                if (m_MonsterManager.m_listObjMon[i].m_bIsBelongToHero == false)
                {
                    continue;
                }
            }
            else if (cardInfo.nTargetType == (int)GameDefine.CARD_TARGET_TYPE.CARD_TARGET_TYPE_ALL_ORANGE_MON)
            {
                if (m_MonsterManager.m_listObjMon[i].m_cardMonDataVo.m_cardInfo.nRare < 4)
                {
                    continue;
                }
            }
            else if (cardInfo.nTargetType == (int)GameDefine.CARD_TARGET_TYPE.CARD_TARGET_TYPE_ALL_UNORANGE_MON)
            {
                if (m_MonsterManager.m_listObjMon[i].m_cardMonDataVo.m_cardInfo.nRare >= 4)
                {
                    continue;
                }
            }
            else if (cardInfo.nTargetType == (int)GameDefine.CARD_TARGET_TYPE.CARD_TARGET_TYPE_ALL_FEMALE_MON)
            {
                if (m_MonsterManager.m_listObjMon[i].m_cardMonDataVo.m_cardInfo.nSex != (int)GameDefine.CARD_SEX_TYPE.CARD_SEX_TYPE_FEMALE)
                {
                    continue;
                }
            }
            else if (cardInfo.nTargetType == (int)GameDefine.CARD_TARGET_TYPE.CARD_TARGET_TYPE_ALL_MALE_MON)
            {
                if (m_MonsterManager.m_listObjMon[i].m_cardMonDataVo.m_cardInfo.nSex != (int)GameDefine.CARD_SEX_TYPE.CARD_SEX_TYPE_MALE)
                {
                    continue;
                }
            }
            else if (cardInfo.nTargetType == (int)GameDefine.CARD_TARGET_TYPE.CARD_TARGET_TYPE_ALL_HURT_MON)
            {
                if (m_MonsterManager.m_listObjMon[i].m_cardMonDataVo.m_nCurDef >= m_MonsterManager.m_listObjMon[i].m_cardMonDataVo.m_nMaxHp)
                {
                    continue;
                }
            }
            else if (cardInfo.nTargetType >= (int)GameDefine.CARD_TARGET_TYPE.CARD_TARGET_TYPE_RACE_BEGIN)
            {
                if (m_MonsterManager.m_listObjMon[i].m_cardMonDataVo.m_cardInfo.nRace1 != cardInfo.nTargetType - (int)GameDefine.CARD_TARGET_TYPE.CARD_TARGET_TYPE_RACE_BEGIN
                    && m_MonsterManager.m_listObjMon[i].m_cardMonDataVo.m_cardInfo.nRace2 != cardInfo.nTargetType - (int)GameDefine.CARD_TARGET_TYPE.CARD_TARGET_TYPE_RACE_BEGIN)
                {
                    continue;
                }
            }

            //CardMon 怪物卡
            Vector3 tempVec3 = m_MonsterManager.m_listObjMon[i].m_objCardMon.m_objEffectNode.transform.localPosition;
            Vector3 tempVec3Scale = m_MonsterManager.m_listObjMon[i].m_vecScale;
            Vector3 effectNodeVec3 = new Vector3(tempVec3.x * tempVec3Scale.x, tempVec3.y * tempVec3Scale.y, tempVec3.z * tempVec3Scale.z);

            EffectManager.Inatance.AddCommonEffect(100075, m_MonsterManager.m_listObjMon[i].m_vecOriginPos + effectNodeVec3, m_MonsterManager.m_listObjMon[i].m_objCardMon.m_RQEffectFront, null, false, m_MonsterManager.m_listObjMon[i].m_objCardMon.m_cardMonfab);
        }

        // ALL and USER make both players targetable; FRIEND_USER only the hero. In each case the
        // hero's head is raised first so the highlight is placed at its new position.
        if (cardInfo.nTargetType == (int)GameDefine.CARD_TARGET_TYPE.CARD_TARGET_TYPE_ALL || cardInfo.nTargetType == (int)GameDefine.CARD_TARGET_TYPE.CARD_TARGET_TYPE_USER)
        {

            bool isRenderCollider = true;
            // In PVE battles whose config has nBossHide == 1, the enemy head is not highlighted,
            // although the card still counts as having a target.
            if (BattleData.Instance.m_battleType == BATTLE_TYPE.BATTLE_PVE
             && BattleData.Instance.m_battleInfo != null && BattleData.Instance.m_battleInfo.nBossHide == 1)
            {
                isRenderCollider = false;
            }
            if (isRenderCollider)
            {
                EffectManager.Inatance.AddCommonEffect(100075, m_objEnemyHeadCollider.transform.position, 5001, null, true, m_objEnemyHeadCollider);
            }
           
           
            bIsTarget = true;

            //处理HeroHeadCollider的状态显示
            ChangeHeroHeadStateBySel(true);
            EffectManager.Inatance.AddCommonEffect(100075, m_objHeroHeadCollider.transform.position, 5001, null, true, m_objHeroHeadCollider);
        }
        else if (cardInfo.nTargetType == (int)GameDefine.CARD_TARGET_TYPE.CARD_TARGET_TYPE_FRIEND_USER)
        {
            bIsTarget = true;

            //处理HeroHeadCollider的状态显示
            ChangeHeroHeadStateBySel(true);
            EffectManager.Inatance.AddCommonEffect(100075, m_objHeroHeadCollider.transform.position, 5001, null, true, m_objHeroHeadCollider);
        }
        // ENEMY_USER lights only the enemy head and leaves the return value false, since the
        // hero's head was not raised.
        if (cardInfo.nTargetType == (int)GameDefine.CARD_TARGET_TYPE.CARD_TARGET_TYPE_ENEMY_USER)
        {
            bool isRenderCollider = true;
            if (BattleData.Instance.m_battleType == BATTLE_TYPE.BATTLE_PVE
             && BattleData.Instance.m_battleInfo != null && BattleData.Instance.m_battleInfo.nBossHide == 1)
            {
                isRenderCollider = false;
            }

            if (isRenderCollider)
            {
                EffectManager.Inatance.AddCommonEffect(100075, m_objEnemyHeadCollider.transform.position, 5001, null, true, m_objEnemyHeadCollider);
            }
        }

        return bIsTarget;

    }


    /// <summary>
    /// Undoes one pushed record. For a move, the monster goes back to its old position and grid, is
    /// marked as moving again, and gets effect 100003 back (the success handler removes it). For a
    /// placement, the new monster is removed, its card returns to the hand, a monster it pushed
    /// aside goes back to its old position, and the mana is refunded when bIsCheckMana is set.
    /// </summary>
    private void OnEmbattleRollback(CaradEmbbattleRecord caradEmbbattleRecord, bool bIsCheckMana = true)
    {
        if (caradEmbbattleRecord.m_bIsMoveCard)
        {
            //undo move card
            caradEmbbattleRecord.m_monObj.ChangeMonPos((int)caradEmbbattleRecord.m_oldFbPos);
            caradEmbbattleRecord.m_monObj.m_bfPos = caradEmbbattleRecord.m_oldFbPos;
            caradEmbbattleRecord.m_monObj.m_nGridIndex = (int)caradEmbbattleRecord.m_gridIndex;
            caradEmbbattleRecord.m_monObj.m_objCardMon.m_IsMoveCard = true;

            EffectManager.Inatance.AddBuffEffect(100003, caradEmbbattleRecord.m_monObj.m_objCardMon.m_cardMonfab, caradEmbbattleRecord.m_monObj.m_objCardMon.m_objEffectNode, caradEmbbattleRecord.m_monObj.m_objCardMon.m_RQEffectFront);
        }
        else
        {
            //undo card embattle
            if (caradEmbbattleRecord.m_bIsShowHeroCollider)
            {
                // The hero's head is lowered again if this placement had raised it as a target.
                ChangeHeroHeadStateBySel(false);
            }

            ArrowManager.Inatance.DelArrow(caradEmbbattleRecord.m_monObj.m_objCardMon.gameObject);
            m_MonsterManager.KillMonObjData(caradEmbbattleRecord.m_monObj);
            m_cHero.AddNewCardAtOnce(caradEmbbattleRecord.m_cardDataVo, true, false);
            m_cHero.TakeCardToHand();
            if (caradEmbbattleRecord.m_monPushObj != null)
            {
                caradEmbbattleRecord.m_monPushObj.ChangeMonPos((int)caradEmbbattleRecord.m_oldFbPos);

                bool bIsHaveBack = caradEmbbattleRecord.m_monPushObj.m_objCardMonBack != null && caradEmbbattleRecord.m_monPushObj.m_objCardMonBack.gameObject.activeSelf;
                ArrowManager.Inatance.UpdateArrow(caradEmbbattleRecord.m_monPushObj.m_objCardMon.gameObject, bIsHaveBack ? caradEmbbattleRecord.m_monPushObj.m_objCardMonBack.transform : caradEmbbattleRecord.m_monPushObj.m_objCardMon.m_objEffectNode.transform);
            }
            // Callers pass false when the server has not confirmed the placement, because mana is
            // only deducted in OnCardEmbattleReturnHandler on success. The rollback coroutine uses
            // the default true for confirmed records.
            if (bIsCheckMana)
            {
                // Refund happens only for a card that cost something and while mana is below the
                // current maximum. Example: mana 3 of 5 and cost 2 gives 5.
                if (caradEmbbattleRecord.m_cardDataVo.m_nRealCurCost > 0 && BattleData.Instance.m_heroData.m_nCurMana < BattleData.Instance.m_heroData.m_nCurMaxMana)
                {
                    BattleData.Instance.m_heroData.m_nCurMana += caradEmbbattleRecord.m_cardDataVo.m_nRealCurCost;
                    EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_REFRESHALLATT);
                    m_cHero.UpdateHandsCardState(IsBatGridFull());
                }
            }
        }
    }

    /// <summary>
    /// <param name="targetMoster">可能为空</param>
    /// <param name="playerCollider">可能为空</param>
    /// </summary>
    private bool IsTargetEffective(CardInfo cardInfo, CardMonster targetMoster, GameObject playerCollider)
    {
        // Checks the object the user clicked while a targeted card waits. The monster and the head
        // collider may each be null; a race target type that matches the monster returns true
        // before the switch. ALL accepts anything. Players are told apart by the collider's
        // instance name. A race type that does not match, and any type without a case below, give
        // false.
        if ((cardInfo == null) && (targetMoster == null) && (playerCollider == null))
        {
            return false;
        }

        if (cardInfo.nTargetType >= (int)GameDefine.CARD_TARGET_TYPE.CARD_TARGET_TYPE_RACE_BEGIN && targetMoster != null)
        {
            if (targetMoster.m_cardMonObjData.m_cardMonDataVo.m_cardInfo.nRace1 == cardInfo.nTargetType - (int)GameDefine.CARD_TARGET_TYPE.CARD_TARGET_TYPE_RACE_BEGIN
                || targetMoster.m_cardMonObjData.m_cardMonDataVo.m_cardInfo.nRace2 == cardInfo.nTargetType - (int)GameDefine.CARD_TARGET_TYPE.CARD_TARGET_TYPE_RACE_BEGIN)
            {
                return true;
            }
        }
        switch ((GameDefine.CARD_TARGET_TYPE)cardInfo.nTargetType)
        {
            case GameDefine.CARD_TARGET_TYPE.CARD_TARGET_TYPE_ALL:
                {
                    return true;
                }

            case GameDefine.CARD_TARGET_TYPE.CARD_TARGET_TYPE_ALL_USER:
                {
                    if (playerCollider != null)
                    {
                        return true;
                    }
                }
                break;

            case GameDefine.CARD_TARGET_TYPE.CARD_TARGET_TYPE_ALL_MONSTER:
                {
                    if (targetMoster != null)
                    {
                        return true;
                    }
                }
                break;

            case GameDefine.CARD_TARGET_TYPE.CARD_TARGET_TYPE_ALL_ENEMY:
                {
                    if (targetMoster != null && targetMoster.m_cardMonObjData.m_bIsBelongToHero == false ||
                        (playerCollider != null && playerCollider.name.Contains("EnemyHeadCollider(Clone)")))
                    {
                        return true;
                    }
                }
                break;

            case GameDefine.CARD_TARGET_TYPE.CARD_TARGET_TYPE_ALL_FRIEND:
                {
                    if (targetMoster != null && targetMoster.m_cardMonObjData.m_bIsBelongToHero ||
                         (playerCollider != null && playerCollider.name.Contains("HeroHeadCollider(Clone)")))
                    {
                        return true;
                    }
                }
                break;

            case GameDefine.CARD_TARGET_TYPE.CARD_TARGET_TYPE_ALL_ENEMY_MON:
                {
                    if (targetMoster != null && targetMoster.m_cardMonObjData.m_bIsBelongToHero == false)
                    {
                        return true;
                    }
                }
                break;

            case GameDefine.CARD_TARGET_TYPE.CARD_TARGET_TYPE_ALL_FRIEND_MON:
                {
                    if (targetMoster != null && targetMoster.m_cardMonObjData.m_bIsBelongToHero)
                    {
                        return true;
                    }
                }
                break;

            case GameDefine.CARD_TARGET_TYPE.CARD_TARGET_TYPE_ALL_ORANGE_MON:
                {
                    if (targetMoster != null && targetMoster.m_cardMonObjData.m_cardMonDataVo.m_cardInfo.nRare >= 4)
                    {
                        return true;
                    }
                }
                break;

            case GameDefine.CARD_TARGET_TYPE.CARD_TARGET_TYPE_ALL_UNORANGE_MON:
                {
                    if (targetMoster != null && targetMoster.m_cardMonObjData.m_cardMonDataVo.m_cardInfo.nRare < 4)
                    {
                        return true;
                    }
                }
                break;

            case GameDefine.CARD_TARGET_TYPE.CARD_TARGET_TYPE_ALL_FEMALE_MON:
                {
                    if (targetMoster != null && targetMoster.m_cardMonObjData.m_cardMonDataVo.m_cardInfo.nSex == (int)GameDefine.CARD_SEX_TYPE.CARD_SEX_TYPE_FEMALE)
                    {
                        return true;
                    }
                }
                break;

            case GameDefine.CARD_TARGET_TYPE.CARD_TARGET_TYPE_ALL_MALE_MON:
                {
                    if (targetMoster != null && targetMoster.m_cardMonObjData.m_cardMonDataVo.m_cardInfo.nSex == (int)GameDefine.CARD_SEX_TYPE.CARD_SEX_TYPE_MALE)
                    {
                        return true;
                    }
                }
                break;

            case GameDefine.CARD_TARGET_TYPE.CARD_TARGET_TYPE_ALL_HURT_MON:
                {
                    if (targetMoster != null && targetMoster.m_cardMonObjData.m_cardMonDataVo.m_nCurDef < targetMoster.m_cardMonObjData.m_cardMonDataVo.m_nMaxHp)
                    {
                        return true;
                    }
                }
                break;
        }

        return false;
    }
  
    /// <summary>
    /// Handles a hand card dropped on a grid. Arguments are the grid index, the card data and a
    /// side type; with fewer than three the card simply returns to the hand. Several checks can put
    /// the card back; if it passes, the card leaves the hand and a face-down monster is created. A
    /// targeted card then waits in target selection; an untargeted one is sent to the server. The
    /// record is pushed in both cases, because the return handler and target selection read it from
    /// the stack top.
    /// </summary>
    private void OnCardEmbattle(object[] args)
    {
        CaradEmbbattleRecord caradEmbbattleRecord;
        if (args == null || args.Length < 3)
        {
            m_cHero.TakeCardToHand();
        }
        else
        {
            // Battles whose grid type is GRID_OPEN_3 accept placements only on grids 1 to 3; a
            // drop on grids 4 to 6 returns the card and restores the monsters.
            if (BattleData.Instance.m_battleInfo != null && BattleData.Instance.m_battleInfo.eGridType == BattleInfo.GRID_TYPE.GRID_OPEN_3)
            {
                //over peak de places can not embattle
                if ((GRID_INDEX)(int)args[0] == GRID_INDEX.GRID_4 || (GRID_INDEX)(int)args[0] == GRID_INDEX.GRID_5 || (GRID_INDEX)(int)args[0] == GRID_INDEX.GRID_6)
                {
                    m_cHero.TakeCardToHand();
                    m_MonsterManager.OnRestore(BATTLE_FIGHT_POS.FIGHT_POS_NONE);
                    return;
                }
            }

            // Each field of the record struct is set before it is pushed; m_monObj is filled once
            // the monster has been created below.
            caradEmbbattleRecord.m_gridIndex = (GRID_INDEX)(int)args[0];
            caradEmbbattleRecord.m_cardDataVo = (CardDataVo)args[1];
            int sideType = (int)args[2];
            caradEmbbattleRecord.m_oldFbPos = BATTLE_FIGHT_POS.FIGHT_POS_NONE;
            caradEmbbattleRecord.m_monPushObj = null;
            caradEmbbattleRecord.m_nSide = 0;
            caradEmbbattleRecord.m_bIsShowHeroCollider = false;
            caradEmbbattleRecord.m_bIsMoveCard = false;
            caradEmbbattleRecord.m_newFbPos = BATTLE_FIGHT_POS.FIGHT_POS_NONE;

            //新手教学过程中，推卡相关步骤1--请求推卡
            if (BattleMain.m_bIsHaveTeach)
            {
                // The teaching step receives the 1-based position, that is grid index plus one.
                EventManager.SendEvent(GameEvent.EventType.TEACH_UPDATE_BATTLE_STATE_DATA, TeachManager.BATTLE_STATE_TYPE.REQUEST_PUSH_DOWN, (int)caradEmbbattleRecord.m_gridIndex + 1);

                // During teaching, a placement that breaks the scripted position rule is refused:
                // the teaching step is shown and the card goes back to the hand.
                if (BattleMain.m_bIsHaveTeach && Singleton<TeachManager>.Instance.CheckConditionByBattleTeach(
                    MainTeachInfo.TRIGGER_TYPE.ON_EMBATTLE_FIXED_POS_REVERSE, MainTeachInfo.TRIGGER_TYPE.ON_ROUND_START))//布置的东西是否合法
                {
                    Singleton<TeachManager>.Instance.CheckTriggerBattleTeach();
                    m_cHero.TakeCardToHand();
                    m_MonsterManager.OnRestore(BATTLE_FIGHT_POS.FIGHT_POS_NONE);
                    return;
                }
            }

            bool bIsNeedTarget = false;
            // A card that needs a target cannot be placed while the board offers no valid target
            // for it.
            if (caradEmbbattleRecord.m_cardDataVo.m_cardInfo.bIsNeedTarget)
            {
                bIsNeedTarget = IsHaveEffectiveTarget(caradEmbbattleRecord.m_cardDataVo.m_cardInfo);
                if (!bIsNeedTarget)
                {
                    m_cHero.TakeCardToHand();
                    m_MonsterManager.OnRestore(BATTLE_FIGHT_POS.FIGHT_POS_NONE);
                    return;
                }
            }

            MonsterObjData targetMonster = m_MonsterManager.GetMonData(caradEmbbattleRecord.m_gridIndex);
            // Dropping on an occupied grid with a non-zero side type pushes the monster already
            // there; CheckSide decides whether that is possible and returns the side to push
            // toward. When it is not possible, the card returns to the hand and nothing is
            // recorded.
            if (targetMonster != null && sideType != 0)
            {
                GRID_INDEX turnIndex = GRID_INDEX.GRID_NONE;
                int nTempSide = 0;
                bool bIsCanTurn = m_MonsterManager.CheckSide(BattleData.Instance.m_battleInfo, caradEmbbattleRecord.m_gridIndex, sideType, ref turnIndex, ref nTempSide);
                if (!bIsCanTurn)
                {
                    m_cHero.TakeCardToHand();
                    return;
                }

                caradEmbbattleRecord.m_nSide = nTempSide;
                // The pushed monster is moved to the position derived from its grid and the chosen
                // side, and its arrow is re-anchored to its back object if that is showing,
                // otherwise to its effect node.
                BATTLE_FIGHT_POS nCurrPos = m_MonsterManager.GetPosByGridSide(caradEmbbattleRecord.m_gridIndex, caradEmbbattleRecord.m_nSide);
                targetMonster.ChangeMonPos((int)nCurrPos);

                bool bIsHaveBack = targetMonster.m_objCardMonBack != null && targetMonster.m_objCardMonBack.gameObject.activeSelf;
                ArrowManager.Inatance.UpdateArrow(targetMonster.m_objCardMon.gameObject, bIsHaveBack ? targetMonster.m_objCardMonBack.transform : targetMonster.m_objCardMon.m_objEffectNode.transform);

                // Grid index g maps to fight position g + 1; rollback moves the pushed monster
                // back to this position.
                caradEmbbattleRecord.m_oldFbPos = (BATTLE_FIGHT_POS)((int)caradEmbbattleRecord.m_gridIndex + 1);
                caradEmbbattleRecord.m_monPushObj = targetMonster;
            }

            m_cHero.DelHandCard(caradEmbbattleRecord.m_cardDataVo);
            m_cHero.TakeCardToHand();
            caradEmbbattleRecord.m_monObj = m_MonsterManager.CreateMon((int)caradEmbbattleRecord.m_gridIndex, caradEmbbattleRecord.m_cardDataVo,  true, MONSTER_SHOW_STATE.OPEN_STATE_CLOSE);
            if (bIsNeedTarget)
            {
                // A targeted card does not reach the server yet; OnCardSelTargetEmbattle sends the
                // request once a target is clicked.
                BattleData.Instance.m_battleStatus = GameDefine.BATTLE_STATUS.BAT_STA_EMBATTLE_SEL_TARGET;
                //处理HeroHeadCollider的状态显示
                caradEmbbattleRecord.m_bIsShowHeroCollider = UpdateTargetState(caradEmbbattleRecord.m_cardDataVo.m_cardInfo);
            }
            else
            {
                // Request arguments: big round, card index, 1-based position, side type 0, push
                // side, target id 0, and the return handler.
                Singleton<NetSender>.Instance.CS_ReqEmbattle(BattleData.Instance.m_nBigRound, caradEmbbattleRecord.m_cardDataVo.m_nCardIndex, (int)caradEmbbattleRecord.m_gridIndex + 1, 0, caradEmbbattleRecord.m_nSide, 0, OnCardEmbattleReturnHandler);
            }
            BattleData.Instance.m_stackCardEmbattleRecord.Push(caradEmbbattleRecord);
        }
    }

    /// <summary>
    /// Handles moving a monster that is already on the board. Arguments are the side type, the
    /// monster, the side and the new fight position; with fewer than four, nothing happens. The
    /// monster's stored position is left unchanged here and updated only when the server confirms;
    /// on rejection, rollback returns it to its old position.
    /// </summary>
    private void OnCardMoveEmbattle(object[] args)
    {
        if(args == null || args.Length < 4)
            return;
        
        int sideType = (int)args[0];
		CaradEmbbattleRecord caradEmbbattleRecord;
        caradEmbbattleRecord.m_monObj = (MonsterObjData)args[1];
        caradEmbbattleRecord.m_gridIndex = (GRID_INDEX)caradEmbbattleRecord.m_monObj.m_nGridIndex;
        caradEmbbattleRecord.m_cardDataVo = caradEmbbattleRecord.m_monObj.m_cardMonDataVo;
        caradEmbbattleRecord.m_oldFbPos = caradEmbbattleRecord.m_monObj.m_bfPos;
        caradEmbbattleRecord.m_monPushObj = null;
        caradEmbbattleRecord.m_nSide = (int)args[2];
        caradEmbbattleRecord.m_bIsShowHeroCollider = false;
        caradEmbbattleRecord.m_bIsMoveCard = true;
        caradEmbbattleRecord.m_newFbPos = (BATTLE_FIGHT_POS)(int)args[3];

        Singleton<NetSender>.Instance.CS_ReqEmbattle(BattleData.Instance.m_nBigRound, caradEmbbattleRecord.m_cardDataVo.m_nCardIndex,  
            (int)caradEmbbattleRecord.m_gridIndex + 1, sideType, caradEmbbattleRecord.m_nSide, 0, OnCardEmbattleReturnHandler);

        BattleData.Instance.m_stackCardEmbattleRecord.Push(caradEmbbattleRecord);
    }

    /// <summary>
    /// Handles the click that picks a target for the placement on top of the stack. A monster gives
    /// its effect node as the arrow end and its monster id; the enemy head gives id -2 and the hero
    /// head -1, the same ids InitMonData reads back on reconnect. A click on nothing is treated as
    /// an invalid target.
    /// </summary>
    private void OnCardSelTargetEmbattle(object[] args)
    {

        bool bIsEffective = false;
        GameObject targetObj = null;
        int nID = 0;

        CaradEmbbattleRecord caradEmbbattleRecord;

        GameObject tempObj = null;
        if (args != null && args.Length > 0)
        {
            tempObj = args[0] as GameObject;
        }

        if (tempObj != null)
        {
            caradEmbbattleRecord = BattleData.Instance.m_stackCardEmbattleRecord.Peek();
            CardMonster monster = tempObj.GetComponent<CardMonster>();
            if (monster)
            {
                bIsEffective = IsTargetEffective(caradEmbbattleRecord.m_cardDataVo.m_cardInfo, monster, null);
                targetObj = monster.m_objEffectNode;
                nID = monster.m_cardMonObjData.m_cardMonDataVo.m_nMonsterId;
            }
            else
            {
                bIsEffective = IsTargetEffective(caradEmbbattleRecord.m_cardDataVo.m_cardInfo, null, tempObj);
                targetObj = tempObj;
                if (targetObj.name.Contains("EnemyHeadCollider(Clone)"))
                {
                    nID = -2;
                }
                else if (targetObj.name.Contains("HeroHeadCollider(Clone)"))
                {
                    nID = -1;
                }
            }
            
        }

        //非新手教学
        bool isHaveTeachIsReverseCheck = true;
        // Only in a PVE teaching battle with teaching active does an invalid click leave the
        // selection open; everywhere else it cancels the placement.
        if (BattleMain.m_bIsHaveTeach && BattleData.Instance.m_battleEnterInfo != null && BattleData.Instance.m_battleEnterInfo.nType == (int)PVE_BATTLE_TYPE.TEACH_BATTLE)
        {
            isHaveTeachIsReverseCheck = false;
        }

        // Equivalent to bIsEffective || isHaveTeachIsReverseCheck: the highlights are cleared and
        // the status leaves target selection unless an invalid click happens in a teaching battle.
        if (bIsEffective || ( !(bIsEffective) && isHaveTeachIsReverseCheck))
        {
            EffectManager.Inatance.DeleteEffectByID(100075);
            if (BattleData.Instance.m_battleStatus == GameDefine.BATTLE_STATUS.BAT_STA_EMBATTLE_SEL_TARGET)
            {
                BattleData.Instance.m_battleStatus = GameDefine.BATTLE_STATUS.BAT_STA_EMBATTLE;
            }
        }

        if (bIsEffective == false)
        {
            // Cancelling pops the record and undoes the placement without a refund, since no mana
            // was taken for an unconfirmed placement.
            if (isHaveTeachIsReverseCheck)
            {
                caradEmbbattleRecord = BattleData.Instance.m_stackCardEmbattleRecord.Pop();
                OnEmbattleRollback(caradEmbbattleRecord, false);
            }
            return;
        }

        caradEmbbattleRecord = BattleData.Instance.m_stackCardEmbattleRecord.Peek();

        // An enemy-head target gets a UI arrow; the hero head and monsters get a world arrow from
        // the placed card's back object to the target.
        if ("EnemyHeadCollider(Clone)" == targetObj.name)
        {
            ArrowManager.Inatance.AddUIArrow(caradEmbbattleRecord.m_monObj.m_objCardMon.gameObject, caradEmbbattleRecord.m_monObj.m_objCardMonBack.transform);
        }
        else if("HeroHeadCollider(Clone)" == targetObj.name)
        {
            ArrowManager.Inatance.AddArrow(caradEmbbattleRecord.m_monObj.m_objCardMon.gameObject, caradEmbbattleRecord.m_monObj.m_objCardMonBack.transform, targetObj.transform, false, true);
        }
        else
        {
            ArrowManager.Inatance.AddArrow(caradEmbbattleRecord.m_monObj.m_objCardMon.gameObject, caradEmbbattleRecord.m_monObj.m_objCardMonBack.transform, targetObj.transform, false, true);
        }

        // Same request as an untargeted placement, with the chosen target id in place of 0.
        Singleton<NetSender>.Instance.CS_ReqEmbattle(BattleData.Instance.m_nBigRound, caradEmbbattleRecord.m_cardDataVo.m_nCardIndex, 
            (int)caradEmbbattleRecord.m_gridIndex + 1, 0, caradEmbbattleRecord.m_nSide, nID, OnCardEmbattleReturnHandler);
        if (BattleMain.m_bIsHaveTeach)
        {
            EventManager.SendEvent(GameEvent.EventType.TEACH_UPDATE_BATTLE_STATE_DATA, TeachManager.BATTLE_STATE_TYPE.SELECT_TARGET_SUC);
        }
    }

    /// <summary>
    /// 改变目标时，处理HeroHeadCollider的状态显示
    /// </summary>
    /// <param name="bIsShow"></param>
    private void ChangeHeroHeadStateBySel(bool bIsShow)
    {
        // Raises the hero's head collider to y -5.2 while it is a target and returns it to y -8,
        // its RecordStart position, otherwise; the UI is told to match.
        if (m_objHeroHeadCollider == null)
            return;

        if (bIsShow)
        {
            EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_CHANGE_HEAD_SHOW_STATE, true);
            m_objHeroHeadCollider.transform.position = new Vector3(0.0f, -5.2f, 12.0f);
        }
        else
        {
            EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_CHANGE_HEAD_SHOW_STATE, false);
            m_objHeroHeadCollider.transform.position = new Vector3(0.0f, -8.0f, 12.0f);
        }
    }

    /// <summary>
    /// Server reply to a placement or move. The status always returns to EMBATTLE. On success the
    /// record stays on the stack (only peeked) so a later rollback can still undo it; on failure it
    /// is popped and undone at once.
    /// </summary>
    private void OnCardEmbattleReturnHandler(int errCode)
    {
        BattleData.Instance.m_battleStatus = GameDefine.BATTLE_STATUS.BAT_STA_EMBATTLE;
        CaradEmbbattleRecord caradEmbbattleRecord;
        if (errCode == 0)
        {
            // With && binding before ||, the rollback button is enabled when there is no enter
            // config, when the back type is anything but FALSE_TYPE, or when it is FALSE_TYPE in a
            // battle that is not a teaching battle.
            if (BattleData.Instance.m_battleEnterInfo == null || (BattleData.Instance.m_battleEnterInfo.nType != (int)PVE_BATTLE_TYPE.TEACH_BATTLE && BattleData.Instance.m_battleEnterInfo.uiBackType == BattleEnterInfo.UIBackType.FALSE_TYPE || BattleData.Instance.m_battleEnterInfo.uiBackType != BattleEnterInfo.UIBackType.FALSE_TYPE))
            {
                EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_CHANGE_ROLLBACK_BTN, true);
            }
            
            caradEmbbattleRecord = BattleData.Instance.m_stackCardEmbattleRecord.Peek();
            if (caradEmbbattleRecord.m_bIsMoveCard)
            {
                // A move is committed only now: new position, grid = position − 1, moving flag
                // cleared and the move effect removed. Example: new position FIGHT_POS_4 gives
                // grid index 3.
                caradEmbbattleRecord.m_monObj.m_bfPos = caradEmbbattleRecord.m_newFbPos;
                caradEmbbattleRecord.m_monObj.m_nGridIndex = (int)caradEmbbattleRecord.m_newFbPos - 1;
                caradEmbbattleRecord.m_monObj.m_objCardMon.m_IsMoveCard = false;

                EffectManager.Inatance.DeleteEffectByID(caradEmbbattleRecord.m_monObj.m_objCardMon.m_cardMonfab, 100003);
            }
            else
            {
                //新手教学过程中，推卡相关步骤2--推卡成功
                if (BattleMain.m_bIsHaveTeach && caradEmbbattleRecord.m_monObj != null)
                {
                    EventManager.SendEvent(GameEvent.EventType.TEACH_UPDATE_BATTLE_STATE_DATA, TeachManager.BATTLE_STATE_TYPE.PUSH_DOWN, caradEmbbattleRecord.m_cardDataVo.m_nCardId, caradEmbbattleRecord.m_monObj.m_objCardMon.gameObject);
                    Singleton<TeachManager>.Instance.CheckTriggerBattleTeach();
                }

                if (caradEmbbattleRecord.m_bIsShowHeroCollider)
                {
                    ChangeHeroHeadStateBySel(false);
                }
                //更新属性
                while (BattleData.Instance.m_queEmbattleReturnCardAttChange.Count > 0)
                {
                    tcgNetwork.BattleCard battleCard = BattleData.Instance.m_queEmbattleReturnCardAttChange.Dequeue();
                    if (battleCard == null)
                        continue;

                    m_MonsterManager.ChangeCardAtt(battleCard);
                }

                // 扣MP
                if (caradEmbbattleRecord.m_cardDataVo.m_nRealCurCost > 0)
                {
                    BattleData.Instance.m_heroData.m_nCurMana -= caradEmbbattleRecord.m_cardDataVo.m_nRealCurCost;
                    if (BattleData.Instance.m_heroData.m_nCurMana < 0)
                    {
                        BattleData.Instance.m_heroData.m_nCurMana = 0;
                    }

                    EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_REFRESHALLATT);

                    m_cHero.UpdateHandsCardState(IsBatGridFull());
                }
            }
        }
        else
        {
            caradEmbbattleRecord = BattleData.Instance.m_stackCardEmbattleRecord.Pop();

            //undo    card     embattle
            OnEmbattleRollback(caradEmbbattleRecord, false);
        }
        
    }

    /// <summary>
    /// 播放完战斗事件后 回退
    /// </summary>
    private void OnRollBack(object[] arg)
    {
        // The optional first argument asks for a single step back instead of a full rollback.
        bool bIsBackOneStep = false;
        if (arg != null && arg.Length > 0)
        {
            bIsBackOneStep = (bool)arg[0];
        }
        StartCoroutine(RollBack(bIsBackOneStep));
    }

    /// <summary>
    /// Pops records newest first, one per frame, each undone with the mana refund. Example: stack
    /// A, B, C with C on top: one step undoes only C; a full rollback undoes C, B and A over three
    /// frames.
    /// </summary>
    private IEnumerator RollBack(bool bIsBackOneStep)
    {
        while (BattleData.Instance.m_stackCardEmbattleRecord.Count > 0)
        {
            CaradEmbbattleRecord caradEmbbattleRecord = BattleData.Instance.m_stackCardEmbattleRecord.Pop();
            OnEmbattleRollback(caradEmbbattleRecord);
            if (bIsBackOneStep)
            {
                yield break;
            }
            yield return null;
        }
        
    }

    /// <summary>
    /// Shows the grid highlight while a card is dragged. arg[0] is the slot in the transform array
    /// and arg[1] the grid whose monster is restored so the highlight is not hidden under it; fewer
    /// than two arguments, or a slot beyond the six slots, hide the highlight instead.
    /// </summary>
    private void OnBattleShowGridHandle(object[] arg)
    {
        if (arg == null || arg.Length < 2)
        {
            if (m_gridSkeAni != null)
            {
                m_gridSkeAni.gameObject.SetActive(false);
            }
            return;
        }

        // In GRID_OPEN_3 battles, grids 4 to 6 get no highlight, and the highlight's current state
        // is left as it is.
        if (BattleData.Instance.m_battleInfo !=null && BattleData.Instance.m_battleInfo.eGridType == BattleInfo.GRID_TYPE.GRID_OPEN_3 && (int)arg[0] >= (int)GRID_INDEX.GRID_4 && (int)arg[0] <= (int)GRID_INDEX.GRID_6)
        {
            return;
        }
        GRID_INDEX gridIndex = (GRID_INDEX)(int)arg[1];
        MonsterObjData WillCoverMon = m_MonsterManager.GetMonData(gridIndex);
        if (WillCoverMon != null)
            WillCoverMon.OnRestore();//若有怪物，覆盖当前地块的（闪烁或）格子遮罩格子

        int nIndex = (int)arg[0];
        if (nIndex >= DOWN_FLASH_GRID_TRANSFORM.Length)
        {
            if (m_gridSkeAni != null)
            {
                m_gridSkeAni.gameObject.SetActive(false);
            }
            return;
        }

        if (m_gridSkeAni != null)
        {
            m_gridSkeAni.gameObject.transform.position = DOWN_FLASH_GRID_TRANSFORM[nIndex].m_VecPos;
            m_gridSkeAni.gameObject.transform.rotation = DOWN_FLASH_GRID_TRANSFORM[nIndex].m_QuatRot;
            m_gridSkeAni.gameObject.transform.localScale = DOWN_FLASH_GRID_TRANSFORM[nIndex].m_VecScale;

            m_gridSkeAni.state.SetAnimation(0, "dj01", false);
            m_gridSkeAni.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Hides the grid highlight; an optional grid index also restores the monster on that grid.
    /// </summary>
    private void OnBattleHideGridHandle(object[] arg)
    {
        if (m_gridSkeAni != null)
        {
            m_gridSkeAni.gameObject.SetActive(false);
        }

        if (arg != null && arg.Length >= 1)
        {
            GRID_INDEX gridIndex = (GRID_INDEX)(int)arg[0];
            MonsterObjData WillCoverMon = m_MonsterManager.GetMonData(gridIndex);
            if (WillCoverMon != null)
                WillCoverMon.OnRestore();
        }
    }

    /// <summary>
    /// Asks the monster manager which grids the monster could move to from its grid. The list is
    /// always returned through the out parameter, and the result is true when it is not empty.
    /// </summary>
    public bool OnCheckMoveCardOK(MonsterObjData monsterObjData, out System.Collections.ArrayList gridArray)
    {
        bool isMoveCardOK = false;

        gridArray = m_MonsterManager.GRID_INDEXTYPE((GRID_INDEX)monsterObjData.m_nGridIndex);
        if (gridArray.Count > 0)
        {
            return true;
        }

        return isMoveCardOK;
    }

    /// <summary>
    /// Replaces the move markers: the old ones are destroyed, then one looping "flashtishi01"
    /// marker is created for each 1-based grid number in arg, at slot number − 1. Example: [2, 5]
    /// places markers at slots 1 and 4. A null list only clears the markers.
    /// </summary>
    public void OnShowMoveCardGridAndFlag(System.Collections.ArrayList arg)
    {
        for (int i = 0; i < m_moveCardSkeAni.Length; i++ )
        {
            if (m_moveCardSkeAni[i] != null)
            {
                GameObject.Destroy(m_moveCardSkeAni[i].gameObject);
            }
        }

        if (null == arg)
        {
            return;
        }

        for (int j = 0; j < arg.Count; j++)
        {
            GameObject prefab = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/Effect/Xingjun");
            GameObject newSklAni = GameObject.Instantiate(prefab, new Vector3(0.0f, 0.0f, -1.0f), new Quaternion(0.0f, 0.0f, 0.0f, 0.0f)) as GameObject;
            m_moveCardSkeAni[j] = newSklAni.GetComponent<SkeletonAnimation>();
            m_moveCardSkeAni[j].SetRenderQueue(2001, true);
            m_moveCardSkeAni[j].gameObject.transform.position = DOWN_FLASH_GRID_BLING_TRANSFORM[(int)(arg[j])-1].m_VecPos;
            m_moveCardSkeAni[j].gameObject.transform.rotation = DOWN_FLASH_GRID_BLING_TRANSFORM[(int)(arg[j] )- 1].m_QuatRot;
            m_moveCardSkeAni[j].gameObject.transform.localScale = DOWN_FLASH_GRID_BLING_TRANSFORM[(int)(arg[j] )- 1].m_VecScale;
            m_moveCardSkeAni[j].state.SetAnimation(0, "flashtishi01", true);
            m_moveCardSkeAni[j].gameObject.SetActive(true);
        }
     }

    #endregion

    #region teach layout

    /// <summary>
    /// Shows or hides the preview of a card. arg[0] is show or hide; arg[1] is a board monster or
    /// null, and when it is null arg[2] holds the card data. Hero cards use the hero widget; other
    /// cards get a freshly created card under the MonCard widget. The preview sits at y 180 for the
    /// hero's own monsters and lower for the enemy's.
    /// </summary>
    private void OnShowCardMosterDisplay(object[] arg)
    {
        bool bShow = (bool)arg[0];
        Transform CardDisPlayTransform = m_objCardMosterOnDisPlay.transform.FindChild("DisWidget/MonCard");
        Transform HeroDisPlayTransform = m_objCardMosterOnDisPlay.transform.FindChild("DisWidget/HeroWidget");

        if (bShow)
        {
            MonsterObjData monsterObjData = (MonsterObjData)arg[1];
            if (monsterObjData != null)
            {
                m_objCardMosterOnDisPlay.SetActive(true);

                if (monsterObjData.m_cardMonDataVo.m_bIsHeroCard)
                {
                    CardDisPlayTransform.gameObject.SetActive(false);
                    HeroDisPlayTransform.gameObject.SetActive(true);

                    // Each show tweens from scale 0 to 1 over 0.1 seconds; hiding sets the scale
                    // back to 0 so the next tween starts from there.
                    TweenScale.Begin(HeroDisPlayTransform.gameObject, 0.1f, new Vector3(1.0f, 1.0f, 1.0f)).from = new Vector3(0.0f, 0.0f, 0.0f);


                    HeroDisPlayTransform.gameObject.GetComponent<BaseHeroCard>().SetHeroCard(monsterObjData.m_cardMonDataVo.m_cardInfo.nID, monsterObjData.m_cardMonDataVo.m_listEquip);
                    HeroDisPlayTransform.gameObject.transform.localPosition = monsterObjData.m_bIsBelongToHero ? new Vector3(0.0f, 180.0f, 0.0f) : new Vector3(0.0f, -353.0f, 0.0f);
                }
                else
                {
                    CardDisPlayTransform.gameObject.SetActive(true);
                    HeroDisPlayTransform.gameObject.SetActive(false);
                    TweenScale.Begin(CardDisPlayTransform.gameObject, 0.1f, new Vector3(1.0f, 1.0f, 1.0f)).from = new Vector3(0.0f, 0.0f, 0.0f);



                    disArrayCard = GameObject.Instantiate(Singleton<GameDataManager>.Instance.LoadObject<GameObject>(DISPLAY_CARD_PATH)) as GameObject;
                    Singleton<UIManager>.Instance.Attach(CardDisPlayTransform.gameObject, disArrayCard);
                    BaseArrayCard baseArrayCard = disArrayCard.GetComponent<BaseArrayCard>();
                    baseArrayCard.SetArrayCardData(monsterObjData.m_cardMonDataVo.m_cardInfo.nID, 0, false);

                    // A card whose rule text has keywords is moved left to x -130 to make room for
                    // the tips panel; others sit at x 5.
                    if (KeywordInfo.IsHaveKeyword(monsterObjData.m_cardMonDataVo.m_cardInfo.strRuleText))
                    {
                        CardDisPlayTransform.transform.localPosition = monsterObjData.m_bIsBelongToHero ? new Vector3(-130.0f, 180.0f, 0.0f) : new Vector3(-130.0f, -200.0f, 0.0f);
                        TipsManager.Instance.ShowCardTips(monsterObjData.m_cardMonDataVo.m_cardInfo, CardDisPlayTransform.gameObject, new Vector3(1.0f, 1.0f, 1.0f), true, new Vector2(0.0f,30.0f));
                    }
                    else
                    {
                        CardDisPlayTransform.transform.localPosition = monsterObjData.m_bIsBelongToHero ? new Vector3(5.0f, 180.0f, 0.0f) : new Vector3(5.0f, -200.0f, 0.0f);
                    }
                }
            }
            else
            {
                // Without a monster, the preview comes from card data in arg[2] and is always
                // placed on the hero's side.
                if (arg.Length > 2)
                {
                    CardDataVo cardDataVo = (CardDataVo)arg[2];
                    m_objCardMosterOnDisPlay.SetActive(true);

                    if (cardDataVo.m_bIsHeroCard)
                    {
                        CardDisPlayTransform.gameObject.SetActive(false);
                        HeroDisPlayTransform.gameObject.SetActive(true);

                        TweenScale.Begin(HeroDisPlayTransform.gameObject, 0.1f, new Vector3(1.0f, 1.0f, 1.0f)).from = new Vector3(0.0f, 0.0f, 0.0f);

                        HeroDisPlayTransform.gameObject.GetComponent<BaseHeroCard>().SetHeroCard(cardDataVo.m_cardInfo.nID ,cardDataVo.m_listEquip);
                        HeroDisPlayTransform.gameObject.transform.localPosition = new Vector3(0.0f, 180.0f, 0.0f);
                    }
                    else
                    {
                        CardDisPlayTransform.gameObject.SetActive(true);
                        HeroDisPlayTransform.gameObject.SetActive(false);
                        TweenScale.Begin(CardDisPlayTransform.gameObject, 0.1f, new Vector3(1.0f, 1.0f, 1.0f)).from = new Vector3(0.0f, 0.0f, 0.0f);

                        disArrayCard = GameObject.Instantiate(Singleton<GameDataManager>.Instance.LoadObject<GameObject>(DISPLAY_CARD_PATH)) as GameObject;
                        Singleton<UIManager>.Instance.Attach(CardDisPlayTransform.gameObject, disArrayCard);
                        BaseArrayCard baseArrayCard = disArrayCard.GetComponent<BaseArrayCard>();
                        baseArrayCard.SetArrayCardData(cardDataVo.m_cardInfo.nID, 0, false);
                        if (KeywordInfo.IsHaveKeyword(cardDataVo.m_cardInfo.strRuleText))
                        {
                            CardDisPlayTransform.transform.localPosition = new Vector3(-130.0f, 180.0f, 0.0f);
                                
                            TipsManager.Instance.ShowCardTips(cardDataVo.m_cardInfo, CardDisPlayTransform.gameObject, new Vector3(1.0f, 1.0f, 1.0f), true, new Vector2(0.0f, 30.0f));
                        }
                        else
                        {
                            CardDisPlayTransform.transform.localPosition = new Vector3(5.0f, 180.0f, 0.0f);
                        }
                    }
                }
            }
        }
        else
        {
            // Hiding closes the tips, zeroes both widgets' scale, destroys the created card
            // immediately and deactivates both widgets.
            TipsManager.Instance.Hide();
            CardDisPlayTransform.transform.localScale = new Vector3(0.0f, 0.0f, 0.0f);
            HeroDisPlayTransform.transform.localScale = new Vector3(0.0f, 0.0f, 0.0f);
            GameObject.DestroyImmediate(disArrayCard);

            CardDisPlayTransform.gameObject.SetActive(false);
            HeroDisPlayTransform.gameObject.SetActive(false);

        }
    }

    /// <summary>
    /// Previews a hero card from the hand: non-null args show it at y -60 at full scale with the
    /// inner HeroCard child hidden; null args hide it and reactivate that child.
    /// </summary>
    private void OnShowHandHeroCardDisplay(object[] args)
    {
        Transform CardDisPlayTransform = m_objCardMosterOnDisPlay.transform.FindChild("DisWidget/MonCard");
        Transform HeroDisPlayTransform = m_objCardMosterOnDisPlay.transform.FindChild("DisWidget/HeroWidget");
        Transform HeroDisPlay = HeroDisPlayTransform.Find("HeroCard");

        if (args != null)
        {
            CardDataVo cardVo = (CardDataVo)args[0];
            m_objCardMosterOnDisPlay.SetActive(true);
            
            CardDisPlayTransform.gameObject.SetActive(false);
            HeroDisPlayTransform.gameObject.SetActive(true);

            HeroDisPlayTransform.gameObject.GetComponent<BaseHeroCard>().SetHeroCard(cardVo.m_cardInfo.nID, cardVo.m_listEquip);

            HeroDisPlay.gameObject.SetActive(false);
            HeroDisPlayTransform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
            HeroDisPlayTransform.transform.localPosition = new Vector3(0.0f, -60.0f, 0.0f);
        }
        else
        {
            HeroDisPlayTransform.localScale = new Vector3(0.0f, 0.0f, 0.0f);
            HeroDisPlay.gameObject.SetActive(true);
            CardDisPlayTransform.gameObject.SetActive(false);
            HeroDisPlayTransform.gameObject.SetActive(false);
        }
    }

    #endregion




    #region   play legend and spine

    /// <summary>
    /// Plays the animation on track 0; a null skeleton is logged and ignored.
    /// </summary>
    private void SetAnimation(SkeletonAnimation skeAni, string anim, bool loop = false)
    {
        if (null == skeAni)
        {
            LogMgr.Log("skeletonAnimation is null", LogType.Log);
            return;
        }

        skeAni.state.SetAnimation(0, anim, loop);
    }

    /// <summary>
    /// Places the opening monsters and deals the hands. After a 2 second pause it creates the
    /// hero's then the enemy's queued monsters face up, 0.5 seconds apart with a final 1 second,
    /// and none of these pauses occur on reconnect. A normal start then deals the opening hand. A
    /// reconnect instead rebuilds the hand and the placements that were still pending. Either way
    /// m_bInitLoad ends true, which OnBattleStartEmbattleHandle waits for.
    /// </summary>
    private IEnumerator InitMonData()
    {
        yield return new WaitForSeconds(2.0f);

        Queue<CliBatMonCardData> qBatMonCard = BattleData.Instance.m_queBattleIniHeroMonData;

        if (qBatMonCard != null)
        {
            while (qBatMonCard.Count > 0)
            {
                CliBatMonCardData BCard = qBatMonCard.Dequeue();
                if (BCard == null)
                    continue;
                m_MonsterManager.CreateMon(BCard, MONSTER_SHOW_STATE.OPEN_STATE_OPEN);

                if (!BattleData.Instance.m_bIsReConnect)
                {
                    yield return new WaitForSeconds(0.5f);
                }
            }
        }

        qBatMonCard = BattleData.Instance.m_queBattleIniEnemyMonData;
        if (qBatMonCard != null)
        {
            while (qBatMonCard.Count > 0)
            {
                CliBatMonCardData BCard = qBatMonCard.Dequeue();
                if (BCard == null)
                    continue;
                m_MonsterManager.CreateMon(BCard, MONSTER_SHOW_STATE.OPEN_STATE_OPEN);

                if (!BattleData.Instance.m_bIsReConnect)
                {
                    yield return new WaitForSeconds(0.5f);
                }
            }
        }
        if (!BattleData.Instance.m_bIsReConnect)
        {
            yield return new WaitForSeconds(1.0f);
        }

        //初始化和战斗开始公用部分
        if (!BattleData.Instance.m_bIsReConnect)
        {
            m_nChangeCardState = (int)INIT_CARD_STATE.INIT_CARD_STATE_NEW;
        }
        else
        {
            m_nChangeCardState = (int)INIT_CARD_STATE.INIT_CARD_STATE_CHANGEOVER;
        } 

        //进入战斗
        if (!BattleData.Instance.m_bIsReConnect)
        {
            // m_bInitLoad is set before dealing, because the move-in-over sent when there are no
            // cards can lead straight into the embattle phase, which checks it.
            BattleData.Instance.m_bInitLoad = true;
            if (!m_cHero.InitCard())   //card exit
            {
                EventManager.SendEvent(GameEvent.EventType.BATTLE_REPLACE_CARD_MOVEINOVER);
            }
        }
        else
        {
            // On reconnect, hand cards are added one per frame, then laid out after 0.5 seconds.
            if (BattleData.Instance.m_heroData.m_listHandCards != null && BattleData.Instance.m_heroData.m_listHandCards.Count > 0)
            {
                for (int i = 0; i < BattleData.Instance.m_heroData.m_listHandCards.Count; i++)
                {
                    CardDataVo info = BattleData.Instance.m_heroData.m_listHandCards[i];
                    if (info != null)
                    {
                        m_cHero.AddNewCardAtOnce(info, false, true);
                        yield return null;
                    }
                }
            }

            yield return new WaitForSeconds(0.5f);

            m_cHero.TakeCardToHand();
            // Each pending placement from the server is replayed: position − 1 gives the grid, a
            // monster already there is pushed by the recorded side, a face-down monster is created
            // and the target arrow is drawn, then the record is pushed so it can be rolled back
            // like a fresh placement.
            if (BattleData.Instance.m_bIsReConnect && BattleData.Instance.m_listReCoCardEmbattleRecord != null && BattleData.Instance.m_listReCoCardEmbattleRecord.Count > 0)
            {
                for (int i = 0; i < BattleData.Instance.m_listReCoCardEmbattleRecord.Count; i++)
                {
                    ReconnectCardEmbbattleRecord reconnectCardEmbbattleRecord = BattleData.Instance.m_listReCoCardEmbattleRecord[i];

                    CaradEmbbattleRecord caradEmbbattleRecord;
                    caradEmbbattleRecord.m_gridIndex = (GRID_INDEX)(reconnectCardEmbbattleRecord.layoutCard.position - 1);
                    caradEmbbattleRecord.m_cardDataVo = reconnectCardEmbbattleRecord.cardDataVo;
                    caradEmbbattleRecord.m_nSide = reconnectCardEmbbattleRecord.layoutCard.side;
                    caradEmbbattleRecord.m_bIsShowHeroCollider = false;
                    caradEmbbattleRecord.m_bIsMoveCard = false;
                    caradEmbbattleRecord.m_newFbPos = BATTLE_FIGHT_POS.FIGHT_POS_NONE;

                    MonsterObjData targetMonster = m_MonsterManager.GetMonData(caradEmbbattleRecord.m_gridIndex);
                    if (targetMonster != null && caradEmbbattleRecord.m_nSide > 0)
                    {
                        BATTLE_FIGHT_POS nCurrPos = m_MonsterManager.GetPosByGridSide(caradEmbbattleRecord.m_gridIndex, caradEmbbattleRecord.m_nSide);
                        targetMonster.ChangeMonPos((int)nCurrPos);

                        bool bIsHaveBack = targetMonster.m_objCardMonBack != null && targetMonster.m_objCardMonBack.gameObject.activeSelf;
                        ArrowManager.Inatance.UpdateArrow(targetMonster.m_objCardMon.gameObject, bIsHaveBack ? targetMonster.m_objCardMonBack.transform : targetMonster.m_objCardMon.m_objEffectNode.transform);
                    }
                    caradEmbbattleRecord.m_oldFbPos = (BATTLE_FIGHT_POS)((int)caradEmbbattleRecord.m_gridIndex + 1);
                    caradEmbbattleRecord.m_monPushObj = targetMonster;

                    caradEmbbattleRecord.m_monObj = m_MonsterManager.CreateMon((int)caradEmbbattleRecord.m_gridIndex, caradEmbbattleRecord.m_cardDataVo, true, MONSTER_SHOW_STATE.OPEN_STATE_CLOSE);
                    // Target id -1 is the hero head and -2 the enemy head, the same ids
                    // OnCardSelTargetEmbattle sends; any other id is looked up as a monster, and
                    // an unknown id draws no arrow.
                    if (reconnectCardEmbbattleRecord.layoutCard.targetId == -1)
                    {
                        ArrowManager.Inatance.AddArrow(caradEmbbattleRecord.m_monObj.m_objCardMon.gameObject, caradEmbbattleRecord.m_monObj.m_objCardMonBack.transform, m_objHeroHeadCollider.transform, false, true);
                    }
                    else if (reconnectCardEmbbattleRecord.layoutCard.targetId == -2)
                    {
                        ArrowManager.Inatance.AddUIArrow(caradEmbbattleRecord.m_monObj.m_objCardMon.gameObject, caradEmbbattleRecord.m_monObj.m_objCardMonBack.transform);
                    }
                    else
                    {
                        MonsterObjData tempMonsterObjData = m_MonsterManager.GetMonsterObjData(reconnectCardEmbbattleRecord.layoutCard.targetId);
                        if (tempMonsterObjData != null)
                        {
                            CardMonster monster = tempMonsterObjData.m_objCardMon;
                            if (monster)
                            {
                                GameObject targetObj = monster.m_objEffectNode;
                                ArrowManager.Inatance.AddArrow(caradEmbbattleRecord.m_monObj.m_objCardMon.gameObject, caradEmbbattleRecord.m_monObj.m_objCardMonBack.transform, targetObj.transform, false, true);
                            }
                        }
                    }

                    BattleData.Instance.m_stackCardEmbattleRecord.Push(caradEmbbattleRecord);
                }
            }
        }

        BattleData.Instance.m_bInitLoad = true;
    }

    #endregion

    #region   play BattleRecord

    /// <summary>
    /// After the VS animation, the attribute panels are shown and refreshed, and the opening
    /// placement starts.
    /// </summary>
    private void OnBattleUIPlayVSEndHandle(object[] args)
    {
        //播放血量
        EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_SHOWATT);
        EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_REFRESHALLATT);

        StartCoroutine(InitMonData());
    }

    /// <summary>
    /// Round end for the hero: a new hand card is drawn, with SHOWSTRATEGY passed as the event to
    /// use when it is done.
    /// </summary>
    private void OnBattleUIPlayRoundEndHandle(object[] args)
    {
        m_cHero.AddNewHandCard(GameEvent.EventType.UI_BATTLEMAINUI_SHOWSTRATEGY);
    }

    /// <summary>
    /// Same for the opposing player; OnBattleStartEnemyEmbattleHandle sends the event that triggers
    /// it.
    /// </summary>
    private void OnBattleUIPlayRoundEndHandle2(object[] args)
    {
        m_cPlayer.AddNewHandCard(GameEvent.EventType.UI_BATTLEMAINUI_SHOWSTRATEGY);
    }
   
	//------------------novice OpenGuide-----------start
	private void OnBattleStartEmbattleHandle(object[] args)
	{
		// Nothing happens before the opening load has finished or while a hand change is requested
		// or finishing; the change-card handlers call this again once the change is over.
		if(!BattleData.Instance.m_bInitLoad)
			return;

		if (BattleData.Instance.m_bIsReqChangeHandCard || BattleData.Instance.m_bIsChangeHandCardOver)
		{
			return;
		}
		// Clearing the stack ends rollback for the previous round's placements.
		BattleData.Instance.m_stackCardEmbattleRecord.Clear();

		m_MonsterManager.UpdateMonSleepState();

		//先更新血防魔，再进入非休眠阶段，再更新休眠期
		if (BattleData.Instance.m_queueSyncBatMon != null)
		{
			while (BattleData.Instance.m_queueSyncBatMon.Count > 0)
			{
				CliBatMonCardData BCard = BattleData.Instance.m_queueSyncBatMon.Dequeue();
				if (BCard == null)
					continue;
				
				// Synced monster data is matched by fight position, user id and fighter id;
				// entries without a monster on the board are dropped.
				MonsterObjData monsterObjData = m_MonsterManager.GetMonsterObjData((BATTLE_FIGHT_POS)BCard.m_nPosition, BCard.m_nUserID, BCard.m_nFighterId);
				if (monsterObjData == null)
					continue;
				monsterObjData.m_objCardMon.OnUpdateAttr(BCard);
				monsterObjData.UpdateBuffList(BCard.m_listBuff);
			}
		}

		if (m_nChangeCardState == (int)INIT_CARD_STATE.INIT_CARD_STATE_CHANGEOVER || m_nChangeCardState == (int)INIT_CARD_STATE.INIT_CARD_STATE_NEW)
		{
			EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_HIDE_REPLACECARD_BTN);

			// The round banner is shown from round 1 on; from round 2 on, the hero head is lowered
			// and the icons are closed, since a head raised in the previous round may still be up.
			if (BattleData.Instance.m_nBigRound >=1)
			{
				EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_SHOWROUND);
			}
		}
		EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_REFRESHALLATT, true);

		if (BattleData.Instance.m_nBigRound > 1)
		{
			ChangeHeroHeadStateBySel(false);

			EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_CLOSEALLICON);
		}
	}

	/// <summary>
	/// Opponent's counterpart of the embattle start: it clears the stack, applies synced monster
	/// data and refreshes the UI with no load or change checks, takes the player's cards to hand in
	/// round 1, and ends by sending PLAY_ROUND_END2 so the player draws a new card.
	/// </summary>
	private void OnBattleStartEnemyEmbattleHandle(object[] args)
	{
		BattleData.Instance.m_stackCardEmbattleRecord.Clear();

		m_MonsterManager.UpdateMonSleepState();

		//先更新血防魔，再进入非休眠阶段，再更新休眠期
		if (BattleData.Instance.m_queueSyncBatMon != null)
		{
			while (BattleData.Instance.m_queueSyncBatMon.Count > 0)
			{
				CliBatMonCardData BCard = BattleData.Instance.m_queueSyncBatMon.Dequeue();
				if (BCard == null)
					continue;

				MonsterObjData monsterObjData = m_MonsterManager.GetMonsterObjData((BATTLE_FIGHT_POS)BCard.m_nPosition, BCard.m_nUserID, BCard.m_nFighterId);
				if (monsterObjData == null)
					continue;
				monsterObjData.m_objCardMon.OnUpdateAttr(BCard);
				monsterObjData.UpdateBuffList(BCard.m_listBuff);
			}
		}

		if (m_nChangeCardState == (int)INIT_CARD_STATE.INIT_CARD_STATE_CHANGEOVER || m_nChangeCardState == (int)INIT_CARD_STATE.INIT_CARD_STATE_NEW)
		{
			EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_HIDE_REPLACECARD_BTN);

			//出牌
			if (BattleData.Instance.m_nBigRound == 1)
			{
				m_cPlayer.TakeCardToHand();
			}
		}
		EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_REFRESHALLATT, true);

		if (BattleData.Instance.m_nBigRound > 1)
		{
			ChangeHeroHeadStateBySel(false);
			EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_CLOSEALLICON);
		}
		EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_PLAY_ROUND_END2);
	}
	//------------------novice OpenGuide-----------end
   
    private void OnAllowEmbattle(object[] args)
    {
        // Unloads unused assets and runs the teaching step, then starts the coroutine that opens
        // placement.
        Resources.UnloadUnusedAssets();

        if (BattleMain.m_bIsHaveTeach)
        {
            EventManager.SendEvent(GameEvent.EventType.TEACH_UPDATE_BATTLE_STATE_DATA, TeachManager.BATTLE_STATE_TYPE.ROUND_START, BattleData.Instance.m_nBigRound);
            StartCoroutine(Singleton<TeachManager>.Instance.ICheckTriggerBattleTeach());
        }

        StartCoroutine(OnAllowEmbattleCoroutine());
    }

    /// <summary>
    /// Waits two frames before allowing placement, then updates which hand cards are usable against
    /// the current board and shows the move effects.
    /// </summary>
    private IEnumerator OnAllowEmbattleCoroutine()
    {
        yield return null; 
        yield return null;


        BattleData.Instance.m_battleStatus = GameDefine.BATTLE_STATUS.BAT_STA_EMBATTLE;

        m_cHero.UpdateHandsCardState(IsBatGridFull());

        m_MonsterManager.ShowMoveCardEffect();
    }

    /// <summary>
    /// Playback of the round is starting: rollback is disabled and every monster pose, arrow and
    /// target highlight from placement is cleared.
    /// </summary>
    private void OnBattlePlayRecordEmbattleHandle(object[] args)
    {
        EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_CHANGE_ROLLBACK_BTN, false);

        //新手教学过程中，伤害过程阶段
        if (BattleMain.m_bIsHaveTeach)
        {
            EventManager.SendEvent(GameEvent.EventType.TEACH_UPDATE_BATTLE_STATE_DATA, TeachManager.BATTLE_STATE_TYPE.PLAY_START);
        }

        m_MonsterManager.OnRestore(BATTLE_FIGHT_POS.FIGHT_POS_NONE);
        ArrowManager.Inatance.DelAllArrow();

        EffectManager.Inatance.DeleteEffectByID(100075);
    }

    private void OnUIBattlePlayRecordEmbattleHandle(object[] args)
    {
        // Clears the flash flags so each grid can flash once more during this playback.
        for (int i = 0; i < m_bGridIsFlash.Length; i++)
        {
            m_bGridIsFlash[i] = false;
        }

        PlayNextEnemyEmbattleRecord();
    }
    /// <summary>
    /// 播放主角战报
    /// </summary>
    /// <param name="args"></param>
    private void OnUIBattlePlayRecordHrbattleHandle(object[] args)
    {
        // Plays the hero-side placements for the record.
        PlayNextHeroEmbattleRecord();
    }

    private void OnDeleteHandCard(object[] args)
    {
        // args[0] tells whether the card belongs to the hero; args[1] is the card to remove, after
        // which that hand is laid out again.
        bool bIsHero = (bool)args[0];
        CardDataVo cardVo = (CardDataVo)args[1];
        if (bIsHero)
        {
            m_cHero.DelHandCard(cardVo);
            m_cHero.TakeCardToHand();
        }
        else
        {
            m_cPlayer.DelHandCard(cardVo);
            m_cPlayer.TakeCardToHand();
        }
    }


    /// <summary>
    /// Plays the enemy's placements one at a time. While the manager reports that it played one,
    /// this method calls itself again after 0.3 seconds through Invoke, which finds it by name, so
    /// a rename must also change the string. Once none are left, hits are applied for listed
    /// monsters that exist on the board and the battle event playback starts from a cleared current
    /// event.
    /// </summary>
    private void PlayNextEnemyEmbattleRecord()
    {
		bool isPlayMon = false;

		isPlayMon = m_MonsterManager.PlayEnemyEmbattleRecord();
		if (isPlayMon)
		{
			Invoke("PlayNextEnemyEmbattleRecord", 0.3f);
		}
		else
		{
			if (BattleData.Instance.m_listBattleEnemyMon != null)
			{
				for (int i = 0; i < BattleData.Instance.m_listBattleEnemyMon.Count; i++)
				{
					CliBatMonCardData BCard = BattleData.Instance.m_listBattleEnemyMon[i];
					if (BCard == null)
						continue;

					MonsterObjData monsterObjData = m_MonsterManager.GetMonsterObjData((BATTLE_FIGHT_POS)BCard.m_nPosition, BCard.m_nUserID, BCard.m_nFighterId);
					if (monsterObjData == null)
						continue;

					m_MonsterManager.OnHit(BCard);
				}
			}

			m_curProBattleEvent = null;
			StartCoroutine(PlayBattleEventRecord());
		}
    }


    /// <summary>
    /// Hero-side version of the same chain. It also applies hits from m_listBattleEnemyMon before
    /// starting event playback.
    /// </summary>
    private void PlayNextHeroEmbattleRecord()
    {
        bool isPlayMon = false;

        isPlayMon = m_MonsterManager.PlayHerobattleRecord();
        if (isPlayMon)
        {
            Invoke("PlayNextHeroEmbattleRecord", 0.3f);
        }
        else
        {
            if (BattleData.Instance.m_listBattleEnemyMon != null)
            {
                for (int i = 0; i < BattleData.Instance.m_listBattleEnemyMon.Count; i++)
                {
                    CliBatMonCardData BCard = BattleData.Instance.m_listBattleEnemyMon[i];
                    if (BCard == null)
                        continue;

                    MonsterObjData monsterObjData = m_MonsterManager.GetMonsterObjData((BATTLE_FIGHT_POS)BCard.m_nPosition, BCard.m_nUserID, BCard.m_nFighterId);
                    if (monsterObjData == null)
                        continue;

                    m_MonsterManager.OnHit(BCard);
                }
            }

            m_curProBattleEvent = null;
            StartCoroutine(PlayBattleEventRecord());
        }
    }

    /// <summary>
    /// 战报LOG输出
    /// </summary>
    private void OutPutBattleEventLog(CliBattleEventData curProBattleEvent)
    {
        // Builds a multi-line dump of one battle event with its small events and logs it. The
        // monster-card and hand-card lists may be null; the other lists it walks (added buffs,
        // removed hand cards, immune targets, boss events, dead, before-attack, and each card's
        // buff and equip lists) must not be.
        if (curProBattleEvent == null)
            return;
        string str = "BattleRecord Debug ================== Start : Round = " + BattleData.Instance.m_nBigRound;
        str += "\n   index = " + curProBattleEvent.m_nIndex;
        str += "\n   knock = " + curProBattleEvent.m_nknock;
        str += "\n   buffID = " + curProBattleEvent.m_nBuffID;
        str += "\n   eventType = " + curProBattleEvent.m_battleEventType;
        if (curProBattleEvent.m_listBatSmallEventInfo != null)
        {
            str += "\n   smallEventInfo : count = " +curProBattleEvent.m_listBatSmallEventInfo.Count;
            for (int i = 0; i < curProBattleEvent.m_listBatSmallEventInfo.Count; i++)
            {
                CliBatSmallEventData smallEventData = curProBattleEvent.m_listBatSmallEventInfo[i];
                if (smallEventData == null)
                    continue;

                str += "\n       index = " + i;
                str += "\n           smallIndex = " + smallEventData.m_nSmallIndex;
                str += "\n           attacker = " + smallEventData.m_strAttacker;
                str += "\n           isCanAtk = " + smallEventData.m_bIsCanAtk;
                str += "\n           effectType = " + smallEventData.m_effectType ;
                str += "\n           isEffectSuc = " + smallEventData.m_bIsEffectSuc;
                str += "\n           suckBlood = " + smallEventData.m_nSuckBlood;
                str += "\n           suckBlood2 = " + smallEventData.m_nSuckBlood2;
                str += "\n           playerHP = " + smallEventData.m_nPlayerHP;
                str += "\n           playerHP2 = " + smallEventData.m_nPlayerHP2;
                str += "\n           buffID = " + smallEventData.m_nBuffID;

                int j = 0;
                str += "\n           addBuffs = ";
                for (j = 0; j < smallEventData.m_addBuffs.Count; j++)
                {
                    str += smallEventData.m_addBuffs[j].ToString() + " ";
                }
                
                str += "\n           listRemoveHandCard = ";
                for (j = 0; j < smallEventData.m_listRemoveHandCard.Count; j++)
                {
                    str += smallEventData.m_listRemoveHandCard[j].ToString() + " ";
                }

                str += "\n           listImmTarget = ";
                for (j = 0; j < smallEventData.m_listImmTarget.Count; j++)
                {
                    str += smallEventData.m_listImmTarget[j] + " ";
                }

                str += "\n           listBossEvent = ";
                for (j = 0; j < smallEventData.m_bossEvents.Count; j++)
                {
                    str += smallEventData.m_bossEvents[j].ToString()+ " ";
                }
                if (smallEventData.m_listBatMonCards != null)
                {
                    str += "\n           listBatMonCards count = " + smallEventData.m_listBatMonCards.Count;
                    for (j = 0; j < smallEventData.m_listBatMonCards.Count; j++)
                    {
                        CliBatMonCardData batMonData = smallEventData.m_listBatMonCards[j];
                        if (batMonData == null)
                            continue;
                        str += "\n               index = " + j;
                        str += "\n                   cardId = " + batMonData.m_nCardId;
                        str += "\n                   fighterId = " + batMonData.m_nFighterId;
                        str += "\n                   position = " + batMonData.m_nPosition;
                        str += "\n                   userID = " + batMonData.m_nUserID;
                        str += "\n                   atk = " + batMonData.m_nAtk; 
                        str += "\n                   damage = " + batMonData.m_nDamage;
                        str += "\n                   curHp = " + batMonData.m_nHp;
                        str += "\n                   maxHp = " + batMonData.m_nMaxHp;
                        str += "\n                   curMp = " + batMonData.m_nCurMp;
                        str += "\n                   maxMp = " + batMonData.m_nMaxMp;
                        str += "\n                   auraId = " + batMonData.m_nAuraId;
                        str += "\n                   isHeroCard = " + batMonData.m_bIsHeroCard;
                        str += "\n                   listBuff = ";
                        for (int k = 0; k < batMonData.m_listBuff.Count; k ++)
                        {
                            str += batMonData.m_listBuff[k].ToString() + " ";
                        }
                        str += "\n                   listEquip = ";
                        for (int k = 0; k < batMonData.m_listEquip.Count; k ++)
                        {
                            str += batMonData.m_listEquip[k].ToString() + " ";
                        }
                    }
                }
                else
                {
                    str += "\n           listBatMonCards count = " + 0;
                }

                if (smallEventData.m_listBatHandCards != null)
                {
                    str += "\n           listBatHandCards count = " + smallEventData.m_listBatHandCards.Count;
                    for (j = 0; j < smallEventData.m_listBatHandCards.Count; j++)
                    {
                        CliBatHandCardData batHandData = smallEventData.m_listBatHandCards[j];
                        if (batHandData == null)
                            continue;
                        str += "\n               index = " + j;
                        str += "\n                   cardId = " + batHandData.m_nCardId;
                        str += "\n                   cardIndex = " + batHandData.m_nCardIndex;
                        str += "\n                   userID = " + batHandData.m_nUserID;
                        str += "\n                   atk = " + batHandData.m_nAtk;
                        str += "\n                   def = " + batHandData.m_nDef;
                        str += "\n                   cost = " + batHandData.m_nCost;
                        str += "\n                   damage = " + batHandData.m_nDamage;
                        str += "\n                   isHeroCard = " + batHandData.m_bIsHeroCard;
                        str += "\n                   listEquip = ";
                        for (int k = 0; k < batHandData.m_listEquip.Count; k++)
                        {
                            str += batHandData.m_listEquip[k].ToString() + " ";
                        }
                    }
                }
                else
                {
                    str += "\n           listBatHandCards count = " + 0;
                }
                
            }
        }
        else
        {
            str += "\n   smallEventInfo : count = " + 0;
        }
        
        str += "\n   deadReason = " + curProBattleEvent.m_nDeadReason;
        str += "\n   listDead = ";
        for (int i = 0; i < curProBattleEvent.m_listDead.Count; i++)
        {
            str += curProBattleEvent.m_listDead[i].ToString() + " ";
        }
        str += "\n   beforeAtk = ";
        for (int i = 0; i < curProBattleEvent.m_listBeforeAtk.Count; i++)
        {
            str += curProBattleEvent.m_listBeforeAtk[i].ToString() + " ";
        }
        str += "\nBattleRecord Debug=========================End";
        LogMgr.Log(str, LogType.Log);
    }

    /// <summary>
    /// Drains BattleData's event queue. For each event it runs the teaching check, flashes the
    /// attacker's grid and waits for the flash, then plays the event fully before taking the next.
    /// Afterwards it restores the board, finishes any enemy skill card still shown, waits 0.5
    /// seconds, then ends the battle or asks the server for the next round. Finally it sends
    /// RECORD_PLAYOVER so Update releases the next packet. A null queue does nothing at all.
    /// </summary>
    private IEnumerator PlayBattleEventRecord()
    {
        if (BattleData.Instance.m_queBattleEventShow != null)
        {
			LogMgr.Log("PlayBattleEventRecord : count = " + BattleData.Instance.m_queBattleEventShow.Count, LogType.Log);

            while (BattleData.Instance.m_queBattleEventShow.Count > 0)
            {
                // Null entries in the queue are skipped a frame at a time; this loop ends when a
                // non-null event is dequeued or the queue runs out, and then nothing is played.
                while (m_curProBattleEvent == null && BattleData.Instance.m_queBattleEventShow.Count > 0)
                {
                    if (m_curProBattleEvent == null)
                    {
                        m_curProBattleEvent = BattleData.Instance.m_queBattleEventShow.Dequeue();
                    }

                    if (m_curProBattleEvent == null)
                        yield return null;
                }

                OutPutBattleEventLog(m_curProBattleEvent);
                IEnumerator coroutine = null;
                if (BattleMain.m_bIsHaveTeach)
                {
                    coroutine = Singleton<TeachManager>.Instance.ICheckTriggerBattleTeach();
                    // Stepping a nested iterator with MoveNext advances it once per frame;
                    // whatever it yields, such as a WaitForSeconds, is not handed to Unity, so it
                    // acts as a one-frame wait.
                    while (coroutine.MoveNext()) { yield return null; }
                }

                // True means no flash is needed and the wait below is skipped; false means a flash
                // has started and GridFlashOver will set the flag.
                m_bGridFlashOver = PlayGridBlingBling();
                while (m_bGridFlashOver == false)
                {
                    yield return null;
                }

                if (m_curProBattleEvent != null)
                {
                    // Unlike the MoveNext loops, yielding the started coroutine waits for the
                    // whole event to finish, timed waits included.
                    yield return StartCoroutine(StartPlayBERecord());
                }
               

                m_curProBattleEvent = null;
            }
            m_MonsterManager.OnRestore(BATTLE_FIGHT_POS.FIGHT_POS_NONE);
            m_lastAtkPos = BATTLE_FIGHT_POS.FIGHT_POS_NONE;

            if (m_tempOpenCardObj != null)
            {
                m_tempOpenCardObj.GetComponent<BaseCard>().OnEnemyUseEffectFinish();
                m_tempOpenCardObj = null;
                m_tempOpenAttacker = string.Empty;
            }

            yield return new WaitForSeconds(0.5f);

            // A battle end that arrived while events were queued is carried out here, after the
            // last event.
            if (m_bIsBattleEnd)
            {
                StartCoroutine(ProcessBattleEnd(m_nBattleResult));
            }
            else
            {
                Singleton<NetSender>.Instance.CS_ReqPlayEnd(BattleData.Instance.m_nBigRound);
            }

            //处理排布在战斗期间错误的请求
            if (BattleData.Instance.startLayoutInfo != null)
            {
                BattleData.Instance.StartPlayLayoutInfo(BattleData.Instance.startLayoutInfo);
                BattleData.Instance.startLayoutInfo = null;
            }

            EventManager.SendEvent(GameEvent.EventType.RECORD_PLAYOVER);
        }
    }

    /// <summary>
    /// Plays one event by its type. Attack events run their small events as attacks; with knock 1
    /// the first two are played together. Open events reveal cards and wait for the manager's open
    /// count to reach zero. Before-attack events pose the listed monsters. Any other type runs the
    /// small-event effects and then the deaths, with a 0.5 second lead-in for NORMAL events.
    /// </summary>
    private IEnumerator StartPlayBERecord()
    {
        IEnumerator coroutine = null;
        switch (m_curProBattleEvent.m_battleEventType)
        {
            case GameDefine.BATTLE_EVENT_TYPE.BATTLE_EVENT_ATTACK:
                {
                    coroutine = m_MonsterManager.PlaySpecialEffect(m_curProBattleEvent);
                    while (coroutine.MoveNext()) { yield return null; }

                    m_MonsterManager.m_listLastAttackerInfo.Clear();

                    //supper stroke
                    m_nMonsAtkOverCount = 0;
                    // Knock 1 needs at least two small events, and the wait ends when both have
                    // counted themselves.
                    if (m_curProBattleEvent.m_nknock == 1)
                    {
                        // One ProcessAttack2 plays small events 0 and 1 together.
                        StartCoroutine(ProcessAttack2(m_curProBattleEvent.m_listBatSmallEventInfo[0], m_curProBattleEvent.m_listBatSmallEventInfo[1]));
                        while (m_nMonsAtkOverCount < 2)
                        {
                            yield return null;
                        }
                    }
                    else
                    {
                        //监测出现闪击情况
                        for (int i = 0; i < m_curProBattleEvent.m_listBatSmallEventInfo.Count; i++)
                        {
                            StartCoroutine(ProcessAttack(m_curProBattleEvent.m_listBatSmallEventInfo[i]));
                            while (m_nMonsAtkOverCount <= i)
                            {
                                yield return null;
                            }
                        }
                    }

                    ProcessBossEvent();
                }
                break;

            case GameDefine.BATTLE_EVENT_TYPE.BATTLE_EVENT_OPEN:
                {
                    // Clears the open-card tracking before the small events are played.
                    m_tempOpenAttacker = string.Empty;
                    m_tempOpenCardObj = null;
                    m_curSmallBattleEvent = null;
                    m_MonsterManager.m_nOpenNum = 0;
                    if (m_curProBattleEvent != null)
                    {
                        coroutine = ProcessBattleEventOpen();
                        while (coroutine.MoveNext()) { yield return null; }
                    }
                    while (m_MonsterManager.m_nOpenNum > 0)
                    {
                        yield return null;
                    }

                    if (BattleMain.m_bIsHaveTeach)
                    {
                        coroutine = Singleton<TeachManager>.Instance.ICheckTriggerBattleTeach();
                        while (coroutine.MoveNext()) { yield return null; }
                    }
                }
                break;

            case GameDefine.BATTLE_EVENT_TYPE.BATTLE_EVENT_BEFORE_ATK:
                {
                    coroutine = ProcessBeforeAtkEvent();
                    while (coroutine.MoveNext()) { yield return null; }
                }
                break;

            default:
                {
                    if (m_curProBattleEvent.m_battleEventType == GameDefine.BATTLE_EVENT_TYPE.BATTLE_EVENT_NORMAL)
                    {
                        yield return new WaitForSeconds(0.5f);
                    }
                    coroutine = ProcessBattleEventDefault();
                    while (coroutine.MoveNext()) { yield return null; }

                    coroutine = m_MonsterManager.ProcessDead(m_curProBattleEvent);
                    while (coroutine.MoveNext()) { yield return null; }
                }
                break;
        }
    }

    /// <summary>
    /// 处理BATTLE_EVENT_OPEN
    /// </summary>
    private IEnumerator ProcessBattleEventOpen()
    {
        while (m_curProBattleEvent.m_listBatSmallEventInfo.Count > 0)
        {
            IEnumerator coroutine = null;
            if (m_curSmallBattleEvent == null)
            {
                m_curSmallBattleEvent = m_curProBattleEvent.m_listBatSmallEventInfo[0];
                m_curProBattleEvent.m_listBatSmallEventInfo.RemoveAt(0);
            }
            //播放对应开卡效果
            coroutine = m_MonsterManager.OnEventOpen(m_curSmallBattleEvent);
            while (coroutine.MoveNext()) { yield return null; }

            if (m_curSmallBattleEvent.m_listBatMonCards != null && m_curSmallBattleEvent.m_listBatMonCards.Count > 0)
            {
                CliBatMonCardData BCard = m_curSmallBattleEvent.m_listBatMonCards[m_curSmallBattleEvent.m_listBatMonCards.Count - 1];
                if (BCard.m_nPosition == (int)BATTLE_FIGHT_POS.FIGHT_POS_7)
                {
                    int nType = 1;
                    if(BCard.m_nUserID != BattleData.Instance.m_heroData.m_nNetId)
                    {
                        nType = 2;
                    }
                    m_MonsterManager.ShowOrHide(nType, false);

                    coroutine = OnEffectGainReturn(false);
                    while (coroutine.MoveNext()) { yield return null; }
                }
            }

            //给手牌加atk def
            for (int j = 0; j < m_curSmallBattleEvent.m_listBatHandCards.Count; j++)
            {
                CliBatHandCardData batHandData = m_curSmallBattleEvent.m_listBatHandCards[j];
                if (batHandData == null)
                    continue;
                if (batHandData.m_nUserID != BattleData.Instance.m_heroData.m_nNetId)
                    continue;

                BaseCard card = m_cHero.GetCard(batHandData);
                if (card == null)
                    continue;
                card.UpdateCost(batHandData.m_nCost, true);
                card.UpdateAtkDef(0, batHandData.m_nAtk);
                card.UpdateAtkDef(1, batHandData.m_nDef);
            }

            //过后再发送bosstalk
            ProcessBossEvent();

            m_curSmallBattleEvent = null;
        }
        yield return null;
    }

    /// <summary>
    /// 处理一般事件流程
    /// </summary>
    private IEnumerator ProcessBattleEventDefault()
    {
        IEnumerator coroutine = null;
        m_curSmallBattleEvent = null;
        BATTLE_FIGHT_POS bfPos = BATTLE_FIGHT_POS.FIGHT_POS_PLAYER;

        while (m_curProBattleEvent.m_listBatSmallEventInfo.Count > 0)
        {
            if (m_curSmallBattleEvent == null)
            {
                m_curSmallBattleEvent = m_curProBattleEvent.m_listBatSmallEventInfo[0];
                m_curProBattleEvent.m_listBatSmallEventInfo.RemoveAt(0);
            }

            int nUserID = 0;
            m_MonsterManager.GetAttackerInfo(m_curSmallBattleEvent.m_strAttacker, ref bfPos, ref nUserID);

            if (bfPos != BATTLE_FIGHT_POS.FIGHT_POS_7)
            {
                //技能卡不需要播放攻击的动作与震动
                coroutine = m_MonsterManager.ProcessPreAttackEffect(m_curProBattleEvent, m_curSmallBattleEvent);
                while (coroutine.MoveNext()) { yield return null; }

                //2.检测怪物特效并播放
                coroutine = m_MonsterManager.ProcessEffect(m_curProBattleEvent, m_curSmallBattleEvent, true);
                while (coroutine.MoveNext()) { yield return null; }
            }
            else
            {
                coroutine = m_MonsterManager.OnGiantMonProcess(m_curSmallBattleEvent, m_curProBattleEvent.m_nBuffID);
                while (coroutine.MoveNext()) { yield return null; }

                OnAttChangeBySmallEvent();
            }

            if (m_curSmallBattleEvent != null)
            {
                coroutine = ProcessSmallEvent();
                while (coroutine.MoveNext()) { yield return null; }
            }
            //技能卡的直接使用的表现也要结束
            if (m_tempOpenAttacker != null && m_tempOpenAttacker != string.Empty)
            {
                if (m_tempOpenCardObj != null && m_curSmallBattleEvent.m_strAttacker == m_tempOpenAttacker)
                {
                    m_tempOpenAttacker = string.Empty;
                    m_tempOpenCardObj.GetComponent<BaseCard>().OnEnemyUseEffectFinish();
                    m_tempOpenCardObj = null;
                }
            }

            coroutine = m_MonsterManager.OnSuckBlood(m_curSmallBattleEvent, true);
            while (coroutine.MoveNext()) { yield return null; }

            //过后再发送bosstalk
            ProcessBossEvent();

            m_curSmallBattleEvent = null;
        }
    }

    /// <summary>
    /// Poses each listed fighter in turn, waiting for its pre-attack animation to finish before the
    /// next; an empty list just restores the board. A fighter id not on the board ends the whole
    /// event at once.
    /// </summary>
    private IEnumerator ProcessBeforeAtkEvent()
    {
        m_nBeforeAtkCount = 0;

        if (m_curProBattleEvent == null)
        {
           yield break;
        }

        if (m_curProBattleEvent.m_listBeforeAtk == null || m_curProBattleEvent.m_listBeforeAtk.Count == 0)
        {
            m_MonsterManager.OnRestore(BATTLE_FIGHT_POS.FIGHT_POS_NONE);
        }
        else
        {
            for (int i = 0; i < m_curProBattleEvent.m_listBeforeAtk.Count; i++)
            {
                int nFightID = m_curProBattleEvent.m_listBeforeAtk[i];
                MonsterObjData objData = m_MonsterManager.GetMonsterObjData(nFightID);
                if (objData == null)
                {
                    yield break;
                }

                // When the attacker's position changes, the previous attacker is restored before
                // the new one poses.
                if (objData.m_bfPos != m_lastAtkPos)
                {
                    m_MonsterManager.OnRestore(m_lastAtkPos);
                    m_lastAtkPos = objData.m_bfPos;
                }

                m_nBeforeAtkCount++;
                // The counter is raised before OnPreAttack so a callback that fires at once still
                // leaves it at zero.
                objData.m_objCardMon.OnPreAttack(BeforeAtkOver);

                while (m_nBeforeAtkCount > 0)
                {
                    yield return null;
                }
            }
        }
        yield return null;
    }

    /// <summary>
    /// Callback from OnPreAttack; reaching zero releases the wait in ProcessBeforeAtkEvent.
    /// </summary>
    private void BeforeAtkOver()
    {
        m_nBeforeAtkCount --;
    }
   
    
    //双倍攻击
    private IEnumerator ProcessAttack2(CliBatSmallEventData smallEventData, CliBatSmallEventData smallEventData2)
    {
        // Clears the manager's attack-over flag, then runs the sneak check for each of the two
        // events in order before either attack starts.
        m_MonsterManager.m_bIsAttackOver = false;
        //1，闪击
        IEnumerator coroutine = m_MonsterManager.OnCheckSneak2(smallEventData);
        while (coroutine.MoveNext()) { yield return null; }

        coroutine = m_MonsterManager.OnCheckSneak2(smallEventData2);
        while (coroutine.MoveNext()) { yield return null; }
        //2，动画过完后，结算，死亡动画
        m_MonsterManager.m_bIsAttackShowHit = false;
        m_MonsterManager.OnEventAtack(smallEventData, true);
        m_MonsterManager.OnEventAtack(smallEventData2, true);
        while (m_MonsterManager.m_bIsAttackShowHit == false)
        {
            yield return null;
        }
        OnAttChangeBySmallEvent(smallEventData);
        OnAttChangeBySmallEvent(smallEventData2);

        while (m_MonsterManager.m_bIsAttackOver == false)
        {
            yield return null;
        }

        if (BattleMain.m_bIsHaveTeach)
        {
            coroutine = Singleton<TeachManager>.Instance.ICheckTriggerBattleTeach();
            while (coroutine.MoveNext()) { yield return null; }
        }

        coroutine = m_MonsterManager.OnSuckBlood(smallEventData, false);
        while (coroutine.MoveNext()) { yield return null; }

        coroutine = m_MonsterManager.OnSuckBlood(smallEventData2, false);
        while (coroutine.MoveNext()) { yield return null; }

		yield return new WaitForSeconds(0.5f);
        // Adds two at once, one for each small event, after a 0.5 second pause, so
        // StartPlayBERecord's wait for 2 ends here.
        m_nMonsAtkOverCount++;
        m_nMonsAtkOverCount++;
    }

    /// <summary>
    /// Plays one attack small event: sneak check, attack, attributes once the hit shows, wait for
    /// the attack to end, teaching, then life steal.
    /// </summary>
    private IEnumerator ProcessAttack(CliBatSmallEventData smallEventData)
    {
        m_MonsterManager.m_bIsAttackOver = false;
        //1，闪击
        IEnumerator coroutine = m_MonsterManager.OnCheckSneak3(smallEventData);
        while (coroutine.MoveNext()) { yield return null; }
        //2，动画过完后，结算，死亡动画
        m_MonsterManager.m_bIsAttackShowHit = false;
        m_MonsterManager.OnEventAtack(smallEventData, false);
        while (m_MonsterManager.m_bIsAttackShowHit == false)
        {
            yield return null;
        }
        OnAttChangeBySmallEvent(smallEventData);


        while (m_MonsterManager.m_bIsAttackOver == false)
        {
            yield return null;
        }

        if (BattleMain.m_bIsHaveTeach)
        {
            coroutine = Singleton<TeachManager>.Instance.ICheckTriggerBattleTeach();
            while (coroutine.MoveNext()) { yield return null; }
        }

        coroutine = m_MonsterManager.OnSuckBlood(smallEventData, false);
        while (coroutine.MoveNext()){yield return null;}

		//giant hit over hide heroCard
		if (!BattleData.Instance.m_bIsHaveHeroGiantMonInBat)
		{
			m_MonsterManager.ShowOrHide(1, true);//atk type 1

		}
		if (!BattleData.Instance.m_bIsHaveEnemyGiantMonInBat)
		{
			m_MonsterManager.ShowOrHide(2, true);//atk type 2
		}
     
		yield return new WaitForSeconds(0.5f);
        // Counted only after a 0.5 second pause, which paces consecutive attacks.
        m_nMonsAtkOverCount++;
    }

    /// <summary>
    /// 具体事件效果播放流程
    /// </summary>
    private IEnumerator ProcessSmallEvent()
    {
        // Plays the current small event's effect by type. Effects that only change numbers go
        // through OnAttChangeBySmallEvent, which is also the default for any type not listed; card
        // movement effects run their own coroutines; DEAD_REMOVE does nothing here.
        m_bSmallEffectOver = false;
        IEnumerator coroutine = null;
        switch (m_curSmallBattleEvent.m_effectType)
        {
            case GameDefine.BATTLE_EFFECT_TYPE.EFFECT_LOST_HP:
                {
                    OnAttChangeBySmallEvent();
                }
                break;

            // Draw effects add cards through AddNewHandCard; GAIN_CARD passes 1 so GainHandCard is
            // used instead.
            case GameDefine.BATTLE_EFFECT_TYPE.EFFECT_DRAW_CARD:
            case GameDefine.BATTLE_EFFECT_TYPE.EFFECT_DRAW_CARD_X:
                {
                    coroutine = OnEffectGetCard();
                    while (coroutine.MoveNext()) { yield return null; }
                }
                break;

            case GameDefine.BATTLE_EFFECT_TYPE.EFFECT_GAIN_CARD:
                {
                    coroutine = OnEffectGetCard(1);
                    while (coroutine.MoveNext()) { yield return null; }
                }
                break;

            case GameDefine.BATTLE_EFFECT_TYPE.EFFECT_GAIN_ATTR:
                {
                    OnEffectGainAttr();
                }
                break;

            case GameDefine.BATTLE_EFFECT_TYPE.EFFECT_GAIN_RETURN:
                {
                    coroutine = OnEffectGainReturn();
                    while (coroutine.MoveNext()) { yield return null; }
                }
                break;

            case GameDefine.BATTLE_EFFECT_TYPE.EFFECT_CARD_BACK:
                {
                    coroutine = OnEffectCardReturnStore();
                    while (coroutine.MoveNext()) { yield return null; }
                }
                break;

            case GameDefine.BATTLE_EFFECT_TYPE.EFFECT_CARD_EXILE:
                {
                    coroutine = OnEffectCardExile();
                    while (coroutine.MoveNext()) { yield return null; }
                }
                break;

            case GameDefine.BATTLE_EFFECT_TYPE.EFFECT_GAIN_DIE:
                {
                    OnEffectGainDie();
                }
                break;

            case GameDefine.BATTLE_EFFECT_TYPE.EFFECT_ADD_HP:
                {
                    OnAttChangeBySmallEvent();
                }
                break;

            case GameDefine.BATTLE_EFFECT_TYPE.EFFECT_LOST_CARD:
                {
                    coroutine = OnEffectLostCard();
                    while (coroutine.MoveNext()) { yield return null; }
                }
                break;

            case GameDefine.BATTLE_EFFECT_TYPE.EFFECT_KILL_NOT_OPEN:
                {
                    // True back from OnEffectKillNotOpen means nothing was killed; otherwise the
                    // wait lasts until BATTLE_EVENT_SMALL_EVENT_OVER sets the flag.
                    m_bSmallEffectOver = OnEffectKillNotOpen();
                    while (m_bSmallEffectOver == false)
                        yield return null;
                }
                break;

            case GameDefine.BATTLE_EFFECT_TYPE.EFFECT_CHANGE_TO_ATTR:
                {
                    OnAttChangeBySmallEvent();
                }
                break;

            case GameDefine.BATTLE_EFFECT_TYPE.EFFECT_RELIVE:
                {
                    coroutine = m_MonsterManager.OnEffectRelive(m_curSmallBattleEvent);
                    while (coroutine.MoveNext()) { yield return null; }
                }
                break;

            case GameDefine.BATTLE_EFFECT_TYPE.EFFECT_DEAD_REMOVE:
                break;

            case GameDefine.BATTLE_EFFECT_TYPE.EFFECT_CALL:
            case GameDefine.BATTLE_EFFECT_TYPE.EFFECT_CARD_TO_BATTLE:
                {
                    m_MonsterManager.OnEffectCall();
                }
                break;

            case GameDefine.BATTLE_EFFECT_TYPE.EFFECT_DAMAGE_X:
                {
                    OnAttChangeBySmallEvent();
                }
                break;

            case GameDefine.BATTLE_EFFECT_TYPE.EFFECT_DISTORTION:
                {
                    coroutine = OnDistortion();
                    while (coroutine.MoveNext()) { yield return null; }
                }
                break;

            case GameDefine.BATTLE_EFFECT_TYPE.EFFECT_GAIN_BUFF:
                {
                    OnAttChangeBySmallEvent();
                }
                break;

            case GameDefine.BATTLE_EFFECT_TYPE.EFFECT_TEMPORARY:
            case GameDefine.BATTLE_EFFECT_TYPE.EFFECT_FOREVER:
                {
                    coroutine = OnEffectUpdateMp();
                    while (coroutine.MoveNext()) { yield return null; }
                }
                break;

            case GameDefine.BATTLE_EFFECT_TYPE.EFFECT_CONTROL:
            case GameDefine.BATTLE_EFFECT_TYPE.EFFECT_CONTROL_OVER:
                {
                    coroutine = OnEffectControlMon();
                    while (coroutine.MoveNext()) { yield return null; }
                }
                break;

            case GameDefine.BATTLE_EFFECT_TYPE.EFFECT_UPDATE_CARD_COST:
            case GameDefine.BATTLE_EFFECT_TYPE.EFFECT_SET_CARD_COST:
                {
                    coroutine = OnHandCardCostUpdate();
                    while (coroutine.MoveNext()) { yield return null; }
                }
                break;

            case GameDefine.BATTLE_EFFECT_TYPE.EFFECT_DEVOUR:
                {
                    OnEffectDevour();
                }
                break;

            case GameDefine.BATTLE_EFFECT_TYPE.EFFECT_ADD_HAND_CARD_ATK_DEF:
                {
                    OnAddHandCardAtkDef();
                }
                break;

            //Buff属性改变阶段
            case GameDefine.BATTLE_EFFECT_TYPE.EFFECT_FLY:
            case GameDefine.BATTLE_EFFECT_TYPE.EFFECT_QUICK:
            case GameDefine.BATTLE_EFFECT_TYPE.EFFECT_BLOOD:
            case GameDefine.BATTLE_EFFECT_TYPE.EFFECT_MAGIC_IMM:
            case GameDefine.BATTLE_EFFECT_TYPE.EFFECT_CRIT:
            case GameDefine.BATTLE_EFFECT_TYPE.EFFECT_INVINCIBLE:
            case GameDefine.BATTLE_EFFECT_TYPE.EFFECT_SUCK_BLOOD:
            default:
                OnAttChangeBySmallEvent();
                break;
        }
    }

    /// <summary>
    /// 处理小事件序列中BossEvent
    /// </summary>
    private void ProcessBossEvent()
    {
        // Turns the current small event's boss event ids into talk lines and sends them. Each id
        // must be a key of EV_WordInfo.m_dicWordInfo, since the dictionary indexer throws on a
        // missing key. Lines tied to a monster get that monster's fight position and are dropped
        // when it is not on the board. The list is sent even if every line was dropped.
        if (m_curSmallBattleEvent == null)
        {
            return;
        }

        if (m_curSmallBattleEvent.m_bossEvents == null)
        {
            return;
        }

        if (m_curSmallBattleEvent.m_bossEvents.Count == 0)
        {
            return;
        }

        List<BatTalkData> batTalkList = new List<BatTalkData>();
        for (int i = 0; i < m_curSmallBattleEvent.m_bossEvents.Count; i++)
        {
            List<EV_WordInfo> ev_wordInfoList = EV_WordInfo.m_dicWordInfo[m_curSmallBattleEvent.m_bossEvents[i]];
            if (ev_wordInfoList == null)
                continue;

            for (int j = 0; j < ev_wordInfoList.Count; j++)
            {
                EV_WordInfo ev_wordInfo = ev_wordInfoList[j];
                if (ev_wordInfo == null)
                    continue;

                BatTalkData batTalkData;

                batTalkData.m_bIsSelf = ev_wordInfo.m_bIsSelf;
                batTalkData.m_strTalk = ev_wordInfo.strTalkTxt;
                batTalkData.m_nGrid = 0;
                // Frame names chosen here: a monster line gets "5" when the frame name is empty or
                // "0" and "1" otherwise; other lines get "0" or "6" under the same test.
                if (ev_wordInfo.m_nMonCardID != 0)
                {
                    if (string.IsNullOrEmpty(ev_wordInfo.m_strFrameName) || ev_wordInfo.m_strFrameName == string.Empty || ev_wordInfo.m_strFrameName == "0")
                    {
                        batTalkData.m_strFrameName = "5";
                    }
                    else
                    {
                        batTalkData.m_strFrameName = "1";
                    }
                    //找到怪物表现
                    MonsterObjData monsterObjData = m_MonsterManager.GetMonsterObjData(ev_wordInfo.m_bIsSelf, ev_wordInfo.m_nMonCardID);
                    if (monsterObjData != null)
                    {
                        batTalkData.m_nGrid = (int)monsterObjData.m_bfPos;
                    }
                    else
                    {
                        continue;
                    }
                }
                else
                {
                    if (string.IsNullOrEmpty(ev_wordInfo.m_strFrameName) || ev_wordInfo.m_strFrameName == string.Empty || ev_wordInfo.m_strFrameName == "0")
                    {
                        batTalkData.m_strFrameName = "0";
                    }
                    else
                    {
                        batTalkData.m_strFrameName = "6";
                    }
                }

                batTalkList.Add(batTalkData);
            }
        }

        EventManager.SendEvent(GameEvent.EventType.BATTLE_EVENT_BOSS_TALK, batTalkList);
    }

    /// <summary>
    /// 更新血量
    /// </summary>
    /// <param name="curProBattleEvent"></param>
    public void OnHit(CliBattleEventData curProBattleEvent)
    {
        // Applies the attribute changes of every small event in the event, in order, without
        // animation waits.
        if (curProBattleEvent == null)
            return;
        for (int i = 0; i < curProBattleEvent.m_listBatSmallEventInfo.Count; i++)
        {
            CliBatSmallEventData smallEventData = curProBattleEvent.m_listBatSmallEventInfo[i];
            if (smallEventData == null)
                continue;

            OnAttChangeBySmallEvent(smallEventData);
        }
    }

    /// <summary>
    /// 有事件影响血量
    /// </summary>
    /// <param name="smallEvent"></param>
    public void OnAttChangeBySmallEvent(CliBatSmallEventData _smallEvent = null)
    {
        // Applies one small event's card data, defaulting to the current small event. Entries at
        // FIGHT_POS_PLAYER carry a player's HP; other entries go to the monster manager after the
        // monster's buff list is updated.
        CliBatSmallEventData smallEvent = _smallEvent;
        if (smallEvent == null)
        {
            smallEvent = m_curSmallBattleEvent;
        }
        
        if (smallEvent == null)
            return;

        for (int i = 0; i < smallEvent.m_listBatMonCards.Count; i++)
        {
            CliBatMonCardData batMonData = smallEvent.m_listBatMonCards[i];

            if (batMonData.m_nPosition == (int)BATTLE_FIGHT_POS.FIGHT_POS_PLAYER)
            {
                //hp
                if (batMonData != null)
                {
                    Vector3 vec = new Vector3();
                    // The hero's HP is updated with the effect at the bottom and hitter GRID_1;
                    // any other user is the enemy, top, GRID_2.
                    if (batMonData.m_nUserID == BattleData.Instance.m_heroData.m_nNetId)
                    {
                        BattleData.Instance.m_heroData.m_nCurHp = batMonData.m_nHp;
                        vec = EffectManager.DOWN_PLAYER_EFFECT_POS;
                        m_nHitter = (int)GRID_INDEX.GRID_1;
                        EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_SHOW_HURT_PERFORMANCE, (int)GRID_INDEX.GRID_1);
                    }
                    else
                    {
                        BattleData.Instance.m_enemyData.m_nCurHp = batMonData.m_nHp;
                        vec = EffectManager.UP_PLAYER_EFFECT_POS;
                        m_nHitter = (int)GRID_INDEX.GRID_2;
                        EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_SHOW_HURT_PERFORMANCE, (int)GRID_INDEX.GRID_2);
                    }
                    
                    // Positive damage shows as healing; negative damage plays a hurt sound and
                    // shows damage, and its end starts hiding the hurt display.
                    if (batMonData.m_nDamage > 0)
                    {
                        //恢复
                        FightNumManager.Inatance.AddFightNum(batMonData.m_nDamage, FightNumManager.NUM_TYPE.NUM_TYPE_CURE,
                            vec, 6, null);
                    }

                    if (batMonData.m_nDamage < 0)
                    {
                        //伤害
                        int value = UnityEngine.Random.Range( (int)GRID_INDEX.GRID_1, (int)GRID_INDEX.GRID_3);
                        if (m_nHitter == (int)GRID_INDEX.GRID_1)
                        {
                            Singleton<SoundManager>.Instance.PlaySFX(BattleData.Instance.m_heroData.m_nJob + "_Hurt" + value);
                        }
                        else
                        {
                            Singleton<SoundManager>.Instance.PlaySFX(BattleData.Instance.m_enemyData.m_nJob + "_Hurt" + value);
                        }
                        FightNumManager.Inatance.AddFightNum(batMonData.m_nDamage, FightNumManager.NUM_TYPE.NUM_TYPE_DAMAGE,
                            vec, 6, OnShowFightNumOver);
                    }
                    EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_REFRESHALLATT);
                }
            }
            else
            {
                MonsterObjData monsterObjData = m_MonsterManager.GetMonsterObjData((BATTLE_FIGHT_POS)batMonData.m_nPosition, batMonData.m_nUserID, batMonData.m_nFighterId);
                if (monsterObjData != null)
                {
                    //更新BuffList
                    monsterObjData.UpdateBuffList(batMonData.m_listBuff);
                }

                m_MonsterManager.OnHit(batMonData);
            }
        }
    }

    /// <summary>
    /// Callback when a damage number finishes; it starts the delayed hide.
    /// </summary>
    private void OnShowFightNumOver()
    {
        StartCoroutine(DelayHideHurtPerformance());
    }

    /// <summary>
    /// Hides the hurt display 0.3 seconds later on the side stored in m_nHitter, which a later hit
    /// may already have changed.
    /// </summary>
    private IEnumerator DelayHideHurtPerformance()
    {
        yield return new WaitForSeconds(0.3f);
        EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_HIDE_HURT_PERFORMANCE, m_nHitter);
    }

    /// <summary>
    /// For each card in the event, finds the monster at that position for that user, passing 0 as
    /// the fighter id. If its monster id or card id differs from the event's, it is removed without
    /// an event and the event's monster is created in SHOW state; otherwise the monster's
    /// attributes and buffs are refreshed.
    /// </summary>
    private  IEnumerator OnDistortion()
    {
        if (m_curSmallBattleEvent == null)
            yield break;

        if (m_curSmallBattleEvent.m_listBatMonCards == null)
            yield break;

        if (m_curSmallBattleEvent.m_listBatMonCards.Count == 0)
            yield break;

        for (int i = 0; i < m_curSmallBattleEvent.m_listBatMonCards.Count; i++)
        {
            CliBatMonCardData batMonData = m_curSmallBattleEvent.m_listBatMonCards[i];
            if (batMonData == null)
                continue;

            //使用一个位置来获取原卡牌
            MonsterObjData oldMonObjData = m_MonsterManager.GetMonsterObjData(
                (BATTLE_FIGHT_POS)batMonData.m_nPosition, 
                batMonData.m_nUserID,
                0);
            if (oldMonObjData == null)
                continue;
            if (oldMonObjData.m_cardMonDataVo.m_nMonsterId != batMonData.m_nFighterId || oldMonObjData.m_cardMonDataVo.m_nCardId != batMonData.m_nCardId)
            {
                //第一步抽出换出的卡牌
                m_MonsterManager.KillMonObjData(oldMonObjData, GameEvent.EventType.None, false);
                //生成新怪物
                m_MonsterManager.CreateMon(batMonData, MONSTER_SHOW_STATE.OPEN_STATE_SHOW);
                EventManager.SendEvent(GameEvent.EventType.BATTLE_EVENT_CHECK_CARDCOST_CHANGE, 2);
            }
            else
            {
                //更新BuffList
                oldMonObjData.m_objCardMon.OnUpdateAttr(batMonData);
                oldMonObjData.UpdateBuffList(batMonData.m_listBuff);
            }
        }
    }

    /// <summary>
    /// Plays cards arriving in hand, consuming the event's hand-card list from the front. Hero
    /// cards with a card id are built from the event, with attack and defence floored at 0, and
    /// each animation is awaited. A card id of 0 or less instead subtracts that entry's damage from
    /// the hero's HP. For the enemy, only the card count changes, capped at 8, or HP drops the same
    /// way.
    /// </summary>
    private IEnumerator OnEffectGetCard(int nType = 0)//默认为抽牌
    {
        List<CliBatHandCardData> handCards = m_curSmallBattleEvent.m_listBatHandCards;
        if (handCards == null)
            yield break;

        if (handCards.Count == 0)
            yield break;

        while (handCards.Count > 0)
        {
            CliBatHandCardData handCard = null;
            if (handCard == null)
            {
                handCard = handCards[0];
                handCards.RemoveAt(0);
            }
            
            if (handCard.m_nUserID == BattleData.Instance.m_heroData.m_nNetId)
            {
                //判断发送目标是否是自己
                if (handCard.m_nCardId > 0)
                {
                    CardDataVo cardDV = new CardDataVo(handCard.m_nCardId);
                    cardDV.m_nCardIndex = handCard.m_nCardIndex;
                    cardDV.m_nCurCost = handCard.m_nCost;
                    cardDV.m_nCurAtk = handCard.m_nAtk <= 0 ? 0 : handCard.m_nAtk;
                    cardDV.m_nCurDef = handCard.m_nDef <= 0 ? 0 : handCard.m_nDef;
                    cardDV.m_bIsHeroCard = handCard.m_bIsHeroCard;
                    cardDV.m_listEquip = handCard.m_listEquip;

                    // A card index of 0 or less is passed as an unsuccessful add.
                    bool bIsSuc = handCard.m_nCardIndex <= 0 ? false : true;

                    if (nType == 0)
                    {
                        m_cHero.AddNewHandCard(cardDV, 0, GameEvent.EventType.BATTLE_EVENT_CARD_TRACK_PLAY_OVER, bIsSuc);

                    }
                    else
                    {
                        m_cHero.GainHandCard(cardDV, 0, GameEvent.EventType.BATTLE_EVENT_CARD_TRACK_PLAY_OVER, bIsSuc);
                    }
                    while (m_cHero.m_bIsCardTrackPlayOver == false)
                        yield return null;
                }
                else
                {
                    BattleData.Instance.m_heroData.m_nCurHp -= handCard.m_nDamage;
                    EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_REFRESHALLATT);
                }
            }
            else
            {
                if (handCard.m_nCardId > 0)
                {
                    bool bIsSuc = handCard.m_nCardIndex <= 0 ? false : true;

                    if (bIsSuc)
                    {
                        // Example: 7 becomes 8, and 8 stays 8.
                        BattleData.Instance.m_enemyData.m_nCardNum = BattleData.Instance.m_enemyData.m_nCardNum + 1 > 8 ? 8 : BattleData.Instance.m_enemyData.m_nCardNum + 1;
                        EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_UPDATE_ENEMY_CARDNUM);
                    }
                }
                else
                {
                    BattleData.Instance.m_enemyData.m_nCurHp -= handCard.m_nDamage;
                    EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_REFRESHALLATT);
                }
            }
        }
    }

    /// <summary>
    /// Copies HP and max HP from the event into the monster's data before the monster plays its
    /// gain animation; monsters not on the board are skipped.
    /// </summary>
    private void OnEffectGainAttr()
    {
        if (m_curSmallBattleEvent == null)
            return;

        List<CliBatMonCardData> batMonCards = m_curSmallBattleEvent.m_listBatMonCards;
        if (batMonCards == null)
            return;

        if (batMonCards.Count == 0)
            return;

        for (int i = 0; i < batMonCards.Count; i++)
        {
            CliBatMonCardData batMonData = batMonCards[i];
            MonsterObjData monsterObjData = m_MonsterManager.GetMonsterObjData(
                (BATTLE_FIGHT_POS)batMonData.m_nPosition,
                batMonData.m_nUserID ,
                batMonData.m_nFighterId);
            if (monsterObjData != null)
            {
                monsterObjData.m_cardMonDataVo.m_nCurDef = batMonData.m_nHp;
                monsterObjData.m_cardMonDataVo.m_nMaxHp = batMonData.m_nMaxHp;
                monsterObjData.m_objCardMon.OnGainAttr(batMonData);          
            }
        }
    }

    /// <summary>
    /// Sends board monsters back one at a time, waiting for each. Entries with a positive fighter
    /// id are skipped, as are entries with no monster on the board; afterwards the event's
    /// attribute changes are applied.
    /// </summary>
    private IEnumerator OnEffectCardExile()
    {
        if (m_curSmallBattleEvent == null)
            yield break;

        List<CliBatMonCardData> batMonCards = m_curSmallBattleEvent.m_listBatMonCards;
        if (batMonCards == null || batMonCards.Count == 0)
            yield break;

        int nIndex = 0;
        while (nIndex >= 0 && nIndex < batMonCards.Count)
        {
            CliBatMonCardData hitBCard = batMonCards[nIndex];

            if (hitBCard.m_nFighterId > 0)
            {
                nIndex++;
                continue;
            }

            MonsterObjData monObjData = m_MonsterManager.GetMonsterObjData((BATTLE_FIGHT_POS)hitBCard.m_nPosition, hitBCard.m_nUserID, hitBCard.m_nFighterId);
            if (monObjData == null)
            {
                nIndex++;
                continue;
            }
            int nFbPos = (int)monObjData.m_bfPos - 1;
            IEnumerator coroutine = m_MonsterManager.CallBackMonObjData(monObjData);
            while (coroutine.MoveNext()) { yield return null; }

            nIndex++;
        }
        OnAttChangeBySmallEvent();
    }
    /// <summary>
    /// 返回手牌
    /// </summary>
    private IEnumerator OnEffectGainReturn(bool bIsOrdering = true)
    {
        // Returns monsters to their owners' hands, pairing monster card i with hand card i. In
        // ordering mode each pair plays in full before the next. Otherwise (used by open events)
        // all but the last monster are sent back at once, only the last is awaited, and then all
        // the cards fly together, with only the last awaited. Afterwards card costs are rechecked
        // and attributes applied.
        if (m_curSmallBattleEvent == null)
            yield break;

        List<CliBatMonCardData> batMonCards = m_curSmallBattleEvent.m_listBatMonCards;
        List<CliBatHandCardData> batHandCards = m_curSmallBattleEvent.m_listBatHandCards;
        if (batMonCards == null || batHandCards == null)
            yield break;

        if (batMonCards.Count == 0 || batHandCards.Count == 0)
            yield break;

        int nIndex = 0;
        if (bIsOrdering)
        {
            // Pairs stop at the shorter list. Entries with a positive fighter id, or with no
            // monster on the board, are skipped together with their hand card.
            while (nIndex >= 0 && nIndex < batMonCards.Count && nIndex < batHandCards.Count)
            {
                CliBatMonCardData hitBCard = batMonCards[nIndex];

                if (hitBCard.m_nFighterId > 0)
                {
                    nIndex++;
                    continue;
                }

                MonsterObjData monObjData = m_MonsterManager.GetMonsterObjData((BATTLE_FIGHT_POS)hitBCard.m_nPosition, hitBCard.m_nUserID, hitBCard.m_nFighterId);
                if (monObjData == null)
                {
                    nIndex++;
                    continue;
                }
                // The card flies from the return transform of the monster's fight position minus
                // one, on the owner's side.
                int nFbPos = (int)monObjData.m_bfPos - 1;
                IEnumerator coroutine = m_MonsterManager.CallBackMonObjData(monObjData);
                while (coroutine.MoveNext()) { yield return null; }

                CliBatHandCardData handCard = batHandCards[nIndex];
                CardDataVo cardDV = new CardDataVo(handCard.m_nCardId);
                cardDV.m_nCardIndex = handCard.m_nCardIndex;
                cardDV.m_nCurCost = handCard.m_nCost;
                cardDV.m_nCurAtk = handCard.m_nAtk <= 0 ? 0 : handCard.m_nAtk;
                cardDV.m_nCurDef = handCard.m_nDef <= 0 ? 0 : handCard.m_nDef;
                cardDV.m_bIsHeroCard = handCard.m_bIsHeroCard;
                cardDV.m_listEquip = handCard.m_listEquip;

                bool bIsSuc = handCard.m_nCardIndex <= 0 ? false : true;
                m_bIsGainReturnOver = false;

                if (handCard.m_nUserID == BattleData.Instance.m_heroData.m_nNetId)
                {
                    m_cHero.GainReturnHandCard(cardDV, MonsterObjData.HERO_RETURN_HAND_TRANSFORM[nFbPos], GameEvent.EventType.BATTLE_EVENT_CARD_GAIN_RETURN_OVER, bIsSuc, true);
                }
                else
                {
                    m_cPlayer.GainReturnHandCard(cardDV, MonsterObjData.ENEMY_RETURN_HAND_TRANSFORM[nFbPos], GameEvent.EventType.BATTLE_EVENT_CARD_GAIN_RETURN_OVER, bIsSuc, true);
                }

                // Released by BATTLE_EVENT_CARD_GAIN_RETURN_OVER through
                // OnBattleEventGainReturnOver.
                while (m_bIsGainReturnOver == false)
                {
                    yield return null;
                }

                if (handCard.m_nUserID != BattleData.Instance.m_heroData.m_nNetId && bIsSuc)
                {
                    BattleData.Instance.m_enemyData.m_nCardNum = BattleData.Instance.m_enemyData.m_nCardNum + 1 > 8 ? 8 : BattleData.Instance.m_enemyData.m_nCardNum + 1;
                    EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_UPDATE_ENEMY_CARDNUM);
                }

                nIndex++;
            }
        }
        else
        {
            // Example: three monster cards and two hand cards give two pairs.
            int nCount = batMonCards.Count <= batHandCards.Count ? batMonCards.Count : batHandCards.Count;

            nIndex = 0;
            for (nIndex = 0; nIndex < nCount; nIndex++)
            {
                CliBatMonCardData hitBCard = batMonCards[nIndex];

                if (hitBCard.m_nFighterId > 0)
                {
                    continue;
                }

                MonsterObjData monObjData = m_MonsterManager.GetMonsterObjData((BATTLE_FIGHT_POS)hitBCard.m_nPosition, hitBCard.m_nUserID, hitBCard.m_nFighterId);
                if (monObjData == null)
                {
                    continue;
                }

                if (nIndex == nCount - 1)
                {
                    IEnumerator coroutine = m_MonsterManager.CallBackMonObjData(monObjData);
                    while (coroutine.MoveNext()) { yield return null; }
                }
                else
                {
                    m_MonsterManager.OnCallBackToHand(monObjData);
                }
            }

            nIndex = 0;
            while (nIndex < nCount )
            {
                CliBatHandCardData handCard = batHandCards[nIndex];
                CardDataVo cardDV = new CardDataVo(handCard.m_nCardId);
                cardDV.m_nCardIndex = handCard.m_nCardIndex;
                cardDV.m_nCurCost = handCard.m_nCost;
                cardDV.m_nCurAtk = handCard.m_nAtk <= 0 ? 0 : handCard.m_nAtk;
                cardDV.m_nCurDef = handCard.m_nDef <= 0 ? 0 : handCard.m_nDef;

                bool bIsSuc = handCard.m_nCardIndex <= 0 ? false : true;

                // In this mode the start transform comes from the event's position, not the
                // monster's stored position.
                int nFbPos = batMonCards[nIndex].m_nPosition - 1;
                m_bIsGainReturnOver = false;

                if (handCard.m_nUserID == BattleData.Instance.m_heroData.m_nNetId)
                {
                    m_cHero.GainReturnHandCard(cardDV, MonsterObjData.HERO_RETURN_HAND_TRANSFORM[nFbPos], GameEvent.EventType.BATTLE_EVENT_CARD_GAIN_RETURN_OVER, bIsSuc, true);
                }
                else
                {
                    m_cPlayer.GainReturnHandCard(cardDV, MonsterObjData.ENEMY_RETURN_HAND_TRANSFORM[nFbPos], GameEvent.EventType.BATTLE_EVENT_CARD_GAIN_RETURN_OVER, bIsSuc, true);
                }
                
                // Only the last pair is awaited; the enemy card count is raised for that pair.
                if (nIndex == nCount - 1)
                {
                    while (m_bIsGainReturnOver == false)
                    {
                        yield return null;
                    }

                    if (handCard.m_nUserID != BattleData.Instance.m_heroData.m_nNetId)
                    {
                        BattleData.Instance.m_enemyData.m_nCardNum = BattleData.Instance.m_enemyData.m_nCardNum + 1 > 8 ? 8 : BattleData.Instance.m_enemyData.m_nCardNum + 1;
                        EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_UPDATE_ENEMY_CARDNUM);
                    }
                }

                nIndex ++;
            }
        }
        EventManager.SendEvent(GameEvent.EventType.BATTLE_EVENT_CHECK_CARDCOST_CHANGE, 3);
        OnAttChangeBySmallEvent();
    }

    /// <summary>
    /// 收到BATTLE_EVENT_CARD_GAIN_RETURN_OVER才算收到回手动画播放完。
    /// </summary>
    /// <param name="args"></param>
    private void OnBattleEventGainReturnOver(object[] args)
    {
        // Handler for BATTLE_EVENT_CARD_GAIN_RETURN_OVER; it releases the wait in
        // OnEffectGainReturn.
        m_bIsGainReturnOver = true;
    }

    /// <summary>
    /// 卡牌返回卡库
    /// </summary>
    private IEnumerator OnEffectCardReturnStore()
    {
            // Like the exile effect, but after each monster is called back, a card built from its
            // card id flies to its owner's side with BATTLE_EVENT_CARD_RETURN_STORE_OVER as the
            // finish event, and the next entry waits for it.
            if (m_curSmallBattleEvent == null)
                yield break;

            List<CliBatMonCardData> batMonCards = m_curSmallBattleEvent.m_listBatMonCards;
            if (batMonCards == null)
                yield break;

            if (batMonCards.Count == 0)
                yield break;

            int nIndex = 0;
            while (nIndex >= 0 && nIndex < batMonCards.Count)
            {
                CliBatMonCardData hitBCard = batMonCards[nIndex];
                if (hitBCard.m_nFighterId > 0)
                {
                    nIndex++;
                    continue;
                }

                MonsterObjData monObjData = m_MonsterManager.GetMonsterObjData((BATTLE_FIGHT_POS)hitBCard.m_nPosition, hitBCard.m_nUserID, hitBCard.m_nFighterId);
                if (monObjData == null)
                {
                    nIndex++;
                    continue;
                }
                int nFbPos = (int)monObjData.m_bfPos - 1;
                IEnumerator coroutine = m_MonsterManager.CallBackMonObjData(monObjData);
                while (coroutine.MoveNext()) { yield return null; }

                CardDataVo cardDV = new CardDataVo(monObjData.m_cardMonDataVo.m_nCardId);

                m_bIsCardReturnStoreOver = false;
                if (monObjData.m_nUserID == BattleData.Instance.m_heroData.m_nNetId)
                {
                    m_cHero.GainReturnHandCard(cardDV, MonsterObjData.HERO_RETURN_HAND_TRANSFORM[nFbPos], GameEvent.EventType.BATTLE_EVENT_CARD_RETURN_STORE_OVER, true, false);
                }
                else
                {
                    m_cPlayer.GainReturnHandCard(cardDV, MonsterObjData.ENEMY_RETURN_HAND_TRANSFORM[nFbPos], GameEvent.EventType.BATTLE_EVENT_CARD_RETURN_STORE_OVER, true, true);
                }

                while (m_bIsCardReturnStoreOver == false)
                {
                    yield return null;
                }
                nIndex++;
            }
        EventManager.SendEvent(GameEvent.EventType.BATTLE_EVENT_CHECK_CARDCOST_CHANGE, 3);
        OnAttChangeBySmallEvent();
    }

    /// <summary>
    /// Handler for BATTLE_EVENT_CARD_RETURN_STORE_OVER; it releases the wait in
    /// OnEffectCardReturnStore.
    /// </summary>
    private void OnBattleEventCardReturnStoreOver(object[] args)
    {
        m_bIsCardReturnStoreOver = true;
    }

    /// <summary>
    /// 死亡时退场
    /// </summary>
    private void OnEffectGainDie()
    {
        // Removes every listed monster found on the board, except giant monsters, without waiting
        // for any animation.
        if (m_curSmallBattleEvent == null)
            return;

        List<CliBatMonCardData> batMonCards = m_curSmallBattleEvent.m_listBatMonCards;
        if (batMonCards == null)
            return;

        if (batMonCards.Count == 0)
            return;

        for (int i = 0; i < batMonCards.Count; i++)
        {
            CliBatMonCardData batMonData = batMonCards[i];
            MonsterObjData monsterObjData = m_MonsterManager.GetMonsterObjData(
               (BATTLE_FIGHT_POS)batMonData.m_nPosition,
               batMonData.m_nUserID,
               batMonData.m_nFighterId);
            if (monsterObjData != null && monsterObjData.m_bIsGiantMon == false)
            {
                m_MonsterManager.KillMonObjData(monsterObjData);
            }
        }

        
    }

    /// <summary>
    /// 对方卡牌不见了
    /// </summary>
    /// <returns></returns>
    private IEnumerator OnEffectLostCard()
    {
        // Removes hand cards by index, for the user the attacker string names. Hero cards animate,
        // and the wait happens only when a card id came back. For the enemy in record mode the
        // player's hand animates; otherwise listed monsters missing from the board are created and
        // the enemy card count drops, not below 0. After each card, missing monsters with that
        // card id are created, and monsters on the board get their attributes refreshed.
        if (m_curSmallBattleEvent == null)
            yield break;

        if (m_curSmallBattleEvent.m_listRemoveHandCard == null)
            yield break;

        if (m_curSmallBattleEvent.m_listRemoveHandCard.Count == 0)
            yield break;

        BATTLE_FIGHT_POS fightPos = BATTLE_FIGHT_POS.FIGHT_POS_PLAYER;
        int nUserId = 0;
        m_MonsterManager.GetAttackerInfo(m_curSmallBattleEvent.m_strAttacker, ref fightPos, ref nUserId);

        for (int i = 0; i < m_curSmallBattleEvent.m_listRemoveHandCard.Count; i++)
        {
            int nCardIndex = m_curSmallBattleEvent.m_listRemoveHandCard[i];
            int nCardID = 0;
            if (nUserId == BattleData.Instance.m_heroData.m_nNetId)
            {
                nCardID = m_cHero.LostHandCard(nCardIndex, i, GameEvent.EventType.BATTLE_EVENT_CARD_TRACK_PLAY_OVER);
                while (nCardID > 0 && m_cHero.m_bIsCardTrackPlayOver == false)
                {
                    yield return null;
                }
            }
            else if (nUserId == BattleData.Instance.m_enemyData.m_nNetId)
            {
                if (Globals.Instance.m_isRecord)
                {
                    nCardID = m_cPlayer.LostHandCard(nCardIndex, i, GameEvent.EventType.BATTLE_EVENT_PLAYER_CARD_TRACK_PLAY_OVER);
                    while (nCardID > 0 && m_cPlayer.m_bIsCardTrackPlayOver == false)
                    {
                        yield return null;
                    }
                }
                else
                {
                    //回放处理：在没有该卡的时候，创建卡牌
                    if (m_curSmallBattleEvent.m_listBatMonCards != null)
                    {
                        // Walking the list backwards keeps the remaining indices valid while
                        // entries are removed.
                        for (int j = m_curSmallBattleEvent.m_listBatMonCards.Count - 1; j >= 0; j--)
                        {
                            CliBatMonCardData BCard = m_curSmallBattleEvent.m_listBatMonCards[j];
                            MonsterObjData tempMonsterObjData = m_MonsterManager.GetMonsterObjData((BATTLE_FIGHT_POS)BCard.m_nPosition, BCard.m_nUserID, BCard.m_nFighterId);
                            if (tempMonsterObjData != null)
                                continue;
                            CardDataVo vo = new CardDataVo(BCard.m_nCardId);
                            m_MonsterManager.CreateMon(BCard, MONSTER_SHOW_STATE.OPEN_STATE_OPEN);
                            m_curSmallBattleEvent.m_listBatMonCards.RemoveAt(j);
                        }
                    }

                    BattleData.Instance.m_enemyData.m_nCardNum = BattleData.Instance.m_enemyData.m_nCardNum - 1 < 0 ? 0 : BattleData.Instance.m_enemyData.m_nCardNum - 1;
                    EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_UPDATE_ENEMY_CARDNUM);
                    
                }
            }
            else
            {
                BattleData.Instance.m_enemyData.m_nCardNum = BattleData.Instance.m_enemyData.m_nCardNum - 1 < 0 ? 0 : BattleData.Instance.m_enemyData.m_nCardNum - 1;
                EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_UPDATE_ENEMY_CARDNUM);
            }

            if (m_curSmallBattleEvent != null)
            {
                if (m_curSmallBattleEvent.m_listBatMonCards != null)
                {
                    // Monsters created here are removed from the event list, so the later
                    // attribute pass and any later effect do not handle them again.
                    for (int j = m_curSmallBattleEvent.m_listBatMonCards.Count - 1; j >= 0; j--)
                    {
                        CliBatMonCardData BCard = m_curSmallBattleEvent.m_listBatMonCards[j];
                        MonsterObjData tempMonsterObjData = m_MonsterManager.GetMonsterObjData((BATTLE_FIGHT_POS)BCard.m_nPosition, BCard.m_nUserID, BCard.m_nFighterId);
                        if (tempMonsterObjData != null)
                            continue;
                        if (BCard.m_nCardId != nCardID)
                            continue;
                        m_MonsterManager.CreateMon(BCard, MONSTER_SHOW_STATE.OPEN_STATE_OPEN);
                        m_curSmallBattleEvent.m_listBatMonCards.RemoveAt(j);
                    }
                }

                //更新血量
                if (m_curSmallBattleEvent.m_listBatMonCards != null)
                {
                    for (int j = 0; j < m_curSmallBattleEvent.m_listBatMonCards.Count; j++)
                    {
                        CliBatMonCardData BCard = m_curSmallBattleEvent.m_listBatMonCards[j];
                        MonsterObjData tempMonsterObjData = m_MonsterManager.GetMonsterObjData((BATTLE_FIGHT_POS)BCard.m_nPosition, BCard.m_nUserID, BCard.m_nFighterId);
                        if (tempMonsterObjData == null)
                            continue;
                        tempMonsterObjData.m_objCardMon.OnUpdateAttr(BCard);
                        //更新BuffList
                        tempMonsterObjData.UpdateBuffList(BCard.m_listBuff);
                    }
                }
            }
        }

        
    }

    /// <summary>
    /// 卡牌消失
    /// </summary>
    private bool OnEffectKillNotOpen()
    {
        // Starts removing the listed monsters and returns whether there is nothing to wait for.
        // The first monster found is killed with BATTLE_EVENT_SMALL_EVENT_OVER as its finish
        // event, which the caller waits for; the rest are killed without one. An empty or missing
        // list, or no listed monster on the board, returns true.
        if (m_curSmallBattleEvent == null)
            return true;

        if (m_curSmallBattleEvent.m_listBatMonCards == null)
            return true;

        if (m_curSmallBattleEvent.m_listBatMonCards.Count == 0)
            return true;
        bool isFinished = true;
        bool isFirst = false;

		for (int i = 0; i < m_curSmallBattleEvent.m_listBatMonCards.Count; i++)
		{
			CliBatMonCardData cliBatMonCardData = m_curSmallBattleEvent.m_listBatMonCards[i];
			MonsterObjData monObjData = m_MonsterManager.GetMonsterObjData(
			  (BATTLE_FIGHT_POS)cliBatMonCardData.m_nPosition,
			  cliBatMonCardData.m_nUserID,
			  cliBatMonCardData.m_nFighterId);
			if (monObjData != null)
			{
				if (!isFirst)
				{
					isFirst = true;
					m_MonsterManager.KillMonObjData(monObjData, GameEvent.EventType.BATTLE_EVENT_SMALL_EVENT_OVER);
				}
				else
				{
					m_MonsterManager.KillMonObjData(monObjData);
				}
				isFinished = false;
			}
		}

        return isFinished;
    }

    /// <summary>
    /// 获得or消耗MP
    /// </summary>
    private IEnumerator OnEffectUpdateMp()
    {
        // Sets each side's mana from the event and waits for the UI's ADD_MAGIC_END before the
        // next entry. GRID_1 marks the hero's bar and GRID_2 the enemy's; entries with current mp
        // 0 are skipped and nothing is awaited for them.
        if (m_curSmallBattleEvent == null)
            yield break;

        if (m_curSmallBattleEvent.m_listBatMonCards == null || m_curSmallBattleEvent.m_listBatMonCards.Count == 0)
            yield break;

        for (int i = 0; i < m_curSmallBattleEvent.m_listBatMonCards.Count; i++)
        {
            CliBatMonCardData BCard = m_curSmallBattleEvent.m_listBatMonCards[i];
            if (BCard == null)
                continue;

            if (BCard.m_nCurMp == 0)
                continue;

            m_bIsUpdateMPOver = false;
            if (BCard.m_nUserID == BattleData.Instance.m_heroData.m_nNetId)
            {
                BattleData.Instance.m_heroData.m_nCurMana = BCard.m_nCurMp;
                EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_UPDATE_MP, (int)GRID_INDEX.GRID_1);
            }
            else
            {
                BattleData.Instance.m_enemyData.m_nCurMana = BCard.m_nCurMp;
                EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_UPDATE_MP, (int)GRID_INDEX.GRID_2);
            }

            while (m_bIsUpdateMPOver == false)
            {
                yield return null;
            }
        }
    }

    /// <summary>
    /// Handler for UI_BATTLEMAINUI_ADD_MAGIC_END; it releases the wait in OnEffectUpdateMp.
    /// </summary>
    private void OnEffectUpdateMpOver(object[] args)
    {
        m_bIsUpdateMPOver = true;
    }

    /// <summary>
    /// 控制怪物
    /// </summary>
    private IEnumerator OnEffectControlMon()
    {
        // Hands a monster to another user. Entry 0 is looked up to find the monster. A later entry
        // whose fighter id equals that monster's id gives the new owner and position: ownership,
        // attributes, buffs and transform are changed, the cost check is sent (2 for the hero, 3
        // for the enemy) and the restore animation is awaited. Other entries just refresh
        // attributes. A null entry ends at once; without a matching entry the monster's OnDead
        // runs.
        if (m_curSmallBattleEvent == null)
            yield break;

        if (m_curSmallBattleEvent.m_listBatMonCards == null)
            yield break;

        if(m_curSmallBattleEvent.m_bIsEffectSuc == false)
            yield break;

        MonsterObjData monControlObjData = null;
        bool bIsControl = false;

        for (int i = 0; i < m_curSmallBattleEvent.m_listBatMonCards.Count; i++)
        {
            CliBatMonCardData monCardData = m_curSmallBattleEvent.m_listBatMonCards[i];
            if (monCardData == null)
                yield break;

            if (i == 0)
            {
                monControlObjData = m_MonsterManager.GetMonsterObjData((BATTLE_FIGHT_POS)monCardData.m_nPosition, monCardData.m_nUserID, monCardData.m_nFighterId);
                if (monControlObjData == null)
                    yield break;
            }
            else
            {
                if (monCardData.m_nFighterId == monControlObjData.m_cardMonDataVo.m_nMonsterId)
                {
                    bIsControl = true;

                    monControlObjData.m_nUserID = monCardData.m_nUserID;
                    monControlObjData.m_objCardMon.OnUpdateAttr(monCardData);

                    //更新BuffList
                    monControlObjData.UpdateBuffList(monCardData.m_listBuff);

                    monControlObjData.m_bIsBelongToHero = monCardData.m_nUserID == BattleData.Instance.m_heroData.m_nNetId ? true : false;
                    // The new position is 1-based, so position − 1 is the grid for the transform.
                    monControlObjData.ReSetTransform(monCardData.m_nPosition - 1);

                    if(monControlObjData.m_bIsBelongToHero)
                    {
                        EventManager.SendEvent(GameEvent.EventType.BATTLE_EVENT_CHECK_CARDCOST_CHANGE, 2, monControlObjData.m_listBuffID);
                    }
                    else
                    {
                        EventManager.SendEvent(GameEvent.EventType.BATTLE_EVENT_CHECK_CARDCOST_CHANGE, 3, monControlObjData.m_listBuffID);
                    }

                    m_bIsCardMonRestoreOver = false;
                    monControlObjData.OnRestore(GameEvent.EventType.BATTLE_CARDMON_RESTORE_OVER);
                    while (m_bIsCardMonRestoreOver == false)
                    {
                        yield return null;
                    }
                }
                else
                {
                    MonsterObjData monTempObjData = m_MonsterManager.GetMonsterObjData((BATTLE_FIGHT_POS)monCardData.m_nPosition, monCardData.m_nUserID, monCardData.m_nFighterId);
                    if (monTempObjData != null && monTempObjData.m_objCardMon!=null)
                    {
                        monTempObjData.m_objCardMon.OnUpdateAttr(monCardData);
                        //更新BuffList
                        monTempObjData.UpdateBuffList(monCardData.m_listBuff);
                    }
                }
            }
        }

        if (bIsControl == false)
        {
            if (monControlObjData != null)
            {
                monControlObjData.OnDead();
            }
        }
    }

    /// <summary>
    /// Handler for BATTLE_CARDMON_RESTORE_OVER; it releases the wait in OnEffectControlMon.
    /// </summary>
    private void OnCardMonOnRestoreOver(object[] args)
    {
        m_bIsCardMonRestoreOver = true;
    }

    /// <summary>
    /// Applies new costs to the hero's own hand cards only, passing false as UpdateCost's second
    /// argument where the attack/defence updates pass true.
    /// </summary>
    private IEnumerator OnHandCardCostUpdate()
    {
        if (m_curSmallBattleEvent == null)
            yield break;

        if (m_curSmallBattleEvent.m_listBatHandCards == null)
            yield break;

        for (int i = 0; i < m_curSmallBattleEvent.m_listBatHandCards.Count; i++)
        {
            CliBatHandCardData batHandData = m_curSmallBattleEvent.m_listBatHandCards[i];
            if (batHandData == null)
                continue;
            if (batHandData.m_nUserID != BattleData.Instance.m_heroData.m_nNetId)
                continue;

            BaseCard card = m_cHero.GetCard(batHandData);
            if (card == null)
                continue;
            card.UpdateCost(batHandData.m_nCost, false);
        }
    }

    /// <summary>
    /// A listed entry with fighter id 0 or less removes its monster without an event; other entries
    /// refresh the monster's attributes and buffs.
    /// </summary>
    private void OnEffectDevour()
    {
        if (m_curSmallBattleEvent == null)
            return;

        if (m_curSmallBattleEvent.m_listBatMonCards == null)
            return;

        for (int i = 0; i < m_curSmallBattleEvent.m_listBatMonCards.Count; i++)
        {
            CliBatMonCardData BCard = m_curSmallBattleEvent.m_listBatMonCards[i];
            MonsterObjData monObjData = m_MonsterManager.GetMonsterObjData((BATTLE_FIGHT_POS)BCard.m_nPosition, BCard.m_nUserID, BCard.m_nFighterId);
            if (monObjData == null)
                continue;

            if (BCard.m_nFighterId <= 0)
            {
                m_MonsterManager.KillMonObjData(monObjData, GameEvent.EventType.None, false);
            }
            else
            {
                monObjData.m_objCardMon.OnUpdateAttr(BCard);
                //更新BuffList
                monObjData.UpdateBuffList(BCard.m_listBuff);
            }
        }
    }

    /// <summary>
    /// Same hero hand-card update as in open events: cost, attack (0) and defence (1). The event's
    /// hand-card list must not be null.
    /// </summary>
    private void OnAddHandCardAtkDef()
    {
        if (m_curSmallBattleEvent == null)
            return;

        if (m_curSmallBattleEvent.m_listBatMonCards == null)
            return;

        for (int i = 0; i < m_curSmallBattleEvent.m_listBatHandCards.Count; i++)
        {
            CliBatHandCardData batHandData = m_curSmallBattleEvent.m_listBatHandCards[i];
            if (batHandData == null)
                continue;
            if (batHandData.m_nUserID != BattleData.Instance.m_heroData.m_nNetId)
                continue;

            BaseCard card = m_cHero.GetCard(batHandData);
            if (card == null)
                continue;
            card.UpdateCost(batHandData.m_nCost, true);
            card.UpdateAtkDef(0, batHandData.m_nAtk);
            card.UpdateAtkDef(1, batHandData.m_nDef);
        }
    }

    #endregion

    #region 方法集
    /// <summary>
    /// Attack, open and before-attack events always flash; other events flash only when the monster
    /// manager says the small event's attacker has a pre-attack.
    /// </summary>
    private bool IsNeedGridBling(CliBattleEventData curProBattleEvent, CliBatSmallEventData curSmallBattleEvent)
    {
        if (m_curProBattleEvent.m_battleEventType == GameDefine.BATTLE_EVENT_TYPE.BATTLE_EVENT_ATTACK
            || m_curProBattleEvent.m_battleEventType == GameDefine.BATTLE_EVENT_TYPE.BATTLE_EVENT_OPEN
            || m_curProBattleEvent.m_battleEventType == GameDefine.BATTLE_EVENT_TYPE.BATTLE_EVENT_BEFORE_ATK)
        {
            return true;
        }

        BATTLE_FIGHT_POS battlePos = BATTLE_FIGHT_POS.FIGHT_POS_PLAYER;
        int nUserId = 0;
        return m_MonsterManager.IsCanPreAttack(curProBattleEvent, curSmallBattleEvent, ref battlePos, ref nUserId);
    }

    /// <summary>
    /// false：闪烁完成
    /// </summary>
    public bool PlayGridBlingBling()
    {
        //该事件是空事件
        if (m_curProBattleEvent == null)
            return true;

        // Returns true when nothing needs to be waited for and false when a flash has started and
        // GridFlashOver will end the wait. The attacker is the first before-attack fighter, or the
        // first small event's attacker string. Only positions 1 to 6 flash, each once until the
        // flags are cleared. Example: an attacker at FIGHT_POS_3 flashes slot 2 of both arrays and
        // sets flag 2; a later event from position 3 returns true at once.
        BATTLE_FIGHT_POS battlePos = BATTLE_FIGHT_POS.FIGHT_POS_PLAYER;
        int nUserId = 0;

        CliBatSmallEventData smallEventData = null;
        if (m_curProBattleEvent.m_battleEventType == GameDefine.BATTLE_EVENT_TYPE.BATTLE_EVENT_BEFORE_ATK)
        {
            if (m_curProBattleEvent.m_listBeforeAtk == null || m_curProBattleEvent.m_listBeforeAtk.Count == 0)
                return true;
            MonsterObjData monObj = m_MonsterManager.GetMonsterObjData(m_curProBattleEvent.m_listBeforeAtk[0]);
            if (monObj != null)
                battlePos = monObj.m_bfPos;
        }
        else
        {
            if (m_curProBattleEvent.m_listBatSmallEventInfo == null || m_curProBattleEvent.m_listBatSmallEventInfo.Count == 0)
                return true;

            smallEventData = m_curProBattleEvent.m_listBatSmallEventInfo[0];
            m_MonsterManager.GetAttackerInfo(smallEventData.m_strAttacker, ref battlePos, ref nUserId);
        }
        
        //过滤不需要闪烁的情况
        if (IsNeedGridBling(m_curProBattleEvent, smallEventData) == false)
        {
            //无需闪烁
            return true;
        }

        if (battlePos >= BATTLE_FIGHT_POS.FIGHT_POS_1 && battlePos <= BATTLE_FIGHT_POS.FIGHT_POS_6)
        {
            if (m_bGridIsFlash[(int)battlePos - 1] == false)
            {
                m_gridFlashSkeAniUp.gameObject.transform.position = UP_FLASH_GRID_BLING_TRANSFORM[(int)battlePos-1].m_VecPos;
                m_gridFlashSkeAniUp.gameObject.transform.rotation = UP_FLASH_GRID_BLING_TRANSFORM[(int)battlePos-1].m_QuatRot;
                m_gridFlashSkeAniUp.gameObject.transform.localScale = UP_FLASH_GRID_BLING_TRANSFORM[(int)battlePos-1].m_VecScale;
                m_gridFlashSkeAniUp.state.SetAnimation(0, "flashtishi01", false);
                m_gridFlashSkeAniUp.gameObject.SetActive(true);

                m_gridFlashSkeAniDown.gameObject.transform.position = DOWN_FLASH_GRID_BLING_TRANSFORM[(int)battlePos-1].m_VecPos;
                m_gridFlashSkeAniDown.gameObject.transform.rotation = DOWN_FLASH_GRID_BLING_TRANSFORM[(int)battlePos-1].m_QuatRot;
                m_gridFlashSkeAniDown.gameObject.transform.localScale = DOWN_FLASH_GRID_BLING_TRANSFORM[(int)battlePos-1].m_VecScale;
                m_gridFlashSkeAniDown.state.SetAnimation(0, "flashtishi01", false);
                m_gridFlashSkeAniDown.gameObject.SetActive(true);
                
                m_bGridIsFlash[(int)battlePos - 1] = true;

                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Called by either flash animation's End callback; it releases the wait in
    /// PlayBattleEventRecord.
    /// </summary>
    private void GridFlashOver()
    {
        m_bGridFlashOver = true;
    }

    /// <summary>
    /// Lets the teaching script react to the end, turns teaching off, then tells the UI to play the
    /// end with the stored result.
    /// </summary>
    private IEnumerator ProcessBattleEnd(int nResult)
    {
        if (BattleMain.m_bIsHaveTeach)
        {
            EventManager.SendEvent(GameEvent.EventType.TEACH_UPDATE_BATTLE_STATE_DATA, TeachManager.BATTLE_STATE_TYPE.BATTLE_END, nResult);
            IEnumerator coroutine = Singleton<TeachManager>.Instance.ICheckTriggerBattleTeach();
            while (coroutine.MoveNext()) { yield return null; }
        }

        // Teaching stays off from here on, so no teaching step can trigger after the battle.
        BattleMain.m_bIsHaveTeach = false;//防止战斗结束后，在战斗中触发教学

        EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_PLAY_BATTLE_END, m_nBattleResult);
    }

    /// <summary>
    /// Stores the result (args[0], or 0) and ends now when no events are queued; otherwise
    /// PlayBattleEventRecord ends the battle after the last event.
    /// </summary>
    private void OnBattleEndHandle(object[] args)
    {
        m_bIsBattleEnd = true;
        m_nBattleResult = args.Length > 0 ? (int)args[0] : 0;

        if (BattleData.Instance.m_queBattleEventShow == null || BattleData.Instance.m_queBattleEventShow.Count == 0)
        {
            StartCoroutine(ProcessBattleEnd(m_nBattleResult));
        }
    }

    /// <summary>
    /// Leaves the battle: input, speed, record UI, effects, teaching data and music are reset, the
    /// main scene is loaded and both players' battle data are dropped. Destroying this object makes
    /// Unity call OnDestroy, which removes the handlers.
    /// </summary>
    private void OnBattleUIEndHandle(object[] args)
    {
        TCGInput.InputManager.Instance.Clear();
        Globals.Instance.SetGameRate(GameDefine.GameRate.Default);

        Singleton<UIManager>.Instance.DestroyUI(UIDefine.LAYOUT_TYPE.LayoutRecordBattleUI);
        EffectManager.Inatance.CleanAll();
        Singleton<TeachManager>.Instance.SetBattleTeachData(-1, -1);
        Singleton<SoundManager>.Instance.StopBGM();
        Singleton<SceneManager>.Instance.ChangeScene(SceneManager.SCENE_TYPE.SCENE_TYPE_MAIN);

        m_instance = null;
        BattleData.Instance.m_enemyData = null;
        BattleData.Instance.m_heroData = null;
        GameObject.Destroy(gameObject);
    }

    /// <summary>
    /// Previews pushing the monster on a grid toward a side while a card is dragged. Arguments are
    /// the grid index and side; an empty grid does nothing. An impossible push plays the restore
    /// sound and restores the monster; a possible one plays the move sound and slides both its
    /// front and back objects toward the grid CheckSide returned. Positions in the data are not
    /// changed here.
    /// </summary>
    private void OnBattleGridSideChange(object[] args)
    {
        if(args == null || args.Length < 2)
            return;

        GRID_INDEX gridIndex = (GRID_INDEX)(int)args[0];
		int nSide = (int)args[1];

        MonsterObjData targerMonster = m_MonsterManager.GetMonData(gridIndex);
        if (targerMonster == null)
            return;

        GRID_INDEX turnIndex = GRID_INDEX.GRID_NONE;
		int nTempSide = 0;
		bool bIsCanTurn = m_MonsterManager.CheckSide(BattleData.Instance.m_battleInfo, gridIndex, nSide, ref turnIndex, ref nTempSide);
        if (!bIsCanTurn)
        {
            Singleton<SoundManager>.Instance.PlaySFX("CardRestore");
            targerMonster.OnRestore();
            return;
        }

        Singleton<SoundManager>.Instance.PlaySFX("CardMove");

		if (targerMonster.m_objCardMon != null)
		{
			targerMonster.m_objCardMon.PushMove(turnIndex);
		}
		if (targerMonster.m_objCardMonBack != null)
		{
			targerMonster.m_objCardMonBack.PushMove(turnIndex);
		}
    }

    /// <summary>
    /// Shows a revealed skill card. Arguments are the card id, the event to send when its use ends
    /// and, optionally, whether it is the hero's own card (true by default). The card is mirrored
    /// with scale -1 on every axis and drawn with render offset 1.
    /// </summary>
    private void OnBattleEventOpenSkillCard(object[] args)
    {
        GameObject newCardObj = GameObject.Instantiate(Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/Card/BaseCard")
                                                , new Vector3(0.0f, 0.0f, 0.0f), new Quaternion(0.0f, 0.0f, 0.0f, 0.0f)) as GameObject;

        newCardObj.transform.localScale = new Vector3(-1.0f, -1.0f, -1.0f);

        int nCardId = (int)args[0];
        GameEvent.EventType eEvent = (GameEvent.EventType)(int)args[1];
        bool bIsMySelf = true;
        if(args.Length >= 3)
        {
            bIsMySelf = (bool)args[2];
        }
        CardDataVo vo = new CardDataVo(nCardId);
        newCardObj.SetActive(true);
        newCardObj.GetComponent<BaseCard>().SetCardData(vo);
        newCardObj.GetComponent<BaseCard>().SetRQOffset(1);
        newCardObj.GetComponent<BaseCard>().ChangeSelState(BaseCard.CARD_SEL_STATE.NONE);
        newCardObj.GetComponent<BaseCard>().OnUse(eEvent, bIsMySelf);

        // An opponent's card shown during a small event is remembered with its attacker, so
        // playback can finish its effect once that attacker's small event is done.
        if (bIsMySelf == false && m_curSmallBattleEvent != null)
        {
            m_tempOpenAttacker = m_curSmallBattleEvent.m_strAttacker;
            m_tempOpenCardObj = newCardObj;
        }
    }

    /// <summary>
    /// Handler for BATTLE_EVENT_SMALL_EVENT_OVER; it releases the wait on the kill-not-open effect.
    /// </summary>
    private void OnBattleEventSmallEventOver(object[] args)
    {
        m_bSmallEffectOver = true;
    }

    /// <summary>
    /// Type 1 shows the dark layer, any other type hides it; no argument does nothing.
    /// </summary>
    private void OnUpdateDark(object[] args)
    {
        if (args == null || args.Length < 1)
            return;

        int nType = (int)args[0];
        if (nType == 1)
        {
            m_objDarkLayer.SetActive(true);
        }
        else
        {
            m_objDarkLayer.SetActive(false);
        }
    }

    /// <summary>
    /// The hero's board is full when each of grids 1 to 6 holds a hero monster, or whenever grid 7
    /// is occupied. Example: grids 1 to 5 filled and 6 empty gives false, unless grid 7 holds a
    /// monster.
    /// </summary>
    private bool IsBatGridFull()
    {
        bool bIsFull = true;
        for (GRID_INDEX gridIndex = GRID_INDEX.GRID_1; gridIndex <= GRID_INDEX.GRID_6; gridIndex++)
        {
            if (m_MonsterManager.GetMonData(gridIndex, true) == null)
            {
                bIsFull = false;
                break;
            }
        }

        if (m_MonsterManager.GetMonData(GRID_INDEX.GRID_7, true) != null)
        {
            bIsFull = true;
        }

        return bIsFull;
    }
   
    /// <summary>
    /// 更新手牌是否可用，剩余MP<=0 不可用
    /// </summary>
    private void OnUpdateHandsCardState(object[] args)
    {    
        // Recomputes which hand cards are usable, passing whether the board is full.
        m_cHero.UpdateHandsCardState(IsBatGridFull());
    }

    /// <summary>
    /// Returns null until RecordStart has created the monster manager, or when the grid is empty.
    /// </summary>
    public MonsterObjData GetBattleMonsterByGrid(GRID_INDEX gridIndex, bool bIsHeroSelf = true)
    {
        MonsterObjData monsterObjData = null;
        if (m_MonsterManager == null)
        {
            return monsterObjData;
        }

        monsterObjData = m_MonsterManager.GetMonData(gridIndex, bIsHeroSelf);

        return monsterObjData;
    }

    /// <summary>
    /// Finds the board monster with this id on the chosen side and returns its component, or null
    /// if there is none.
    /// </summary>
    public CardMonster GetBattleMonsterByID(int nID, bool bIsHeroSelf = true)
    {
        CardMonster cardMonster = null;
        if (m_MonsterManager == null)
        {
            return cardMonster;
        }

        MonsterObjData monsterObjData = m_MonsterManager.GetMonsterObjData(bIsHeroSelf, nID);
        if (monsterObjData == null)
        {
            return cardMonster;
        }

        cardMonster = monsterObjData.m_objCardMon;

        return cardMonster;
    }

    /// <summary>
    /// Looks a hand card up by id; with bIsMustCanUse the hero is asked only for a usable card.
    /// Returns null before a battle has started.
    /// </summary>
    public BaseCard GetHandCardByID(int nID, bool bIsMustCanUse = false)
    {
        BaseCard basecard = null;
        if (m_cHero == null)
        {
            return basecard;
        }

        basecard = m_cHero.GetCard(nID, bIsMustCanUse);

        return basecard;
    }

    /// <summary>
    /// 战斗前GameRate属性重设
    /// </summary>
    /// <param name="bIsFight">true表示战斗，false表示非战斗</param>
    private void SetGameRate(bool bIsFight)
    {
        // In battle, the rate set by RecordStart applies; outside battle, the default rate.
        if (bIsFight)
        {
            Globals.Instance.SetGameRate(m_gameRate);
        }
        else
        {
            Globals.Instance.SetGameRate(GameDefine.GameRate.Default);
        }
    }

    #endregion

    #region teach method

    /// <summary>
    /// Shows or hides the looping teaching marker. args[1] is show or hide and args[2] the 1-based
    /// grid as text, placed at that slot minus one; "4" uses slot 3. The marker is created on first
    /// use.
    /// </summary>
    private void OnTeachChangeSomeDisplay(object[] args)
    {
        bool bIsShow = (bool)args[1];

        if (m_gridSkeAniForTeach == null)
        {
            GameObject prefab = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/Effect/DiTuDiKuangBling");
            GameObject newGridAni = GameObject.Instantiate(prefab, new Vector3(0.0f, 0.0f, -1.0f), new Quaternion(0.0f, 0.0f, 0.0f, 0.0f)) as GameObject;
            m_gridSkeAniForTeach = newGridAni.GetComponent<SkeletonAnimation>();
            m_gridSkeAniForTeach.SetRenderQueue(2001, true);
            m_gridSkeAniForTeach.gameObject.SetActive(false);
        }

        if (bIsShow)
        {
            int nFixedPos = 1;
            int.TryParse((string)args[2], out nFixedPos);

            m_gridSkeAniForTeach.gameObject.transform.position = DOWN_FLASH_GRID_BLING_TRANSFORM[nFixedPos - 1].m_VecPos;
            m_gridSkeAniForTeach.gameObject.transform.rotation = DOWN_FLASH_GRID_BLING_TRANSFORM[nFixedPos - 1].m_QuatRot;
            m_gridSkeAniForTeach.gameObject.transform.localScale = DOWN_FLASH_GRID_BLING_TRANSFORM[nFixedPos - 1].m_VecScale;
            m_gridSkeAniForTeach.state.SetAnimation(0, "flashtishi01", true);
            m_gridSkeAniForTeach.gameObject.SetActive(true);
        }
        else
        {
            m_gridSkeAniForTeach.gameObject.SetActive(false);
        }  
    }
    #endregion
}

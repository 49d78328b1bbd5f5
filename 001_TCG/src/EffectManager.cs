/*
 * Keeps one shared list of active effect builders for the battle scene, creates them through one
 * Add method per effect kind, and unregisters and destroys them on request or when they finish.
 * The constructor subscribes to animation events and reads anchor positions from prefabs into
 * per-side arrays keyed by AOE type. Animation events are routed by the instance ID of an
 * AnimationEventManager child to the builder registered under that ID, and three fixed event names
 * also spawn common effects. Update must run each frame: it moves builders that have an end
 * position, fires their callbacks and removes builders whose particle, tween or animator has
 * finished.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class EffectManager
{

    #region 参数

    /// <summary>
    /// Only values 1 to 4 are put into the up and down position tables by the constructor; the
    /// other values have no entry in those tables.
    /// </summary>
    public enum EFFECT_AOE_TYPE
    {
        AOE_TYPE_NONE       = 0,
        AOE_TYPE_HORIZONTAL = 1,  //特效类型(横向三条)
        AOE_TYPE_VERTICAL   = 2,  //特效类型(竖向三条)
        AOE_TYPE_HALF_COURT = 3,  //特效类型(半场)
        AOE_TYPE_FULL_COURT = 4,  //特效类型(全场)
        AOE_TYPE_MONSTER    = 5,  //特效怪物头像
        AOE_TYPE_HERO       = 6,  //特效我方英雄头像
        TARGET              = 7,  //特效单体目标
    }

    /// @region 英雄自身特效位置
    public static UnityEngine.Vector3 UP_PLAYER_EFFECT_POS;
    /// <summary>
    /// Both static player positions are filled by InitTransform from anchors A00 and A01 when the
    /// singleton is first built, so they stay at zero until Inatance has been read once.
    /// </summary>
    public static UnityEngine.Vector3 DOWN_PLAYER_EFFECT_POS;
    /// <summary>
    /// Every array has six slots, and InitTransform fills several slots from one anchor; for
    /// example, each horizontal array holds one row position in slots 0 to 2 and another in slots 3
    /// to 5.
    /// </summary>
    private Vector3[] UP_AOE_HORIZONTAL_POS = new Vector3[6];
    private Vector3[] UP_AOE_VERTICAL_POS = new Vector3[6];
    public Vector3[] UP_AOE_HALF_COURT_POS = new Vector3[6];
    private Vector3[] DOWN_AOE_HORIZONTAL_POS = new Vector3[6];
    private Vector3[] DOWN_AOE_VERTICAL_POS = new Vector3[6];
    public Vector3[] DOWN_AOE_HALF_COURT_POS = new Vector3[6];
    /// <summary>
    /// The same array object is stored under the full court key in both the up and the down table,
    /// so a change made through one table shows in the other.
    /// </summary>
    private Vector3[] AOE_FULL_COURT_POS = new Vector3[6];
    private Dictionary<EFFECT_AOE_TYPE, Vector3[]> m_dicUpAOEPos = new Dictionary<EFFECT_AOE_TYPE, Vector3[]>();
    private Dictionary<EFFECT_AOE_TYPE, Vector3[]> m_dicDownAOEPos = new Dictionary<EFFECT_AOE_TYPE,Vector3[]>();

    /// <summary>
    /// These return the live dictionaries, so a caller that changes an array changes the positions
    /// seen by every later caller.
    /// </summary>
    public Dictionary<EFFECT_AOE_TYPE, Vector3[]> GetDownAOEPos() { return m_dicDownAOEPos; }
    public Dictionary<EFFECT_AOE_TYPE, Vector3[]> GetUpAOEPos() { return m_dicUpAOEPos; }

    /// <summary>
    /// Holds every builder passed to RegisteEffectBuilder, in the order they were added; Update and
    /// the delete methods walk it from the end so that RemoveAt does not shift entries still to be
    /// visited.
    /// </summary>
    private List<IEffectBuilder> m_listEffectBuilder = new List<IEffectBuilder>();
    /// <summary>
    /// Only builders that have an animator and an AnimationEventManager under m_objRoot are added
    /// here, keyed by that child's GameObject instance ID, which is the first argument an animation
    /// event carries.
    /// </summary>
    private Dictionary<int, IEffectBuilder> EffectBuilderDic = new Dictionary<int, IEffectBuilder>();

    private Vector3 ENEMY_HEAD_POS = new Vector3(0.62f, 1.35f, 3);
    private Vector3 PLAYER_HEAD_POS = new Vector3(-0.62f, -1.35f, 3);
    private Vector3 TABLE_POS = new Vector3(0, 0, 16);
    public const string EVENT_END = "E-END";
    public static string COMMON_EVENT_KILL = "E-KILL";
    public static string COMMON_EVENT_END = "E-END0";
    public static string COMMON_EVENT_SHAKE = "E-SHAKE";
    private const string HERO_ICON_EFFECT = "head";
    private const string TABLE_EFFECT = "table";
    private const string ARENA_OPEN_DOOR = "openDoor";
    /// @endregion 

    private static EffectManager sInstance;

    #endregion

    /// <summary>
    /// Private so that Inatance is the only way to get an instance; the EventManager subscription
    /// and the prefab loads therefore happen once, on first access.
    /// </summary>
    private EffectManager()
    {
        EventManager.RegisterEvent(GameEvent.EventType.TRIGGER_ANIMATION_EVENT, OnAnimationEvent, false);
        InitTransform();
        m_dicUpAOEPos[EFFECT_AOE_TYPE.AOE_TYPE_HORIZONTAL] = UP_AOE_HORIZONTAL_POS;
        m_dicUpAOEPos[EFFECT_AOE_TYPE.AOE_TYPE_VERTICAL] = UP_AOE_VERTICAL_POS;
        m_dicUpAOEPos[EFFECT_AOE_TYPE.AOE_TYPE_HALF_COURT] = UP_AOE_HALF_COURT_POS;
        m_dicUpAOEPos[EFFECT_AOE_TYPE.AOE_TYPE_FULL_COURT] = AOE_FULL_COURT_POS;

        m_dicDownAOEPos[EFFECT_AOE_TYPE.AOE_TYPE_HORIZONTAL] = DOWN_AOE_HORIZONTAL_POS;
        m_dicDownAOEPos[EFFECT_AOE_TYPE.AOE_TYPE_VERTICAL] = DOWN_AOE_VERTICAL_POS;
        m_dicDownAOEPos[EFFECT_AOE_TYPE.AOE_TYPE_HALF_COURT] = DOWN_AOE_HALF_COURT_POS;
        m_dicDownAOEPos[EFFECT_AOE_TYPE.AOE_TYPE_FULL_COURT] = AOE_FULL_COURT_POS;
    }

    public static EffectManager Inatance
    {
        get
        {
            // Lazily created on first access; that first read also triggers every prefab load in
            // InitTransform.
            if (sInstance == null)
            {
                sInstance = new EffectManager();
            }
            return sInstance;
        }

    }

    /// <summary>
    /// Every builder goes into the list, even one without an animator, and its animator is enabled
    /// before the child lookup. Dictionary.Add throws if a second builder brings an
    /// AnimationEventManager with an instance ID that is already registered.
    /// </summary>
    public void RegisteEffectBuilder(IEffectBuilder data)
    {
        m_listEffectBuilder.Add(data);

        if (data.m_animator == null)
            return;

        data.m_animator.enabled = true;

        //具有动画帧的特效才会在这里特殊判断，生成字典 用来分开执行
        AnimationEventManager am = data.m_objRoot.GetComponentInChildren<AnimationEventManager>();
        if (am == null)
            return;

        EffectBuilderDic.Add(am.gameObject.GetInstanceID(), data);
    }

    /// <summary>
    /// The index must be valid in m_listEffectBuilder. The dictionary scan is linear and removes at
    /// most one entry, the first whose value is this builder; a builder without an entry only
    /// leaves the list.
    /// </summary>
    private void UnRegisteEffectBuilder(int index)
    {
        // The dictionary entry is found by its builder, so it matches whatever key
        // RegisteEffectBuilder used for the AnimationEventManager child.
        IEffectBuilder builder = m_listEffectBuilder[index];
        m_listEffectBuilder.RemoveAt(index);

        int instanceID = 0;
        bool bFound = false;
        foreach (KeyValuePair<int, IEffectBuilder> pair in EffectBuilderDic)
        {
            if (pair.Value == builder)
            {
                instanceID = pair.Key;
                bFound = true;
                break;
            }
        }
        if (bFound)
        {
            EffectBuilderDic.Remove(instanceID);
        }
    }

    #region 监听动画事件函数
    /// <summary>
    /// args must hold the instance ID as an int at index 0 and the event name as a string at index
    /// 1, or the casts throw. Every event goes to both handlers, so a name such as head reaches the
    /// registered builder and also spawns the head effects.
    /// </summary>
    private void OnAnimationEvent(object[] args)
    {
        int instanceID = (int)args[0];
        string eventName = (string)args[1];
        HandleParticleEffectEvent(instanceID,eventName);
        AddHeroComeEffect(eventName);
    }

    private void HandleParticleEffectEvent(int instanceID, string eventName)
    {
        // Events from objects with no dictionary entry are ignored here.
        if(EffectBuilderDic.ContainsKey(instanceID))
        {
            IEffectBuilder effectBuilder = EffectBuilderDic[instanceID];
            effectBuilder.HandleAnimationEvent(eventName);
        }
    }

    private void AddHeroComeEffect(string eventName)
    {
        if (HERO_ICON_EFFECT.Equals(eventName))
        {
            // Two copies of the same effect, one at each head position, both with render queue
            // 3000 and bIsShowFrontUI set.
            AddCommonEffect(300054, ENEMY_HEAD_POS, 3000, null, true);
            AddCommonEffect(300054, PLAYER_HEAD_POS, 3000, null, true);
        }
        else if (TABLE_EFFECT.Equals(eventName))
        {
            // Uses the overload's default render queue of 3000 and no callback.
            AddCommonEffect(300055, TABLE_POS);
        }
        else if (ARENA_OPEN_DOOR.Equals(eventName))
        {
            List<ArenaLevelInfo> arrList = StaticData.GetDataList<ArenaLevelInfo>(StaticData.DataType.DT_ArenaLevel_Config);
            // Picks the first arena level whose nID equals the current win count; if none matches,
            // Find returns the default value of ArenaLevelInfo.
            ArenaLevelInfo arenaLevelInfo = arrList.Find((ArenaLevelInfo _levelInfo) => { return _levelInfo.nID == Globals.Instance.m_arenaData.m_nWin; });
            AddCommonEffect(arenaLevelInfo.effectID, Vector3.zero, 3000, null, true);
        }
    }

    #endregion

    #region EffectPos数据读取

    /** @desc  初始化一些位置*/
    private void InitTransform()
    {
        // Each anchor's position is written into one slot by reference and also returned, and the
        // returned value is then copied into sibling slots. For example, A02 fills
        // UP_AOE_HORIZONTAL_POS slots 3, 4 and 5 with one position, and A03 fills slots 0 to 2. A
        // missing anchor leaves its own slot unchanged and copies a zero vector into the siblings.
        string strObjPath = string.Empty;
        Vector3 vecHalfPos = new Vector3();
        /// @region 特效发生位置
        strObjPath = "Prefab/BattleArea/EffectPos/A00";
        SetAOEEffectPos(strObjPath, ref UP_PLAYER_EFFECT_POS);

        strObjPath = "Prefab/BattleArea/EffectPos/A01";
        SetAOEEffectPos(strObjPath, ref DOWN_PLAYER_EFFECT_POS);

        strObjPath = "Prefab/BattleArea/EffectPos/A02";
        vecHalfPos = SetAOEEffectPos(strObjPath, ref UP_AOE_HORIZONTAL_POS[3]);
        UP_AOE_HORIZONTAL_POS[4] = vecHalfPos;
        UP_AOE_HORIZONTAL_POS[5] = vecHalfPos;

        strObjPath = "Prefab/BattleArea/EffectPos/A03";
        vecHalfPos = SetAOEEffectPos(strObjPath, ref UP_AOE_HORIZONTAL_POS[0]);
        UP_AOE_HORIZONTAL_POS[1] = vecHalfPos;
        UP_AOE_HORIZONTAL_POS[2] = vecHalfPos;

        strObjPath = "Prefab/BattleArea/EffectPos/A09";
        vecHalfPos = SetAOEEffectPos(strObjPath, ref DOWN_AOE_HORIZONTAL_POS[0]);
        DOWN_AOE_HORIZONTAL_POS[1] = vecHalfPos;
        DOWN_AOE_HORIZONTAL_POS[2] = vecHalfPos;

        strObjPath = "Prefab/BattleArea/EffectPos/A10";
        vecHalfPos = SetAOEEffectPos(strObjPath, ref DOWN_AOE_HORIZONTAL_POS[3]);
        DOWN_AOE_HORIZONTAL_POS[4] = vecHalfPos;
        DOWN_AOE_HORIZONTAL_POS[5] = vecHalfPos;


        // Vertical arrays pair slot n with slot n+3: A04 fills slots 0 and 3, A05 fills 1 and 4,
        // and A06 fills 2 and 5.
        strObjPath = "Prefab/BattleArea/EffectPos/A04";
        vecHalfPos = SetAOEEffectPos(strObjPath, ref UP_AOE_VERTICAL_POS[0]);
        UP_AOE_VERTICAL_POS[3] = vecHalfPos;

        strObjPath = "Prefab/BattleArea/EffectPos/A05";
        vecHalfPos = SetAOEEffectPos(strObjPath, ref UP_AOE_VERTICAL_POS[1]);
        UP_AOE_VERTICAL_POS[4] = vecHalfPos;

        strObjPath = "Prefab/BattleArea/EffectPos/A06";
        vecHalfPos = SetAOEEffectPos(strObjPath, ref UP_AOE_VERTICAL_POS[2]);
        UP_AOE_VERTICAL_POS[5] = vecHalfPos;


        strObjPath = "Prefab/BattleArea/EffectPos/A11";
        vecHalfPos = SetAOEEffectPos(strObjPath, ref DOWN_AOE_VERTICAL_POS[0]);
        DOWN_AOE_VERTICAL_POS[3] = vecHalfPos;

        strObjPath = "Prefab/BattleArea/EffectPos/A12";
        vecHalfPos = SetAOEEffectPos(strObjPath, ref DOWN_AOE_VERTICAL_POS[1]);
        DOWN_AOE_VERTICAL_POS[4] = vecHalfPos;

        strObjPath = "Prefab/BattleArea/EffectPos/A13";
        vecHalfPos = SetAOEEffectPos(strObjPath, ref DOWN_AOE_VERTICAL_POS[2]);
        DOWN_AOE_VERTICAL_POS[5] = vecHalfPos;


        // The half court and full court arrays each take one anchor for all six slots.
        strObjPath = "Prefab/BattleArea/EffectPos/A07";
        vecHalfPos = SetAOEEffectPos(strObjPath, ref UP_AOE_HALF_COURT_POS[0]);
        for (int i = 1; i < UP_AOE_HALF_COURT_POS.Length; i++)
        {
            UP_AOE_HALF_COURT_POS[i] = vecHalfPos;
        }

        strObjPath = "Prefab/BattleArea/EffectPos/A14";
        vecHalfPos = SetAOEEffectPos(strObjPath, ref DOWN_AOE_HALF_COURT_POS[0]);
        for (int i = 1; i < DOWN_AOE_HALF_COURT_POS.Length; i++)
        {
            DOWN_AOE_HALF_COURT_POS[i] = vecHalfPos;
        }

        strObjPath = "Prefab/BattleArea/EffectPos/A08";
        vecHalfPos = SetAOEEffectPos(strObjPath, ref AOE_FULL_COURT_POS[0]);

        for (int i = 1; i < AOE_FULL_COURT_POS.Length; i++)
        {
            AOE_FULL_COURT_POS[i] = vecHalfPos;
        }
        /// @endregion
    }

    /// <summary>
    /// Loads the object at strPath through GameDataManager and writes its transform position into
    /// vecPos, returning the same value. On a failed load it logs an error, leaves vecPos unchanged
    /// and returns the zero vector.
    /// </summary>
    private Vector3 SetAOEEffectPos(string strPath,ref Vector3 vecPos)
    {
        Vector3 vecHalfPos = new Vector3();
        GameObject gameObj = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(strPath);
        if (gameObj == null)
        {
            LogMgr.Log("Can not find : " + strPath, LogType.Error);
            return  vecHalfPos;
        }
        vecPos = gameObj.transform.position;
        vecHalfPos = vecPos; 
        return vecHalfPos;
    }
    #endregion

    #region 特效创建
    /**
    * @param:  nID 打击特效参数
    * @param:  vecPosition 坐标位置
    * @param bIsBelongHero 是否是英雄的特效
    * @param  callBack 需要调用的方法
    **/
    public bool AddHitEffect(int nID, Vector3 vecPosition, int nRenderQueue, bool bIsBelongHero, GameObject ownObj, Action callBack,BATTLE_FIGHT_POS targetPos,bool bIsTargetBelongToHero,string strEventEndName="")
    {
        // The hit effect gets two position records: the source one carries the given world
        // position and the owner side, while the target one carries only the side and a
        // BATTLE_FIGHT_POS slot, with no vector.
        EffectPosData effectPosData = new EffectPosData();
        effectPosData.m_vecPos = vecPosition;
        effectPosData.m_bIsBelongToHero = bIsBelongHero;

        EffectPosData targetEffectPosData = new EffectPosData();
        targetEffectPosData.m_bIsBelongToHero = bIsTargetBelongToHero;
        targetEffectPosData.m_targetPos = targetPos;

        HitEffectBuilder effect = new HitEffectBuilder(nID, effectPosData, targetEffectPosData, nRenderQueue, ownObj, callBack);
        
        // Returns whatever Create reports; this method keeps no reference to the builder.
        return effect.Create();
    }

    public bool AddTrackEffect(int nID, EffectPosData startData, EffectPosData endData, int nRenderQueue, GameObject ownObj, Action callBack, string strEventEndName)
    {
        TrackEffectBuilder effect = new TrackEffectBuilder(nID, startData, endData, nRenderQueue,ownObj,callBack);
        return effect.Create();
    }

    public bool AddCastEffect(int nID, Vector3 vecPosition, int nRenderQueue, bool bIsBelongHero, GameObject ownObj, Action callBack, string strEventEndName)
    {
        EffectPosData effectPosData = new EffectPosData();
        effectPosData.m_bIsBelongToHero = bIsBelongHero;
        effectPosData.m_vecPos = vecPosition;

        CastEffectBuilder effect = new CastEffectBuilder(nID, effectPosData, nRenderQueue, ownObj, callBack);
        return effect.Create();
    }

    /// <summary>
    /// Builds a CommonEffectBuilder from a prepared position record; this overload does not make
    /// the duplicate-owner check that the Vector3 overload makes.
    /// </summary>
    public bool AddCommonEffect(int nID, EffectPosData effectPosData, int nRenderQueue, bool bIsShowFrontUI = false, Action callBack = null)
    {
        CommonEffectBuilder effect = new CommonEffectBuilder(nID, effectPosData, nRenderQueue, callBack);
        return effect.Create();
    }

    /// <summary>
    /// 底层共用的创建特效的方法
    /// </summary>
    public bool AddCommonEffect(int nID, Vector3 vecPosition, int nRenderQueue = 3000, Action callBack = null, bool bIsShowFrontUI = false, GameObject ownObj = null, GameObject objParent = null, Vector3 endPosition = new Vector3(), string strEventEndName = "",Action callBack2 = null)
    {
        // When an owner is given, an effect ID already running on that owner is not started again,
        // and the call returns false without creating anything. With a null owner no check is
        // made, so repeated calls stack copies of the effect.
        if(ownObj != null && IsEffectHaveByOwn(nID, ownObj))
        {
            return false;
        }
        SBEffectBuilder effect = new SBEffectBuilder(nID, vecPosition, endPosition, nRenderQueue, ownObj, objParent, callBack, callBack2, strEventEndName, bIsShowFrontUI);
        return effect.Create();
    }

    public bool AddTeachEffect(int nID, Vector3 vecPosition, int nRenderQueue = 3000, GameObject ownObj = null)
    {
        TeachEffectBuilder effect = new TeachEffectBuilder(nID, vecPosition, nRenderQueue, ownObj);
        return effect.Create();
    }

    public bool AddBuffEffect(int nID, GameObject ownObj, GameObject objParent, int nRenderQueue, Action callBack = null,bool bIsShowFrontUI = false,string strEventEndName="")
    {
        // Same duplicate rule as AddCommonEffect: one running buff effect per ID and owner pair.
        if (ownObj != null && IsEffectHaveByOwn(nID, ownObj))
        {
            return false;
        }
        BufferEffectBuilder effect = new BufferEffectBuilder(nID, nRenderQueue, ownObj, objParent, callBack);
        return effect.Create();
    }

    /// <summary>
    /// A match needs both the same owner reference and the same ID; null entries are skipped.
    /// </summary>
    private bool IsEffectHaveByOwn(int nID,GameObject ownObj)
    {
        for (int i = m_listEffectBuilder.Count - 1; i >= 0; --i)
        {
            IEffectBuilder child = m_listEffectBuilder[i];
            if (child == null)
                continue;

            if (child.m_objOwn != ownObj)
                continue;

            if (child.m_nID != nID)
                continue;

            return true;
        }
        return false;
    }
    /// <summary>
    /// Removes every builder owned by ownObj, whatever its ID. A null owner returns at once rather
    /// than matching builders whose owner is null.
    /// </summary>
    public void DeleteEffectByOwnObj(GameObject ownObj)
    {
        if (ownObj == null)
            return;

        for (int i = m_listEffectBuilder.Count - 1; i >= 0; --i) 
        {
            IEffectBuilder child = m_listEffectBuilder[i];
            if (child == null)
                continue;

            if (child.m_objOwn != ownObj)
                continue;

            // The builder is unregistered before Destroy.
            UnRegisteEffectBuilder(i);
            child.Destroy();
            child = null;
        }
    }

    // 删除动作特效
    public void DeleteEffectByID(int nID)
    {
        // Removes every builder with this ID, whatever its owner.
        for (int i = m_listEffectBuilder.Count - 1; i >= 0; --i)
        {
            IEffectBuilder child = m_listEffectBuilder[i];
            if (child == null)
                continue;


            if (child.m_nID != nID)
                continue;

            UnRegisteEffectBuilder(i);
            child.Destroy();
            child = null;
        }
    }

    /// <summary>
    /// The narrowest delete: owner and ID must both match, and it still removes every builder
    /// registered for that pair, not just the first.
    /// </summary>
    public void DeleteEffectByID(GameObject ownObj, int nID)
    {
        if (ownObj == null)
            return;
        if (m_listEffectBuilder.Count == 0)
            return;

        for (int i = m_listEffectBuilder.Count - 1; i >= 0; --i)
        {
            IEffectBuilder child = m_listEffectBuilder[i];
            if (child == null)
                continue;

            if (child.m_objOwn != ownObj)
                continue;

            if (child.m_nID != nID)
                continue;

            UnRegisteEffectBuilder(i);
            child.Destroy();
            child = null; 
        }


    }


    /// <summary>
    /// Unregisters and destroys every non-null builder; null entries are skipped and stay in the
    /// list.
    /// </summary>
    public void CleanAll()
    {
        for (int i = m_listEffectBuilder.Count - 1; i >= 0; --i)
        {
            IEffectBuilder child = m_listEffectBuilder[i];
            if (child == null)
                continue;

            UnRegisteEffectBuilder(i);
            child.Destroy();
            child = null; 
        }


    }

    /// <summary>
    /// Removes every builder with ID 100003, whatever its owner.
    /// </summary>
    public void CleanAllMoveCard()
    {
        for (int i = m_listEffectBuilder.Count - 1; i >= 0; --i)
        {
            IEffectBuilder child = m_listEffectBuilder[i];
            if (child == null)
                continue;
            if (child.m_nID != 100003)
                continue;
            // Here Destroy runs before UnRegisteEffectBuilder. The other delete paths use the
            // opposite order.
            child.Destroy();
            UnRegisteEffectBuilder(i);

            child = null;
        }
    }

    #endregion
    /// <summary>
    /// For each builder, from the end of the list: a builder with no skeleton animations and no
    /// particle is dropped at once. Otherwise its skeleton animations are enabled and moved toward
    /// m_endPosition when that is non-zero. Once all of them have arrived, a non-looping builder
    /// fires its callbacks and is checked for completion.
    /// </summary>
    public void Update()
    {
        for (int i = m_listEffectBuilder.Count - 1; i >= 0; --i)
        {
            // Callbacks run inside this loop can remove several builders, so the index can fall
            // past the end of the shrunken list; such indices are skipped.
            if (i >= m_listEffectBuilder.Count)
            {
                continue;
            }
            IEffectBuilder child = m_listEffectBuilder[i];
            
            
            if (child == null)
                continue;

            //处理Ske的动画
            if (child.m_listSkeAnimation == null || child.m_listSkeAnimation.Count == 0)
            {
                // Such a builder is unregistered and destroyed in the same frame, and its end
                // callback is not called.
                if (child.particle == null) 
                {
                    UnRegisteEffectBuilder(i);
                    child.Destroy();

                    child = null; 
                    continue; 
                }
            }
            foreach (SkeletonAnimation skeAnimation in child.m_listSkeAnimation)
            {
                if (skeAnimation != null)
                {
                    skeAnimation.enabled = true;
                }
            }

            bool bIsMoveEnd = true;

            // The zero vector means no target, so a builder whose end position is exactly (0,0,0)
            // is treated as not moving.
            if(child.m_endPosition != new Vector3())
            {
                foreach (SkeletonAnimation skeAnimation in child.m_listSkeAnimation)
                {
                    // Each frame moves the effect from its current position by speed times the
                    // frame's delta time.
                    skeAnimation.transform.position  = Vector3.MoveTowards(skeAnimation.transform.position, child.m_endPosition, child.m_moveSpeed * Time.deltaTime);
                    // The equality test can pass because MoveTowards returns the target itself
                    // once the remaining distance fits within one step, and Unity's Vector3
                    // equality also treats nearly equal vectors as equal.
                    if (skeAnimation.transform.position == child.m_endPosition)
                    { 
                    }
                    else
                    {
                        // The loop stops at the first animation still on its way, so later
                        // animations in the list do not move this frame.
                        bIsMoveEnd = false;
                        break;
                    }
                }
                
            }
            
            // Looping effects never reach the end checks; they go only through the delete methods
            // or the empty check above.
            if(bIsMoveEnd && !child.info.bIsLoop)
            {
                // When the animation event flag is set, the special callback takes precedence and
                // the end callback waits for the completion step. Each callback is cleared after
                // it runs, so it fires at most once.
                if (child.m_bIsAniEventTrigger)
                {
                    if (child.m_specialCallBack != null)
                    {
                        child.m_specialCallBack();
                        child.m_specialCallBack = null;
                    }
                    else if (child.m_endCallBack != null)
                    {
                        child.m_endCallBack();
                        child.m_endCallBack = null;
                    }
                }

                //处理Unity的动画
                bool isOver = false;
                // A builder counts as finished if its tween has finished, if its particle has
                // stopped while active and it has no tween, or if it has an animator and no
                // particle and layer 0's state has played past one cycle. Otherwise, m_bIsAniEnd
                // being set is also enough.
                if (child.tweenPos != null && child.tweenFinish)
                {
                    isOver = true;
                }

                if (IsParticleOver(child))
                {
                    isOver = true;
                }

                if (child.m_animator != null && child.particle == null)
                {
                    AnimatorStateInfo info = child.m_animator.GetCurrentAnimatorStateInfo(0);
                    // The integer part of normalizedTime counts completed loops, so a value above
                    // 1 means the first play of the state is over; for example, 1.02 after a
                    // one-second clip has run for 1.02 seconds.
                    if (info.normalizedTime > 1.0f)
                    {
                        isOver = true;
                    }
                }
                else if (child.m_bIsAniEnd)
                {
                    isOver = true;
                }

                if (isOver)
                {
                    if (child.m_endCallBack != null)
                    {
                        child.m_endCallBack();
                    }

                    child.m_endCallBack = null;
                    // Sent once for every builder that finishes here, always with the argument 0.
                    EventManager.SendEvent(GameEvent.EventType.BATTLE_UPDATE_DARK, new object[] { 0});
                    // The end callback may have added or removed builders, so the child's index is
                    // looked up again, and nothing more happens if it is already gone. Setting i
                    // to that index makes the loop continue downward from the child's new
                    // position.
                    int nIndex = m_listEffectBuilder.IndexOf(child);
                    if (nIndex < 0)
                    {
                        continue;
                    }
                    i = nIndex;
                    UnRegisteEffectBuilder(i);
                    child.Destroy();

                    child = null;
                    continue;
                }
            }
        }
    }

    /// <summary>
    /// A particle counts as finished only when there is no tween, the particle's object is active
    /// in itself and isStopped is true; an inactive particle object never counts as finished here.
    /// </summary>
    private bool IsParticleOver(IEffectBuilder IEffectBuilder)
    {
        // 如果tween pos为空，检测粒子是否播放完毕
        return IEffectBuilder.tweenPos == null && IEffectBuilder.particle != null && IEffectBuilder.particle.gameObject.activeSelf && IEffectBuilder.particle.isStopped;
    }
}

/*
 * Builds one visual effect from the static-data record keyed by m_nID. Create looks up the record,
 * instantiates its prefab, then plays sound, dims the screen, starts the Spine animations,
 * parents, places, rotates and tweens the object, sets render queue and layer, and finally
 * registers the builder with EffectManager. Subclasses supply CalculatePosition and may override
 * parenting, start position, tween and layer. Spine callbacks later set the m_bIsAniEnd and
 * m_bIsAniEventTrigger flags, run the end callback once and trigger camera shakes.
 */
using System.Linq;
using Spine;
using System.Collections.Generic;
using System;
using System.Collections;
using UnityEngine;
using DG.Tweening;

public abstract class IEffectBuilder
{
    /// <summary>
    /// Member names are turned into strings with ToString() and passed to LayerMask.NameToLayer, so
    /// they must match Unity layer names exactly; the numeric values are not used.
    /// </summary>
    protected enum LayerName
    {
        Default = 0,
        ScreenEffect = 1,
        TeachLayer = 2
    }

    public int m_nID;
    public EffectPosData startPos;
    public EffectPosData endPos;
    public int renderQueue;

    public SEInfo info;
    public TweenPosition tweenPos;
    public bool tweenFinish;
    public ParticleSystem particle;

    public List<SkeletonAnimation> m_listSkeAnimation;
    public GameObject m_objOwn;
    public GameObject m_objRoot;
    public GameObject parent; // 在此父物体的子物体坐标点上创建。
    public Animator m_animator;
    public Action m_endCallBack; // 动画播放到E-END事件时调用
    public Action m_specialCallBack; // 目前用在AOE特效播放时，计算伤害
    public float m_moveSpeed = 1f;
    public Vector3 m_startPosition;
    public Vector3 m_endPosition;
    public bool m_bLoop;
    public bool triggerEndEvent = false;
    public bool m_bIsAniEnd;
    public bool m_bIsAniEventTrigger;

    public bool m_bIsAniEventTrigger_SHAKE;
    /// <summary>
    /// Starting at -1 makes the first shake event raise it to 0, so shakes read info.arrShakePoint
    /// from its first entry.
    /// </summary>
    public int m_iAniTriggeIdx_SHAKE = -1;    // 抖镜触发序号
    /// <summary>
    /// Compared with every Spine event name; a match sets m_bIsAniEventTrigger. The base class
    /// never assigns it.
    /// </summary>
    protected string m_strEventEndName;

    //初始的创建流程
    public bool Create()
    {
        // Order matters: info must exist before LoadComponents reads its paths, skeletons must be
        // loaded before they are started, SetParent runs before SetStartPosition so local
        // positions are relative to the new parent, and CalculatePosition must adjust startPos
        // before SetStartPosition and SetTween read it.
        SetStaticInfo();
        if (info == null)
        {
            return false;
        }

        LoadComponents();
        // LoadComponents leaves m_objRoot null when the instantiated object is null, so nothing is
        // registered.
        if (m_objRoot == null)
        {
            return false;
        }

        PlaySound();
        FlashBlack();
        SetSkeletonAnimations();

        SetParent();
        CalculatePosition();

        SetStartPosition();
        SetDirection();
        SetTween();

        SetRenderQueue();
        SetLayer();

        EffectManager.Inatance.RegisteEffectBuilder(this);

        return true;
    }

    protected abstract void CalculatePosition();

    private void SetStaticInfo()
    {
        // TryGetValue leaves info null on a missing ID, which Create checks right after.
        StaticData.ms_dicSE.TryGetValue(m_nID, out info);
        if (info == null)
            LogMgr.Log("LoadEffectRes Error : ID = " + m_nID + " is not found", LogType.Log);
    }

    private void LoadComponents()
    {
        GameObject newObj = UnityEngine.Object.Instantiate(Singleton<GameDataManager>.Instance.LoadObject<GameObject>(info.strResPath)) as GameObject;
        if (newObj == null)
        {
            LogMgr.Log("LoadEffectRes Error : Prefab Path = " + info.strResPath + " is not found", LogType.Log);
            return;
        }
        newObj.name = info.strPrefabName;
        m_objRoot = newObj;
        // Keeps the particle system that finishes last.
        particle = GetMaxDurationParticle(newObj);
        m_animator = newObj.GetComponentInChildren<Animator>();
        tweenPos = newObj.GetComponent<TweenPosition>();

        // An Animator is kept disabled here; when one exists, the skeletons are not started and no
        // End handler is attached, so m_bIsAniEnd is not set by this class.
        if (m_animator != null)
            m_animator.enabled = false;

        SkeletonAnimation[] listSKE = newObj.GetComponentsInChildren<SkeletonAnimation>();
        m_listSkeAnimation = listSKE.ToList();
    }

    private ParticleSystem GetMaxDurationParticle(GameObject parent)
    {
        ParticleSystem[] systems = parent.GetComponentsInChildren<ParticleSystem>();
        // Sorted by startDelay + duration, highest first: systems of 0.5+1.0 and 0+2.0 give 1.5
        // and 2.0, so the second wins. FirstOrDefault returns null when there are none.
        IEnumerable<ParticleSystem> systems1 = systems.OrderByDescending(p => p.startDelay + p.duration);
        return systems1.FirstOrDefault();
    }

    private void PlaySound()
    {
        if (!string.IsNullOrEmpty(info.strSound))
        {
            Singleton<SoundManager>.Instance.PlaySFX(info.strSound, true);
        }
    }

    private void FlashBlack()
    {
        if (info.bIsBlack)
        {
            EventManager.SendEvent(GameEvent.EventType.BATTLE_UPDATE_DARK, 1);
        }
    }

    private void SetDirection()
    {
        if (!info.bIsTurn) return;

        EffectPosData attackPos = BattleMain.Instance.m_MonsterManager.GetAttackPos();
        EffectPosData curPos = BattleMain.Instance.m_MonsterManager.GetCurPos();
        if (attackPos != null && curPos != null)
        {
            // Angle in degrees of the vector from the attack position to the current position,
            // plus 90, applied about Z. Example: attack (0,0), current (0,1) gives Atan2(1,0) =
            // 90°, so the effect rotates 180°.
            float angle = 90 + (float)(Math.Atan2(curPos.m_vecPos.y - attackPos.m_vecPos.y, curPos.m_vecPos.x - attackPos.m_vecPos.x) * 180.0 / Math.PI);
            m_objRoot.transform.Rotate(0, 0, angle);
        }
        else if (startPos != null && !startPos.m_bIsBelongToHero)
        {
            // Used only when either monster position is missing and the effect starts on the
            // non-hero side.
            m_objRoot.transform.Rotate(new Vector3(180, 180, 0));
        }
    }

    private void SetSkeletonAnimations()
    {
        SkeletonAnimation endFrameAnimation = null;
        for (int i = 0; i < m_listSkeAnimation.Count; i++)
        {
            var skeAnimation = m_listSkeAnimation[i];
            skeAnimation.state.Event += OnEvent;

            //添加光源检测
            skeAnimation.gameObject.AddComponent<LightEffect>();
            skeAnimation.enabled = true;
            bool isSingPlay = !info.bIsLoop;
            skeAnimation.SetRenderQueue(renderQueue, isSingPlay);
            if (m_animator == null)
            {
                // Track 0 plays the animation named "animation", looping as info.bIsLoop says.
                skeAnimation.state.SetAnimation(0, "animation", info.bIsLoop);
            }

            // Tracks the skeleton whose animation duration is longest, and only that one reports the
            // end; its End event is what sets m_bIsAniEnd.
            if (endFrameAnimation != null)
            {
                // Durations come from track 0, which was just set when there is no Animator; with
                // an Animator, GetCurrent can return null, giving 0. Ties keep the earlier
                // skeleton.
                if (GetAnimationDuration(skeAnimation) > GetAnimationDuration(endFrameAnimation))
                    endFrameAnimation = skeAnimation;
            }
            else
            {
                endFrameAnimation = skeAnimation;
            }
        }

        if (m_animator == null && endFrameAnimation != null)
        {
            endFrameAnimation.state.End += OnEnd;
        }
    }

    private static float GetAnimationDuration(SkeletonAnimation ske)
    {
        // Returns 0 when nothing is playing on track 0.
        Spine.TrackEntry entry = ske.state.GetCurrent(0);
        return entry != null ? entry.Animation.Duration : 0f;
    }

    private void OnEvent(Spine.AnimationState state, int trackIndex, Spine.Event eve)
    {
        HandleAnimationEvent(eve.Data.Name);
    }

    public void HandleAnimationEvent(string eventName)
    {
        // Any event starting with "E-END" matches. Clearing the callback makes it run at most
        // once, even when several skeletons raise the event.
        if (eventName.StartsWith("E-END") && m_endCallBack != null)
        {
            m_endCallBack();
            m_endCallBack = null;
        }
        // The end-name check and the shake check exclude each other, so an end name equal to the
        // shake event never triggers a shake.
        if (eventName.Equals(m_strEventEndName))
        {
            m_bIsAniEventTrigger = true;
        }
        else if (eventName.Equals(EffectManager.COMMON_EVENT_SHAKE))
        {
            m_bIsAniEventTrigger_SHAKE = true;
            // The index advances on every shake event, so events beyond the length of
            // arrShakePoint play nothing.
            m_iAniTriggeIdx_SHAKE++;
            if (m_bIsAniEventTrigger_SHAKE && info.arrShakePoint != null && info.arrShakePoint.Count > m_iAniTriggeIdx_SHAKE)
            {
                // The shake point picks the strength: 0 slow, 1 mid, 2 heavy. Any other value
                // plays nothing but still uses up its index.
                int iPos = (int)info.arrShakePoint[m_iAniTriggeIdx_SHAKE];
                Animator camAnimator = Camera.main.GetComponent<Animator>();
                // The Animator and its controller are added to the main camera once and reused by
                // later shakes.
                if (camAnimator == null)
                {
                    camAnimator = Camera.main.gameObject.AddComponent<Animator>();
                    camAnimator.runtimeAnimatorController = Singleton<GameDataManager>.Instance.LoadObject<RuntimeAnimatorController>("Animation/CameraAnimation/Main_Camera");
                }
                if (iPos == 0)
                {
                    Singleton<SoundManager>.Instance.PlaySFXWithAnim(camAnimator, "ShakeSlow");
                }
                else if (iPos == 1)
                {
                    Singleton<SoundManager>.Instance.PlaySFXWithAnim(camAnimator, "ShakeMid");
                }
                else if (iPos == 2)
                {
                    Singleton<SoundManager>.Instance.PlaySFXWithAnim(camAnimator, "ShakeHeavy");
                }
                m_bIsAniEventTrigger_SHAKE = false;
            }
        }
    }

    private void OnEnd(Spine.AnimationState state, int trackIndex)
    {
        m_bIsAniEnd = true;
    }

    protected virtual void SetLayer()
    {
        string layerName;
        if (overHeroIcon())
        {
            layerName = LayerName.ScreenEffect.ToString();
        }
        else
        {
            layerName = LayerName.Default.ToString();
        }

        SetLayerInChildren(layerName);
    }

    private bool overHeroIcon()
    {
        // True when the AOE type is 6 or the target is the player slot.
        return info.nAOEType == 6
            || (endPos != null && endPos.m_targetPos == BATTLE_FIGHT_POS.FIGHT_POS_PLAYER);
    }

    protected void SetLayerInChildren(string layerName)
    {
        var allTransform = m_objRoot.GetComponentsInChildren<Transform>();
        for (int i = 0; i < allTransform.Length; i++)
        {
            allTransform[i].gameObject.layer = LayerMask.NameToLayer(layerName);
        }
    }

    private void SetRenderQueue()
    {
        var renderers = m_objRoot.GetComponentsInChildren<Renderer>();
        for (int i = 0; i < renderers.Length; i++)
        {
            // Renderer.material gives each renderer its own material instance, so changing the
            // queue affects only this effect's objects.
            renderers[i].material.renderQueue = renderQueue;
        }
    }

    protected virtual void SetStartPosition()
    {
        // The base version reads startPos, so subclasses that never set startPos override this.
        m_objRoot.transform.position = startPos.m_vecPos;
    }

    public void Destroy()
    {
        if (m_objRoot != null)
        {
            if (m_animator != null)
            {
                NGUITools.SetActive(m_animator.gameObject, false);
            }
            float delayTime = 0.1f;
            // The root is destroyed after 0.1 seconds. The Animator's object is hidden before
            // that.
            UnityEngine.Object.Destroy(m_objRoot, delayTime);
        }
    }

    protected bool IsAOEType()
    {
        // Types 1 to 4 take the preset AOE start positions in TrackEffectBuilder and skip its
        // tween.
        return info.nAOEType == 1
            || info.nAOEType == 2
            || info.nAOEType == 3
            || info.nAOEType == 4;
    }

    protected virtual void SetParent()
    {
    }

    protected virtual void SetTween()
    {
    }
}

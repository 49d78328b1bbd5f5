/*
 * Drives a card back on the board: Awake builds a hidden landing effect and a disabled Animator,
 * OnDropDown tweens the card into place and then plays that effect, and other calls move, layer,
 * restore or destroy it. Animator states are queued as CardBackAniQueueData and started one at a
 * time by Update, which runs the entry's callback once the state has played through. The
 * return-to-hand path is a chain: OnCallBackToHand queues the state, its end spawns a common
 * effect, and that effect's callbacks hide the card back and hand its MonsterObjData to the
 * caller's function.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using LitJson;
using System.Collections.Generic;
using ProtoBuf;
using tcgData;

/// <summary>
/// One queued Animator state and the callback to run after it has played once; Clear marks the slot
/// as holding no animation.
/// </summary>
public struct CardBackAniQueueData
{
	public CardBack.CARD_BACK_ANI_STATE	monAniState;
	public System.Action				callBack;
	public void Clear()
	{
		monAniState = CardBack.CARD_BACK_ANI_STATE.CARD_BACK_ANI_STATE_ERROR;
		callBack = null;
	}
}

public class CardBack : MonoBehaviour
{
	public enum CARD_BACK_ANI_STATE
	{
		CARD_BACK_ANI_STATE_ERROR				= -1,
		
		CARD_BACK_ANI_STATE_IDLE 				= 0,
		CARD_BACK_ANI_STATE_ON_BACK_TO_HAND		= 1,
	}
	
	/// <summary>
	/// Render queue step per slot index; see SetRQOffset.
	/// </summary>
	private const int			RQ_OFFSET					= 10;
	private const string		ANIMATOR_KEY				= "State";

	[HideInInspector]
	public GameObject 			cardBackfab;
	[HideInInspector]
	public MonsterObjData		m_cardMonObjData				= null;
	[HideInInspector]
	public int					m_nRenderqueueOffset			= 0;
	
	private SkeletonAnimation	m_spineSkeAni					= null;
	private Animator			m_animator						= null;
	
	private Queue<CardBackAniQueueData>	m_queueAni				= null;
	/// <summary>
	/// Animation now playing; a state of CARD_BACK_ANI_STATE_ERROR means none, which lets Update
	/// take the next queued entry.
	/// </summary>
	private CardBackAniQueueData		m_curAniData;
	/// <summary>
	/// Caller's function for the return-to-hand chain; each OnCallBackToHand call replaces the
	/// previous one.
	/// </summary>
	private System.Action<object[]>		m_onCallBackFun			= null;

    void Awake()
    {
		cardBackfab					= gameObject;

		// init effect
		GameObject effectFab		= Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/Effect/KaPaiLuoDi");
		// The effect is instantiated without a parent at the card's current position, so moving
		// the card later does not move it.
		GameObject effectObj		= GameObject.Instantiate( effectFab, cardBackfab.transform.position, new Quaternion(0,0,0,0) ) as GameObject;
		m_spineSkeAni				= effectObj.GetComponent<SkeletonAnimation>();
		effectObj.SetActive(false);

		// init anim animator
		m_animator					= cardBackfab.GetComponent<Animator>();
		Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_animator, ANIMATOR_KEY, (int)CARD_BACK_ANI_STATE.CARD_BACK_ANI_STATE_IDLE, true);
		// The Animator stays off until Update dequeues an animation and turns it back on.
		m_animator.enabled			= false;
		m_queueAni					= new Queue<CardBackAniQueueData>();
		// Starts with no current animation so the first Update pulls from the queue.
		m_curAniData.Clear();
	}
	
	void ShowCardBackEffect()
	{
		int effectId								= 100070;
		int nIndex									= 1;
		EffectPosData effPosData					= new EffectPosData();
		effPosData.m_vecPos							= cardBackfab.transform.position;
		EffectManager.Inatance.AddCommonEffect(effectId, effPosData, m_nRenderqueueOffset + nIndex, false, null);
	}
	
    void Start()
    {
        
    }
    
    // Update is called once per frame
    void Update()
    {
		if (m_animator == null)
		{
			return;
		}

		if( m_curAniData.monAniState != CARD_BACK_ANI_STATE.CARD_BACK_ANI_STATE_ERROR )
		{
			// Normalized time above 1.0 on layer 0 means the current state has run past one full
			// play.
			if (m_animator.GetCurrentAnimatorStateInfo(0).normalizedTime > 1.0f)
			{
				// callbaack
				if( m_curAniData.callBack != null )
				{
					m_curAniData.callBack();
				}
				
				// clear data
				m_curAniData.Clear();
			}
		}
		else
		{
			// to next ani
			if( m_queueAni != null && m_queueAni.Count > 0 )
			{
				// At most one entry is taken per frame, and its completion is checked from the
				// next frame on.
				m_curAniData			= m_queueAni.Dequeue();
				m_animator.enabled		= true;
				Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_animator, ANIMATOR_KEY, (int)m_curAniData.monAniState, true);
			}
		}
    }
    
    public void SetCardData(MonsterObjData _dataVo)
    {
        m_cardMonObjData				= _dataVo;
        if (m_cardMonObjData == null)
        {
            return;
        }        
    }
    
    // 掉落,落地后播放特效
    public void OnDropDown()
    {
		// Snaps to the drop position first, then tweens over 0.3 s to the origin position.
		cardBackfab.transform.position	= m_cardMonObjData.m_vecCardBackDropPos; 

		Hashtable args					= new Hashtable(); 
		args.Add("time", 0.3f); 
		// iTween calls OnDropDownEnd by name on this object when the move ends, so renaming that
		// method stops the landing effect.
		args.Add("oncomplete", "OnDropDownEnd");
		args.Add("position", m_cardMonObjData.m_vecCardBackOriginPos);
		iTween.MoveTo( cardBackfab, args );
    }
    
    public void OnDropDownEnd()
    {
        if(m_spineSkeAni)
        {
            m_spineSkeAni.gameObject.SetActive(true);
            // One above the card back's material queue, e.g. 3021 over 3020, so the effect draws
            // after the card.
            m_spineSkeAni.SetRenderQueue(cardBackfab.renderer.material.renderQueue + 1, true);
            m_spineSkeAni.state.SetAnimation(0, "kld2", false);
            // When the non-looping animation kld2 ends on track 0, DestroySelf removes the effect
            // object.
            m_spineSkeAni.state.End += DestroySelf;
        }
        Singleton<SoundManager>.Instance.PlaySFX("KaPaiLuoDi", true);
    }
    
    /// <summary>
    /// Destroys only the landing effect object; the card back itself stays.
    /// </summary>
    private void DestroySelf(Spine.AnimationState state, int trackIndex)
    {
        GameObject.Destroy(m_spineSkeAni.gameObject);
    }
    
    // 归位
    public void OnRestore()
    {    
		iTween.MoveTo(gameObject, m_cardMonObjData.m_vecCardBackOriginPos, 0.5f);
        // Rotation is set at once while the position tweens over 0.5 s.
        gameObject.transform.rotation   = m_cardMonObjData.m_QuatCardBackRot;
    }
    
    // 移动到指定的格子上
    public void PushMove(GRID_INDEX gridIndex)
    {
		Hashtable args					= new Hashtable(); 
		args.Add("time", 0.5f); 
		
		// Uses the hero back-born table whatever side the card is on; the cast grid index must be
		// within that array.
		Vector3 v							= MonsterObjData.HERO_MON_BACK_BORN_TRANSFORM[(int)gridIndex].m_VecPos;
		args.Add("position", v);
		iTween.MoveTo(gameObject, args);
    }
    
    public void SetRQOffset(int nOffIndex)
    {
		// Example: nOffIndex 2 gives offset 20 and render queue 3020.
		m_nRenderqueueOffset							             = RQ_OFFSET * nOffIndex;
		cardBackfab.renderer.material.renderQueue	= 3000 + m_nRenderqueueOffset;
    }
    
    /// <summary>
    /// Starts the return-to-hand chain; nothing runs until Update reaches this entry in the queue.
    /// </summary>
    public void OnCallBackToHand(System.Action<object[]> onCallBackFun)
    {
		// set up call back fun
		m_onCallBackFun						= onCallBackFun;
    
		// push ani 2 list
		CardBackAniQueueData aniData			= new CardBackAniQueueData();
		aniData.monAniState						= CARD_BACK_ANI_STATE.CARD_BACK_ANI_STATE_ON_BACK_TO_HAND;
		aniData.callBack						= OnCallBackToHandAniOver;
		m_queueAni.Enqueue(aniData);
    }
    
    /// <summary>
    /// Runs once the back-to-hand state has played; spawns common effect 100078 one queue above the
    /// card back and passes it the two step callbacks, which EffectManager invokes at its own
    /// points.
    /// </summary>
    private void OnCallBackToHandAniOver()
    {
		// 播放完入手特效后再显示卡牌返回玩家手中
		EffectManager.Inatance.AddCommonEffect(100078, cardBackfab.transform.position, cardBackfab.renderer.material.renderQueue + 1, OnCallBackToHandStep2Start, false, null, null, Vector3.zero, EffectManager.COMMON_EVENT_KILL, OnCallBackToHandStep1Over);
    }
    
    private void OnCallBackToHandStep1Over()
    {
        // Hides rather than destroys the card back.
        cardBackfab.SetActive(false);
    }

    private void OnCallBackToHandStep2Start()
    {
        if( m_onCallBackFun != null )
        {
            // The caller receives a one-element array holding this card's MonsterObjData.
            m_onCallBackFun(new object[]{ m_cardMonObjData });
        }
    }
    
    public void OnDead()
    {
        Destroy(cardBackfab);
    }
    
    public void AddDisappearEffect(System.Action callBack)
    {
        // Draws the disappear effect in the monster's front layer and passes callBack through to
        // EffectManager.
        int nRQOffset	= m_cardMonObjData.m_objCardMon.m_RQEffectFront;
        EffectPosData effPosData	= new EffectPosData();
        effPosData.m_vecPos			= transform.position;
        EffectManager.Inatance.AddCommonEffect( 300061, effPosData, nRQOffset, false, callBack );
    }
}

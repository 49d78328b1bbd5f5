/*
 * Shows a monster on the board: SetCardData links its MonsterObjData and sets the front effect
 * layer, OnUpdateAttr and OnGainAttr copy server stats into that data's CardMonsterDataVo, and
 * PushMove snaps it to a grid slot. Animation requests here are not Animator states: Update gives
 * each queued entry a fixed 0.5 s before running its callback.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

using tcgData;

public struct AniQueueData
{
	public CardMonster.MON_ANI_STATE	monAniState;
	public System.Action				callBack;
	public void Clear()
	{
		monAniState = CardMonster.MON_ANI_STATE.MON_ANI_STATE_ERROR;
		callBack = null;
	}
}

/// <summary>
/// Giant-animation settings with its callback and event type; the bool argument only selects this
/// constructor, and either value gives the same defaults.
/// </summary>
public struct GiantMonAniData
{
	public System.Action	m_callBack;
	public GiantAniInfo		m_infoAni;
	public GameEvent.EventType m_eventType;
	public GiantMonAniData( bool bInit )
	{
		m_infoAni							= new GiantAniInfo( true );
		m_callBack							= null;
		m_eventType                         = GameEvent.EventType.None;
	}
}

/// <summary>
/// A monster shown on the board. Its animations play one at a time from a queue, each followed by
/// its callback; the numbers it shows are those of its MonsterObjData's card data.
/// </summary>
public class CardMonster : MonoBehaviour
{
	public enum MON_ANI_STATE
	{
		MON_ANI_STATE_ERROR			= -1,
		MON_ANI_STATE_IDLE			= 0,
		MON_ANI_STATE_PRE_ATTACK	= 1,
	}

	/// <summary>
	/// Time each queued entry occupies before its callback runs; at 60 frames per second that is
	/// about 30 frames.
	/// </summary>
	private const float	ANI_TIME		= 0.5f;
	private const int	RQ_OFFSET		= 10;

	[HideInInspector]
	public GameObject		m_cardMonfab;
	[HideInInspector]
	public GameObject		m_objEffectNode;			// 特效挂点
	[HideInInspector]
	public MonsterObjData	m_cardMonObjData	= null;
	[HideInInspector]
	public int				m_RQEffectFront		= 0;	// 前层特效渲染层
	[HideInInspector]
	public bool				m_IsMoveCard		= false;	// 本回合移动中

	private Queue<AniQueueData>	m_queueAni		= new Queue<AniQueueData>();
	private AniQueueData		m_curAniData;
	private float				m_fAniTime		= 0f;

	void Awake()
	{
		m_cardMonfab		= gameObject;
		Transform effectNode	= transform.Find("EffectNode");
		m_objEffectNode		= effectNode != null ? effectNode.gameObject : gameObject;
		m_curAniData.Clear();
	}

	void Update()
	{
		if (m_curAniData.monAniState != MON_ANI_STATE.MON_ANI_STATE_ERROR)
		{
			m_fAniTime += Time.deltaTime;
			if (m_fAniTime >= ANI_TIME)
			{
				// The slot is cleared before the callback runs, so if the callback throws, it is
				// not called again on later frames.
				System.Action callBack = m_curAniData.callBack;
				m_curAniData.Clear();
				if (callBack != null)
				{
					callBack();
				}
			}
		}
		else if (m_queueAni.Count > 0)
		{
			// The next entry starts on the frame after the last one ends, with its timer at zero.
			m_curAniData	= m_queueAni.Dequeue();
			m_fAniTime		= 0f;
		}
	}

	public void SetCardData(MonsterObjData monObjData, int nRQIndex)
	{
		m_cardMonObjData	= monObjData;
		// Example: nRQIndex 2 gives 3021, one above a card back placed at the same index.
		m_RQEffectFront		= 3000 + RQ_OFFSET * nRQIndex + 1;
	}

	/// <summary>
	/// The server's numbers for this monster: attack, life (the current defence) and max life.
	/// </summary>
	public void OnUpdateAttr(CliBatMonCardData batMonData)
	{
		// Any missing piece makes the update a silent no-op.
		if (batMonData == null || m_cardMonObjData == null || m_cardMonObjData.m_cardMonDataVo == null)
			return;
		CardMonsterDataVo dataVo	= m_cardMonObjData.m_cardMonDataVo;
		dataVo.m_nCurAtk			= batMonData.m_nAtk;
		dataVo.m_nCurDef			= batMonData.m_nHp;
		// A max HP of 0 or less leaves the stored max unchanged.
		if (batMonData.m_nMaxHp > 0)
		{
			dataVo.m_nMaxHp			= batMonData.m_nMaxHp;
		}
	}

	// 获得属性，带加成特效
	public void OnGainAttr(CliBatMonCardData batMonData)
	{
		// Applies the same values as OnUpdateAttr.
		OnUpdateAttr(batMonData);
	}

	// 被挤到指定格子
	public void PushMove(GRID_INDEX gridIndex)
	{
		if (m_cardMonObjData == null || gridIndex < GRID_INDEX.GRID_1)
			return;
		// The side decides the position table; the move is instant, not tweened, and the cast
		// index must be within that table.
		TransformData[] monTrans	= m_cardMonObjData.m_bIsBelongToHero ? MonsterObjData.HERO_MON_TRANSFORM : MonsterObjData.ENEMY_MON_TRANSFORM;
		transform.position		= monTrans[(int)gridIndex].m_VecPos;
	}

	/// <summary>
	/// The callback runs about 0.5 s after this entry reaches the front of the queue.
	/// </summary>
	public void OnPreAttack(System.Action callBack)
	{
		AniQueueData aniData	= new AniQueueData();
		aniData.monAniState		= MON_ANI_STATE.MON_ANI_STATE_PRE_ATTACK;
		aniData.callBack		= callBack;
		m_queueAni.Enqueue(aniData);
	}
}

using UnityEngine;
using System;

using tcgData;

/// <summary>
/// A queued monster animation paired with its completion callback.
/// </summary>
public struct AniQueueData
{
	public CardMonster.MON_ANI_STATE	monAniState;
	public System.Action				callBack;
	public void Clear()
	{
		// ERROR means the slot holds no animation.
		monAniState = CardMonster.MON_ANI_STATE.MON_ANI_STATE_ERROR;
		callBack = null;
	}
}

public struct GiantMonAniData
{
	public System.Action	m_callBack;
	public GiantAniInfo		m_infoAni;
	public GameEvent.EventType m_eventType;
	/// <summary>
	/// Structs cannot have parameterless constructors, so the bool only selects this initialising
	/// overload.
	/// </summary>
	public GiantMonAniData( bool bInit )
	{
		m_infoAni							= new GiantAniInfo( true );
		m_callBack							= null;
		m_eventType                         = GameEvent.EventType.None;
	}
}

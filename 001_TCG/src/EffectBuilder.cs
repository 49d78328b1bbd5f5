/*
 * Defines the concrete effect builders for hits, casts, general effects and buffs. Each one fills
 * the fields of the IEffectBuilder base from its constructor and overrides hooks that work out
 * where the effect plays. Placement depends on the loaded effect info's AOE type and on whether a
 * position belongs to the hero side, which uses the down positions, or the enemy side, which uses
 * the up positions. Cast effects also run a TweenPath between monster manager positions, and buff
 * effects are parented to a given object.
 */
using System;
using UnityEngine;

#region    Hit
//受击特效
public class HitEffectBuilder : IEffectBuilder
{
    public HitEffectBuilder(int ID, EffectPosData start, EffectPosData end, int renderQueue, GameObject ownObj, Action callBack)
    {
        m_nID = ID;
        startPos = start;
        endPos = end;
        this.renderQueue = renderQueue;
        m_objOwn = ownObj;
        m_endCallBack = callBack;
    }

    /// <summary>
    /// For AOE hits, the play position is taken from the AOE table for the side that is hit, and it
    /// overwrites startPos, not endPos.
    /// </summary>
    protected override void CalculatePosition()
    {
        //IsAOE则需要再次分析。
        if (IsAOEType())
        {
            Vector3[] tPos = null;
            if (endPos.m_bIsBelongToHero == true)
            {
                tPos = EffectManager.Inatance.GetDownAOEPos()[(EffectManager.EFFECT_AOE_TYPE)info.nAOEType];
            }
            else
            {
                tPos = EffectManager.Inatance.GetUpAOEPos()[(EffectManager.EFFECT_AOE_TYPE)info.nAOEType];
            }

            // The target slot is 1-based. For example, a slot value of 3 selects tPos[2]. A slot
            // outside the table, None included, leaves startPos unchanged.
            if (tPos != null && (int)endPos.m_targetPos - 1 >= 0 && (int)endPos.m_targetPos - 1 < tPos.Length)//default(AOE_POSITION)是AOE_POSITION.None, = none，则endPos代表涉及的范围
            {
                startPos.m_vecPos = tPos[(int)endPos.m_targetPos - 1];
            }
        }
    }
}

#endregion

#region    cast
//起始特效
public class CastEffectBuilder : IEffectBuilder
{
    public CastEffectBuilder(int ID, EffectPosData start, int renderQueue, GameObject ownObj, Action callback)
    {
        m_nID = ID;
        startPos = start;
        this.renderQueue = renderQueue;
        m_objOwn = ownObj;
        m_endCallBack = callback;
    }

    /// <summary>
    /// A single-target effect, or a start position still at Vector3.zero, falls back to the fixed
    /// effect position of the owning side.
    /// </summary>
    protected override void CalculatePosition()
    {
        if(info.nAOEType == (int)EffectManager.EFFECT_AOE_TYPE.TARGET || startPos.m_vecPos == Vector3.zero)
        {
            if (startPos.m_bIsBelongToHero == true)
            {
                startPos.m_vecPos = EffectManager.DOWN_PLAYER_EFFECT_POS;
            }
            else
            {
                startPos.m_vecPos = EffectManager.UP_PLAYER_EFFECT_POS;
            }
        }

    }

    /// <summary>
    /// If the effect has no TweenPath, or the monster manager returns no attack position or current
    /// position, no path plays.
    /// </summary>
    protected override void SetTween()
    {
        TweenPath path = m_objRoot.GetComponentInChildren<TweenPath>();
        if(path == null)
        {
            return;
        }

        //目的地为怪物，源为玩家
        EffectPosData src = BattleMain.Instance.m_MonsterManager.GetAttackPos();
        EffectPosData target = BattleMain.Instance.m_MonsterManager.GetCurPos();

        if (src == null || target == null)
            return;

        path.Play(src.m_vecPos, target.m_vecPos);
    }
}
#endregion

#region    common

public class CommonEffectBuilder : IEffectBuilder
{
    public CommonEffectBuilder(int ID, EffectPosData start, int renderQueue, Action callBack)
    {
        m_nID = ID;
        startPos = start;
        this.renderQueue = renderQueue;
        m_endCallBack = callBack;
    }

    /// <summary>
    /// AOE effects take their position from the AOE table. Single-target effects use the fixed
    /// position of their side. Any other AOE type keeps the position that was passed in.
    /// </summary>
    protected override void CalculatePosition()
    {
        if (IsAOEType())//实现是在目标对象的位置播放特效
        {
            Vector3[] tPos = null;
            if (startPos.m_bIsBelongToHero == false)
            {
                tPos = EffectManager.Inatance.GetDownAOEPos()[(EffectManager.EFFECT_AOE_TYPE)info.nAOEType];//AOE位置
            }
            else
            {
                tPos = EffectManager.Inatance.GetDownAOEPos()[(EffectManager.EFFECT_AOE_TYPE)info.nAOEType];
            }

            if (tPos != null)
            {
                //如果特效位置有效
                if ((int)startPos.m_targetPos - 1 >= 0 && (int)startPos.m_targetPos - 1 < tPos.Length)
                {
                    startPos.m_vecPos = tPos[(int)startPos.m_targetPos - 1];//通过目标传递播放位置信息
                }
                else
                {
                    startPos.m_vecPos = tPos[1];
                }
            }
        }
        else if (info.nAOEType == (int)EffectManager.EFFECT_AOE_TYPE.TARGET)
        {
            //单体的话，高（中间）
            if (startPos.m_bIsBelongToHero == true)
            {
                startPos.m_vecPos = EffectManager.DOWN_PLAYER_EFFECT_POS;
            }
            else
            {
                startPos.m_vecPos = EffectManager.UP_PLAYER_EFFECT_POS;
            }
        }
    }
}

#endregion

#region buff
public class BufferEffectBuilder : IEffectBuilder
{
    public BufferEffectBuilder(int ID, int renderQueue, GameObject ownObj, GameObject parent, Action callBack)
    {
        m_nID = ID;
        this.renderQueue = renderQueue;
        m_objOwn = ownObj;
        m_endCallBack = callBack;
        this.parent = parent;
    }

    /// <summary>
    /// Left empty because the effect sits at its parent's origin, set in SetStartPosition.
    /// </summary>
    protected override void CalculatePosition()
    {
    }

    /// <summary>
    /// Zero local position and unit scale place the effect exactly on its parent.
    /// </summary>
    protected override void SetStartPosition()
    {
        m_objRoot.transform.localPosition = Vector3.zero;
        m_objRoot.transform.localScale = Vector3.one;
    }

    /// <summary>
    /// Without a parent the error is logged and the effect keeps its current parent.
    /// </summary>
    protected override void SetParent()
    {
        if (parent == null)
        {
            Debug.LogError("need set Buffer Effect parent ID:" + m_nID);
            return;
        }

        m_objRoot.transform.parent = parent.transform;
    }

    protected override void SetLayer()
    {
        SetLayerInChildren(LayerName.Default.ToString());
    }

}
#endregion

/*
 * Builds effects on the ScreenEffect layer that travel between two EffectPosData points. AOE types
 * 1 to 4 start from a preset position chosen by the target slot and do not tween. Type 6, or a
 * zero start vector, falls back to a fixed position for the hero or enemy side. Other effects with
 * a TweenPosition move from start to end and set tweenFinish when they arrive.
 */
using System;
using Spine;
using UnityEngine;
using DG.Tweening;

public class TrackEffectBuilder : IEffectBuilder
{
    public TrackEffectBuilder(int ID, EffectPosData startPos, EffectPosData endPos, int renderQueue, GameObject ownObj, Action callBack = null)
    {
        m_nID = ID;
        this.startPos = startPos;

        // startPos is read at once, so it must not be null; endPos may be null.
        m_startPosition = startPos.m_vecPos;
        if (endPos != null)
        {
            m_endPosition = endPos.m_vecPos;
        }
        this.endPos = endPos;
        this.renderQueue = renderQueue;
        m_objOwn = ownObj;
        m_endCallBack = callBack;
    }

    protected override void SetLayer()
    {
        SetLayerInChildren(LayerName.ScreenEffect.ToString());
    }

    protected override void CalculatePosition()
    {
        if (IsAOEType() && endPos != null)
        {
            Vector3[] aoeEffectPos = null;
            if (endPos.m_bIsBelongToHero)
            {
                aoeEffectPos = EffectManager.Inatance.GetDownAOEPos()[(EffectManager.EFFECT_AOE_TYPE)(info.nAOEType)];
            }
            else
            {
                aoeEffectPos = EffectManager.Inatance.GetUpAOEPos()[(EffectManager.EFFECT_AOE_TYPE)(info.nAOEType)];
            }

            // Turns the target slot into an array index: enum value 3 gives index 2. Slots outside
            // the array fall back to index 1.
            int endPlayer = (int)endPos.m_targetPos - 1;
            if (endPlayer >= 0 && endPlayer < aoeEffectPos.Length)
            {
                startPos.m_vecPos = aoeEffectPos[endPlayer];
            }
            else
            {
                startPos.m_vecPos = aoeEffectPos[1];
            }
        }
        else if (info.nAOEType == 6 || startPos.m_vecPos == default(Vector3))
        {
            if (startPos.m_bIsBelongToHero)
            {
                startPos.m_vecPos = EffectManager.DOWN_PLAYER_EFFECT_POS;
            }
            else
            {
                startPos.m_vecPos = EffectManager.UP_PLAYER_EFFECT_POS;
            }
        }
    }

    protected override void SetTween()
    {
        if (tweenPos == null || endPos == null || IsAOEType())
            return;

        // Uses startPos after CalculatePosition has adjusted it.
        tweenPos.from = startPos.m_vecPos;
        tweenPos.to = endPos.m_vecPos;
        tweenPos.AddOnFinished(new EventDelegate(() =>
        {
            tweenFinish = true;
        }));
    }
}

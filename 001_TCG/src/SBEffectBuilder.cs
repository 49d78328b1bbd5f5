/*
 * Effect builder placed by a raw Vector3 and an optional parent rather than by EffectPosData. With
 * a parent, the effect is attached to it at local origin with unit scale. Without one, it is
 * placed at the world start position. Its layer comes from the constructor flag instead of the
 * base rule, and it supplies the end-event name that the base event handler matches to set
 * m_bIsAniEventTrigger.
 */
using UnityEngine;
using System;

public class SBEffectBuilder : IEffectBuilder
{
    //鹰眼专用，标识Layer层
    private bool overHeroIcon;

    private Vector3 startPosition;
    private Vector3 endPosition;

    public SBEffectBuilder(int ID, Vector3 startPosition, Vector3 endPosition, int renderQueue, GameObject own, GameObject parent, Action end, Action special, string eventName, bool overHeroIcon)
    {
        m_nID = ID;
        this.startPosition = startPosition;
        this.endPosition = endPosition;
        this.renderQueue = renderQueue;
        m_objOwn = own;
        this.parent = parent;

        m_endCallBack = end;
        m_specialCallBack = special;
        m_strEventEndName = eventName;
        this.overHeroIcon = overHeroIcon;
    }

    /// <summary>
    /// startPos is left null, so this class overrides SetStartPosition and does not use the base
    /// version that reads it.
    /// </summary>
    protected override void CalculatePosition()
    {
    }

    protected override void SetStartPosition()
    {
        if (parent == null)
        {
            m_objRoot.transform.position = this.startPosition;
        }
        else
        {
            // The local values are relative to the parent attached in SetParent, which Create
            // calls first.
            m_objRoot.transform.localPosition = Vector3.zero;
            m_objRoot.transform.localScale = Vector3.one;
        }
    }

    protected override void SetParent()
    {
        if (this.parent == null)  //池子里面拿出来的特效被标记清除过了，没有父节点，即其他功能使用(调用此CS)的时候一定要自己绑定
            return;   //有特殊的特效需要跟随特殊的物体移动，比如连斩牌子
            
        m_objRoot.transform.parent = parent.transform;
    }

    protected override void SetLayer()
    {
        string layerName = LayerName.Default.ToString();
        if (overHeroIcon)
        {
            layerName = LayerName.ScreenEffect.ToString();
        }
        SetLayerInChildren(layerName);
    }
}

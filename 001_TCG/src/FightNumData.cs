/*
 * Holds one floating battle number: its value, number type, display object, animation, position
 * and a completion callback. SetData fills every field in one call, OnCallBack fires the callback
 * at most once, UpdateAlpha fades the object's UIWidget and reports true once alpha reaches zero,
 * and Destroy removes the GameObject and drops the stored references.
 */
using System;
using UnityEngine;

public class FightNumData  
{
    public int m_nNum;
    public GameObject m_obj;
    public Action m_callBack;
    public Vector3 m_vecPosition;
    public FightNumManager.NUM_TYPE m_numType;
    public Animation m_animation;

    public FightNumData()
    {
        m_nNum = 0;
        m_obj = null;
        m_callBack = null;
        m_vecPosition = new Vector3();
        m_numType = FightNumManager.NUM_TYPE.NUM_TYPE_NONE;
        m_animation = null;


    }

    public void SetData(int _nNum, FightNumManager.NUM_TYPE _numType, GameObject _obj, Animation _animation, Vector3 _Pos, Action _callBack)
    {
        m_nNum = _nNum;
        m_obj = _obj;
        m_numType = _numType;
        m_callBack = _callBack;
        m_vecPosition = _Pos;
        m_animation = _animation;

    }

    public void OnCallBack()
    {
        if (m_callBack != null)
        {
            m_callBack();
        }

        // Cleared even when it was already null, so a second call does nothing.
        m_callBack = null;
    }

    public bool UpdateAlpha()
    {
        float fAlpha = Mathf.Lerp(1f, 0f, Time.time / 1f);
        m_obj.GetComponent<UIWidget>().alpha = fAlpha;
        if (fAlpha > 0f)
            return false;

        return true;
    }
    public void Destroy()
    {
        // Unity carries out GameObject.Destroy at the end of the current frame, but the references
        // here are dropped at once.
        GameObject.Destroy(m_obj);
        m_obj = null;
        m_animation = null;
        m_callBack = null;
    }
}

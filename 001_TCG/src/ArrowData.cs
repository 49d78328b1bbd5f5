/*
 * Holds an arrow object, its owner and the start and end points, as transforms or positions, plus
 * an up vector and a UI-camera flag. Destroy removes only the arrow object and clears both
 * references; the owner object is left alive.
 */
using UnityEngine;

public class ArrowData {
    private System.WeakReference refObjOwn;
    //拥有者
    public GameObject m_objOwn;
    //箭头
    public GameObject m_objArrow;
    public Transform m_startTrans;
    public Vector3 m_startPos;

    public Transform m_endTrans;
    public Vector3 m_endPos;
    public Vector3 m_vectorUp;

    public bool m_bIsUICamera;

    public ArrowData()
    {
        m_objOwn = null;
        m_objArrow = null;
    }
    public void SetData(GameObject _arrowObj, GameObject _obj)
    {
        m_objArrow = _arrowObj;
        m_objOwn = _obj;
    }

    public void Destroy()
    {
        Object.Destroy(m_objArrow);
        m_objArrow = null;
        m_objOwn = null;
    }
}

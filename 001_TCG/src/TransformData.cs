using UnityEngine;

/// <summary>
/// A saved position, rotation and scale, copied from a marker prefab so an effect can be placed
/// there later.
/// </summary>
public struct TransformData
{
    public Vector3 m_VecPos;
    public Quaternion m_QuatRot;
    public Vector3 m_VecScale;
}

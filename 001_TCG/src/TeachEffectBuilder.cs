/*
 * Tutorial effect builder: it places the instance at a local position given to the constructor and
 * puts its child objects on the TeachLayer layer.
 */
using UnityEngine;

public class TeachEffectBuilder : IEffectBuilder
{
    private Vector3 targetPos;

    public TeachEffectBuilder(int ID, Vector3 pos, int renderQueue, GameObject own)
    {
        m_nID = ID;
        this.targetPos = pos;
        this.renderQueue = renderQueue;
        m_objOwn = own;
    }

    protected override void CalculatePosition()
    {
    }

    protected override void SetLayer()
    {
        SetLayerInChildren(LayerName.TeachLayer.ToString());
    }

    protected override void SetStartPosition()
    {
        m_objRoot.transform.localPosition = this.targetPos;
    }
}

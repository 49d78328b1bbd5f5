/*
 * One selection slot: target position plus occupying card index, 0 meaning free.
 */
using UnityEngine;

public class SelCardPosData
{
    public int m_nCardIndexId; //唯一ID
    public Vector3 m_vecToPos; //选牌要去的位置

    public SelCardPosData(Vector3 pos)
    {
        m_nCardIndexId = 0;
        m_vecToPos = pos;
    }
}

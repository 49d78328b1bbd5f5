using UnityEngine;

/// <summary>
/// A curve kept on a prefab, read by the gallery's swipe: Eval gives the value at a time. The
/// curve runs straight between its keys (x is the time, y the value, in rising time) and holds
/// the end values outside them.
/// </summary>
public class CurveHandle : MonoBehaviour
{
    public Vector2[] m_keys = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 1f) };

    public float Eval(float time)
    {
        if (m_keys == null || m_keys.Length == 0)
        {
            return 0f;
        }
        if (time <= m_keys[0].x)
        {
            return m_keys[0].y;
        }
        for (int i = 1; i < m_keys.Length; i++)
        {
            if (time <= m_keys[i].x)
            {
                Vector2 a = m_keys[i - 1];
                Vector2 b = m_keys[i];
                float t = b.x > a.x ? (time - a.x) / (b.x - a.x) : 1f;
                return Mathf.Lerp(a.y, b.y, t);
            }
        }
        return m_keys[m_keys.Length - 1].y;
    }
}

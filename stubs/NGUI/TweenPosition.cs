// Stand-in for the NGUI toolkit: TweenPosition, tweens the local position.
using UnityEngine;

/// <summary>
/// Always tweens the local position, unlike NGUI, whose worldSpace flag can tween the world
/// position.
/// </summary>
public class TweenPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;

    public Vector3 value { get { return transform.localPosition; } set { transform.localPosition = value; } }

    protected override void OnUpdate(float factor) { value = Vector3.Lerp(from, to, factor); }

    public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
    {
        TweenPosition comp = UITweener.Begin<TweenPosition>(go, duration);
        comp.from = comp.value;
        comp.to = pos;
        if (duration <= 0f) comp.value = pos;
        return comp;
    }
}

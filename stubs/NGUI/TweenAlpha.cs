// Stand-in for the NGUI toolkit: TweenAlpha, tweens the alpha of the object's widget or panel.
using UnityEngine;

/// <summary>
/// Tweens only a UIRect's alpha; with none, value reads 1 and writes nothing, unlike NGUI, which
/// falls back to a SpriteRenderer or material colour.
/// </summary>
public class TweenAlpha : UITweener
{
    public float from = 1f;
    public float to = 1f;

    UIRect mRect;

    public float value
    {
        get { UIRect r = rect; return r != null ? r.alpha : 1f; }
        set { UIRect r = rect; if (r != null) r.alpha = value; }
    }

    UIRect rect { get { if (mRect == null) mRect = NGUITools.Own<UIRect>(this); return mRect; } }

    protected override void OnUpdate(float factor) { value = Mathf.Lerp(from, to, factor); }

    public static TweenAlpha Begin(GameObject go, float duration, float alpha)
    {
        TweenAlpha comp = UITweener.Begin<TweenAlpha>(go, duration);
        comp.from = comp.value;
        comp.to = alpha;
        if (duration <= 0f) comp.value = alpha;
        return comp;
    }
}

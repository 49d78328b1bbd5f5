using System;
using System.Collections;

using UnityEngine;

/// <summary>
/// 动画追踪：等动画播完再回调，供 StartCoroutine 使用。
/// An animator that is missing or switched off counts as finished at once.
/// </summary>
public static class AnimatorTracerHelper
{
    /// <summary>
    /// Waits one frame for the new state to start, then until layer 0's state has played once.
    /// </summary>
    public static IEnumerator OnAnimationFinished(Animator ani, Action callBack)
    {
        yield return null;
        while (IsRunning(ani) && ani.GetCurrentAnimatorStateInfo(0).normalizedTime < 1f)
        {
            yield return null;
        }
        if (callBack != null)
            callBack();
    }

    /// <summary>
    /// Waits until layer 0 reaches the state named strState (the end state of the clip chain).
    /// </summary>
    public static IEnumerator OnAnimationFinished(Animator ani, string strState, Action callBack)
    {
        while (IsRunning(ani) && !ani.GetCurrentAnimatorStateInfo(0).IsName(strState))
        {
            yield return null;
        }
        if (callBack != null)
            callBack();
    }

    private static bool IsRunning(Animator ani)
    {
        return ani != null && ani.enabled && ani.gameObject.activeInHierarchy;
    }
}

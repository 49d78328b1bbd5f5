/*
 * An editor-only check: with Conditional("UNITY_EDITOR"), calls are dropped from other builds, and
 * a false condition joins all messages into one logged warning.
 */
using UnityEngine;
using System.Diagnostics;

public static class UAssert
{
    [Conditional("UNITY_EDITOR")]
    public static void Assert(bool condition, params string[] msgs)
    {
        if (!condition)
        {
            string info = string.Empty;

            foreach (string msg in msgs)
            {
                info += msg;
            }

            UnityEngine.Debug.LogWarning(info);            
        }
    }
}

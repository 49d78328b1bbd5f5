using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

using UnityEngine;

/// <summary>
/// 协程管理：挂在对象上，统一启动、移除和清除协程。
/// While Attachable is false, AddCoroutine ignores new coroutines (a draw already started keeps
/// further clicks from queuing another). RemoveCoroutine stops the running coroutines made by the
/// same iterator method on the same object as the one passed, so a fresh call of that method
/// names them; ClearAll stops them all.
/// </summary>
public class CoroutineMgr : MonoBehaviour
{
    public enum CoroutineType
    {
        None = 0,   // 立即启动，与其他协程并行
    }

    private class Entry
    {
        public IEnumerator routine;
        public Coroutine coroutine;
    }

    public bool Attachable = true;

    private readonly List<Entry> m_listRunning = new List<Entry>();

    public Coroutine AddCoroutine(IEnumerator routine, CoroutineType type = CoroutineType.None)
    {
        if (!Attachable || routine == null)
            return null;

        Entry entry = new Entry();
        entry.routine = routine;
        m_listRunning.Add(entry);
        entry.coroutine = StartCoroutine(Run(entry));
        return entry.coroutine;
    }

    /// <summary>
    /// Steps the routine itself, so stopping this one coroutine stops all it waits on.
    /// </summary>
    private IEnumerator Run(Entry entry)
    {
        while (entry.routine.MoveNext())
        {
            yield return entry.routine.Current;
        }
        m_listRunning.Remove(entry);
    }

    public void RemoveCoroutine(IEnumerator routine)
    {
        if (routine == null)
            return;

        List<Entry> listStop = m_listRunning.FindAll(entry => IsSameRoutine(entry.routine, routine));
        foreach (Entry entry in listStop)
        {
            if (entry.coroutine != null)
                StopCoroutine(entry.coroutine);
            m_listRunning.Remove(entry);
        }
    }

    public void ClearAll()
    {
        StopAllCoroutines();
        m_listRunning.Clear();
    }

    /// <summary>
    /// Each iterator method compiles to its own class, which keeps its object in the "this"
    /// field; two iterators match when both agree.
    /// </summary>
    private static bool IsSameRoutine(IEnumerator a, IEnumerator b)
    {
        if (ReferenceEquals(a, b))
            return true;
        if (a.GetType() != b.GetType())
            return false;

        FieldInfo fieldThis = a.GetType().GetField("<>4__this", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        return fieldThis == null || Equals(fieldThis.GetValue(a), fieldThis.GetValue(b));
    }
}

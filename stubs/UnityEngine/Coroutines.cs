// Stand-in for the Unity engine: what a coroutine can wait on (YieldInstruction, Coroutine,
// WaitForSeconds, WaitForEndOfFrame, AsyncOperation and its asset requests). Engine steps them.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour m_Owner;
        internal readonly IEnumerator m_Routine;
        internal readonly string m_Name;
        internal readonly List<Coroutine> m_Waiters = new List<Coroutine>();
        internal object m_Wait;
        internal int m_YieldFrame;
        internal float m_ResumeAt;
        internal bool m_Done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine, string name)
        {
            m_Owner = owner;
            m_Routine = routine;
            m_Name = name;
        }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_Seconds;

        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public class AsyncOperation : YieldInstruction
    {
        bool m_Done;

        public bool isDone { get { return m_Done; } }

        // A scene load holds at 0.9 until allowSceneActivation is set (as in the engine).
        public float progress { get { return m_Done ? 1f : allowSceneActivation ? 0f : 0.9f; } }

        public bool allowSceneActivation { get; set; } = true;

        internal void Complete() { m_Done = true; }
    }

    public sealed class ResourceRequest : AsyncOperation
    {
        internal Object m_Asset;

        public int priority { get; set; }

        public Object asset { get { return m_Asset; } }
    }

    public sealed class AssetBundleRequest : AsyncOperation
    {
        internal Object m_Asset;

        public Object asset { get { return m_Asset; } }
    }
}

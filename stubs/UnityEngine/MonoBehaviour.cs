// Stand-in for the Unity engine: MonoBehaviour, the base of scripted components. Its lifecycle methods
// (Awake, OnEnable, Start, Update, LateUpdate, OnDisable, OnDestroy, ...) are found by name on the
// class, any access level, and called by the frame loop (Engine); coroutines are stepped by it too.
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool m_Started;

        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine, null); }

        public Coroutine StartCoroutine(string methodName)
        {
            System.Reflection.MethodInfo m = Engine.FindMethod(GetType(), methodName, 0);
            if (m == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
            return Engine.StartCoroutine(this, (IEnumerator)m.Invoke(this, null), methodName);
        }

        public void StopCoroutine(Coroutine routine) { Engine.StopCoroutines(this, routine); }

        public void StopCoroutine(IEnumerator routine) { Engine.StopCoroutines(this, routine); }

        public void StopCoroutine(string methodName) { Engine.StopCoroutines(this, methodName); }

        public void StopAllCoroutines() { Engine.StopCoroutines(this, null); }

        // Calls the named method after time seconds (scaled time), like Unity's Invoke.
        public void Invoke(string methodName, float time) { Engine.QueueInvoke(this, methodName, time); }
    }
}

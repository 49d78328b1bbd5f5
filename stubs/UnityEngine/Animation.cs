// Stand-in for the Unity engine: Animator, AnimatorStateInfo and Animation. No clips or controllers
// are loaded: an Animator keeps its parameters and reports its current state as playing for one
// nominal second per pass (normalizedTime counts up from the last Rebind); an Animation has no clips.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        internal float m_NormalizedTime;

        public float normalizedTime { get { return m_NormalizedTime; } }

        // Without a controller the current state has no name.
        public bool IsName(string name) { return false; }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> m_Params = new Dictionary<string, object>();
        float m_StateStart = Time.time;

        public RuntimeAnimatorController runtimeAnimatorController { get; set; }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo { m_NormalizedTime = Time.time - m_StateStart };
        }

        public void Rebind()
        {
            m_Params.Clear();
            m_StateStart = Time.time;
        }

        public void SetTrigger(string name) { m_Params[name] = true; }

        public void SetBool(string name, bool value) { m_Params[name] = value; }

        public bool GetBool(string name) { object v; return m_Params.TryGetValue(name, out v) && v is bool && (bool)v; }

        public void SetInteger(string name, int value) { m_Params[name] = value; }

        public int GetInteger(string name) { object v; return m_Params.TryGetValue(name, out v) && v is int ? (int)v : 0; }
    }

    public class Animation : Behaviour
    {
        public bool isPlaying { get { return false; } }

        public bool Play() { return false; }
    }
}

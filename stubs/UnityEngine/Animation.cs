// Stand-in for the Unity engine: Animator, AnimatorStateInfo and Animation. No clips or controllers
// are loaded: an Animator keeps its parameters, a trigger moves it to the state named after the
// trigger, and normalizedTime counts one per second from that trigger or the last Rebind; an
// Animation has no clips.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        internal float m_NormalizedTime;
        internal string m_State;

        public float normalizedTime { get { return m_NormalizedTime; } }

        // Without a controller, a trigger moves to the state named after it ("Leave" to
        // "LoginLeave"); before any trigger the state has no name.
        public bool IsName(string name) { return !string.IsNullOrEmpty(m_State) && name.EndsWith(m_State); }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> m_Params = new Dictionary<string, object>();
        float m_StateStart = Time.time;
        string m_State;

        public RuntimeAnimatorController runtimeAnimatorController { get; set; }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo { m_NormalizedTime = Time.time - m_StateStart, m_State = m_State };
        }

        public void Rebind()
        {
            m_Params.Clear();
            m_State = null;
            m_StateStart = Time.time;
        }

        public void SetTrigger(string name)
        {
            m_Params[name] = true;
            m_State = name;
            m_StateStart = Time.time;
        }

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

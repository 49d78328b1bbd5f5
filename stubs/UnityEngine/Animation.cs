// Stand-in for the Unity engine: Animator, AnimatorStateInfo, RuntimeAnimatorController and
// Animation. An Animator keeps its parameters. With a controller (data, see RuntimeAnimatorController)
// it follows the controller's states; without one a trigger moves it to the state named after the
// trigger. normalizedTime counts the state's clip length (without a controller: one per second) from
// entering the state or the last Rebind. An Animation has no clips.
using System.Collections.Generic;
using System.Globalization;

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

    // An animator controller, from a plain text file NAME.controller under Resources, one line each:
    //   STATE SECONDS             a state and its clip length; the first state is the default one
    //   FROM > TO CONDITION ...   a transition when all its conditions hold: a word is a trigger
    //                             (used up by it), NAME=V, NAME!=V, NAME>V, NAME<V compare a bool or
    //                             int parameter, "end" is the end of FROM's clip
    // "#" starts a comment line.
    public class RuntimeAnimatorController : Object
    {
        internal readonly List<KeyValuePair<string, float>> m_States = new List<KeyValuePair<string, float>>();
        internal readonly List<string[]> m_Transitions = new List<string[]>();

        internal static RuntimeAnimatorController Parse(string name, string text)
        {
            RuntimeAnimatorController c = new RuntimeAnimatorController { name = name };
            foreach (string line in text.Split('\n'))
            {
                string[] w = line.Split((char[])null, System.StringSplitOptions.RemoveEmptyEntries);
                if (w.Length == 0 || w[0].StartsWith("#")) continue;
                if (w.Length > 2 && w[1] == ">") c.m_Transitions.Add(w);
                else c.m_States.Add(new KeyValuePair<string, float>(w[0], float.Parse(w[1], CultureInfo.InvariantCulture)));
            }
            return c;
        }

        internal float Length(string state)
        {
            foreach (KeyValuePair<string, float> s in m_States) if (s.Key == state) return s.Value;
            return 0f;
        }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> m_Params = new Dictionary<string, object>();
        float m_StateStart = Time.time;
        string m_State;
        [SerializeField] RuntimeAnimatorController m_Controller;

        public RuntimeAnimatorController runtimeAnimatorController { get { return m_Controller; } set { m_Controller = value; Rebind(); } }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            if (m_Controller == null) return new AnimatorStateInfo { m_NormalizedTime = Time.time - m_StateStart, m_State = m_State };
            Advance();
            float length = m_Controller.Length(m_State);
            return new AnimatorStateInfo { m_NormalizedTime = length > 0f ? (Time.time - m_StateStart) / length : 1f, m_State = m_State };
        }

        // Takes the transitions whose conditions hold, one after another.
        void Advance()
        {
            if (m_State == null && m_Controller.m_States.Count > 0) m_State = m_Controller.m_States[0].Key;
            for (int n = 0; n < 16; n++)
            {
                float length = m_Controller.Length(m_State);
                string[] hit = m_Controller.m_Transitions.Find(tr => tr[0] == m_State && Holds(tr, length));
                if (hit == null) return;
                for (int i = 3; i < hit.Length; i++) if (hit[i] != "end" && hit[i].IndexOfAny("=<>".ToCharArray()) < 0) m_Params.Remove(hit[i]);
                m_StateStart = System.Array.IndexOf(hit, "end") > 2 ? m_StateStart + length : Time.time;
                m_State = hit[2];
            }
        }

        bool Holds(string[] tr, float length)
        {
            for (int i = 3; i < tr.Length; i++)
            {
                string w = tr[i];
                int op = w.IndexOfAny("!=<>".ToCharArray());
                if (w == "end" ? Time.time - m_StateStart < length : op < 0 ? !GetBool(w) : !Compare(w, op)) return false;
            }
            return true;
        }

        bool Compare(string w, int op)
        {
            string value = w.Substring(w[op] == '!' ? op + 2 : op + 1);
            object v;
            m_Params.TryGetValue(w.Substring(0, op), out v);
            if (value == "true" || value == "false")
                return ((v is bool && (bool)v) == (value == "true")) != (w[op] == '!');
            int a = v is int ? (int)v : 0, b = int.Parse(value, CultureInfo.InvariantCulture);
            return w[op] == '=' ? a == b : w[op] == '!' ? a != b : w[op] == '<' ? a < b : a > b;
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
            if (m_Controller != null) return;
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

// Stand-in for the Unity engine: input, screen and device services of a headless player. There is
// no mouse, keyboard or display: Input reports nothing pressed, Screen keeps the size it is given
// (640x1136 at start), TouchScreenKeyboard is never shown, movies play nothing. IMGUI (GUI) keeps
// the controls the last OnGUI pass drew, as text: a button named GUI/<its text>, a text field
// GUI/TextField; a click or typed text waits for the next pass, whose call returns it.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode { Escape = 27 }

    public enum IMECompositionMode { Auto, On, Off }

    public enum FullScreenMovieControlMode { Full, Minimal, CancelOnInput, Hidden }

    public static class Input
    {
        public static Vector3 mousePosition { get { return Vector3.zero; } }

        public static IMECompositionMode imeCompositionMode { get; set; }

        public static bool GetMouseButton(int button) { return false; }

        public static bool GetKeyDown(KeyCode key) { return false; }
    }

    public struct Resolution
    {
        public int width { get; set; }

        public int height { get; set; }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Screen
    {
        static Resolution s_Current = new Resolution { width = 640, height = 1136 };

        public static int width { get { return s_Current.width; } }

        public static int height { get { return s_Current.height; } }

        public static int sleepTimeout { get; set; } = -2;   // the system's setting

        public static Resolution currentResolution { get { return s_Current; } }

        public static void SetResolution(int width, int height, bool fullscreen, int preferredRefreshRate)
        {
            s_Current = new Resolution { width = width, height = height };
        }
    }

    public class TouchScreenKeyboard
    {
        public static bool visible { get { return false; } }

        public static Rect area { get { return new Rect(0f, 0f, 0f, 0f); } }
    }

    public static class Handheld
    {
        public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode) { return true; }
    }

    public static class GUI
    {
        static readonly List<string> s_Drawn = new List<string>();
        static readonly Dictionary<string, string> s_Pending = new Dictionary<string, string>();

        public static bool Button(Rect position, string text, string style)
        {
            s_Drawn.Add("GUI/" + text + ": click");
            return s_Pending.Remove("GUI/" + text);
        }

        public static string TextField(Rect position, string text)
        {
            string typed;
            if (s_Pending.TryGetValue("GUI/TextField", out typed) && s_Pending.Remove("GUI/TextField")) text = typed;
            s_Drawn.Add("GUI/TextField: input \"" + text + "\"");
            return text;
        }

        internal static void BeginPass() { s_Drawn.Clear(); }

        // The controls drawn by the last pass, one line each.
        public static string Print() { return s_Drawn.Count > 0 ? string.Join("\n", s_Drawn) + "\n" : ""; }

        // Whether the last pass drew the control at path (GUI/...).
        public static bool Has(string path) { return s_Drawn.Exists(l => l.StartsWith(path + ": ")); }

        // A click (text null) or typed text for the control at path, taken by its next call.
        public static bool Act(string path, string text)
        {
            if (!Has(path) || (text != null) != (path == "GUI/TextField")) return false;
            s_Pending[path] = text;
            return true;
        }
    }
}

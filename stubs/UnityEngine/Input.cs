// Stand-in for the Unity engine: input, screen and device services of a headless player. There is
// no mouse, keyboard or display: Input reports nothing pressed, Screen keeps the size it is given
// (640x1136 at start), TouchScreenKeyboard is never shown, movies and IMGUI draw nothing.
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
        public const int SystemSetting = -2;
    }

    public static class Screen
    {
        static Resolution s_Current = new Resolution { width = 640, height = 1136 };

        public static int width { get { return s_Current.width; } }

        public static int height { get { return s_Current.height; } }

        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;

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
        public static bool Button(Rect position, string text, string style) { return false; }

        public static string TextField(Rect position, string text) { return text; }
    }
}

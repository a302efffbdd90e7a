// Stand-in for Unity's engine (UnityEngine): the device: Input (set by the host), Screen (1080 x 1920), Application (the player, not the editor), Debug (standard output).
using System;

namespace UnityEngine
{
    /// <summary>
    /// The host holds and lifts the mouse (finger) with SetMouseButton and moves it by setting
    /// mousePosition.
    /// </summary>
    public static class Input
    {
        static readonly bool[] isHeld = new bool[3];

        /// <summary>Settable in the stand-in (screen pixels).</summary>
        public static Vector3 mousePosition { get; set; }

        /// <summary>Stand-in only: the host presses (held true) or lifts a mouse button (0: the finger).</summary>
        public static void SetMouseButton(int button, bool held)
        {
            isHeld[button] = held;
        }

        public static bool GetMouseButton(int button) => isHeld[button];

        internal static void Release()
        {
            Array.Clear(isHeld);
            mousePosition = Vector3.zero;
        }
    }

    public static class Screen
    {
        public static int width => 1080;
        public static int height => 1920;
    }

    public static class Application
    {
        public static bool isEditor => false;
        /// <summary>Stored only: frames stay 10 ms.</summary>
        public static int targetFrameRate { get; set; } = -1;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message == null ? "Null" : message.ToString());
        public static void LogError(object message) => Log(message);
        public static void LogException(Exception exception) => Log(exception);
    }
}

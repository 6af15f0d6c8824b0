// Stand-in of UnityEngine.Input: the host presses keys; a key pressed reads as down for the next
// frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0, Escape = 27, UpArrow = 273, DownArrow = 274, Home = 278,
    }

    public static class Input
    {
        private static readonly HashSet<KeyCode> s_Down = new HashSet<KeyCode>();

        /// <summary>The host's key press, seen by the scripts in the next frame.</summary>
        public static void PressKey(KeyCode key) { s_Down.Add(key); }

        public static bool GetKeyDown(KeyCode key) { return s_Down.Contains(key); }

        internal static void EndFrame() { s_Down.Clear(); }
    }
}

// Stand-in of UnityEngine.Input: the host presses keys; a key pressed reads as down for the next
// frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Delete = 127, UpArrow = 273, DownArrow, RightArrow, LeftArrow, Home = 278, Menu = 319,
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

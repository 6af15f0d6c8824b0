// Stand-in of UnityEngine.GUILayout: nothing is drawn; the labels of the last OnGUI pass are kept,
// for the host to print with the screen.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class GUILayout
    {
        private static List<string> s_Pass = new List<string>();

        /// <summary>The texts labelled in the last OnGUI pass, in order.</summary>
        public static List<string> labels { get; private set; } = new List<string>();

        public static void Label(string text) { s_Pass.Add(text); }

        internal static void BeginPass() { s_Pass = new List<string>(); }

        internal static void EndPass() { labels = s_Pass; }
    }
}

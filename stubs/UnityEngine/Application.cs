// Stand-in of UnityEngine.Application: the data folders follow Unity's layout beside the running
// program; the host and the tests may point them elsewhere. The platform and the network are this
// machine's.
using System;
using System.IO;
using System.Net.NetworkInformation;

namespace UnityEngine
{
    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceived;

        static string s_DataPath = Path.Combine(AppContext.BaseDirectory, "Assets");

        /// <summary>The folder `Assets` beside the running program.</summary>
        public static string dataPath { get { return s_DataPath; } set { s_DataPath = value; } }

        public static string streamingAssetsPath { get { return Path.Combine(dataPath, "StreamingAssets"); } }

        static string s_PersistentDataPath = Path.Combine(
            Environment.GetEnvironmentVariable("XDG_CONFIG_HOME") ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".config"),
            "unity3d", "DefaultCompany", "Game");

        /// <summary>The writable folder kept across runs, in Unity's layout (~/.config/unity3d/...).</summary>
        public static string persistentDataPath { get { return s_PersistentDataPath; } set { s_PersistentDataPath = value; } }

        /// <summary>This machine: a desktop, so a network that is up is a local one.</summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }

        public static NetworkReachability internetReachability
        {
            get { return NetworkInterface.GetIsNetworkAvailable() ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable; }
        }

        /// <summary>Raised by Quit; the host ends the run.</summary>
        public static event Action quitting;

        /// <summary>The last address opened in the phone's browser or mail app.</summary>
        public static string openedURL { get; private set; }

        public static void OpenURL(string url)
        {
            openedURL = url;
            Debug.Log("OpenURL " + url);
        }

        public static void Quit()
        {
            Action handler = quitting;
            if (handler != null)
                handler();
        }

        internal static void Log(string text, LogType type)
        {
            LogCallback callback = logMessageReceived;
            if (callback != null)
                callback(text, "", type);
        }
    }

    public enum RuntimePlatform
    {
        OSXEditor = 0,
        OSXPlayer = 1,
        IPhonePlayer = 8,
        LinuxPlayer = 13
    }
}

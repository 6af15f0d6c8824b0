// Blank stand-ins of the engine's rendering, audio, physics and asset types: they keep what is set
// and draw or play nothing.
namespace UnityEngine
{
    public class Texture : Object
    {
        public int width;
        public int height;
    }

    public class Texture2D : Texture
    {
        public Texture2D() { }
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public class Material : Object
    {
        public Texture mainTexture;
        public Color color = Color.white;
    }

    public class AudioClip : Object
    {
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public Vector3 size = Vector3.one;
    }
}

namespace UnityEngine
{
    /// <summary>The screen of a phone held sideways.</summary>
    public static class Screen
    {
        public static int width = 960;
        public static int height = 640;
    }
}

namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public float volume = 1f;
        public bool isPlaying { get; private set; }
        public AudioClip lastOneShot { get; private set; }

        public void Play() { isPlaying = clip != null; }

        public void Stop() { isPlaying = false; }

        public void PlayOneShot(AudioClip oneShot) { lastOneShot = oneShot; }
    }
}

namespace UnityEngine
{
    /// <summary>This machine: its id is the system's machine id, else its host name.</summary>
    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier
        {
            get
            {
                const string machineId = "/etc/machine-id";
                return System.IO.File.Exists(machineId) ? System.IO.File.ReadAllText(machineId).Trim() : System.Environment.MachineName;
            }
        }
    }
}

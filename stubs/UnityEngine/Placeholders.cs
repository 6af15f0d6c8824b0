// Blank stand-ins of the engine's rendering, audio, physics and asset types: they keep what is set
// and draw or play nothing.
namespace UnityEngine
{
    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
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
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public bool isPlaying { get; private set; }
        public AudioClip lastOneShot;

        public void Play() { isPlaying = clip != null; }

        public void PlayOneShot(AudioClip clip) { lastOneShot = clip; }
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

namespace UnityEngine
{
    public class Material : Object
    {
    }

    public class Sprite : Object
    {
    }

    public class AnimationClip : Object
    {
    }

    public class SpriteRenderer : Component
    {
    }
}

using UnityEngine;

/// <summary>
/// Plays the background music (one track, looped) and the sound effects, by their path.
/// </summary>
public class SoundManager : MonoBehaviour
{
    private static SoundManager ins;
    private AudioSource m_Music;
    private AudioSource m_Effect;

    public static SoundManager Ins
    {
        get
        {
            if (ins == null)
            {
                GameObject go = new GameObject("SoundManager");
                DontDestroyOnLoad(go);
                ins = go.AddComponent<SoundManager>();
            }
            return ins;
        }
    }

    void Awake()
    {
        m_Music = gameObject.AddComponent<AudioSource>();
        m_Music.loop = true;
        m_Effect = gameObject.AddComponent<AudioSource>();
    }

    /// <summary>Starts the track, unless it is the one already playing.</summary>
    public void PlayBackgroundAudio(string path)
    {
        if (m_Music.isPlaying && m_Music.clip != null && m_Music.clip.name == path)
            return;
        m_Music.clip = Load(path);
        m_Music.Play();
    }

    /// <summary>Plays the sound effect once, or over and over when looped.</summary>
    public void PlayAudio(string path, bool loop = false)
    {
        if (!loop)
        {
            m_Effect.PlayOneShot(Load(path));
            return;
        }
        m_Effect.clip = Load(path);
        m_Effect.loop = true;
        m_Effect.Play();
    }

    /// <summary>The clip at the path; a blank clip stands in for a missing one.</summary>
    private static AudioClip Load(string path)
    {
        AudioClip clip = Resources.Load(path, typeof(AudioClip)) as AudioClip;
        return clip ?? new AudioClip { name = path };
    }
}

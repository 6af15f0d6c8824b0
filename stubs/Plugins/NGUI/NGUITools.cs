// Stand-in of NGUI 2.x NGUITools and Localization.
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;

public static class NGUITools
{
    /// <summary>An instance of the prefab under the parent, with a unit scale.</summary>
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject go = (GameObject)Object.Instantiate(prefab);
        if (parent != null)
        {
            go.transform.parent = parent.transform;
            go.transform.localPosition = Vector3.zero;
            go.transform.localRotation = Quaternion.identity;
            go.transform.localScale = Vector3.one;
        }
        return go;
    }

    /// <summary>The game's own form: an instance under the parent that keeps the prefab's place, turn and scale when asked.</summary>
    public static GameObject AddChild(GameObject parent, GameObject prefab, bool keepPrefabTransform)
    {
        GameObject go = AddChild(parent, prefab);
        if (keepPrefabTransform)
        {
            go.transform.localPosition = prefab.transform.localPosition;
            go.transform.localRotation = prefab.transform.localRotation;
            go.transform.localScale = prefab.transform.localScale;
        }
        return go;
    }

    private static AudioSource mSound;

    /// <summary>Plays the clip once on the UI's sound source (an object of its own, kept across scenes).</summary>
    public static AudioSource PlaySound(AudioClip clip)
    {
        if (clip == null)
            return null;
        if (mSound == null)
        {
            GameObject go = new GameObject("NGUITools sound");
            Object.DontDestroyOnLoad(go);
            mSound = go.AddComponent<AudioSource>();
        }
        mSound.PlayOneShot(clip);
        return mSound;
    }

    /// <summary>The text without its colour tags ([RRGGBB] and [-]).</summary>
    public static string StripSymbols(string text)
    {
        return text == null ? null : Regex.Replace(text, @"\[([0-9A-Fa-f]{6}|-)\]", "");
    }
}

/// <summary>The texts of the current language: a text resource of "key = value" lines.</summary>
public class Localization : MonoBehaviour
{
    private static Localization mInstance;
    private Dictionary<string, string> mDictionary = new Dictionary<string, string>();
    private string mLanguage;

    public static Localization instance
    {
        get
        {
            if (mInstance == null)
            {
                GameObject go = new GameObject("_Localization");
                DontDestroyOnLoad(go);
                mInstance = go.AddComponent<Localization>();
            }
            return mInstance;
        }
    }

    /// <summary>Loads the language file of that name from the resources.</summary>
    public string currentLanguage
    {
        get { return mLanguage; }
        set
        {
            mLanguage = value;
            mDictionary.Clear();
            TextAsset asset = Resources.Load(value, typeof(TextAsset)) as TextAsset;
            if (asset == null)
                return;
            foreach (string line in asset.text.Split('\n'))
            {
                int eq = line.IndexOf('=');
                if (eq > 0)
                    mDictionary[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim().Replace("\\n", "\n");
            }
        }
    }

    /// <summary>The text of the key in the current language.</summary>
    public static string Localize(string key)
    {
        return instance.Get(key);
    }

    /// <summary>The text of the key, or the key itself where the language has none.</summary>
    public string Get(string key)
    {
        string value;
        return key != null && mDictionary.TryGetValue(key, out value) ? value : key;
    }
}

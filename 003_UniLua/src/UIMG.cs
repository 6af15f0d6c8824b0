using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Puts the windows of the UI on screen by prefab path: each is placed under the UI root in front
/// of the current top window. A mutex window hides the other mutex windows until it closes; a
/// modal one lays a mask over everything behind it, which takes the clicks.
/// </summary>
public class UIMG : Singleton<UIMG>
{
    /// <summary>Depth between two stacked windows; a window's mask lies just behind its content.</summary>
    private const float ZStep = 100f;

    private class Window
    {
        public GameObject go;
        public bool mutex;
        public bool stacked;
        public List<GameObject> hidden = new List<GameObject>();
    }

    private readonly List<Window> m_Windows = new List<Window>();
    private GameObject m_UIRoot;

    /// <summary>The object the windows hang under.</summary>
    public GameObject UIRoot
    {
        get
        {
            if (m_UIRoot == null)
            {
                m_UIRoot = new GameObject("UI Root");
                Object.DontDestroyOnLoad(m_UIRoot);
            }
            return m_UIRoot;
        }
    }

    public GameObject ShowUI(string prefabPath, bool bmutex, bool bmodal, UIEffectType effectType, bool updateZValue)
    {
        GameObject prefab = DynamicResourceMG.Ins.WWWLoadAssetbundlePrefab(prefabPath, typeof(GameObject)) as GameObject;
        if (prefab == null)
        {
            DebugEx.Error("UI prefab not found: " + prefabPath);
            return null;
        }

        Window window = new Window { mutex = bmutex, stacked = updateZValue };
        m_Windows.RemoveAll(w => w.go == null);
        if (bmutex)
        {
            foreach (Window other in m_Windows)
            {
                if (other.mutex && other.go.activeSelf)
                {
                    other.go.SetActive(false);
                    window.hidden.Add(other.go);
                }
            }
        }

        float z = updateZValue ? GetCurrentUIZValue() - ZStep : 0f;
        window.go = NGUITools.AddChild(UIRoot, prefab);
        window.go.transform.localPosition = new Vector3(0, 0, z);
        m_Windows.Add(window);

        if (bmodal)
        {
            GameObject mask = new GameObject("ModalMask");
            mask.transform.parent = window.go.transform;
            mask.transform.localPosition = new Vector3(0, 0, 1);
            mask.AddComponent<BoxCollider>().size = new Vector3(100000, 100000, 1);
        }

        if (effectType == UIEffectType.PopOut)
            TweenAlpha.Begin(window.go, 0.2f, 0, 1);
        return window.go;
    }

    public GameObject ShowUIWithoutUpdateZ(string prefabPath, UIEffectType effectType)
    {
        return ShowUI(prefabPath, false, false, effectType, false);
    }

    public GameObject ShowModelessUI(string prefabPath, bool bmutex, UIEffectType effectType)
    {
        return ShowUI(prefabPath, bmutex, false, effectType, true);
    }

    public GameObject ShowModalUI(string prefabPath, bool bmutex, UIEffectType effectType)
    {
        return ShowUI(prefabPath, bmutex, true, effectType, true);
    }

    /// <summary>Moves the window to x, y and by z in depth.</summary>
    public void SetUIPosition(GameObject go, Vector3 pos)
    {
        if (go == null)
            return;
        Vector3 current = go.transform.localPosition;
        go.transform.localPosition = new Vector3(pos.x, pos.y, current.z + pos.z);
    }

    /// <summary>Closes the window and shows again the mutex windows it hid.</summary>
    public void UnshowUI(GameObject go, UIEffectType effectType)
    {
        Window window = m_Windows.Find(w => w.go == go);
        if (window != null)
        {
            m_Windows.Remove(window);
            foreach (GameObject hidden in window.hidden)
                if (hidden != null)
                    hidden.SetActive(true);
        }
        if (go != null)
            Object.Destroy(go);
    }

    /// <summary>The size of the screen in pixels.</summary>
    public static Vector2 GetResolution()
    {
        return new Vector2(Screen.width, Screen.height);
    }

    /// <summary>The depth of the front stacked window (0 when none is open).</summary>
    public float GetCurrentUIZValue()
    {
        float z = 0f;
        foreach (Window w in m_Windows)
            if (w.stacked && w.go != null && w.go.activeSelf && w.go.transform.localPosition.z < z)
                z = w.go.transform.localPosition.z;
        return z;
    }
}

using UnityEngine;

/// <summary>
/// A manager component living on an object of its own that is kept for the whole run, created on
/// first use; reached as BaseMonoMG&lt;T&gt;.Ins or T.Ins.
/// </summary>
public class BaseMonoMG<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T s_Ins;

    public static T Ins
    {
        get
        {
            if (s_Ins == null)
            {
                GameObject go = new GameObject(typeof(T).Name);
                DontDestroyOnLoad(go);
                s_Ins = go.AddComponent<T>();
            }
            return s_Ins;
        }
    }
}

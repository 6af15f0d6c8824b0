using System;
using UnityEngine;

/// <summary>
/// Helpers of the UI scripts.
/// </summary>
public static class UnityUtility
{
    /// <summary>Sets the text of the label on the child at the path.</summary>
    public static void SetChildObjectValue(GameObject parent, string childPath, string value)
    {
        Transform child = parent.transform.Find(childPath);
        if (child == null || child.GetComponent<UILabel>() == null)
        {
            DebugEx.Error("No label " + childPath + " under " + parent.name);
            return;
        }
        child.GetComponent<UILabel>().text = value;
    }

    /// <summary>The message written in the text as base-64 protocol bytes.</summary>
    public static T StringToObject<T>(string text)
    {
        return ProtoBuf.SerializerFunc.Deserialize<T>(Convert.FromBase64String(text));
    }
}

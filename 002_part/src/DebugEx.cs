using UnityEngine;

/// <summary>
/// The game's log, written through the engine's Debug.
/// </summary>
public static class DebugEx
{
    public static void Error(object message)
    {
        Debug.LogError(message);
    }

    public static void Warn(object message)
    {
        Debug.LogWarning(message);
    }

    /// <summary>A line of debug information: what is measured, and its value.</summary>
    public static void PrintInfo(string key, string value)
    {
        Debug.Log(key + ": " + value);
    }

    public static void Info(object message)
    {
        Debug.Log(message);
    }

    /// <summary>A line of the platform layer's log.</summary>
    public static void PDebug(object message)
    {
        Debug.Log("[Platform] " + message);
    }
}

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

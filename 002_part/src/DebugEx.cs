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
}

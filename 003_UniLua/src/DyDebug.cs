using UnityEngine;

/// <summary>
/// The log of the development tools.
/// </summary>
public static class DyDebug
{
    public static void Log(object message)
    {
        Debug.Log(message);
    }
}

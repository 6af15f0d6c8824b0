using UnityEngine;

/// <summary>
/// The version of the build: the text resource "version".
/// </summary>
public static class VersionNsLogic
{
    public static string GetVersionText()
    {
        TextAsset version = Resources.Load("version", typeof(TextAsset)) as TextAsset;
        return version == null ? string.Empty : "V" + version.text.Trim();
    }
}

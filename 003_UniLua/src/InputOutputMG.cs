using UnityEngine;

/// <summary>Loads the game's resources by path.</summary>
public class InputOutputMG : Singleton<InputOutputMG>
{
    public GameObject LoadResource(string path)
    {
        return DynamicResourceMG.Ins.WWWLoadAssetbundlePrefab(path, typeof(GameObject)) as GameObject;
    }

    /// <summary>The text of the text resource; empty when there is none.</summary>
    public string LoadText(string path)
    {
        TextAsset text = DynamicResourceMG.Ins.WWWLoadAssetbundlePrefab(path, typeof(TextAsset)) as TextAsset;
        return text == null ? string.Empty : text.text;
    }
}

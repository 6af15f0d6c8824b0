using UnityEngine;

/// <summary>Loads the game's resources by path.</summary>
public class InputOutputMG : Singleton<InputOutputMG>
{
    public GameObject LoadResource(string path)
    {
        return DynamicResourceMG.Ins.WWWLoadAssetbundlePrefab(path, typeof(GameObject)) as GameObject;
    }
}

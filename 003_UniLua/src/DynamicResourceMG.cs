using System;
using UnityEngine;

/// <summary>
/// Loads the game's assets by path from the resources.
/// </summary>
public class DynamicResourceMG : Singleton<DynamicResourceMG>
{
    public UnityEngine.Object WWWLoadAssetbundlePrefab(string path, Type type = null)
    {
        return Resources.Load(path, type ?? typeof(UnityEngine.Object));
    }
}

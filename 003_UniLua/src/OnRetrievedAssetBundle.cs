using UnityEngine;

/// <summary>
/// A callback handed the asset bundle retrieved for a request of AssetBundleMG.RequireObject.
/// </summary>
public delegate void OnRetrievedAssetBundle(AssetBundle bundle);

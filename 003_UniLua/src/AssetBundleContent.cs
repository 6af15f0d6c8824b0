/*
 * Holds one asset bundle on its own persistent GameObject. load starts a coroutine that fetches
 * the bundle through Unity's versioned cache and sets isLoaded only on success; unload releases
 * the bundle and clears the flag, so the next load fetches it again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;  

public class AssetBundleContent : MonoBehaviour
{
	public int version;

	public AssetBundle bundle; 

	public bool isLoaded; // 是否已经加载了AssetBundle

	public string asseturl;

	public static AssetBundleContent Create(string bundlename)
	{
		GameObject go = new GameObject("AssetBundleContent " + bundlename);
		
		GameObject.DontDestroyOnLoad(go);
		
		return go.AddComponent<AssetBundleContent>();
	}

	public void StartCoolDown()
	{
		
	}

	public void load()
	{
		DebugEx.Warn("Load" + asseturl);

		StartCoroutine(_load());
	}

	public IEnumerator _load()
	{
		yield return null;
		
		using (WWW www = WWW.LoadFromCacheOrDownload(asseturl,version))
		{
			yield return www;
			
			bundle = www.assetBundle;
			
			// A failed download leaves the bundle not loaded, so a later load tries again.
			if (bundle != null)
			{
				isLoaded = true;

				bundle.LoadAll();
			}
			
		}
	}

	public void unload()
	{
		DebugEx.Warn("UnLoad" + asseturl);
		
		isLoaded = false;
		
		// Passing false frees the bundle's data but leaves objects already loaded from it alive.
		bundle.Unload(false);
		
		bundle = null;
	
	}
}

/*
 * Keeps a registry of named bundle holders and serves assets from them, loading a bundle on
 * demand. RegisterAssetbundle adds a holder that starts loaded, and UnloadAssetbundle releases
 * one. PreloadAssetBundle or requireObject then load it again. RequireObject queues a request
 * whose coroutine waits for the cache, preloads the named bundle and hands it to the callback.
 * Names that were never registered get no callback.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;  

public class AssetBundleMG : MonoBehaviour
{
	private static AssetBundleMG _instance;

	public Dictionary<string, AssetBundleContent> DicAssets = new Dictionary<string, AssetBundleContent>();

	/// <summary>
	/// Requests in flight; each is added by RequireObject and removed when its coroutine ends.
	/// </summary>
	private List<_AssetInfo> listInfo = new List<_AssetInfo>();

	public bool isChecked;


	#region 子类

	class _AssetInfo
	{
		public string assetName;

		public OnRetrievedAssetBundle callback;
	}

	#endregion

	public static AssetBundleMG Ins
	{
		get
		{
			if (_instance == null)
			{
				GameObject go = new GameObject("Assetbundle Manager");
				
				GameObject.DontDestroyOnLoad(go);
				
				_instance = go.AddComponent<AssetBundleMG>();

			}
			
			return _instance;
		}
	}

	public bool isOnWifi()
	{

		return DownloadMG.Ins.isOnWifi();
	}
	public void RequireObject(string assetName, OnRetrievedAssetBundle callback)
	{


		_AssetInfo info = new _AssetInfo();
		info.assetName = assetName;
		info.callback = callback;

		listInfo.Add(info);

		
		StartCoroutine("_requireObject", info);
	}
	
	private IEnumerator _requireObject(object obj)
	{

		yield return null;

		// Waits frame by frame until Unity's cache reports ready, before any bundle is loaded.
		while (!Caching.ready)
		{
			yield return null;
		}

		_AssetInfo info = (_AssetInfo)obj;

		if (DicAssets.ContainsKey(info.assetName))
		{
			yield return StartCoroutine(PreloadAssetBundle(info.assetName));

			info.callback(DicAssets[info.assetName].bundle);
		}

		listInfo.Remove(info);
	}

	string getUrl()
	{

				// OS X editor or player and iPhone read the iOS key; every other platform reads
				// the Android key.
				switch(Application.platform)
				{
					case RuntimePlatform.OSXEditor:
					case RuntimePlatform.OSXPlayer:
					case RuntimePlatform.IPhonePlayer:
						return Singleton<ConfigMG>.Ins.m_SettingTable.GetConfigByKey("AssetBundleUrlIOS").Value;
	
					default:
						return Singleton<ConfigMG>.Ins.m_SettingTable.GetConfigByKey("AssetBundleUrlAndroid").Value;
				}
	}	
	public void init()
	{
		isChecked = false;

		StartCoroutine("getVersion", "SpriteSheet");

	}
	
	private IEnumerator getVersion(string sub)
	{

		string url = getUrl();
		
		// With sub "SpriteSheet" this requests the base URL followed by /SpriteSheet/Version.txt.
		WWW www = new WWW(url + "/" + sub + "/Version.txt");
		
		yield return www;
	
	}

	private int toParseCount = 2;
	private void FinishParsing()
	{
		toParseCount--;
		if (toParseCount <= 0)
		{
		}
	}

	public object  requireObject(string AssetBundleName, string AssetName,System.Type assetType)
	{
		AssetBundleContent bundle;

		if (DicAssets.ContainsKey(AssetBundleName))
		{
			bundle = DicAssets[AssetBundleName];
		}
		else
		{
			// Unknown bundle names yield null rather than an error.
			return null;
		}
		
		
		if (!bundle.isLoaded)
		{
			bundle.load();
		}
		
		return bundle.bundle.Load(AssetName,assetType);
	}

	public void RegisterAssetbundle(string AssetBundleName, int version,string url, AssetBundle assbundle)
	{
		AssetBundleContent bundle;
		
		// A name already registered keeps its first holder and values; later calls change nothing.
		if (DicAssets.ContainsKey(AssetBundleName))
		{
			bundle = DicAssets[AssetBundleName];
		}
		else
		{
			bundle = AssetBundleContent.Create(AssetBundleName);
			
			bundle.transform.parent = transform;
			
			DicAssets.Add(AssetBundleName, bundle);

			bundle.asseturl = url;
		     
			bundle.version = version; 

			bundle.bundle = assbundle;

			bundle.isLoaded = true;
		
		}	

	}


	public void UnloadAssetbundle(string AssetBundleName)
	{
		// Only a registered, loaded bundle is unloaded, so repeated calls do nothing.
		if (DicAssets.ContainsKey(AssetBundleName) && DicAssets[AssetBundleName].isLoaded)
		{
			DicAssets[AssetBundleName].unload();
		}
	}

	public IEnumerator PreloadAssetBundle(string AssetbundleName)
	{
		
		
		yield return null;
		
		if (DicAssets.ContainsKey(AssetbundleName))
		{
			AssetBundleContent bundle = DicAssets[AssetbundleName];

			if (!bundle.isLoaded)
			{
				bundle.load();
			}

			// Polls once a frame until the holder's download has set isLoaded.
			while (!bundle.isLoaded)
			{
				yield return null;
			}
		}
	}
}

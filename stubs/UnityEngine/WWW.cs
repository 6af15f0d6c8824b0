// Stand-in of UnityEngine.WWW, AssetBundle and Caching. A WWW makes a real HTTP GET of its URL
// (http:// when it names no scheme) off the main thread; a coroutine that yields it goes on once it
// is done. An asset bundle is a folder of the same files Resources.Load reads (prefabs, texts);
// over HTTP it comes as a zip of that folder, which assetBundle unpacks. LoadFromCacheOrDownload
// keeps the unpacked bundle in a cache folder by URL and version, and takes it from there when
// that version is already there.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : IDisposable, IEnumerator
    {
        private static readonly HttpClient s_Http = new HttpClient();

        private readonly Task m_Request;
        private readonly string m_CacheFolder;
        private byte[] m_Bytes;
        private string m_Error;
        private AssetBundle m_Bundle;

        public WWW(string url) : this(url, null) { }

        private WWW(string url, string cacheFolder)
        {
            this.url = url;
            m_CacheFolder = cacheFolder;
            m_Request = cacheFolder != null && Directory.Exists(cacheFolder) ? Task.CompletedTask : Task.Run(() => Get(url.Contains("://") ? url : "http://" + url));
        }

        /// <summary>The bundle at the URL, from the cache when this version of it is there.</summary>
        public static WWW LoadFromCacheOrDownload(string url, int version)
        {
            byte[] hash = SHA1.HashData(Encoding.UTF8.GetBytes(url));
            return new WWW(url, Path.Combine(Application.persistentDataPath, "UnityCache", Convert.ToHexString(hash) + "_" + version));
        }

        public string url { get; private set; }

        public bool isDone { get { return m_Request.IsCompleted; } }

        /// <summary>Null unless the request failed: then the status or the reason.</summary>
        public string error { get { return isDone ? m_Error : null; } }

        /// <summary>The bundle downloaded (null while loading, or when it is none).</summary>
        public AssetBundle assetBundle
        {
            get
            {
                if (m_Bundle != null || !isDone)
                    return m_Bundle;
                string folder = m_CacheFolder ?? Path.Combine(Path.GetTempPath(), "unity-bundles", Guid.NewGuid().ToString("N"));
                if (!Directory.Exists(folder))
                {
                    if (m_Bytes == null)
                        return null;
                    string unpacked = folder + ".part";
                    try
                    {
                        ZipFile.ExtractToDirectory(new MemoryStream(m_Bytes), unpacked, true);
                    }
                    catch (InvalidDataException)
                    {
                        Debug.LogError("The AssetBundle '" + url + "' can't be loaded because it is not a valid AssetBundle.");
                        return null;
                    }
                    Directory.Move(unpacked, folder);
                }
                m_Bundle = new AssetBundle(folder);
                return m_Bundle;
            }
        }

        public void Dispose() { }

        private void Get(string address)
        {
            try
            {
                using (HttpResponseMessage response = s_Http.GetAsync(address).Result)
                {
                    if (response.IsSuccessStatusCode)
                        m_Bytes = response.Content.ReadAsByteArrayAsync().Result;
                    else
                        m_Error = (int)response.StatusCode + " " + response.ReasonPhrase;
                }
            }
            catch (Exception e)
            {
                m_Error = (e.InnerException ?? e).Message;
            }
        }

        bool IEnumerator.MoveNext() { return !isDone; }

        object IEnumerator.Current { get { return null; } }

        void IEnumerator.Reset() { }
    }

    /// <summary>A folder of prefab and text files, loaded by name as Resources.Load does.</summary>
    public class AssetBundle : Object
    {
        private readonly string m_Folder;
        private readonly Dictionary<string, Object> m_Loaded = new Dictionary<string, Object>();
        private bool m_Unloaded;

        internal AssetBundle(string folder)
        {
            m_Folder = folder;
            name = Path.GetFileName(folder);
        }

        /// <summary>The bundle of that folder (null when there is none).</summary>
        public static AssetBundle CreateFromFile(string path)
        {
            return Directory.Exists(path) ? new AssetBundle(path) : null;
        }

        /// <summary>The asset of that name (its path in the folder, less the extension), if it is of the type.</summary>
        public Object Load(string name, Type type)
        {
            if (m_Unloaded)
            {
                Debug.LogError("The AssetBundle '" + this.name + "' has been unloaded");
                return null;
            }
            return Resources.LoadFile(Path.Combine(m_Folder, name), type, m_Loaded);
        }

        public Object[] LoadAll()
        {
            List<Object> all = new List<Object>();
            foreach (string file in Directory.GetFiles(m_Folder, "*", SearchOption.AllDirectories))
            {
                Object asset = Load(Path.ChangeExtension(Path.GetRelativePath(m_Folder, file), null), typeof(Object));
                if (asset != null)
                    all.Add(asset);
            }
            return all.ToArray();
        }

        /// <summary>No asset is loaded from the bundle after this; with true, those loaded are destroyed.</summary>
        public void Unload(bool unloadAllLoadedObjects)
        {
            m_Unloaded = true;
            if (!unloadAllLoadedObjects)
                return;
            lock (m_Loaded)
            {
                foreach (Object asset in m_Loaded.Values)
                    if (asset is GameObject)
                        Object.DestroyImmediate(asset);
                m_Loaded.Clear();
            }
        }
    }

    public static class Caching
    {
        /// <summary>The cache is a folder here, ready at once.</summary>
        public static bool ready { get { return true; } }
    }
}

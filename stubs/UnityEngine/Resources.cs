// Stand-in of UnityEngine.Resources and TextAsset: Load(path) reads Assets/Resources/<path>.prefab
// (a plain prefab file, see Prefabs) or a text file (.txt, .bytes, .json) as a TextAsset; an
// AssetBundle reads its folder the same way.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        private static readonly Dictionary<string, Object> s_Loaded = new Dictionary<string, Object>();
        private static readonly string[] s_TextExtensions = { ".txt", ".bytes", ".json" };

        public static Object Load(string path) { return Load(path, typeof(Object)); }

        public static Object Load(string path, Type systemTypeInstance)
        {
            return LoadFile(Path.Combine(Application.dataPath, "Resources", path), systemTypeInstance, s_Loaded);
        }

        /// <summary>The prefab or text file of that path less its extension (an asset bundle's too), once read kept in the cache.</summary>
        internal static Object LoadFile(string file, Type systemTypeInstance, Dictionary<string, Object> cache)
        {
            Object loaded;
            lock (cache)
            {
                if (!cache.TryGetValue(file, out loaded))
                {
                    if (File.Exists(file + ".prefab"))
                        loaded = Prefabs.Load(file + ".prefab", cache, file);
                    else
                    {
                        foreach (string extension in s_TextExtensions)
                        {
                            if (File.Exists(file + extension))
                            {
                                loaded = new TextAsset(File.ReadAllBytes(file + extension)) { name = Path.GetFileName(file) };
                                break;
                            }
                        }
                        cache[file] = loaded;
                    }
                }
            }
            return loaded != null && systemTypeInstance.IsInstanceOfType(loaded) ? loaded : null;
        }
    }

    public class TextAsset : Object
    {
        private readonly byte[] m_Bytes;

        public TextAsset(byte[] bytes) { m_Bytes = bytes; }

        public string text { get { return System.Text.Encoding.UTF8.GetString(m_Bytes); } }

        public override string ToString() { return text; }
    }
}

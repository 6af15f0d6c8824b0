// Stand-in of UnityEngine.Resources and TextAsset: Load(path) reads Assets/Resources/<path>.prefab
// (a plain prefab file, see Prefabs) or a text file (.txt, .bytes, .json) as a TextAsset.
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

        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

        public static Object Load(string path, Type systemTypeInstance)
        {
            string file = Path.Combine(Application.dataPath, "Resources", path);
            Object loaded;
            lock (s_Loaded)
            {
                if (!s_Loaded.TryGetValue(file, out loaded))
                {
                    if (File.Exists(file + ".prefab"))
                        loaded = Prefabs.Load(file + ".prefab", s_Loaded, file);
                    else
                    {
                        foreach (string extension in s_TextExtensions)
                        {
                            if (File.Exists(file + extension))
                            {
                                loaded = new TextAsset(File.ReadAllBytes(file + extension)) { name = Path.GetFileName(path) };
                                break;
                            }
                        }
                        s_Loaded[file] = loaded;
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

        public byte[] bytes { get { return m_Bytes; } }

        public override string ToString() { return text; }
    }
}

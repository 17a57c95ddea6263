// Stand-in for UnityEngine.Resources and its assets: TextAsset, Sprite, AudioClip and
// ScriptableObject. Assets are read from the Resources folder beside the program; art and sound
// are blank placeholders, and a view or a ScriptableObject is JSON (see Views).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public static class Resources
    {
        private static readonly Dictionary<string, Object> s_Cache = new Dictionary<string, Object>();

        public static string Root
        {
            get { return Path.Combine(AppContext.BaseDirectory, "Resources"); }
        }

        public static T Load<T>(string path) where T : Object
        {
            return Load(path, typeof(T)) as T;
        }

        /// <summary>
        /// Returns null for a missing file. A component type loads the view and returns that
        /// component of its root.
        /// </summary>
        public static Object Load(string path, Type type)
        {
            bool isView = type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type);
            string key = path + "|" + (isView ? "GameObject" : type.Name);
            if (!s_Cache.TryGetValue(key, out Object asset) || !Object.Alive(asset))
            {
                asset = loadFile(path, type, isView);
                if (asset == null)
                {
                    return null;
                }
                s_Cache[key] = asset;
            }
            return asset is GameObject go && type != typeof(GameObject) ? go.GetComponent(type) : asset;
        }

        internal static void Unload()
        {
            foreach (Object asset in s_Cache.Values)
            {
                if (asset is GameObject go)
                {
                    go.DestroyTree();
                }
                asset.m_Destroyed = true;
            }
            s_Cache.Clear();
        }

        static Object loadFile(string path, Type type, bool isView)
        {
            string full = Path.Combine(Root, path);
            string name = Path.GetFileName(path);
            if (type == typeof(TextAsset))
            {
                string file = find(full, ".json", ".txt", ".bytes");
                return file == null ? null : new TextAsset(File.ReadAllBytes(file)) { name = name };
            }
            if (type == typeof(Sprite))
            {
                return find(full, ".png", ".jpg") == null ? null : new Sprite { name = name };
            }
            if (type == typeof(AudioClip))
            {
                return find(full, ".wav", ".ogg", ".mp3") == null ? null : new AudioClip { name = name };
            }
            string json = find(full, ".json");
            if (json == null)
            {
                return null;
            }
            if (isView)
            {
                return Views.Build(File.ReadAllText(json));
            }
            Object asset = (Object)Activator.CreateInstance(type, true);
            asset.name = name;
            Views.SetMembers(asset, LitJson.JsonMapper.ToObject(File.ReadAllText(json)), null);
            return asset;
        }

        static string find(string full, params string[] extensions)
        {
            foreach (string extension in extensions)
            {
                if (File.Exists(full + extension))
                {
                    return full + extension;
                }
            }
            return null;
        }
    }

    public class TextAsset : Object
    {
        private readonly byte[] m_Bytes;

        public TextAsset(string text) : this(Encoding.UTF8.GetBytes(text))
        {
        }

        internal TextAsset(byte[] bytes)
        {
            m_Bytes = bytes;
        }

        public byte[] bytes
        {
            get { return m_Bytes; }
        }

        public string text
        {
            get { return Encoding.UTF8.GetString(m_Bytes); }
        }
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class ScriptableObject : Object
    {
    }
}

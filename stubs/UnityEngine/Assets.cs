// Stand-in for Unity's engine (UnityEngine): assets (Sprite, AudioClip, Material, TextAsset), Resources.Load and the inspector attributes (SerializeField, Tooltip).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    /// <summary>Art is not here: a sprite is known by its name.</summary>
    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class Material : Object { }

    public class TextAsset : Object
    {
        public TextAsset(string text) { this.text = text; }
        public string text { get; }
        public override string ToString() => text;
    }

    /// <summary>
    /// Load&lt;T&gt;(path): a TextAsset from a file Resources/&lt;path&gt;.* next to the binaries; else the
    /// asset the host registered under that path (a prefab GameObject, or the component T on it);
    /// else, for a Sprite or AudioClip nobody registered, a blank placeholder named by its path
    /// (missing art); else null.
    /// </summary>
    public static class Resources
    {
        static readonly Dictionary<string, Object> registered = new Dictionary<string, Object>();
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        /// <summary>Stand-in only: the host registers its prefabs (and any other asset) by path.</summary>
        public static void Register(string path, Object asset) => registered[path] = asset;

        public static T Load<T>(string path) where T : Object
        {
            if (typeof(T).IsAssignableFrom(typeof(TextAsset)) && LoadText(path) is TextAsset text) return text as T;
            if (registered.TryGetValue(path, out Object asset) && asset)
            {
                if (asset is T t) return t;
                if (asset is GameObject go && typeof(Component).IsAssignableFrom(typeof(T)) && go.GetComponent<T>() is T c) return c;
            }
            if (typeof(T) != typeof(Sprite) && typeof(T) != typeof(AudioClip)) return null;
            string key = typeof(T).Name + ":" + path;
            if (!loaded.TryGetValue(key, out Object placeholder))
            {
                placeholder = (Object)Activator.CreateInstance(typeof(T));
                placeholder.name = path;
                loaded[key] = placeholder;
            }
            return (T)placeholder;
        }

        static TextAsset LoadText(string path)
        {
            if (loaded.TryGetValue("TextAsset:" + path, out Object known)) return (TextAsset)known;
            string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path) ?? "");
            if (!Directory.Exists(dir)) return null;
            string file = Directory.GetFiles(dir, Path.GetFileName(path) + ".*").Where(f => !f.EndsWith(".meta")).OrderBy(f => f).FirstOrDefault();
            if (file == null) return null;
            var asset = new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(path) };
            loaded["TextAsset:" + path] = asset;
            return asset;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class TooltipAttribute : Attribute
    {
        public readonly string tooltip;
        public TooltipAttribute(string tooltip) { this.tooltip = tooltip; }
    }
}

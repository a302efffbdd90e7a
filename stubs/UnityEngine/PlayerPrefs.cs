// Stand-in for Unity's engine (UnityEngine.PlayerPrefs): saved ints and strings, kept in memory; Save/Load use a JSON file the host names.
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        /// <summary>Stand-in only: the file Save writes and Load reads (null: no file).</summary>
        public static string FilePath;

        public static int GetInt(string key) => GetInt(key, 0);
        public static int GetInt(string key, int defaultValue) => values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        public static void SetInt(string key, int value) => values[key] = value;
        public static string GetString(string key) => GetString(key, "");
        public static string GetString(string key, string defaultValue) => values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
        public static void SetString(string key, string value) => values[key] = value ?? "";
        public static bool HasKey(string key) => values.ContainsKey(key);
        public static void DeleteKey(string key) => values.Remove(key);
        public static void DeleteAll() => values.Clear();

        sealed class Stored
        {
            public Dictionary<string, int> ints = new Dictionary<string, int>();
            public Dictionary<string, string> strings = new Dictionary<string, string>();
        }

        public static void Save()
        {
            if (FilePath == null) return;
            var stored = new Stored();
            foreach (KeyValuePair<string, object> pair in values)
            {
                if (pair.Value is int i) stored.ints[pair.Key] = i;
                else stored.strings[pair.Key] = (string)pair.Value;
            }
            string dir = Path.GetDirectoryName(Path.GetFullPath(FilePath));
            Directory.CreateDirectory(dir);
            File.WriteAllText(FilePath, JsonConvert.SerializeObject(stored, Formatting.Indented));
        }

        /// <summary>
        /// Stand-in only: replaces the values with those in FilePath when that file exists. A file saved
        /// while floats were kept has a "floats" section (always empty: nothing set one); it is skipped.
        /// </summary>
        public static void Load()
        {
            if (FilePath == null || !File.Exists(FilePath)) return;
            Stored stored = JsonConvert.DeserializeObject<Stored>(File.ReadAllText(FilePath)) ?? new Stored();
            values.Clear();
            foreach (KeyValuePair<string, int> pair in stored.ints) values[pair.Key] = pair.Value;
            foreach (KeyValuePair<string, string> pair in stored.strings) values[pair.Key] = pair.Value;
        }
    }
}

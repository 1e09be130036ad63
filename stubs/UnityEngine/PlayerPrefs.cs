// Stand-in for UnityEngine.PlayerPrefs: the saved keys, each keeping the kind it was set with, kept
// in PlayerPrefs.json beside the program so that a save outlives the process.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static readonly string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.json");
        static readonly Dictionary<string, object> prefs = File.Exists(file)
            ? JsonConvert.DeserializeObject<Dictionary<string, object>>(File.ReadAllText(file), new JsonSerializerSettings { DateParseHandling = DateParseHandling.None })
            : new Dictionary<string, object>();

        public static bool HasKey(string key) { return prefs.ContainsKey(key); }

        // A key set as an int reads back as "" here, and a string key as 0 from GetInt.
        public static string GetString(string key, string defaultValue = "")
        {
            return prefs.TryGetValue(key, out object value) ? value as string ?? string.Empty : defaultValue;
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return prefs.TryGetValue(key, out object value) ? (value is string ? 0 : Convert.ToInt32(value)) : defaultValue;
        }

        public static void SetString(string key, string value) { prefs[key] = value; }

        public static void SetInt(string key, int value) { prefs[key] = value; }

        public static void DeleteAll() { prefs.Clear(); }

        public static void Save() { File.WriteAllText(file, JsonConvert.SerializeObject(prefs)); }
    }
}

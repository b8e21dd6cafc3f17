// Stand-in for the Unity engine's PlayerPrefs (not Unity): saved values kept in a plain text file,
// one "type<TAB>key<TAB>value" line each, so progress survives a restart. The file is named by the
// environment variable PLAYERPREFS_FILE, else playerprefs.txt in the working folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static string path;
        static Dictionary<string, (char type, string value)> values;

        /// <summary>Switches to the given file (the default one when null) and reads it.</summary>
        public static void Open(string file = null)
        {
            path = file ?? Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.txt";
            values = new Dictionary<string, (char, string)>();
            if (!File.Exists(path)) return;
            foreach (string[] part in File.ReadAllLines(path).Select(l => l.Split('\t', 3)).Where(p => p.Length == 3))
                values[part[1]] = (part[0][0], part[2]);
        }

        /// <summary>Every saved key with its value, for the host's prefs command.</summary>
        public static IEnumerable<string> All() => Values.OrderBy(v => v.Key, StringComparer.Ordinal).Select(v => v.Key + " = " + v.Value.value);

        static Dictionary<string, (char type, string value)> Values
        {
            get
            {
                if (values == null) Open();
                return values;
            }
        }

        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out var v) && v.type == 'i' ? int.Parse(v.value) : defaultValue;
        public static string GetString(string key, string defaultValue = "") => Values.TryGetValue(key, out var v) && v.type == 's' ? v.value : defaultValue;
        public static void SetInt(string key, int value) => Set(key, 'i', value.ToString());
        public static void SetString(string key, string value) => Set(key, 's', value);

        static void Set(string key, char type, string value)
        {
            Values[key] = (type, value);
            File.WriteAllLines(path, values.Select(v => v.Value.type + "\t" + v.Key + "\t" + v.Value.value));
        }
    }
}

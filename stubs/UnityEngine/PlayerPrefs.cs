// A plain stand-in for the Unity engine: saved values kept in a file beside the program.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private static readonly string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");

        public static float GetFloat(string key, float defaultValue)
        {
            return Read().TryGetValue(key, out string value) ? float.Parse(value, CultureInfo.InvariantCulture) : defaultValue;
        }

        public static int GetInt(string key, int defaultValue)
        {
            return Read().TryGetValue(key, out string value) ? int.Parse(value, CultureInfo.InvariantCulture) : defaultValue;
        }

        public static void SetFloat(string key, float value)
        {
            Write(key, value.ToString("R", CultureInfo.InvariantCulture));
        }

        public static void SetInt(string key, int value)
        {
            Write(key, value.ToString(CultureInfo.InvariantCulture));
        }

        public static void DeleteAll()
        {
            File.Delete(file);
        }

        private static Dictionary<string, string> Read()
        {
            if (!File.Exists(file))
            {
                return new Dictionary<string, string>();
            }
            return File.ReadAllLines(file).Select(line => line.Split('\t', 2)).ToDictionary(pair => pair[0], pair => pair[1]);
        }

        private static void Write(string key, string value)
        {
            Dictionary<string, string> values = Read();
            values[key] = value;
            // Each set rewrites the whole file at once; Unity keeps changes in memory until
            // PlayerPrefs.Save or quitting writes them.
            File.WriteAllLines(file, values.Select(pair => pair.Key + "\t" + pair.Value));
        }
    }
}

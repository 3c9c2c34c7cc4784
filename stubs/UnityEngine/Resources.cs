// A plain stand-in for the Unity engine. A TextAsset is read from Resources/<path>.json beside the
// program; any other asset (art, prefabs, the audio mixer) is a blank placeholder named after the last part of its path.
using System;
using System.Collections.Generic;
using System.IO;
namespace UnityEngine
{
    public static class Resources
    {
        private static readonly Dictionary<string, Object> placeholders = new Dictionary<string, Object>();

        public static T Load<T>(string path) where T : Object
        {
            if (typeof(T) == typeof(TextAsset))
            {
                string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
                return File.Exists(file) ? (T)(Object)new TextAsset(File.ReadAllText(file)) : null;
            }
            string key = typeof(T).Name + ":" + path;
            if (!placeholders.TryGetValue(key, out Object asset))
            {
                asset = typeof(T) == typeof(GameObject) ? new GameObject(path, false) : (Object)Activator.CreateInstance(typeof(T));
                asset.name = path.Substring(path.LastIndexOf('/') + 1);
                placeholders[key] = asset;
            }
            return (T)asset;
        }
    }
}

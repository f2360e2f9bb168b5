// Plain stand-in for Unity's Resources: ScriptableObjects from .json and TextAssets from .txt under the program's Resources folder.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<string, Object> sLoaded = new Dictionary<string, Object>();

        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
        /// <summary>
        /// An untyped load looks only for a text asset here, where Unity returns whatever asset is
        /// at the path.
        /// </summary>
        public static Object Load(string path) { return Load(path, typeof(TextAsset)); }

        static Object Load(string path, Type type)
        {
            string key = type.FullName + ":" + path;
            if (sLoaded.TryGetValue(key, out Object asset)) return asset;
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            if (typeof(ScriptableObject).IsAssignableFrom(type) && File.Exists(file + ".json"))
            {
                asset = (Object)Activator.CreateInstance(type, true);
                JsonUtility.FromJsonOverwrite(File.ReadAllText(file + ".json"), asset);
            }
            else if (type.IsAssignableFrom(typeof(TextAsset)) && File.Exists(file + ".txt"))
                asset = new TextAsset(File.ReadAllText(file + ".txt"));
            if (asset != null) { asset.name = Path.GetFileName(path); sLoaded[key] = asset; }
            return asset;
        }
    }
}

// Stand-in for UnityEngine.Resources: Load gives the shipped file Resources/<path>.* as a TextAsset,
// else the blank asset the scene stand-in makes (StandIn.SceneStandIn.BlankAsset).
using System;
using System.Collections.Generic;
using System.IO;
using StandIn;

namespace UnityEngine
{
    public static class Resources
    {
        internal static readonly Dictionary<string, Object> s_Loaded = new Dictionary<string, Object>();

        public static Object Load(string path) { return Load(path, typeof(Object)); }

        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }

        public static Object Load(string path, Type systemTypeInstance)
        {
            string key = systemTypeInstance.FullName + ":" + path;
            if (s_Loaded.TryGetValue(key, out Object cached) && !cached.m_Destroyed) return cached;
            Object asset = null;
            if (systemTypeInstance.IsAssignableFrom(typeof(TextAsset)))
            {
                string file = ShippedFile(path);
                if (file != null) asset = new TextAsset(Path.GetFileNameWithoutExtension(file), File.ReadAllBytes(file));
            }
            if (asset == null) asset = SceneStandIn.BlankAsset(path, systemTypeInstance);
            if (asset != null) s_Loaded[key] = asset;
            return asset;
        }

        static string ShippedFile(string path)
        {
            string full = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            string dir = Path.GetDirectoryName(full);
            if (!Directory.Exists(dir)) return null;
            string[] files = Directory.GetFiles(dir, Path.GetFileName(full) + ".*");
            Array.Sort(files, StringComparer.Ordinal);
            foreach (string f in files)
                if (!f.EndsWith(".meta", StringComparison.Ordinal)) return f;
            return null;
        }
    }
}

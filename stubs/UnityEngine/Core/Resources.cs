// Stand-in for UnityEngine.Resources: Load gives the shipped file Resources/<path>.* as a TextAsset,
// else the blank asset the scene stand-in makes (StandIn.SceneStandIn.BlankAsset).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using StandIn;

namespace UnityEngine
{
    public static class Resources
    {
        internal static readonly Dictionary<string, Object> s_Loaded = new Dictionary<string, Object>();

        public static Object Load(string path)
        {
            if (s_Loaded.TryGetValue(path, out Object cached) && !cached.m_Destroyed) return cached;
            string file = ShippedFile(path);
            Object asset = file != null ? new TextAsset(Path.GetFileNameWithoutExtension(file), File.ReadAllBytes(file)) : SceneStandIn.BlankAsset(path);
            s_Loaded[path] = asset;
            return asset;
        }

        public static T Load<T>(string path) where T : Object { return Load(path) as T; }

        static string ShippedFile(string path)
        {
            string full = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            string dir = Path.GetDirectoryName(full);
            return Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(full) + ".*").FirstOrDefault() : null;
        }
    }
}

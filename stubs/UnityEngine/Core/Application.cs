// Stand-in for UnityEngine.Application: OpenURL prints the address, Quit asks the player to stop,
// the data folders live under GAME_DATA_DIR (default ./gamedata).
using System;
using System.IO;
using StandIn;

namespace UnityEngine
{
    public static class Application
    {
        public static int targetFrameRate { get; set; } = -1;

        public static void OpenURL(string url) { Console.WriteLine("open URL " + url); }

        public static void Quit() { Engine.s_QuitRequested = true; }

        static string DataFolder(string name)
        {
            string root = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
            if (string.IsNullOrEmpty(root)) root = "./gamedata";
            string path = Path.GetFullPath(Path.Combine(root, name));
            Directory.CreateDirectory(path);
            return path.Replace('\\', '/');
        }

        public static string persistentDataPath { get { return DataFolder("persistent"); } }
        public static string streamingAssetsPath { get { return DataFolder("StreamingAssets"); } }
    }
}

// Stand-in for Easy Save's ES3 class (global namespace): saves and loads typed values by key in
// files under Application.persistentDataPath (a path given in full is used as it is). A file is one
// JSON object of key -> value, written with System.Text.Json.
using System.IO;
using System.Text.Json;
using System.Text.Json.Nodes;
using UnityEngine;

public static class ES3
{
    public static void Save<T>(string key, T value, string filePath)
    {
        string path = FullPath(filePath);
        JsonObject data = File.Exists(path) ? new ES3File(File.ReadAllBytes(path)).data : new JsonObject();
        data[key] = JsonSerializer.SerializeToNode(value);
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.WriteAllText(path, data.ToJsonString());
    }

    public static T Load<T>(string key, string filePath)
    {
        return new ES3File(File.ReadAllBytes(FullPath(filePath))).Load<T>(key);
    }

    public static bool KeyExists(string key, string filePath)
    {
        return FileExists(filePath) && new ES3File(File.ReadAllBytes(FullPath(filePath))).data.ContainsKey(key);
    }

    public static bool FileExists(string filePath)
    {
        return File.Exists(FullPath(filePath));
    }

    // The folder and everything in it.
    public static void DeleteDirectory(string directoryPath)
    {
        string path = FullPath(directoryPath);
        if (Directory.Exists(path))
        {
            Directory.Delete(path, true);
        }
    }

    static string FullPath(string filePath)
    {
        return Path.Combine(Application.persistentDataPath, filePath);
    }
}

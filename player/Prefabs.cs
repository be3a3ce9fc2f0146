// The prefab stand-in's contents: what each prefab loaded by path held beyond the blank object that
// Resources.Load makes (a GameObject named after the path's last part carrying the game's class of
// that name), in the entry format of Scenes.cs with paths relative to the prefab's root ("" is the
// root itself). Engine.PrefabBuilder fills a blank prefab from here.
using System.Collections.Generic;
using UnityEngine;

public static class Prefabs
{
    /// <summary>
    /// Each prefab by its Resources path, or by its folder where every prefab of the folder holds the
    /// same (the area maps, named by the area's size or index).
    /// </summary>
    public static readonly Dictionary<string, string[]> All = new Dictionary<string, string[]>
    {
        ["PerShijia_GetKing"] = new[] { ":PerShijiaGetKing" },
        ["PerTaskYanshi"] = new[] { ":PerTaskYanShi" },
        ["PerTradeCreat"] = new[] { ":PerTradeCreate" },
        ["PeZhengLingCity"] = new[] { ":PerZhengLingCity" },
        ["AllBackMap/M"] = BackMap(),
        ["AllBackMap/Z"] = BackMap(),
        ["AllBackMap/S"] = BackMap(),
        ["AllBackMap/H"] = BackMap(),
    };

    /// <summary>An area map: the back map's script.</summary>
    static string[] BackMap()
    {
        return new[] { ":PerBackMapScene" };
    }

    /// <summary>Fills the blank prefab loaded from path with what the prefab held.</summary>
    public static void Build(GameObject prefab, string path)
    {
        int slash = path.LastIndexOf('/');
        if (All.TryGetValue(path, out string[] objects) || slash >= 0 && All.TryGetValue(path.Substring(0, slash), out objects))
        {
            foreach ((GameObject go, bool active) in Scenes.Make(prefab, objects, null))
            {
                go.SetActive(active);
            }
        }
    }
}

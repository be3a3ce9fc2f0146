// The scene stand-in's builder: the objects each scene holds, with the game's scripts that no code
// finds by name or type and that the scene itself must hold (README "Scenes"). Everything else is
// made on demand by Transform.Find / GetComponent (the engine stand-in's scene rules).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Scenes
{
    /// <summary>
    /// Each scene: its objects as "path#Tag:Class Field=value" ("path" alone for a blank object; the
    /// tag, the class and the field values as the scene holds them are optional; "!" before the
    /// path starts the object inactive). A path's parent is listed before it.
    /// </summary>
    public static readonly Dictionary<string, string[]> All = new Dictionary<string, string[]>
    {
        ["StartGame"] = new[]
        {
            "BGM:BGMKongZhi",
            "Canvas",
            "Canvas/StartGameUI:StartGameUI",
            "!Canvas/CunDangUI",
            "!Canvas/SetPanel:SetPanel",
        }.Concat(KeyButtons("Canvas/SetPanel")).Concat(new[]
        {
            "!Canvas/HelpPanel:HelpPanel",
            "!Canvas/ClearDataPanel:ClearDataPanel",
            "!Canvas/GongGaoPanel:GongGaoPanel",
        }).ToArray(),
        ["Story"] = new[]
        {
            "Canvas",
            "Canvas/StoryUI:StoryUI",
            "!Canvas/KaiChangBGM_C",
            "!Canvas/InitGameUI",
        },
        ["MainScene"] = new[]
        {
            "Mainload:Mainload",
            "MainUpdate:MainUpdate",
            "SteamAchieve:SteamAchieve",
            "Main Camera#MainCamera:CameraMove",
            "BGM:BGMKongZhi ShowID=1",
            "AllBuild:AllBuild",
            "Canvas:AutoScaleUI",
            "Canvas/AddClickBack:AddClickBack",
            "Canvas/MainUI_L_TopUI:MainUI_L_TopUI",
            "Canvas/MainUI_LeftUI:MainUI_LeftUI",
            "!Canvas/MainUI_LeftUI/Fudi_Data:LeftUI_FudiData",
            "!Canvas/MainUI_LeftUI/Fengdi_Data:LeftUI_FengdiData",
            "!Canvas/MainUI_LeftUI/NongZ_Data:LeftUI_NongZData",
            "!Canvas/MainUI_LeftUI/ShopS_Data:LeftUI_ShopSData",
            "!Canvas/MainUI_LeftUI/KingCity_Data:LeftUI_KingCityData",
            "Canvas/MainUI_RTopUI:MainUI_RTopUI",
            "Canvas/KuaiToScene:KuaiToScene",
            "Canvas/ModeTip:ModeTip",
            "Canvas/InfoTipPanel:InfoTipPanel",
            "Canvas/MemberDataInfoPanel:MemberDataInfoPanel",
            "Canvas/MemberInfoTip:MemberInfoTip",
            "!Canvas/MemberInfoTip/Show:MemberInfoTipShow",
            "Canvas/BuildInfoTip:BuildInfoTip",
            "!Canvas/BuildInfoTip/Show:BuildInfoTipShow",
            "Canvas/CiTiaoInfoTip:CiTiaoInfoTip",
            "Canvas/GuanInfoTip:GuanInfoTip",
            "Canvas/ShiFeiTipPanel:ShiFeiTipPanel",
            "Canvas/TipShow_Show:TipShow_Show",
        },
    };

    /// <summary>SetPanel's hot-key rows Key_0 … Key_16, each with the KeyShow button that FastKeySet drives.</summary>
    static IEnumerable<string> KeyButtons(string setPanel)
    {
        for (int i = 0; i <= 16; i++)
        {
            yield return setPanel + "/Key_" + i;
            yield return setPanel + "/Key_" + i + "/KeyShow:FastKeySet";
        }
    }

    /// <summary>Builds the named scene's roots; Awake and OnEnable run as each root is activated.</summary>
    public static void Build(string name)
    {
        if (!All.TryGetValue(name, out string[] objects))
        {
            Console.WriteLine("no scene named " + name);
            return;
        }
        Dictionary<string, GameObject> made = new Dictionary<string, GameObject>();
        List<(GameObject go, bool active)> order = new List<(GameObject, bool)>();
        foreach (string entry in objects)
        {
            bool active = !entry.StartsWith("!");
            string[] parts = entry.TrimStart('!').Split(':');
            string[] pathTag = parts[0].Split('#');
            string path = pathTag[0];
            int slash = path.LastIndexOf('/');
            GameObject go = new GameObject(path.Substring(slash + 1));
            go.SetActive(false);
            if (pathTag.Length > 1)
            {
                go.tag = pathTag[1];
            }
            if (slash >= 0)
            {
                go.transform.SetParent(made[path.Substring(0, slash)].transform, false);
            }
            if (parts.Length > 1)
            {
                string[] words = parts[1].Split(' ');
                Component script = go.AddComponent(typeof(Mainload).Assembly.GetType(words[0], true));
                foreach (string setting in words.Skip(1))
                {
                    string[] field = setting.Split('=');
                    FieldInfo info = script.GetType().GetField(field[0]);
                    info.SetValue(script, Convert.ChangeType(field[1], info.FieldType, System.Globalization.CultureInfo.InvariantCulture));
                }
            }
            made[path] = go;
            order.Add((go, active));
        }
        // Children first, so that a root's activation wakes its whole active subtree in order.
        for (int i = order.Count - 1; i >= 0; i--)
        {
            order[i].go.SetActive(order[i].active);
        }
    }
}

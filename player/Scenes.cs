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
    /// Each scene: its objects as "path#Tag:Class Field=value ~Owner.Method" ("path" alone for a blank
    /// object; the tag, the class (the game's, else the stand-ins'), the field or property values
    /// ("options=N" gives a Dropdown N options) and the listener wired in the scene to a control's
    /// event (the method of the nearest ancestor script Owner) are optional; "!" before the path
    /// starts the object inactive; "^" marks the loader, whose Start runs before the rest of the scene
    /// wakes). A path's parent is listed before it.
    /// </summary>
    public static readonly Dictionary<string, string[]> All = new Dictionary<string, string[]>
    {
        ["StartGame"] = new[]
        {
            "^Mainload:Mainload",
            "EventSystem:EventSystem",
            "BGM:BGMKongZhi",
            "Canvas",
            "Canvas/StartGameUI:StartGameUI",
            "!Canvas/CunDangUI:CunDangUI",
            "Canvas/CunDangUI/AllCunDang",
            "Canvas/CunDangUI/AllCunDang/0",
            "Canvas/CunDangUI/AllCunDang/1",
            "Canvas/CunDangUI/AllCunDang/2",
            "!Canvas/SetPanel:SetPanel",
        }.Concat(SetPanelControls("Canvas/SetPanel")).Concat(new[]
        {
            "!Canvas/HelpPanel:HelpPanel",
            "!Canvas/ClearDataPanel:ClearDataPanel",
            "!Canvas/GongGaoPanel:GongGaoPanel",
        }).Concat(LoadPanel("Canvas")).ToArray(),
        ["Story"] = new[]
        {
            "^Mainload:Mainload",
            "EventSystem:EventSystem",
            "Canvas",
            "Canvas/StoryUI:StoryUI",
            "!Canvas/KaiChangBGM_C",
            "!Canvas/InitGameUI:InitGameUI",
        }.Concat(StartCities("Canvas/SelectCityUI")).Concat(LoadPanel("Canvas")).ToArray(),
        ["MainScene"] = new[]
        {
            "^Mainload:Mainload",
            "MainUpdate:MainUpdate",
            "SteamAchieve:SteamAchieve",
            "Main Camera#MainCamera:CameraMove",
            "BGM:BGMKongZhi ShowID=1",
            "AllBuild:AllBuild",
            "EventSystem:EventSystem",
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
            "Canvas/MainUI_BottomUI:MainUI_BottomUI",
            "Canvas/MainUI_BottomUI/ZupuBT:TipShowEnter ShowID=0",
            "Canvas/MainUI_BottomUI/BuildBT:TipShowEnter ShowID=1",
            "Canvas/MainUI_BottomUI/MapBT:TipShowEnter ShowID=2",
            "Canvas/MainUI_BottomUI/KuCunBT:TipShowEnter ShowID=3",
            "Canvas/MainUI_BottomUI/HorseBT:TipShowEnter ShowID=4",
            "Canvas/MainUI_BottomUI/ZhangMuBT:TipShowEnter ShowID=5",
            "Canvas/MainUI_BottomUI/TimeStopBT:TipShowEnter ShowID=8",
            "Canvas/MainUI_BottomUI/TimeRunBT:TipShowEnter ShowID=9",
            "Canvas/EventShow:EventShow",
            "!Canvas/EventShow/Back",
            "!Canvas/GamePausePanel:GamePausePanel",
            "!Canvas/GamePausePanel/SetPanel:SetPanel ShowID=1",
        }.Concat(SetPanelControls("Canvas/GamePausePanel/SetPanel")).Concat(new[]
        {
            "!Canvas/GamePausePanel/PanelB:GamePausePanelB",
            "Canvas/GamePausePanel/PanelB/IconShow",
            "Canvas/GamePausePanel/PanelB/IconShow/0",
            "Canvas/PanelOpenByFlag:PanelOpenByFlag",
            "!Canvas/LanTuPanel:LanTuPanel",
            "!Canvas/LanTuPanel/PanelA:LanTuPanelA",
            "Canvas/LanTuPanel/PanelA/FudiShow:FudiLanTuPanelA",
            "!Canvas/BuildPanel:BuildPanel",
            "!Canvas/BuildPanel/PanelA:BuildPanelA",
            "Canvas/BuildPanel/PanelA/AllBuild",
            "Canvas/KuaiToScene:KuaiToScene",
            "Canvas/KuaiToScene:Dropdown ~KuaiToScene.ChangeScene",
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
            // The panels' controls that the scene wired (the panels open by their flags).
            "!Canvas/ZupuPanel:ZupuPanel",
            "!Canvas/ZupuPanel/PanelA:ZupuPanelA",
            "Canvas/ZupuPanel/PanelA/AllClass:Dropdown ~ZupuPanelA.ClassSelect",
            "Canvas/ZupuPanel/PanelA/NameInPut:InputField ~ZupuPanelA.InPutA",
            "!Canvas/ZupuPanel/PanelB:ZupuPanelB",
            "!Canvas/ZupuPanel/PanelB/ShowA:ZupuPanelBShowA",
            "Canvas/ZupuPanel/PanelB/ShowA/SelectClass:Dropdown ~ZupuPanelBShowA.ReadClassSelect",
            "Canvas/ZupuPanel/PanelB/ShowA/AutoMode",
            "Canvas/ZupuPanel/PanelB/ShowA/AutoMode/Toggle:Toggle ~ZupuPanelBShowA.AutoRead_OC",
            "!Canvas/ZupuPanel/PanelB/ShowB:ZupuPanelBShowB",
            "!Canvas/ZupuPanel/PanelB/ShowC:ZupuPanelBShowC",
            "!Canvas/ZupuPanel/PanelB/ShowD:ZupuPanelBShowD",
            "!Canvas/H_ZhuZhai_Panel:H_ZhuZhai_Panel",
            "!Canvas/H_ZhuZhai_Panel/PanelB:H_ZhuZhai_PanelB",
            "Canvas/H_ZhuZhai_Panel/PanelB/AllFudi:Dropdown ~H_ZhuZhai_PanelB.FudiChange",
            "Canvas/H_ZhuZhai_Panel/PanelB/NameInPut:InputField ~H_ZhuZhai_PanelB.InPutA",
            "!Canvas/CityDataPanel:CityDataPanel",
            "!Canvas/CityDataPanel/PanelC:CityDataPanelC",
            "Canvas/CityDataPanel/PanelC/AutoGetTax",
            "Canvas/CityDataPanel/PanelC/AutoGetTax/SelectBT_A:Toggle ~CityDataPanelC.AutoGetTaxSetA",
            "Canvas/CityDataPanel/PanelC/AutoGetTax/SelectBT_B:Toggle ~CityDataPanelC.AutoGetTaxSetB",
            "Canvas/CityDataPanel/PanelC/CoinsA",
            "Canvas/CityDataPanel/PanelC/CoinsA/Num:InputField ~CityDataPanelC.inputA",
            "Canvas/CityDataPanel/PanelC/CoinsB",
            "Canvas/CityDataPanel/PanelC/CoinsB/Num:InputField ~CityDataPanelC.inputB",
            "Canvas/CityDataPanel/PanelC/CoinsC",
            "Canvas/CityDataPanel/PanelC/CoinsC/Num:InputField ~CityDataPanelC.inputC",
            "Canvas/CityDataPanel/PanelC/CoinsD",
            "Canvas/CityDataPanel/PanelC/CoinsD/Num:InputField ~CityDataPanelC.InputD",
            "!Canvas/H_CityXueYuanPanel:H_CityXueYuanPanel",
            "!Canvas/H_CityXueYuanPanel/PanelA:H_CityXueYuanPanelA",
            "Canvas/H_CityXueYuanPanel/PanelA/AllClass:Dropdown ~H_CityXueYuanPanelA.ChangeClass",
            "Canvas/H_CityXueYuanPanel/PanelA/CostNum",
            "Canvas/H_CityXueYuanPanel/PanelA/CostNum/Num:InputField ~H_CityXueYuanPanelA.InputA",
            "!Canvas/ShopPanel:ShopPanel",
            "!Canvas/ShopPanel/PanelBC:ShopPanelBC",
            "Canvas/ShopPanel/PanelBC/0",
            "Canvas/ShopPanel/PanelBC/0/YuanBao",
            "Canvas/ShopPanel/PanelBC/0/YuanBao/Num:InputField ~ShopPanelBC.InputA_YB",
            "Canvas/ShopPanel/PanelBC/1",
            "Canvas/ShopPanel/PanelBC/1/YuanBao",
            "Canvas/ShopPanel/PanelBC/1/YuanBao/Num:InputField ~ShopPanelBC.InputB_YB",
            "!Canvas/F_JunYingPanel:F_JunYingPanel",
            "!Canvas/F_JunYingPanel/PanelD:F_JunYingPanelD",
            "Canvas/F_JunYingPanel/PanelD/NumA",
            "Canvas/F_JunYingPanel/PanelD/NumA/Num:InputField ~F_JunYingPanelD.InputA",
            "Canvas/F_JunYingPanel/PanelD/NumB",
            "Canvas/F_JunYingPanel/PanelD/NumB/Num:InputField ~F_JunYingPanelD.InputB",
            "Canvas/F_JunYingPanel/PanelD/NumC",
            "Canvas/F_JunYingPanel/PanelD/NumC/Num:InputField ~F_JunYingPanelD.InputC",
            "Canvas/F_JunYingPanel/PanelD/NumD",
            "Canvas/F_JunYingPanel/PanelD/NumD/Num:InputField ~F_JunYingPanelD.InputD",
            "Canvas/F_JunYingPanel/PanelD/NumE",
            "Canvas/F_JunYingPanel/PanelD/NumE/Num:InputField ~F_JunYingPanelD.InputE",
            "!Canvas/EventShow/Event_20_Panel:Event_20_Panel",
            "!Canvas/EventShow/Event_20_Panel/PanelYZ:Event_20_PanelYZ",
            "Canvas/EventShow/Event_20_Panel/PanelYZ/ActClass:Dropdown ~Event_20_PanelYZ.ChangeActClass",
            "!Canvas/EventShow/Event_1_Panel:Event_1_Panel",
            "!Canvas/EventShow/Event_1_Panel/PanelA:Event_1_PanelA",
            "Canvas/EventShow/Event_1_Panel/PanelA/NameInPut:InputField ~Event_1_PanelA.GetName",
            "!Canvas/EventShow/Event_2_Panel:Event_2_Panel",
            "!Canvas/EventShow/Event_2_Panel/PanelD:Event_6_PanelD",
        }).ToArray(),
    };

    /// <summary>
    /// The first game's opening guide over the main scene: its steps "-1" … "49" (each a
    /// PerPreGameGuide) and its music KaiChangBGM_B, the last child.
    /// </summary>
    static Scenes()
    {
        All["MainScene"] = All["MainScene"].Concat(new[] { "Canvas/PreGameGuide:PreGameGuide" })
            .Concat(Enumerable.Range(-1, 51).Select(i => "!Canvas/PreGameGuide/" + i + ":PerPreGameGuide"))
            .Concat(new[] { "!Canvas/PreGameGuide/KaiChangBGM_B" }).ToArray();
    }

    /// <summary>The loading screen (LoadPanel ShowID 0 loads the main scene) with its tip.</summary>
    static IEnumerable<string> LoadPanel(string parent)
    {
        yield return "!" + parent + "/LoadPanel:LoadPanel";
        yield return parent + "/LoadPanel/LoadGuildTip:LoadGuildTip";
    }

    /// <summary>
    /// The new clan's start: under SelectCityUI each city's region (PerJunStartSelect, labelled by
    /// the city two levels up) and its four counties (PerXianStartSelect, the city three levels up).
    /// </summary>
    static IEnumerable<string> StartCities(string selectCity)
    {
        yield return "!" + selectCity + ":SelectCityUI";
        yield return selectCity + "/AllCity";
        for (int c = 0; c < 12; c++)
        {
            string city = selectCity + "/AllCity/" + c;
            yield return city;
            yield return city + "/Show";
            yield return city + "/Show/Jun:PerJunStartSelect";
            yield return city + "/Show/AllXian";
            for (int x = 0; x < 4; x++)
            {
                yield return city + "/Show/AllXian/" + x + ":PerXianStartSelect";
            }
        }
    }

    /// <summary>
    /// SetPanel's settings controls wired to their handlers, and its hot-key rows Key_0 … Key_16, each
    /// with the KeyShow button that FastKeySet drives.
    /// </summary>
    static IEnumerable<string> SetPanelControls(string setPanel)
    {
        foreach (string control in new[]
        {
            "/Audio",
            "/Audio/Slider:Slider maxValue=10 ~SetPanel.SetAudio",
            "/Music",
            "/Music/Slider:Slider maxValue=10 ~SetPanel.SetMusic",
            "/FenB",
            "/FenB/AllClass:Dropdown options=3 ~SetPanel.SetFenB",
            "/Language",
            "/Language/AllClass:Dropdown options=5 ~SetPanel.SetLanguage",
            "/LoadSpeed",
            "/LoadSpeed/AllClass:Dropdown ~SetPanel.SetLoadSpeed",
            "/QuanP",
            "/QuanP/Toggle:Toggle ~SetPanel.QuanPingSet",
        })
        {
            yield return setPanel + control;
        }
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
        List<GameObject> loaders = new List<GameObject>();
        List<(GameObject go, bool active)> order = Make(null, objects, loaders);
        // The rest wakes from SceneStart's Start, after the loader's Start has run.
        loaders.ForEach(go => go.SetActive(true));
        new GameObject("SceneStart").AddComponent<SceneStart>().Rest = order;
    }

    /// <summary>
    /// Makes the entries' objects, inactive, under root (a prefab's; null: as scene roots; the path ""
    /// is root itself) and gives each with the active state it is to take; loaders are kept apart.
    /// </summary>
    public static List<(GameObject go, bool active)> Make(GameObject root, IEnumerable<string> objects, List<GameObject> loaders)
    {
        Dictionary<string, GameObject> made = new Dictionary<string, GameObject>();
        List<(GameObject go, bool active)> order = new List<(GameObject, bool)>();
        foreach (string entry in objects)
        {
            bool active = !entry.StartsWith("!");
            string[] parts = entry.TrimStart('!', '^').Split(':');
            string[] pathTag = parts[0].Split('#');
            string path = pathTag[0];
            int slash = path.LastIndexOf('/');
            // A path listed again adds its script to the object already made.
            bool again = made.TryGetValue(path, out GameObject go);
            go = path.Length == 0 ? root : again ? go : new GameObject(path.Substring(slash + 1));
            if (path.Length > 0 && !again)
            {
                go.SetActive(false);
            }
            if (pathTag.Length > 1)
            {
                go.tag = pathTag[1];
            }
            if (!again && (slash >= 0 || path.Length > 0 && root != null))
            {
                go.transform.SetParent(slash >= 0 ? made[path.Substring(0, slash)].transform : root.transform, false);
            }
            if (parts.Length > 1)
            {
                string[] words = parts[1].Split(' ');
                Type type = typeof(Mainload).Assembly.GetType(words[0]) ?? typeof(GameObject).Assembly.GetTypes().Single(t => t.Name == words[0]);
                Component script = go.AddComponent(type);
                foreach (string setting in words.Skip(1))
                {
                    if (setting.StartsWith("~"))
                    {
                        Wire(script, setting.Substring(1).Split('.'));
                        continue;
                    }
                    string[] field = setting.Split('=');
                    if (field[0] == "options")
                    {
                        ((UnityEngine.UI.Dropdown)script).options = Enumerable.Range(0, int.Parse(field[1])).Select(n => new UnityEngine.UI.Dropdown.OptionData { text = n.ToString() }).ToList();
                        continue;
                    }
                    FieldInfo info = script.GetType().GetField(field[0]);
                    PropertyInfo property = script.GetType().GetProperty(field[0]);
                    Type valueType = info != null ? info.FieldType : property.PropertyType;
                    object value = Convert.ChangeType(field[1], valueType, System.Globalization.CultureInfo.InvariantCulture);
                    if (info != null)
                    {
                        info.SetValue(script, value);
                    }
                    else
                    {
                        property.SetValue(script, value);
                    }
                }
            }
            made[path] = go;
            if (entry.StartsWith("^"))
            {
                loaders.Add(go);
            }
            else if (go != root && !again)
            {
                order.Add((go, active));
            }
        }
        return order;
    }

    /// <summary>
    /// A control's event, as the scene or prefab wired it, calls Owner.Method on the nearest ancestor
    /// that carries Owner, as a persistent call of its event, so a prefab's clone keeps it.
    /// </summary>
    static void Wire(Component control, string[] target)
    {
        MonoBehaviour owner = null;
        for (Transform t = control.transform; owner == null && t != null; t = t.parent)
        {
            owner = t.GetComponents<MonoBehaviour>().FirstOrDefault(c => c.GetType().Name == target[0]);
        }
        UnityEngine.Events.UnityEventBase wired = control switch
        {
            UnityEngine.UI.Dropdown dropdown => dropdown.onValueChanged,
            UnityEngine.UI.Slider slider => slider.onValueChanged,
            UnityEngine.UI.Toggle toggle => toggle.onValueChanged,
            _ => ((UnityEngine.UI.InputField)control).onEndEdit,
        };
        StandIn.Engine.AddPersistentCall(wired, owner, target[1]);
    }
}

/// <summary>Wakes the rest of a scene once its loader (Mainload) has run its Start.</summary>
public class SceneStart : MonoBehaviour
{
    public List<(GameObject go, bool active)> Rest;

    void Start()
    {
        // Children first, so that a root's activation wakes its whole active subtree in order.
        for (int i = Rest.Count - 1; i >= 0; i--)
        {
            Rest[i].go.SetActive(Rest[i].active);
        }
        Destroy(gameObject);
    }
}

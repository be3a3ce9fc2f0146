// The prefab stand-in's contents: what each prefab loaded by path held beyond the blank object that
// Resources.Load makes (a GameObject named after the path's last part carrying the game's class of
// that name), in the entry format of Scenes.cs with paths relative to the prefab's root ("" is the
// root itself). Engine.PrefabBuilder fills a blank prefab from here.
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;

public static class Prefabs
{
    /// <summary>
    /// Each prefab by its Resources path; "*" stands for any one name where every prefab so named
    /// holds the same (the area maps, named by the area's size or index; the buildings by set and class).
    /// </summary>
    public static readonly Dictionary<string, string[]> All = new Dictionary<string, string[]>
    {
        ["PerShijia_GetKing"] = new[] { ":PerShijiaGetKing" },
        ["PerTaskYanshi"] = new[] { ":PerTaskYanShi" },
        ["PerTradeCreat"] = new[] { ":PerTradeCreate" },
        ["PeZhengLingCity"] = new[] { ":PerZhengLingCity", "SelectBT:Toggle ~PerZhengLingCity.SelectThis" },
        // Rows whose toggle the prefab wired to the row's own script.
        ["PerFuFood"] = new[] { "SelectBT:Toggle ~PerFuFood.ChangeSelectBT" },
        ["PerShijiaJiHui"] = new[] { "SelectBT:Toggle ~PerShijiaJiHui.SelectChange" },
        ["PerCitySawSet"] = new[] { "SelectBT:Toggle ~PerCitySawSet.SelectThis" },
        ["PerNongZForEnemy"] = new[] { "SelectBT:Toggle ~PerNongZForEnemy.SelectThis" },
        ["PerJXTaxFenPei"] = new[] { "Coins", "Coins/Num:InputField ~PerJXTaxFenPei.inputA" },
        // The share slider runs 0…100 (ChangeNum takes value / 100).
        ["PerTaxFanWang"] = new[] { "Slider:Slider maxValue=100 ~PerTaxFanWang.ChangeNum" },
        // The ledger's rows (ZhangMuPanelA): each row's script reads its name (PerCost "0"…"2", an
        // estate, a duty); 5…8 in the order of their texts (Text_UIA 1570, 1571, 1622, 1670).
        ["AllZhangMu/0"] = new[] { ":PerCost" },
        ["AllZhangMu/1"] = new[] { ":PerCost" },
        ["AllZhangMu/2"] = new[] { ":PerCost" },
        ["AllZhangMu/3"] = new[] { ":PerFengdiGet" },
        ["AllZhangMu/4"] = new[] { ":PerZhiZeZhangMu" },
        ["AllZhangMu/5"] = new[] { ":PerJunXiangZhangMu" },
        ["AllZhangMu/6"] = new[] { ":PerGuanZhiGetZhangMu" },
        ["AllZhangMu/7"] = new[] { ":PerFanWangZhangMu" },
        ["AllZhangMu/8"] = new[] { ":PerTuDiShuiZhangMu" },
        // A court office's row (KingCityDataPanelA): its hover point for GuanInfoTip, ShowID 7, which
        // GuanTipPoint turns into the office's own row from the PerWenGuanPosi it sits on. Appoint,
        // dismiss and resign start hidden (the no-rights branches of BTShow leave them as they are).
        ["PerWenGuanPosi"] = new[] { "GuanTipPoint:GuanTipPoint ShowID=7", "!RenMingBT", "!BaMianBT", "!CiGuanBT" },
        // A school's row of the member's school list (ZupuPanelBShowC): Perschool, named by
        // the school's index, and the labels it fills.
        ["AllSchool/*"] = new[] { ":Perschool", "Name:Text", "DataA:Text", "DataB:Text", "DataC", "DataC/TipA:Text", "DataC/Num:Text", "DataD:Text" },
        ["AllBackMap/M/*"] = BackMap(),
        ["AllBackMap/Z/*"] = BackMap(),
        ["AllBackMap/S/*"] = BackMap(),
        ["AllBackMap/H/*"] = BackMap(),
        // The capital's map: its palace buildings where the royals show, a KingMemberShow for each of
        // its ShowIDs (the ruler, the crown prince, a royal, a consort).
        ["AllBackMap/H/0"] = new[] { "KingMember", "KingMember/0:KingMemberShow ShowID=0", "KingMember/1:KingMemberShow ShowID=1", "KingMember/2:KingMemberShow ShowID=2", "KingMember/3:KingMemberShow ShowID=3" },
        // A building of the maps: its direction children (PerBuildScene shows the one of its state),
        // its Show with the edit buttons, the open button, the repair button and a drag cell.
        ["AllBuild/*/Build/*"] = new[]
        {
            ":PerBuildScene",
            "0", "1", "2", "3", "-1", "-2", "-3", "-4",
            "Show:PerBuildShow",
            "Show/UI",
            "Show/UI/OpenBT:BuildOpenBT",
            "Show/UI/AllDrag",
            "Show/UI/AllDrag/0|0:DragBT",
            "!Show/OutQMember:OutQMember",
            "Show/OutQMember/0:OutQMemberPoint",
            "Show/UI/Fix",
            "Show/UI/Fix/FixBuild:FixBuild",
            "Show/UIBT",
            "!Show/UIBT/AllSet",
            // The rotate key (FastKey[2]) of the selected building: ZhuanFastKey on its rotate button.
            "Show/UIBT/AllSet/ZhuanBT:ZhuanFastKey",
        },
    };

    /// <summary>
    /// An area map: the back map's script, the holders of its buildings by class, the cursor
    /// (BuildPosi/MousePoint/Point: BuildPosiGetAB, under BuildPosiGet that moves MousePoint to the
    /// mouse) and the cells it meets, named by their index: rows PoisA (tag PoisAGet) and PoisB
    /// (tag PoisBGet).
    /// </summary>
    static string[] BackMap()
    {
        List<string> objects = new List<string> { ":PerBackMapScene", "M", "Z", "S", "C", "H", "BuildPosi:BuildPosiGet", "BuildPosi/MousePoint", "BuildPosi/MousePoint/Point:BuildPosiGetAB", "PoisA", "PoisB" };
        for (int i = 0; i < 50; i++)
        {
            objects.Add("PoisA/" + i + "#PoisAGet");
            objects.Add("PoisB/" + i + "#PoisBGet");
        }
        return objects.ToArray();
    }

    /// <summary>
    /// The prefabs held by rule: the city's buildings, the road pieces and the walker prefabs
    /// (README "Walkers") with the children their scripts find.
    /// </summary>
    static readonly Dictionary<string, string[]> ByRule = PrefabsByRule();

    static Dictionary<string, string[]> PrefabsByRule()
    {
        Dictionary<string, string[]> prefabs = new Dictionary<string, string[]>
        {
            // The estate's road: building 83, the paths of its starting layout (InitBuildData).
            ["AllBuild/*/Build/83"] = Road("Show").ToArray(),
            // A city's roads are its map's, under Lu (its buildings' holders keep their row order).
            ["AllBackMap/S/*"] = Enumerable.Range(0, 4).SelectMany(i => new[] { "Lu/" + i + ":PerBuildScene PosiA=" + i, "Lu/" + i + "/Show" }.Concat(Road("Lu/" + i + "/Show"))).Prepend("Lu").ToArray(),
            // A clan member (OutQMemberPoint, OutQCityMemPoint: MemQ/Shijia/{sex}_{age}/{look}, G_{sex}/{look}).
            ["MemQ/Shijia/*/*"] = Walker("PerQMember", "QNPCPoint", "UI/ClickBT:Button", "!UI/ClickBT/Xing", "UI/ClickBT/Xing/Text:Text", "!UI/TaskBT:Button"),
            // The city's passers-by (FormulaData.outLuRenID, 0-7): the job-giver, the merchants, the others.
            ["MemQ/LuRen/0"] = Walker("PerQWorkRen", "QLuWorkRenPoint", "!UI/WorkTip", "!UI/WorkTip/0", "!UI/WorkTip/1", "!UI/AutoWorkGetCoinsTip", "!UI/AutoWorkTip"),
        };
        foreach (string merchant in new[] { "1", "2" })
        {
            prefabs["MemQ/LuRen/" + merchant] = Walker("PerQShangRen", "QShangRenPoint", "!UI/TradeTip", "!UI/TradeTip/0", "!UI/TradeTip/1", "!UI/AutoWorkGetCoinsTip", "!UI/AutoWorkTip");
        }
        for (int i = 3; i <= 7; i++)
        {
            prefabs["MemQ/LuRen/" + i] = Walker("PerQLuRen", "QLuRenPoint");
        }
        // The city's buildings, its shops (52-67, 135, 136, 154: the shops AddClickBack counts for
        // task 7) and public buildings (the build panel's city groups), are repaired from the city's
        // treasury while damaged: BuildAutoFix under each damaged direction. A shop lets the city's
        // walkers out where it meets a road. The residents' houses (112, kind 26) hold the button of
        // a house's event (MinJuEventBT, its events 0 and 1) and the mark of a house the clan holds
        // (MinJuHaveTip, a text for language 0 and one for the others), three levels under the root
        // whose row of BuildInto_c they read.
        int[] shops = Enumerable.Range(52, 16).Concat(new[] { 135, 136, 154 }).ToArray();
        foreach (int build in shops.Concat(new[] { 111, 112, 113, 114 }).Concat(Enumerable.Range(117, 8)))
        {
            List<string> objects = Enumerable.Range(1, 4).Select(dir => "-" + dir + "/BuildAutoFix:BuildAutoFix").ToList();
            if (shops.Contains(build))
            {
                objects.AddRange(new[] { "Show/OutQCityMem:OutQCityMem", "Show/OutQCityMem/0:OutQCityMemPoint" });
            }
            if (build == 112)
            {
                objects.AddRange(new[] { "Show/UIBT/MinJuEventBT:MinJuEventBT", "!Show/UIBT/MinJuEventBT/0", "!Show/UIBT/MinJuEventBT/1", "Show/UI/MinJuHaveTip:MinJuHaveTip", "!Show/UI/MinJuHaveTip/0", "!Show/UI/MinJuHaveTip/1" });
            }
            prefabs["AllBuild/*/Build/" + build] = objects.ToArray();
        }
        Farm(prefabs);
        FarmPlots(prefabs);
        CityParts(prefabs, shops);
        return prefabs;
    }

    /// <summary>
    /// The farm. Each producing building's script sits on its Show, whose parent's sibling
    /// index is its row of BuildInto_z, with the collect button (hidden until something is stored),
    /// the no-household tip and the stage pieces under Build it switches: fields 103 (TianShow),
    /// picking fields 108 (CaiTianShow), orchards 49 and 133 (FruitStateShow), the fish pond 41
    /// (YuTangShow), workshops 43 and 44 (ZuoFangShow), the animal pen 40 (AnimalRoomShow, a button
    /// for each of its two goods) whose animals come out of OutQAnimal (points 0-3: cows, fowl, sheep,
    /// pigs). The farmhands come out of the farm house 39 (OutQNongHu). The farm's map holds its
    /// roads, Lu/0…Lu/3, as a city's; the walkers are MemQ/NongZ/0…6 (PerQNongHu) and the animals
    /// (PerQAnimal; QAnimalPoint ShowID 0 for the cows, whose spawn point marks the road's A flag, 1
    /// for the others).
    /// </summary>
    static void Farm(Dictionary<string, string[]> prefabs)
    {
        string[] tip = { "!Show/UIBT/NoManTip", "Show/UIBT/NoManTip/Text:Text", "Show/Build" };
        string[] collect = tip.Prepend("!Show/UIBT/GetPropBT:Button").ToArray();
        string[] crops = { "-0.9|0|0", "0|0|1", "0|1|2", "1|0|3", "1|1|4", "0|1|5", "1|0|6", "1|1|7", "0|1|8", "1|0|9", "1|1|10", "0|1|11", "1|0|12", "1|1|13" };
        string[] picking = Enumerable.Range(0, 18).Select(i => new[] { "0", "1", "1" }[i % 3] + (i < 3 ? "" : ".1") + "|" + new[] { "1", "0", "1" }[i % 3] + "|" + i).ToArray();
        string[] fruit = { "0|0.1|0", "0|0.1|1", "0|0.1|2", "0|0.2|3", "0|0.2|4", "0|0.2|5" };
        prefabs["AllBuild/*/Build/103"] = collect.Append("Show:TianShow").Concat(crops.Select(c => "Show/Build/" + c)).ToArray();
        prefabs["AllBuild/*/Build/108"] = collect.Append("Show:CaiTianShow").Concat(picking.Select(c => "Show/Build/" + c)).ToArray();
        foreach (string orchard in new[] { "49", "133" })
        {
            prefabs["AllBuild/*/Build/" + orchard] = collect.Concat(new[] { "Show/UIBT/GetPropBT:BuildGetFruitBT", "Show:FruitStateShow" }).Concat(fruit.Select(c => "Show/Build/" + c)).ToArray();
        }
        prefabs["AllBuild/*/Build/41"] = collect.Append("Show:YuTangShow").ToArray();
        prefabs["AllBuild/*/Build/43"] = collect.Append("Show:ZuoFangShow").ToArray();
        prefabs["AllBuild/*/Build/44"] = collect.Append("Show:ZuoFangShow").ToArray();
        prefabs["AllBuild/*/Build/40"] = tip.Concat(new[] { "!Show/UIBT/GetPropBTA:Button", "!Show/UIBT/GetPropBTB:Button", "Show:AnimalRoomShow", "Show/OutQAnimal:OutQAnimal" })
            .Concat(Enumerable.Range(0, 4).Select(i => "Show/OutQAnimal/" + i + ":OutQAnimalPoint ShowID=" + i)).ToArray();
        prefabs["AllBuild/*/Build/39"] = new[] { "Show/OutQNongHu:OutQNongHu", "Show/OutQNongHu/0:OutQNongHuPoint" };
        prefabs["AllBackMap/Z/*"] = Enumerable.Range(0, 4).SelectMany(i => new[] { "Lu/" + i + ":PerBuildScene PosiA=" + i, "Lu/" + i + "/Show" }.Concat(Road("Lu/" + i + "/Show"))).Prepend("Lu").ToArray();
        for (int i = 0; i <= 6; i++)
        {
            prefabs["MemQ/NongZ/" + i] = Walker("PerQNongHu", "QNongHuPoint");
        }
        foreach (string animal in new[] { "Niu", "Qin0", "Qin1", "Yang", "Zhu" })
        {
            prefabs["MemQ/NongZ/" + animal] = Walker("PerQAnimal", "QAnimalPoint ShowID=" + (animal == "Niu" ? 0 : 1));
        }
    }

    /// <summary>
    /// The farm's plots: a farm's map, AllBackMap/Z/{area} (field 5: 4, 9 or 16), holds a
    /// plot for each cell of its land, "0"…"area-1" right under the map (PerFeiWoRange reads its name
    /// as its cell of field 2; PerBackMapScene finds them by their script), tagged FeiWoRange (what a
    /// building's cell DragBT meets), with its Image and PolygonCollider2D.
    /// </summary>
    static void FarmPlots(Dictionary<string, string[]> prefabs)
    {
        foreach (int area in new[] { 4, 9, 16 })
        {
            prefabs["AllBackMap/Z/" + area] = Enumerable.Range(0, area).SelectMany(i => new[] { i + "#FeiWoRange:PerFeiWoRange", i + ":Image", i + ":PolygonCollider2D" }).ToArray();
        }
    }

    /// <summary>
    /// The city's parts (three levels under the building's root, whose row they read):
    /// every city building's odd-job bubble BuildWorkBT (a shop's, ShowID 1, shows on no shop of the
    /// clan) with a sign under BT for each job WorkPanelB knows (0-8; which jobs a building offers
    /// is not known: each offers those that no job-giver walker offers) and its retainer's tips;
    /// the collect button BuidCoinsBT (its BT) of a shop's income (ShowID 0) and of a residents'
    /// house's rent (ShowID 1); a shop's name label ShopNameTip (its "0", "1" by language, under
    /// Show/UI, whose parent holds PerBuildShow); on a residents' house the hover tip PerWorkMinju
    /// of its event buttons, shown at the root's ShowTip, and the commoners' spawner OutQHanMenMem.
    /// </summary>
    static void CityParts(Dictionary<string, string[]> prefabs, int[] shops)
    {
        foreach (int build in shops.Concat(new[] { 111, 112, 113, 114 }).Concat(Enumerable.Range(117, 8)))
        {
            List<string> objects = new List<string> { "Show/UIBT/BuildWorkBT:BuildWorkBT WorkIDData=0|2|3|4|5|6|7 ShowID=" + (shops.Contains(build) ? 1 : 0), "!Show/UIBT/BuildWorkBT/BT:Button" };
            objects.AddRange(Enumerable.Range(0, 9).Select(job => "!Show/UIBT/BuildWorkBT/BT/" + job));
            objects.AddRange(new[] { "!Show/UIBT/BuildWorkBT/AutoWorkGetCoinsTip", "!Show/UIBT/BuildWorkBT/AutoWorkTip" });
            if (shops.Contains(build) || build == 112)
            {
                objects.AddRange(new[] { "Show/UIBT/BuidCoinsBT:BuidCoinsBT ShowID=" + (build == 112 ? 1 : 0), "!Show/UIBT/BuidCoinsBT/BT:Button" });
            }
            if (shops.Contains(build))
            {
                objects.AddRange(new[] { "Show/UI/ShopNameTip:ShopNameTip", "!Show/UI/ShopNameTip/0", "Show/UI/ShopNameTip/0/Text:Text", "!Show/UI/ShopNameTip/1", "Show/UI/ShopNameTip/1/Text:Text" });
            }
            if (build == 112)
            {
                objects.AddRange(new[] { "Show/UIBT/MinJuEventBT/0:PerWorkMinju", "Show/UIBT/MinJuEventBT/1:PerWorkMinju", "!ShowTip", "ShowTip/Text:Text" });
                objects.AddRange(new[] { "Show/OutQHanMenMem:OutQHanMenMem", "Show/OutQHanMenMem/0:OutQHanMenMemPoint" });
            }
            prefabs["AllBuild/*/Build/" + build] = prefabs["AllBuild/*/Build/" + build].Concat(objects).ToArray();
        }
    }

    /// <summary>
    /// A road piece's show: its walking range RangeColliderA (LuRange, tag LuRange, with the turning
    /// point ChangePosi) and its four edge pieces under Build, named "x|y" as PerBuildShow reads them
    /// and listed in BianYuanName in the order of the ways (-1,1), (1,1), (1,-1), (-1,-1). A shown
    /// edge is a closed side (tagged LineLuA or LineLuB, where a spawn point meets the road); a
    /// hidden one is a way on: this piece runs straight, (1,1) to (-1,-1).
    /// </summary>
    static IEnumerable<string> Road(string show)
    {
        yield return show + "/RangeColliderA#LuRange:LuRange BianYuanName=-0.5|0.5,0.5|0.5,0.5|-0.5,-0.5|-0.5";
        yield return show + "/RangeColliderA/ChangePosi#ChangePosi";
        yield return show + "/Build";
        yield return show + "/Build/-0.5|0.5#LineLuA";
        yield return "!" + show + "/Build/0.5|0.5";
        yield return show + "/Build/0.5|-0.5#LineLuB";
        yield return "!" + show + "/Build/-0.5|-0.5";
    }

    /// <summary>A walker: its script, body, UI and the trigger point PointCollider that follows the roads.</summary>
    static string[] Walker(string script, string point, params string[] parts)
    {
        return new[] { ":" + script, "body:SpriteRenderer", "UI:Canvas", "PointCollider:" + point }.Concat(parts).ToArray();
    }

    /// <summary>
    /// Placing a building (README "Placing a building"): the area map's preview PerBuildTip (off until
    /// BuildPanel turns it on for a pick), the preview itself (AllBuild/{set}/BuildTip/{id}/{dir}: its
    /// parts under Build, named "x|y" as PerBuildTip sorts them, and its cell DragBTB), and on each
    /// building the tags of its cells that a preview's cell meets (DiXingZuDang; the foundation that
    /// may carry a piece, BuildIDCanDieJiaXia, DiXingZuDangB; the piece on it, BuildIDCanDieJiaShang,
    /// DiXingZuDangC) and under LineCollider (which DragBT turns off while the building moves) a
    /// ChangeStateCollider per direction, named as the direction children.
    /// </summary>
    static readonly Dictionary<string, string[]> Placement = new Dictionary<string, string[]>
    {
        ["AllBackMap/*/*"] = new[] { "!PerBuildTip:PerBuildTip" },
        ["AllBuild/*/BuildTip/*/*"] = new[] { "Build", "Build/0|0:SpriteRenderer", "UI:Canvas", "UI/AllDrag", "UI/AllDrag/0|0:DragBTB" },
        ["AllBuild/*/Build/*"] = new[] { "Show/UI/AllDrag/0|0#DiXingZuDang", "Show/LineCollider" }.Concat(new[] { 0, 1, 2, 3, -1, -2, -3, -4 }.Select(dir => "Show/LineCollider/" + dir + ":ChangeStateCollider")).ToArray(),
        ["AllBuild/*/Build/11"] = new[] { "Show/UI/AllDrag/0|0#DiXingZuDangB" },
        ["AllBuild/*/Build/10"] = new[] { "Show/UI/AllDrag/0|0#DiXingZuDangC" },
    };

    /// <summary>
    /// The fief's map (README "A fief's map"): PerFengdiScene's prefab with the background that lets
    /// the camera move (PerFengdiClick); a tile of each kind (AllFengDi/DiXing/Scenes/{kind},
    /// PerFengdiScene names it after its row's place) with PerDFengdi of the kind of its path, its
    /// marks under UI and its hit area (PerDBTFengdi: the tile two levels up, its Tip one); a mine
    /// (AllFengDi/KuangBT/{kind}, under a mountain's UI/KuangPosi) with PerKuangScene, its button
    /// KuangBT (PerKuangSceneBT counts a drag), its goods' collect button Prop and its name Tip.
    /// </summary>
    static readonly Dictionary<string, string[]> Fief = FiefPrefabs();

    static Dictionary<string, string[]> FiefPrefabs()
    {
        Dictionary<string, string[]> prefabs = new Dictionary<string, string[]>
        {
            ["PerFengdiScene"] = new[] { "Back:PerFengdiClick" },
            ["AllFengDi/KuangBT/*"] = new[] { ":PerKuangScene", "KuangBT:Button", "KuangBT:PerKuangSceneBT", "!Prop:Button", "Prop/Text:Text", "!Tip", "Tip/Text:Text", "!SellTip" },
        };
        foreach (string kind in System.Enum.GetNames(typeof(PerDFengdi.DiXingClass)))
        {
            prefabs["AllFengDi/DiXing/Scenes/" + kind] = new[] { ":PerDFengdi Dixing=" + kind, ":SpriteRenderer", "UI:Canvas", "UI/DiXingBT:Image", "UI/DiXingBT:PerDBTFengdi", "!UI/Tip", "UI/Tip/Text:Text", "!UI/SellTip", "UI/SellTip/Text:Text", "!UI/ChangeTip", "UI/KuangPosi" };
        }
        return prefabs;
    }

    /// <summary>
    /// Fills the blank prefab loaded from path with what the prefab held ("*" in a key is any one
    /// name): the entries of every key that matches, in their order, so a later key's paths may sit
    /// under an earlier key's objects.
    /// </summary>
    public static void Build(GameObject prefab, string path)
    {
        IEnumerable<string> objects = All.Concat(ByRule).Concat(Placement).Concat(Fief).Where(p => Regex.IsMatch(path, "^" + Regex.Escape(p.Key).Replace("\\*", "[^/]+") + "$")).SelectMany(p => p.Value);
        foreach ((GameObject go, bool active) in Scenes.Make(prefab, objects, null))
        {
            go.SetActive(active);
        }
    }
}

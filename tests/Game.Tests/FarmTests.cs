using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

/// <summary>
/// A farm bought from the map's farm page; its fields and orchards grow by the month and
/// their collect buttons put the yield into the goods; its farmhands and animals walk out. The
/// farm screen's rename and demolish of all. Its plots in fertilize mode. Each test
/// keeps its saves in a folder of its own.
/// </summary>
public class FarmTests : OwnDataDir
{
    /// <summary>
    /// A saved game whose farm 0 is offered (as the month's tick offers one), with the starting layout
    /// the game saves for a farm (SaveBuild_NongZOutFendi_Addlater), households and the coins to buy
    /// it; the in-game guide finished and the clock running. The farm is bought through the map's
    /// farm page and travelled to.
    /// </summary>
    internal static void BoughtFarm()
    {
        Play.SavedGame(() =>
        {
            FormulaData.ChangeCoins(3000000);
            Mainload.NongZ_now[0][0][8] = "1";
            Mainload.NongZ_now[0][0][24] = "30|5|5";
            var Build = InitBuildData.BuildDataNongZ();
            SaveData.SaveBuild_NongZOutFendi_Addlater(Build, "0", "0");
            for (int i = 0; i < Build.Count; i++)
            {
                FormulaData.BuildZ_AddData_NewNongZ(Build, 0, 0, i);
            }
        });
        Mainload.Guide_order = 10000;
        string farm = "click MapPanel/Map/Viewport/AllMap/AllPosi/0/NongZ/0/Show";
        Play.Run("frames 30", "click MainUI_BottomUI/TimeRunBT", "key C", "frames 2", farm, "frames 2", "click F_NongZOtherPanel/PanelA/BuyBT", "frames 70");
        int coins = FormulaData.GetCoinsNum();
        Play.Run("click F_NongZOtherPanel/PanelB/BuyBT", "frames 2", "click F_NongZOtherPanel/PanelC/SureBT", "frames 2", farm, "frames 120");
        Assert.True(FormulaData.GetCoinsNum() < coins);
        Assert.Equal("-1", Mainload.NongZ_now[0][0][0]);
        Assert.Equal("Z|0|0", Mainload.SceneID);
    }

    /// <summary>
    /// 2400 frames (ten months) of the clock; an event the months bring is put aside unanswered (its
    /// panel and the queue closed), so that the clock runs on.
    /// </summary>
    static void TenMonths()
    {
        for (int i = 0; i < 60; i++)
        {
            Play.Run("frames 40");
            if (Mainload.Event_now.Count > 0)
            {
                Mainload.Event_now.Clear();
                foreach (Transform panel in At("EventShow").transform)
                {
                    panel.gameObject.SetActive(false);
                }
                Mainload.isShowPanel = false;
            }
        }
    }

    static int Goods(string id) => int.Parse(Mainload.Prop_have.FirstOrDefault(p => p[0] == id)?[1] ?? "0");

    [Fact]
    public void AFieldAndAnOrchardYieldByTheMonthAndTheirCollectAddsItToTheGoods()
    {
        BoughtFarm();
        // TZB3 a field (103: good 5), TZB37 an orchard (49: good 7, harvested in month 3).
        Assert.False(At("TZB3/Show/UIBT/GetPropBT").activeSelf);
        TenMonths();

        int DiZu = int.Parse(Mainload.NongZ_now[0][0][3]);
        Assert.Equal(FormulaData.NongZZhongZhiOut(10, 1, DiZu).ToString(), Mainload.BuildInto_z[3][7]);
        Assert.Equal(FormulaData.NongZZhongZhiOut(10, 4, DiZu).ToString(), Mainload.BuildInto_z[37][7]);
        int fields = Goods("5"), fruit = Goods("7");
        Play.Run("click TZB3/Show/UIBT/GetPropBT", "click TZB37/Show/UIBT/GetPropBT", "frames 2");
        Assert.Equal(fields + 10 * DiZu, Goods("5"));
        Assert.Equal(fruit + 40 * DiZu, Goods("7"));
        Assert.Equal("0", Mainload.BuildInto_z[3][7]);
        Assert.False(At("TZB3/Show/UIBT/GetPropBT").activeSelf);
    }

    [Fact]
    public void AFullStoreRoomRefusesTheCollectAndKeepsTheYield()
    {
        BoughtFarm();
        TenMonths();
        Mainload.FamilyData[5] = "0";
        int fields = Goods("5");

        Play.Run("click TZB3/Show/UIBT/GetPropBT", "frames 2");

        Assert.Equal(fields, Goods("5"));
        Assert.NotEqual("0", Mainload.BuildInto_z[3][7]);
        Assert.Contains("Text_TipShow 21", Play.Run("show TipShow_Show"));
    }

    /// <summary>Runs up to 3000 frames until a farmhand and an animal are both under QNPC.</summary>
    static bool BothWalk()
    {
        for (int i = 0; i < 300 && !(At("QNPC").GetComponentsInChildren<PerQNongHu>().Any() && At("QNPC").GetComponentsInChildren<PerQAnimal>().Any()); i++)
        {
            Play.Run("frames 10");
        }
        return At("QNPC").GetComponentsInChildren<PerQNongHu>().Any() && At("QNPC").GetComponentsInChildren<PerQAnimal>().Any();
    }

    [Fact]
    public void AFarmhandAndThePensAnimalsWalkOutWhereTheyMeetARoad()
    {
        BoughtFarm();
        // The farm's crowd budget (MemberQShowNum[1]) is shared by the farm house's and the pen's
        // points: where one side has spent it, the farm is entered again (KuaiToScene, the farm its
        // last entry), which fills it.
        for (int round = 0; round < 5; round++)
        {
            if (round > 0)
            {
                Play.Run("pick KuaiToScene 0", "frames 90", "pick KuaiToScene " + (At("KuaiToScene").GetComponent<UnityEngine.UI.Dropdown>().options.Count - 1), "frames 120");
            }
            Play.Run(Enumerable.Range(0, 4).Select(i => "touch TZB1/Show/OutQAnimal/" + i + " Lu/1/Show/Build/-0.5|0.5").Append("touch TZB0/Show/OutQNongHu/0 Lu/0/Show/Build/-0.5|0.5").ToArray());
            if (BothWalk())
            {
                break;
            }
        }

        string walkers = Play.Run("show QNPC");
        Assert.Contains("<PerQNongHu", walkers);
        Assert.Contains("<PerQAnimal", walkers);
    }

    /// <summary>The farm's fertility (field 2) cell by cell.</summary>
    static string[] FeiWo() => Mainload.NongZ_now[0][0][2].Split('|');

    [Fact]
    public void InFertilizeModeAClickOnAPlotRaisesItsCellAndFertilizingAllShowsOnThePlots()
    {
        BoughtFarm();
        Mainload.Prop_have.Add(new System.Collections.Generic.List<string> { "1", "5000" });
        string plot = "AllBuild/BackMap/" + At("AllBuild/BackMap").transform.GetChild(0).name + "/1";
        string screen = "click MainUI_LeftUI/NongZ_Data/ManageBT";
        Play.Run(screen, "frames 3", "click F_NongZPanel/PanelA/ShiFeiBT", "frames 3", "click F_NongZPanel/PanelN/SelectB", "frames 3");
        int cell = int.Parse(FeiWo()[1]);

        Play.Run("click " + plot, "frames 2");

        Assert.Equal(cell + 1, int.Parse(FeiWo()[1]));
        Assert.Equal(cell + 1, At(plot).GetComponent<PerFeiWoRange>().FeiWoNum);
        Assert.Equal(5000 - FormulaData.GetFeiLiaoNum(cell + 1), Goods("1"));

        string before = Mainload.NongZ_now[0][0][2];
        Play.Run(screen, "frames 3", "click F_NongZPanel/PanelA/ShiFeiBT", "frames 3", "click F_NongZPanel/PanelN/SelectA", "frames 400");
        PerFeiWoRange[] plots = At(plot).transform.parent.gameObject.GetComponentsInChildren<PerFeiWoRange>();
        Assert.NotEqual(before, Mainload.NongZ_now[0][0][2]);
        Assert.Equal(FeiWo().Take(plots.Length), plots.Select(p => p.FeiWoNum.ToString()));
    }

    [Fact]
    public void ABuildingWhoseCellIsTouchedToAPlotInFertilizeModeTakesItsFertilityAsTheModeEnds()
    {
        BoughtFarm();
        Transform map = At("AllBuild/BackMap").transform.GetChild(0);
        // A plot whose fertility (new game's, random) is not TZB3's 1.
        PerFeiWoRange plot = map.gameObject.GetComponentsInChildren<PerFeiWoRange>().First(p => p.FeiWoNum != 1);
        Play.Run("click MainUI_LeftUI/NongZ_Data/ManageBT", "frames 3", "click F_NongZPanel/PanelA/ShiFeiBT", "frames 3", "click F_NongZPanel/PanelN/SelectB", "frames 3");

        Play.Run("touch TZB3/Show/UI/AllDrag/0|0 AllBuild/BackMap/" + map.name + "/" + plot.name, "frames 2");
        Assert.Equal("1", Mainload.BuildInto_z[3][5]);
        Play.Run("click MainUI_BottomUI/BuildBT", "frames 2", "key Escape", "frames 2");

        Assert.Equal(plot.FeiWoNum.ToString(), Mainload.BuildInto_z[3][5]);
        // TZB4's cell met no plot.
        Assert.Equal("0", Mainload.BuildInto_z[4][5]);
    }

    [Fact]
    public void TheFarmScreensRenameTakesTheTypedNameAndRefusesAnEmptyOne()
    {
        BoughtFarm();
        Play.Run("click MainUI_LeftUI/NongZ_Data/ManageBT", "frames 3", "click F_NongZPanel/PanelA/NameBT", "frames 20");

        Play.Run("type F_NongZPanel/PanelK/NameInPut ", "click F_NongZPanel/PanelK/SureBT", "frames 2");
        Assert.Contains("Text_TipShow 82", Play.Run("show TipShow_Show"));
        Play.Run("type F_NongZPanel/PanelK/NameInPut Willowfield", "click F_NongZPanel/PanelK/SureBT", "frames 2");

        Assert.Equal("Willowfield", Mainload.NongZ_now[0][0][6]);
        Assert.False(At("F_NongZPanel/PanelK").activeSelf);
    }

    [Fact]
    public void TheFarmScreensDemolishAllClearsTheFarmsBuildings()
    {
        BoughtFarm();
        Assert.NotEmpty(Mainload.BuildInto_z);

        Play.Run("click MainUI_LeftUI/NongZ_Data/ManageBT", "frames 3", "click F_NongZPanel/PanelA/DelBuildBT", "frames 20", "click F_NongZPanel/PanelJ/SureBT", "frames 200");

        Assert.Empty(Mainload.BuildInto_z);
        Assert.Null(At("TZB5"));
        Assert.False(At("F_NongZPanel").activeSelf);
    }
}

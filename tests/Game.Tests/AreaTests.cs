using System.Linq;
using StandIn;
using UnityEngine;
using Xunit;

/// <summary>
/// Issue 17: the area maps build their buildings (PerBackMapScene), and a building placed in build
/// mode is added.
/// </summary>
public class AreaTests
{
    /// <summary>A new game's estate, as the main scene builds it: the player path of its map.</summary>
    public static string Estate()
    {
        Play.Start("MainScene");
        Play.Run("frames 30");
        return "AllBuild/BackMap/" + Engine.FindPath("AllBuild/BackMap").transform.GetChild(0).name;
    }

    /// <summary>The build panel, opened as its opener does (its flag, then the panel); it opens in edit mode.</summary>
    static void OpenBuildPanel()
    {
        Mainload.isBuildPanelOpen = true;
        Engine.FindPath("Canvas/BuildPanel").SetActive(true);
    }

    [Fact]
    public void TheEstateOfANewGameShowsItsBuildings()
    {
        Transform buildings = Engine.FindPath(Estate() + "/M").transform;

        Assert.Equal(Mainload.BuildInto_m.Count, buildings.childCount);
        PerBuildScene last = buildings.GetChild(buildings.childCount - 1).GetComponent<PerBuildScene>();
        Assert.Equal(Mainload.BuildInto_m.Last()[1], last.buildClassID);
        Assert.Equal(Mainload.BuildInto_m.Last()[5], last.PosiA + "|" + last.PosiB);
        Assert.Equal("M", last.transform.Find("Show").GetComponent<PerBuildShow>().BuildBigClass);
    }

    [Fact]
    public void PlacingABuildingInBuildModeAddsItsRowItsObjectAndTakesItsCost()
    {
        string map = Estate();
        int rows = Mainload.BuildInto_m.Count;
        int coins = FormulaData.GetCoinsNum();
        OpenBuildPanel();

        Play.Run("frames 5", "click BuildPanel/PanelA/AllBuild/Viewport/Content/5", "touch MousePoint/Point PoisA/20 PoisB/30", "down AddClickBack", "up AddClickBack");

        Assert.Equal(rows + 1, Mainload.BuildInto_m.Count);
        Assert.Equal(new[] { "5", "20|30" }, new[] { Mainload.BuildInto_m[rows][1], Mainload.BuildInto_m[rows][5] });
        Assert.Equal(rows + 1, Engine.FindPath(map + "/M").transform.childCount);
        Assert.Equal(coins - int.Parse(Mainload.AllBuilddata[5][1].Split('|')[0]), FormulaData.GetCoinsNum());
    }

    [Fact]
    public void ABuildingTheSceneMadeIsRepairedUpgradedAndDemolished()
    {
        string building = Estate() + "/M/TMB0";
        int coins = FormulaData.GetCoinsNum();

        Play.Run("click " + building + "/Show/UI/Fix/FixBuild", "enter " + building + "/Show/UI/OpenBT", "up " + building + "/Show/UI/OpenBT");
        Assert.Equal("1", Mainload.BuildInto_m[0][6]);
        Assert.True(Mainload.isH_CiTang_PanelOpen);
        Engine.FindPath("Canvas").transform.Find("H_CiTang_Panel").gameObject.SetActive(true);
        coins = FormulaData.GetCoinsNum();
        Play.Run("frames 2", "click H_CiTang_Panel/PanelA/UpBT");
        Assert.Equal("2", Mainload.BuildInto_m[0][2]);
        Assert.True(FormulaData.GetCoinsNum() < coins);

        int rows = Mainload.BuildInto_m.Count;
        OpenBuildPanel();
        // The cursor is over the building's cell (4|1) as it is pressed.
        Play.Run("frames 2", "touch MousePoint/Point PoisA/4 PoisB/1", "down " + building + "/Show/UI/AllDrag/0|0", "up " + building + "/Show/UI/AllDrag/0|0", "frames 40", "click " + building + "/Show/UIBT/AllSet/ChaiBT", "frames 5");
        Assert.Equal(rows - 1, Mainload.BuildInto_m.Count);
        Assert.Null(Engine.FindPath(building));
    }
}

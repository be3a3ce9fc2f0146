/*
 * Tests that drive the game through Play's scripted commands (click, touch, down, up, key, pick,
 * frames) and then check the results. Each test first starts the main scene through Estate. It
 * then checks Mainload's building rows, the coin count from FormulaData, and the objects that
 * Engine.FindPath finds by path. A removed object is looked up as null.
 */
using System.Linq;
using StandIn;
using UnityEngine;
using Xunit;

/// <summary>
/// The area maps build their buildings (PerBackMapScene), and a building placed in build
/// mode is added.
/// </summary>
public class AreaTests
{
    /// <summary>A new game's estate, as the main scene builds it: the player path of its map.</summary>
    public static string Estate()
    {
        // Starting the main scene fills AllBuild/BackMap with the current area's map. Its first
        // child is taken as the estate, so the returned path depends on that child's name.
        Play.Start("MainScene");
        return "AllBuild/BackMap/" + Engine.FindPath("AllBuild/BackMap").transform.GetChild(0).name;
    }

    [Fact]
    public void TheEstateOfANewGameShowsItsBuildings()
    {
        Transform buildings = Engine.FindPath(Estate() + "/M").transform;

        // M holds one child per row of BuildInto_m. In a row, column 1 is the class ID and column
        // 5 is the position written as PosiA|PosiB.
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
        // Opens build mode and waits for the panel. Picks entry 5 of the build list and sets the
        // cursor's cell to 20, 30. Pressing and releasing AddClickBack then places the building.
        Play.Run("click MainUI_BottomUI/BuildBT", "frames 5", "click BuildPanel/PanelA/AllBuild/Viewport/Content/5", "touch MousePoint/Point PoisA/20 PoisB/30", "down AddClickBack", "up AddClickBack");

        Assert.Equal(rows + 1, Mainload.BuildInto_m.Count);
        // The new row is appended at index rows, with kind 5 at position "20|30".
        Assert.Equal(new[] { "5", "20|30" }, new[] { Mainload.BuildInto_m[rows][1], Mainload.BuildInto_m[rows][5] });
        Assert.Equal(rows + 1, Engine.FindPath(map + "/M").transform.childCount);
        // The cost is the first |-separated field of AllBuilddata[5][1]. For example, "300|..."
        // would take 300 coins.
        Assert.Equal(coins - int.Parse(Mainload.AllBuilddata[5][1].Split('|')[0]), FormulaData.GetCoinsNum());
    }

    [Fact]
    public void ABuildingTheSceneMadeIsOpenedUpgradedAndDemolished()
    {
        // The hall (row 8, kind 0), repaired first (ScriptsTests tests the repair), then opened by its button.
        string building = Estate() + "/M/TMB8";
        Play.Run("click " + building + "/Show/UI/Fix/FixBuild", "enter " + building + "/Show/UI/OpenBT", "up " + building + "/Show/UI/OpenBT");
        Assert.True(Mainload.isH_CiTang_PanelOpen);
        int coins = FormulaData.GetCoinsNum();
        Play.Run("frames 2", "click H_CiTang_Panel/PanelA/UpBT");
        // After one upgrade, the level in column 2 of row 8 reads "2".
        Assert.Equal("2", Mainload.BuildInto_m[8][2]);
        Assert.True(FormulaData.GetCoinsNum() < coins);

        int rows = Mainload.BuildInto_m.Count;
        // Escape closes the hall's panel before build mode is opened again.
        Play.Run("key Escape", "frames 2", "click MainUI_BottomUI/BuildBT");
        // The cursor is over the building's cell (1|8) as it is pressed.
        Play.Run("frames 2", "touch MousePoint/Point PoisA/1 PoisB/8", "down " + building + "/Show/UI/AllDrag/0|0", "up " + building + "/Show/UI/AllDrag/0|0", "frames 40", "click " + building + "/Show/UIBT/AllSet/ChaiBT", "frames 5");
        // Demolishing removes both the row and the building's object.
        Assert.Equal(rows - 1, Mainload.BuildInto_m.Count);
        Assert.Null(Engine.FindPath(building));
    }

    [Fact]
    public void EachAreaOfTheAreaListIsBuiltBehindTheLoadingOverlay()
    {
        Estate();
        int areas = Engine.FindPath("Canvas/KuaiToScene").GetComponent<UnityEngine.UI.Dropdown>().options.Count;
        Assert.True(areas > 1);
        // Counting down means each pick names a different index from the pick before it. The
        // NotEqual check on SceneID relies on this from the second pass on.
        for (int i = areas - 1; i >= 0; i--)
        {
            string left = Mainload.SceneID;
            Play.Run("pick KuaiToScene " + i, "frames 5");
            Assert.NotEqual(left, Mainload.SceneID);
            Assert.True(Mainload.isSwichPanelOpen);

            // The overlay is still up 5 frames after a pick and is gone after 60 more.
            Play.Run("frames 60");
            Assert.False(Mainload.isSwichPanelOpen);
            Assert.False(Engine.FindPath("Canvas/SwichPanel").activeSelf);
        }
    }

    [Fact]
    public void ACityEnteredInANewGameShowsTheCitysBuildings()
    {
        // A new game (the first game) is not saved: the city's rows are made as it is entered.
        Estate();
        Play.Run("pick KuaiToScene 1", "frames 90");
        string city = "AllBuild/BackMap/" + Engine.FindPath("AllBuild/BackMap").transform.GetChild(0).name;
        // A new game's city has no buildings under M. Its rows are made on entry and show up under
        // S and C, as SBI1 and CBI0.
        Assert.Equal(0, Engine.FindPath(city + "/M").transform.childCount);
        Assert.NotNull(Engine.FindPath(city + "/S/SBI1"));
        Assert.NotNull(Engine.FindPath(city + "/C/CBI0"));
    }
}

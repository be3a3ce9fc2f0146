/*
 * Drives the build panel through the player's command runner in a saved game and checks the row
 * each placement appends to Mainload.BuildInto_m. One test turns the preview twice with R before
 * placing it. The other aims the preview at a cell touching an existing building and expects tip
 * 12, no new row and no cost. It then moves one column over and expects the building to be placed
 * for coins. Saves go to each test's own folder through OwnDataDir.
 */
using Xunit;
using static Play;

/// <summary>Placing a building: its preview, R turning it, and cells already built on refusing it.</summary>
public class PlacementTests : OwnDataDir
{
    /// <summary>
    /// Clicks entry 5 of the build list; the first test expects this 5 in field 1 of the new row.
    /// </summary>
    const string Pick = "click BuildPanel/PanelA/AllBuild/Viewport/Content/5";

    [Fact]
    public void ABuildingTurnedWithRBeforePlacingIsPlacedFacingThatWay()
    {
        Play.SavedGame();
        // Counted before placing, so BuildInto_m[rows] is the row the placement appends.
        int rows = Mainload.BuildInto_m.Count;
        // The mouse point is set to cell 20|30 before the pick, so the preview appears there; both
        // R presses come before the click that places it.
        string output = Play.Run("key X", "frames 5", "touch MousePoint/Point PoisA/20 PoisB/30", Pick, "frames 5", "key R", "key R", "frames 5", "show PerBuildTip", "down AddClickBack", "up AddClickBack", "frames 5", "key Escape", "frames 2");

        // Carriage returns are stripped so the expected newline matches; after two turns the
        // preview holds the child 2(Clone).
        Assert.Contains("PerBuildTip <PerBuildTip> at " + FormulaData.GetBuildPosi(20, 30) + "\n  2(Clone)", output.Replace("\r", ""));
        // Fields 1, 5 and 6 of the new row: the picked entry, the cell, and the 2 left by two R
        // presses.
        Assert.Equal(new[] { "5", "20|30", "2" }, new[] { Mainload.BuildInto_m[rows][1], Mainload.BuildInto_m[rows][5], Mainload.BuildInto_m[rows][6] });
        Assert.False(At("PerBuildTip").activeSelf);
        Assert.DoesNotContain("Exception", output);
    }

    [Fact]
    public void ABuildingOnAnothersCellIsRefusedWithTip12AndOneBesideItIsPlaced()
    {
        Play.SavedGame();
        int rows = Mainload.BuildInto_m.Count;
        int coins = FormulaData.GetCoinsNum();
        // The preview's cell meets the cell of TMB2, a building of the new estate.
        string[] held = Mainload.BuildInto_m[2][5].Split('|');
        // Both drag areas' 0|0 cells are marked as touching, so the preview reads as overlapping
        // TMB2.
        string contact = "PerBuildTip/0(Clone)/UI/AllDrag/0|0 TMB2/Show/UI/AllDrag/0|0";
        string output = Play.Run("key X", "frames 5", "touch MousePoint/Point PoisA/" + held[0] + " PoisB/" + held[1], Pick, "frames 5", "touch " + contact, "frames 5", "down AddClickBack", "up AddClickBack", "frames 5", "show TipShow_Show");

        Assert.Contains("Text_TipShow 12", output);
        // A refused placement appends no row and keeps the coins unchanged.
        Assert.Equal(rows, Mainload.BuildInto_m.Count);
        Assert.Equal(coins, FormulaData.GetCoinsNum());

        // One column to the right, e.g. a held cell of 4|7 gives 5|7.
        string beside = (int.Parse(held[0]) + 1) + "|" + held[1];
        // The contact is cleared first; only PoisA is set again, so PoisB stays at held[1].
        output += Play.Run("untouch " + contact, "touch MousePoint/Point PoisA/" + beside.Split('|')[0], "frames 5", "down AddClickBack", "up AddClickBack", "frames 5");
        Assert.Equal(beside, Mainload.BuildInto_m[rows][5]);
        // Only "fewer coins" is checked, since the cost is not computed here.
        Assert.True(FormulaData.GetCoinsNum() < coins);
        Assert.DoesNotContain("Exception", output);
    }
}

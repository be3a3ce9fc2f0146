/*
 * Each test in this file gets a fief for a saved game's clan and plays the fief's map through
 * Play's scripted clicks, checking both the scene's objects and the Mainload rows behind them.
 * ToFief runs the grant and the travel that every test needs first: it takes an optional callback
 * that edits the fief's data after the land is settled but before the scene is built, so the scene
 * draws the edited values. Tile and Shown turn a land kind into a hit-area path and read whether a
 * panel is really visible.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

/// <summary>
/// A fief's map, its tiles (PerDFengdi, hit area PerDBTFengdi) and mines (PerKuangScene)
/// and the panels their clicks open.
/// </summary>
public class FiefTests : OwnDataDir
{
    /// <summary>
    /// Each path below begins with this prefix; the kinds of land sit as children under it.
    /// </summary>
    const string F = "AllBuild/BackMap/PerFengdiScene(Clone)/";

    /// <summary>
    /// A saved game whose clan the court grants a fief (event 84, choice C, then its tidings), travelled
    /// to (Change first); its land (drawn at random) drawn again until it holds each kind clicked here
    /// and a mine.
    /// </summary>
    static int ToFief(System.Action<int> Change = null)
    {
        // The event is queued inside the save so that the loaded game shows it at once.
        Play.SavedGame(() => Mainload.Event_now.Add(new List<string> { "20", "84|0|null|null|0" }));
        // Choice C is clicked twice: once to answer the event and once for the tidings panel that
        // follows it.
        Play.Run("frames 5", "click EventShow/Event_20_Panel/PanelA/SelectC", "frames 5", "click EventShow/Event_20_Panel/PanelA/SelectC", "frames 5");
        // The search starts at row 1, so the fief found is the first granted one after row 0.
        int fief = Mainload.Fengdi_now.FindIndex(1, row => row[0] == "1");
        List<List<List<string>>>[] land = { Mainload.Cun_now, Mainload.Zhen_now, Mainload.Hu_Now, Mainload.Sen_Now, Mainload.Kong_now, Mainload.Shan_now, Mainload.Kuang_now };
        // The loop redraws until all seven kinds hold at least one entry for this fief; the kinds
        // are cleared first so that the draw starts from nothing.
        while (land.Any(kind => kind[fief].Count == 0))
        {
            foreach (List<List<List<string>>> kind in land)
            {
                kind[fief].Clear();
            }
            FormulaData.InitFengdiDX(fief);
        }
        // Change runs before the travel, so whatever it writes is what the fief's scene shows.
        Change?.Invoke(fief);
        Play.Run("pick KuaiToScene 1", "frames 90");
        Assert.Equal("F|" + fief, Mainload.SceneID);
        return fief;
    }

    /// <summary>The hit area of the first tile of a kind.</summary>
    static string Tile(string kind)
    {
        // Only the first tile of a kind is used; its name is read from the scene rather than
        // assumed.
        return F + kind + "/" + Play.At(F + kind).transform.GetChild(0).name + "/UI/DiXingBT";
    }

    static bool Shown(string path)
    {
        // activeInHierarchy is false when a parent is inactive as well, so a closed panel's PanelA
        // also counts as hidden.
        return Play.At(path).activeInHierarchy;
    }

    [Fact]
    public void ATileOfEachKindOpensItsPanel()
    {
        ToFief();

        // The hover alone brings up the tile's tip, without a click.
        Play.Run("enter " + Tile("Hu"), "frames 5");
        Assert.Contains("Text <Text> \"Text_DiXing 0\"", Play.Run("show " + Tile("Hu").Replace("DiXingBT", "Tip")));
        foreach (string kind in new[] { "Hu", "Shan", "Sen", "Kong" })
        {
            Play.Run("enter " + Tile(kind), "click " + Tile(kind), "frames 5");
            Assert.True(Shown("F_" + kind + "Panel/PanelA"), kind);
            Play.Run("exit " + Tile(kind), "click F_" + kind + "Panel/PanelA/CloseBT", "frames 5");
            Assert.False(Shown("F_" + kind + "Panel"), kind);
        }
    }

    [Fact]
    public void OpenLandIsClearedByTheFiefsPeople()
    {
        int fief = ToFief();
        Play.Run("click " + Tile("Kong"), "frames 5", "click F_KongPanel/PanelA/ShowA/RemoveBT", "frames 2");

        // No one sent: refused (tip 64).
        Play.Run("click F_KongPanel/PanelB/SureBT", "frames 2");
        Assert.Contains("Text_TipShow 64", Play.Run("show TipShow_Show"));
        // After the refusal the sending panel stays open, so the number can be typed in that same
        // panel.
        Assert.True(Shown("F_KongPanel/PanelB"));

        // People are counted across villages and towns together, so the check holds whichever of
        // them supply the ten.
        int people = Mainload.Cun_now[fief].Concat(Mainload.Zhen_now[fief]).Sum(row => int.Parse(row[2]));
        Play.Run("type F_KongPanel/PanelB/MinRenNum 10", "click F_KongPanel/PanelB/SureBT", "frames 160", "click F_KongPanel/PanelC/SureBT", "frames 2");
        // DiXingIndex_click still holds the clicked tile's index, which points to that tile's
        // open-land row.
        List<string> land = Mainload.Kong_now[fief][Mainload.DiXingIndex_click];
        Assert.Equal("4", land[2]);
        Assert.Equal("0|10", land[3]);
        Assert.Equal(people - 10, Mainload.Cun_now[fief].Concat(Mainload.Zhen_now[fief]).Sum(row => int.Parse(row[2])));
        Assert.True(Shown("F_KongPanel/PanelA/ShowB"));
    }

    [Fact]
    public void AFarmBuiltOnOpenLandIsReachedByItsTile()
    {
        int fief = ToFief();
        int open = Mainload.Kong_now[fief].Count;

        Play.Run("click " + Tile("Kong"), "frames 5", "click F_KongPanel/PanelA/ShowA/BuildNongZBT", "frames 2", "type F_KongPanel/PanelD/NameInPut Lin", "click F_KongPanel/PanelD/SureBT", "frames 5");
        // The farm takes the place of its open-land row, so the list shrinks by one.
        Assert.Equal(open - 1, Mainload.Kong_now[fief].Count);
        Assert.Equal("Lin", Mainload.NongZ_now[fief][0][6]);

        Play.Run("click " + Tile("NongZ"), "frames 90", "click MainUI_LeftUI/NongZ_Data/ManageBT", "frames 5");
        Assert.Equal("Z|" + fief + "|0", Mainload.SceneID);
        Assert.True(Shown("F_NongZPanel/PanelA"));
    }

    [Fact]
    public void AMinesGoodsAreCollected()
    {
        // The clan's first mine has brought out 50 of its good since it was last emptied.
        int fief = ToFief(f => Mainload.Kuang_now[f][0][7] = "50");
        List<string> row = Mainload.Kuang_now[fief][0];
        string good = Mainload.AllKuangdata[int.Parse(row[1])][3];
        int had = Mainload.Prop_have.Where(prop => prop[0] == good).Sum(prop => int.Parse(prop[1]));
        // Both the container and the child are named by field 5 of the mine's row.
        string mine = F + "Shan/" + row[5] + "/UI/KuangPosi/" + row[5];
        Assert.Contains("Text <Text> \"50\"", Play.Run("show " + mine + "/Prop"));

        Play.Run("click " + mine + "/Prop", "frames 2");
        Assert.Equal(had + 50, Mainload.Prop_have.Where(prop => prop[0] == good).Sum(prop => int.Parse(prop[1])));
        Assert.Equal("0", row[7]);

        Play.Run("enter " + mine + "/KuangBT", "click " + mine + "/KuangBT", "frames 5");
        Assert.True(Shown("F_KuangPanel/PanelA"));
    }

    [Fact]
    public void OreHandedToACampFreesItsRoomInTheStoreOnce()
    {
        int fief = ToFief();
        Play.Run("click " + Tile("Kong"), "frames 5", "click F_KongPanel/PanelA/ShowA/BuildJunYBT", "frames 2", "type F_KongPanel/PanelE/NameInPut Ying", "click F_KongPanel/PanelE/SureBT", "frames 5");
        // The camp has soldiers to work the ore, and the store holds 100 of the first ore among its goods.
        Mainload.JunYing_now[fief][0][2] = "1000";
        // The good is inserted at the head of the list, so it is the first ore among the goods.
        Mainload.Prop_have.Insert(0, new List<string> { "31", "100" });
        int room = int.Parse(Mainload.FamilyData[5]);

        Play.Run("click " + Tile("JunYing"), "frames 5", "click F_JunYingPanel/PanelA/QiangBT", "frames 2", "click F_JunYingPanel/PanelD/AllSelectBT", "click F_JunYingPanel/PanelD/DaZao_BT", "frames 2");
        Assert.DoesNotContain(Mainload.Prop_have, prop => prop[0] == "31");
        // The store's free room rises by exactly the 100 handed over.
        Assert.Equal(room + 100, int.Parse(Mainload.FamilyData[5]));
    }
}

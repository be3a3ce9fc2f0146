using System.Linq;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;
using static Play;

/// <summary>
/// Issue 34: a farm bought from the map; its buildings grow, store and are harvested, and its
/// farmhands and animals walk. Each test keeps its saves in a folder of its own.
/// </summary>
public class FarmTests : OwnDataDir
{
    const string Map = "MapPanel/Map/Viewport/AllMap";
    readonly ITestOutputHelper Out;

    public FarmTests(ITestOutputHelper output)
    {
        Out = output;
    }

    /// <summary>
    /// A saved game whose farm 0 is offered (as the month's tick offers one) with the starting
    /// layout the game saves for a farm (SaveBuild_NongZOutFendi_Addlater) and households, and
    /// coins to buy it; the farm bought through the map's farm page and travelled to.
    /// </summary>
    static void BoughtFarm()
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
        // The in-game guide finished (its clock stands at step 0), and the clock set running.
        Mainload.Guide_order = 10000;
        Play.Run("frames 30", "click MainUI_BottomUI/TimeRunBT", "key C", "frames 2", "click " + Map + "/AllPosi/0/NongZ/0/Show", "frames 2", "click F_NongZOtherPanel/PanelA/BuyBT", "frames 70", "click F_NongZOtherPanel/PanelB/BuyBT", "frames 2", "click F_NongZOtherPanel/PanelC/SureBT", "frames 2");
        Play.Run("click " + Map + "/AllPosi/0/NongZ/0/Show", "frames 120");
    }

    [Fact]
    public void Explore()
    {
        BoughtFarm();
        Out.WriteLine(Mainload.SceneID + " " + string.Join(",", Mainload.LastNonghuNum_Open) + " run " + Mainload.PlayTimeRun[0] + " show " + Mainload.isShowPanel + " pause " + Mainload.isGamePausePanelOpen + " nz " + Mainload.isFNongZOtherPanelOpen + " map " + Mainload.isMapPanelOpen);

        Out.WriteLine(Play.Run("frames 2400", "show TZB37/Show/UIBT", "show TZB3/Show/UIBT", "show TZB21/Show/UIBT", "show QNPC"));
        Out.WriteLine(string.Join(" ", Mainload.Time_now) + " " + string.Join(";", Mainload.BuildInto_z.Select(r => r[0] + ":" + r[7] + ":" + r[9])));
    }
}

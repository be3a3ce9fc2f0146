using System.Collections.Generic;
using System.IO;
using Xunit;
using static Play;

/// <summary>The start menu's notices and the estate layouts' export and import through the file dialog.</summary>
public class SmallPartsTests : OwnDataDir
{
    [Fact]
    public void ARefusedKeyBindingInTheStartMenuShowsItsTip()
    {
        Play.Start("StartGame");
        // W is bound already (the camera's), so the settings refuse it for another row.
        Play.Run("click GongGaoPanel/CloseBT", "click StartGameUI/0/SetBT", "click SetPanel/Key_3/KeyShow", "key W", "frames 5");

        Assert.Contains("Text_TipShow 232", Play.Run("show TipShow_Show"));
    }

    [Fact]
    public void DemolishingAnEstateWithoutBuildingsClosesTheManagePanel()
    {
        Play.Start("MainScene");
        Play.Run("frames 5", "click MainUI_LeftUI/Fudi_Data/ManageBT", "frames 2", "click ManageFudiPanel/PanelA/DelBuildBT", "frames 2");
        // An estate that holds no building at all.
        Mainload.BuildInto_m.Clear();

        Play.Run("click ManageFudiPanel/PanelC/SureBT", "frames 60");

        Assert.False(At("ManageFudiPanel/DelBuildPanel").activeSelf);
        Assert.False(Mainload.IsManageFudiPanelOpen);
    }

    [Fact]
    public void ALayoutExportedToAFileBuildsAgainInTheEstateAndTakesItsCost()
    {
        Play.Start("MainScene");
        string File = Path.Combine(System.Environment.GetEnvironmentVariable("GAME_DATA_DIR"), "layout.es3");
        Play.Run("click MainUI_LeftUI/Fudi_Data/ActBT", "frames 1", "file " + File, "click LanTuPanel/PanelA/FudiShow/DaoChuBT", "frames 90");
        List<List<string>> Layout = ES3.Load<List<List<string>>>("LanTuBuild", File);
        int Cost = int.Parse(ES3.Load<List<string>>("LanTuData", File)[2]);

        // The estate is demolished, then the layout is imported from the file into it.
        Play.Run("frames 5", "click MainUI_LeftUI/Fudi_Data/ManageBT", "click ManageFudiPanel/PanelA/DelBuildBT", "click ManageFudiPanel/PanelC/SureBT", "frames 200", "key Escape", "frames 5");
        int Buildings = Mainload.BuildInto_m.Count;
        int Coins = FormulaData.GetCoinsNum();
        Play.Run("click MainUI_LeftUI/Fudi_Data/ActBT", "frames 1", "file " + File, "click LanTuPanel/PanelA/FudiShow/DaoRuBT", "frames 200");

        Assert.Equal(Buildings + Layout.Count, Mainload.BuildInto_m.Count);
        Assert.Equal(Mainload.BuildInto_m.Count, At("AllBuild/BackMap").transform.GetChild(0).Find("M").childCount);
        Assert.Equal(Coins - Cost, FormulaData.GetCoinsNum());
    }
}

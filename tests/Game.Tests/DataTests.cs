/*
 * Checks that game state outlives a restart. A played game saved by the pause menu's exit loads
 * again. Settings saved by SaveSetData come back through LoadData. An area switch through
 * SaveGameData swaps which area's building list is held. A saved resolution is applied at start,
 * and initData clears a session's open panel and queued tips.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// The game's data and saves (Mainload.LoadData, SaveData). Each test keeps its saves in a
/// folder of its own (GAME_DATA_DIR).
/// </summary>
public class DataTests : OwnDataDir
{
    [Fact]
    public void SavedGameComesBackOnTheNextStart()
    {
        // A fresh start in an empty folder is a first game, and its clans already exist.
        Play.Start("MainScene");
        Assert.True(Mainload.isFirstGame);
        Assert.NotEmpty(Mainload.ShiJia_Now);
        Mainload.CGNum[0] = "12345";
        Mainload.Time_now[0] = 3;
        Mainload.Time_now[1] = 7;
        // Each member is keyed by fields 0 and 4 joined, and each clan by field 1, so the lists
        // after the restart compare as strings.
        string members = string.Join(",", Mainload.Member_now.ConvertAll(m => m[0] + m[4]));
        string clans = string.Join(",", Mainload.ShiJia_Now.ConvertAll(s => s[1]));
        // The pause menu (Escape with nothing open) and its save and exit.
        Play.Run("key Escape", "frames 20", "click GamePausePanel/PanelA/S_ExitBT", "frames 90");
        Assert.Equal("StartGame", StandIn.Engine.ActiveScene);

        Play.Start("MainScene");

        Assert.False(Mainload.isFirstGame);
        Assert.Equal("12345", Mainload.CGNum[0]);
        Assert.Equal(new List<int> { 3, 7, 1 }, Mainload.Time_now);
        Assert.Equal(members, string.Join(",", Mainload.Member_now.ConvertAll(m => m[0] + m[4])));
        Assert.Equal(clans, string.Join(",", Mainload.ShiJia_Now.ConvertAll(s => s[1])));
    }

    [Fact]
    public void SettingsComeBackOnTheNextStart()
    {
        Mainload.LoadData();
        Mainload.SetData[4] = 1;
        Mainload.FastKey[0] = KeyCode.F1;
        SaveData.SaveSetData();
        // The values are overwritten after the save, so the asserts pass only if LoadData reads
        // them back from the saved settings.
        Mainload.SetData[4] = 0;
        Mainload.FastKey[0] = KeyCode.Escape;

        Mainload.LoadData();

        Assert.Equal(1, Mainload.SetData[4]);
        Assert.Equal(KeyCode.F1, Mainload.FastKey[0]);
    }

    [Fact]
    public void EachAreaKeepsItsOwnBuildings()
    {
        Mainload.LoadData();
        ResetGame.initData();
        // One building is removed so that the home count differs from a fresh layout's.
        Mainload.BuildInto_m.RemoveAt(0);
        int HomeBuildNum = Mainload.BuildInto_m.Count;

        // A switch of area, as AllBuild makes it: the overlay is open and the area left is saved.
        Mainload.isSwichPanelOpen = true;
        Mainload.SceneID = "S|0";
        // The argument is the area left and SceneID the one entered: the city list takes city 0's
        // layout and the home list is emptied.
        SaveData.SaveGameData("M|0");
        Assert.True(Mainload.isSaveFinish);
        Assert.Equal(InitBuildData.BuildDataCityS(0).Count, Mainload.BuildInto_s.Count);
        Assert.Empty(Mainload.BuildInto_m);

        Mainload.SceneID = "M|0";
        // Going back restores the home list with its building removed and empties the city list.
        SaveData.SaveGameData("S|0");
        Assert.Equal(HomeBuildNum, Mainload.BuildInto_m.Count);
        Assert.Empty(Mainload.BuildInto_s);
    }

    [Fact]
    public void SavedResolutionIsAppliedAtStart()
    {
        Mainload.LoadData();
        // Row 2 of AllFenBData is picked, and SetData[3] at 0 is expected to mean windowed.
        Mainload.SetData[2] = 2;
        Mainload.SetData[3] = 0;
        SaveData.SaveSetData();

        Play.Start("MainScene");

        Assert.Equal(Mainload.AllFenBData[2][0], Screen.width);
        Assert.Equal(Mainload.AllFenBData[2][1], Screen.height);
        Assert.False(Screen.fullScreen);
    }

    [Fact]
    public void ASessionStartsWithNoPanelOpenAndNoQueuedTips()
    {
        Mainload.LoadData();
        Mainload.isGamePausePanelOpen = true;
        Mainload.MemberIndex_click = 5;
        Mainload.Tip_Show = new List<List<string>> { new List<string> { "0", "tip" } };

        ResetGame.initData();

        Assert.False(Mainload.isGamePausePanelOpen);
        Assert.Equal(0, Mainload.MemberIndex_click);
        Assert.Empty(Mainload.Tip_Show);
    }
}

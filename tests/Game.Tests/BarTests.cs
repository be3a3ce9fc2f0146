using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// Issue 15: the main bar (MainUI_BottomUI) and its hot keys: the main panels, the pause menu and
/// the clock's stop.
/// </summary>
public class BarTests
{
    [Fact]
    public void AKeyOpensItsPanelAndEscapeClosesItWithoutPausing()
    {
        Play.Start("MainScene");
        Transform canvas = Commands.Find("Canvas", TextWriter.Null).transform;

        Play.Run("key V", "frames 2");
        Assert.True(canvas.Find("AllKuCunPanel").gameObject.activeSelf);

        Play.Run("key Escape", "frames 2");
        Assert.False(canvas.Find("AllKuCunPanel").gameObject.activeSelf);
        Assert.False(canvas.Find("GamePausePanel").gameObject.activeSelf);
    }

    [Fact]
    public void EscapeOpensThePauseMenuWhoseSaveAndExitSavesAndGoesToTheStart()
    {
        // A folder of its own, so that the save does not reach the other tests.
        string oldDataDir = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
        Environment.SetEnvironmentVariable("GAME_DATA_DIR", Path.Combine(Path.GetTempPath(), "bartests-" + Guid.NewGuid().ToString("N")));
        try
        {
            Play.Start("MainScene");

            Play.Run("key Escape", "frames 20", "click GamePausePanel/PanelA/S_ExitBT", "frames 90");

            Assert.True(ES3.KeyExists("FamilyData", SaveData.GamePath()));
            Assert.Equal("StartGame", StandIn.Engine.ActiveScene);
        }
        finally
        {
            Environment.SetEnvironmentVariable("GAME_DATA_DIR", oldDataDir);
        }
    }

    [Fact]
    public void SpaceStopsTheClockAndStartsItAgain()
    {
        Play.Start("MainScene");
        int Month = Mainload.Time_now[1];

        Play.Run("key Space", "frames 480");
        Assert.Equal(Month, Mainload.Time_now[1]);

        Play.Run("key Space", "frames 240");
        Assert.Equal(Month % 12 + 1, Mainload.Time_now[1]);
    }
}

using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// The main bar (MainUI_BottomUI) and its hot keys: the main panels, the pause menu and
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

using Xunit;

/// <summary>
/// A top panel opens and closes with its Mainload flag (PanelOpenByFlag), and the clock
/// stands while it is shown.
/// </summary>
public class PanelTests
{
    [Fact]
    public void AFlagOpensAndClosesItsPanelAndTheClockStandsWhileItIsOpen()
    {
        Play.Start("MainScene");
        int Month = Mainload.Time_now[1];

        Play.Run("click MainUI_LeftUI/Fudi_Data/ManageBT", "frames 480");

        Assert.Contains("ManageFudiPanel <ManageFudiPanel>", Play.Run("show ManageFudiPanel"));
        Assert.Equal(Month, Mainload.Time_now[1]);

        Play.Run("key Escape", "frames 2");

        Assert.Contains("ManageFudiPanel (inactive)", Play.Run("show ManageFudiPanel"));
        Assert.False(Mainload.isShowPanel);
        Play.Run("frames 240");
        Assert.NotEqual(Month, Mainload.Time_now[1]);
    }
}

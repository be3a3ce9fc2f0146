using Xunit;

/// <summary>The other panels' controls that the scene wired to the handler that reads them.</summary>
public class HandlerTests
{
    [Fact]
    public void TheEstateTakesTheNameTypedIntoItsRenameField()
    {
        Play.Start("MainScene");
        Play.Run("click MainUI_LeftUI/Fudi_Data/ManageBT", "frames 3", "click ManageFudiPanel/PanelA/NameBT", "frames 20");

        Play.Run("type ManageFudiPanel/ChangeFudiNamePanel/NameInPut Pinewood", "click ManageFudiPanel/ChangeFudiNamePanel/SureBT", "frames 1");

        Assert.Equal("Pinewood", Mainload.Fudi_now[int.Parse(Mainload.SceneID.Split('|')[1])][1]);
        Assert.Contains("\"Pinewood\"", Play.Run("show ManageFudiPanel/PanelA/Name"));
    }
}

using System.IO;
using UnityEngine;
using Xunit;
using static Play;

/// <summary>Closing the build panel ends build and edit mode.</summary>
public class BuildModeTests : OwnDataDir
{
    [Fact]
    public void ClosingTheBuildPanelEndsBuildModeSoABuildingsOpenButtonOpensItsRoom()
    {
        // TMB2, a residence of the new estate, repaired.
        Play.SavedGame();
        Play.Run("click TMB2/Show/UI/Fix/FixBuild", "key X", "frames 5", "key Escape", "frames 5");

        Assert.False(At("ModeTip/Show").activeSelf);
        Assert.True(At("TMB2/Show/UI/OpenBT").activeSelf);
        Play.Run("enter TMB2/Show/UI/OpenBT", "down TMB2/Show/UI/OpenBT", "up TMB2/Show/UI/OpenBT", "frames 2");
        Assert.True(At("Canvas/H_ZhuZhai_Panel").activeSelf);
    }
}

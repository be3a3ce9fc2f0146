using StandIn;
using UnityEngine;
using Xunit;

/// <summary>
/// The load speed picked in the settings panel (SetData[5]) paces the area's build that
/// the loading overlay waits for.
/// </summary>
public class LoadSpeedTests : OwnDataDir
{
    /// <summary>The estate's buildings on the first frame of its build, at the load speed picked in the start menu's settings.</summary>
    static int FirstFrameBuildings(int speed)
    {
        Play.Start("StartGame");
        Play.Run("click GongGaoPanel/CloseBT", "click StartGameUI/0/SetBT", "pick SetPanel/LoadSpeed/AllClass " + speed, "click SetPanel/CloseBT", "scene MainScene");
        for (int i = 0; i < 120; i++)
        {
            Transform map = Engine.FindPath("AllBuild/BackMap").transform;
            if (map.childCount > 0 && map.GetChild(0).Find("M").childCount > 0)
            {
                Assert.True(Mainload.isSwichPanelOpen);
                return map.GetChild(0).Find("M").childCount;
            }
            Engine.Frame();
        }
        return 0;
    }

    [Fact]
    public void TheLoadSpeedPickedInTheSettingsPacesTheAreasBuild()
    {
        int slow = FirstFrameBuildings(0);
        int fast = FirstFrameBuildings(3);

        Assert.True(slow > 0 && slow < fast);
        Play.Run("frames 60");
        Assert.False(Mainload.isSwichPanelOpen);
        Assert.Equal(Mainload.BuildInto_m.Count, Engine.FindPath("AllBuild/BackMap").transform.GetChild(0).Find("M").childCount);
    }
}

using System.Collections.Generic;
using System.Linq;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The scripts the panels use by type (PerMemberBT, PerBuildScene, ...), run through the
/// game's own panels.
/// </summary>
public class ScriptsTests
{
    [Fact]
    public void ClickOnAClanMemberInTheFamilyTreeOpensThatMember()
    {
        Play.Start("MainScene");
        // The family tree opens from the main bar's button, as the player opens it.
        Play.Run("click MainUI_BottomUI/ZupuBT", "frames 10");
        GameObject zupu = Commands.Find("Canvas/ZupuPanel", System.IO.TextWriter.Null);

        // The tree's cards carry the member's button under "Show".
        Transform members = zupu.transform.Find("PanelA/AllMember/Viewport/Content/Member");
        Transform card = members.Cast<Transform>().First(c => c.name.StartsWith("0|"));
        int index = int.Parse(card.name.Split('|')[1]);
        Transform button = card.Find("Show").GetChild(0);
        Assert.Equal(8, button.GetComponent<PerMemberBT>().ShowId);

        button.GetComponent<Button>().onClick.Invoke();
        Engine.Frame();

        Transform panel = zupu.transform.Find("PerMemberNowPanel");
        Assert.True(panel.gameObject.activeSelf);
        Assert.Equal(index, Mainload.MemberIndex_click);
        Assert.Equal(Mainload.Member_now[index][4].Split('|')[0], panel.Find("Name").GetComponent<Text>().text);
    }

    [Fact]
    public void RepairButtonMendsADamagedBuildingIntoItsDirectionForCoins()
    {
        // The first estate building of a new game (row 0 of BuildInto_m, damaged: state -2).
        string building = AreaTests.Estate() + "/M/TMB0";
        PerBuildScene scene = Engine.FindPath(building).GetComponent<PerBuildScene>();
        Assert.Equal("-2", Mainload.BuildInto_m[0][6]);
        int coins = FormulaData.GetCoinsNum();
        int cost = FormulaData.FixBuildCost(int.Parse(scene.buildClassID));

        Play.Run("click " + building + "/Show/UI/Fix/FixBuild");

        Assert.Equal(1, scene.buildstateID);
        Assert.Equal("1", Mainload.BuildInto_m[0][6]);
        Assert.Equal(coins - cost, FormulaData.GetCoinsNum());
    }

    [Fact]
    public void TurnIntoAnOccupiedDirectionIsUndoneOnConfirm()
    {
        // The first estate building, repaired into direction 1, then picked in the build panel's edit mode.
        string building = AreaTests.Estate() + "/M/TMB0";
        PerBuildScene scene = Engine.FindPath(building).GetComponent<PerBuildScene>();
        Play.Run("click " + building + "/Show/UI/Fix/FixBuild");
        Play.Run("click MainUI_BottomUI/BuildBT", "frames 2", "touch MousePoint/Point PoisA/4 PoisB/1", "down " + building + "/Show/UI/AllDrag/0|0", "up " + building + "/Show/UI/AllDrag/0|0", "frames 40");

        Play.Run("click " + building + "/Show/UIBT/AllSet/ZhuanBT");
        Assert.Equal("2", Mainload.BuildInto_m[0][6]);

        // Direction 3 overlaps another building: the turn shows it but keeps 2.
        scene.GetPeng(3, true);
        Play.Run("click " + building + "/Show/UIBT/AllSet/ZhuanBT");
        Assert.Equal(3, scene.buildstateID);
        Assert.Equal("2", Mainload.BuildInto_m[0][6]);

        Play.Run("click " + building + "/Show/UIBT/AllSet/SureBT");
        Assert.Equal(2, scene.buildstateID);
    }
}

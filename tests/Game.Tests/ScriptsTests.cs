using System.Collections.Generic;
using System.Linq;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Issue 9: the scripts the panels use by type (PerMemberBT, PerBuildScene, ...), run through the
/// game's own panels.
/// </summary>
public class ScriptsTests
{
    static void Frames(int n)
    {
        for (int i = 0; i < n; i++)
        {
            Engine.Frame();
        }
    }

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
        // A first game's tree does not close by its key: its flag is cleared for the tests that follow.
        Mainload.isZupuPanelOpen = false;
    }

    /// <summary>
    /// The first estate building of a new game (row 0 of BuildInto_m, damaged: state -2) as the
    /// estate scene holds it: a PerBuildScene with its PerBuildShow child.
    /// </summary>
    static PerBuildScene EstateBuilding()
    {
        Play.Start("MainScene");
        GameObject backMap = new GameObject("BackMap");
        GameObject building = new GameObject("Build");
        building.SetActive(false);
        building.transform.SetParent(backMap.transform);
        PerBuildScene scene = building.AddComponent<PerBuildScene>();
        scene.BuildBigClass = "M";
        scene.buildClassID = Mainload.BuildInto_m[0][1];
        scene.buildstateID = int.Parse(Mainload.BuildInto_m[0][6]);
        scene.PosiA = int.Parse(Mainload.BuildInto_m[0][5].Split('|')[0]);
        scene.PosiB = int.Parse(Mainload.BuildInto_m[0][5].Split('|')[1]);
        GameObject show = new GameObject("Show");
        show.SetActive(false);
        show.transform.SetParent(building.transform);
        PerBuildShow buildShow = show.AddComponent<PerBuildShow>();
        buildShow.BuildBigClass = "M";
        buildShow.buildClassID = scene.buildClassID;
        show.SetActive(true);
        building.SetActive(true);
        Engine.Frame();
        return scene;
    }

    [Fact]
    public void RepairButtonMendsADamagedBuildingIntoItsDirectionForCoins()
    {
        PerBuildScene scene = EstateBuilding();
        Assert.Equal("-2", Mainload.BuildInto_m[0][6]);
        int coins = FormulaData.GetCoinsNum();
        int cost = FormulaData.FixBuildCost(int.Parse(scene.buildClassID));

        scene.transform.Find("Show/UI/Fix/FixBuild").gameObject.SetActive(true);
        Engine.Frame();
        scene.transform.Find("Show/UI/Fix/FixBuild").GetComponent<Button>().onClick.Invoke();

        Assert.Equal(1, scene.buildstateID);
        Assert.Equal("1", Mainload.BuildInto_m[0][6]);
        Assert.Equal(coins - cost, FormulaData.GetCoinsNum());
    }

    [Fact]
    public void TurnIntoAnOccupiedDirectionIsUndoneOnConfirm()
    {
        PerBuildScene scene = EstateBuilding();
        scene.buildstateID = 1;
        scene.buildstateID_Last = 1;
        PerBuildShow show = scene.transform.Find("Show").GetComponent<PerBuildShow>();

        show.ZhuanBT();
        Assert.Equal("2", Mainload.BuildInto_m[0][6]);

        // Direction 3 overlaps another building: the turn shows it but keeps 2.
        scene.GetPeng(3, true);
        show.ZhuanBT();
        Assert.Equal(3, scene.buildstateID);
        Assert.Equal("2", Mainload.BuildInto_m[0][6]);

        scene.transform.Find("Show/UIBT/AllSet/SureBT").GetComponent<Button>().onClick.Invoke();
        Assert.Equal(2, scene.buildstateID);
    }
}

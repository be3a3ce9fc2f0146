using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

/// <summary>
/// The main scene's lists (the clan list AllShijiaList, the appointment list
/// AutoRenMingList, the event and task list BigEventPanel) and the in-game guide (PlayerGuide).
/// Each test keeps its saves in a folder of its own.
/// </summary>
public class ListsTests : OwnDataDir
{
    [Fact]
    public void PickingAClanInTheClanListOpensItsPage()
    {
        Play.Start("MainScene");
        string First = At("Canvas/AllShijiaList").GetComponent<Dropdown>().options[1].text;

        Play.Run("pick Canvas/AllShijiaList 1", "frames 2");

        Assert.True(At("Canvas/ShijiaPanel").activeSelf);
        Assert.Contains(FormulaData.GetShijiaName(Mainload.ShijiaIndex_click, false), First);
        Assert.Equal(0, At("Canvas/AllShijiaList").GetComponent<Dropdown>().value);
    }

    [Fact]
    public void AWarReportIsListedAndItsClickOpensTheReport()
    {
        Play.Start("MainScene");
        // County 0 of city 0 falls to rebels (as a lost battle's report has it, PerZhanBao) and the
        // court marches on it (as PerCityKingAttack's button starts it).
        FormulaData.LostCity_PanJun(0, 0, "3", "1000");
        FormulaData.ToWarCityXian_KingZhuDong(0, 0);
        Play.Run("frames 3");

        string Listed = Play.Run("show Canvas/BigEventPanel/AllEvent/Viewport/Content/0");
        Assert.Contains("<PerWarEvent,Button,Text> \"Text_UIA 967 Text_UIA 68 @ Text_City 0.0\"", Listed);

        Play.Run("click Canvas/BigEventPanel/AllEvent/Viewport/Content/0", "frames 2");

        Assert.True(At("Canvas/WarEventInfoPanel").activeSelf);
        Assert.Equal(0, Mainload.WarEventIndex_Click);
    }

    [Fact]
    public void ANewGamesTaskOrdersAreListedFiveAtATimeAndARemovedOneMakesRoom()
    {
        Play.Start("MainScene");
        string Content = "Canvas/BigEventPanel/AllEvent/Viewport/Content";
        Assert.Contains("\"Text_AllTaskOrder 4.0", Play.Run("show " + Content + "/4"));
        Assert.Equal(5, At(Content).transform.childCount);

        Play.Run("click " + Content + "/1", "frames 2", "click Canvas/TaskOrderPanel/RemoveBT", "frames 3");

        Assert.False(At("Canvas/TaskOrderPanel").activeSelf);
        Assert.Contains("\"Text_AllTaskOrder 5.0", Play.Run("show " + Content + "/4"));
    }

    [Fact]
    public void TheGuideRunsToItsEndAndTheCameraThenMovesByItsKeysAndTheMapTakesEscape()
    {
        // The first game has the opening guide only.
        Play.SavedGame(() => Assert.False(At("Canvas/PlayerGuide").activeSelf));
        Transform Camera = At("Main Camera").transform;
        Vector3 Before = Camera.position;
        Play.Run("key S", "key S", "key S");
        Assert.Equal(Before, Camera.position);
        Assert.True(At("Canvas/PlayerGuide/0").activeInHierarchy);

        // A step takes two releases of its button: the first shows its line whole.
        for (int i = 0; i < AllText.Text_Guide.Count; i++)
        {
            Play.Run("frames 2", "up Canvas/PlayerGuide/" + i + "/BackBT", "frames 2", "up Canvas/PlayerGuide/" + i + "/BackBT");
        }
        Play.Run("frames 2");
        Assert.Equal(10000, Mainload.Guide_order);
        Assert.Null(At("Canvas/PlayerGuide"));

        Play.Run("key S", "key S", "key S");
        Assert.True(Camera.position.y < Before.y);
        Play.Run("key C", "frames 2");
        Assert.True(At("Canvas/MapPanel").activeSelf);
        Play.Run("key Escape", "frames 2");
        Assert.False(At("Canvas/MapPanel").activeSelf);
    }

    [Fact]
    public void TheAppointmentListTakesAnOpenEntryAndRefusesALockedOne()
    {
        // A county's magistrate of the player's clan opens entries 0 and 6 (the list reads it as it wakes).
        Play.SavedGame(() => Mainload.CityData_now[0][1][0] = "-1|" + Mainload.Member_now[0][0]);

        Play.Run("pick Canvas/AutoRenMingList 6");
        Assert.Equal(6, Mainload.PerData[1]);

        Play.Run("pick Canvas/AutoRenMingList 3");
        Assert.Equal(6, Mainload.PerData[1]);
        Assert.Equal(6, At("Canvas/AutoRenMingList").GetComponent<Dropdown>().value);
        Assert.Contains("Text_TipShow 317", Play.Run("frames 2", "show TipShow_Show"));
    }
}

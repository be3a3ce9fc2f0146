using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

/// <summary>
/// From the start menu into a game. Each test keeps its saves in a folder of its own.
/// </summary>
public class StartTests : OwnDataDir
{
    [Fact]
    public void MainloadStartFixesTheCulture()
    {
        CultureInfo.DefaultThreadCurrentCulture = new CultureInfo("de-DE");
        Play.Start("MainScene");
        Assert.Equal("1234.5", 1234.5f.ToString(CultureInfo.DefaultThreadCurrentCulture));
    }

    [Fact]
    public void ASavedSlotContinuesItsGame()
    {
        Play.Start("MainScene");
        string clan = Mainload.FamilyData[1];
        // The pause menu's save and exit.
        Play.Run("key Escape", "frames 20", "click GamePausePanel/PanelA/S_ExitBT", "frames 90");

        Play.Run("click GongGaoPanel/CloseBT", "click StartGameUI/0/StartBT");
        Assert.Equal(clan, At("CunDangUI/AllCunDang/0/Text").GetComponent<Text>().text);
        Play.Run("click CunDangUI/AllCunDang/0", "frames 70");

        Assert.Equal("MainScene", StandIn.Engine.ActiveScene);
        Assert.False(Mainload.isFirstGame);
        Assert.False(At("Canvas/PreGameGuide").activeSelf);
        Assert.EndsWith(clan, At("MainUI_L_TopUI/Clan/Text").GetComponent<Text>().text);
    }

    [Fact]
    public void ANewGameKeepsTheChosenNameAndCounty()
    {
        Play.Start("StartGame");
        // The opening guide was finished once: an empty slot goes to the story.
        Mainload.IsPreGuideFinish = true;
        Play.Run("click GongGaoPanel/CloseBT", "click StartGameUI/0/StartBT", "click CunDangUI/AllCunDang/1", "frames 2");
        Play.Run("key " + Mainload.FastKey[0], "frames 1", "click InitGameUI/SelectCityBT", "click SelectCityUI/AllCity/3/Show/AllXian/2");
        Play.Run("type InitGameUI/Name Lin", "click InitGameUI/StartBT", "frames 70");

        Assert.Equal("MainScene", StandIn.Engine.ActiveScene);
        Assert.Equal("1", Mainload.CunDangIndex_now);
        Assert.Equal("Text_UIA 1383 Text_City 3.2 Lin", At("MainUI_L_TopUI/Clan/Text").GetComponent<Text>().text);
    }

    [Fact]
    public void TheFirstGamesGuideStepsOnToTheStory()
    {
        Play.Start("MainScene");
        Assert.True(At("Canvas/PreGameGuide/-1").activeInHierarchy);
        // A step with a typed line takes two clicks: the first shows the line whole.
        for (int i = -1; i <= 49; i++)
        {
            Play.Run("frames 2", "click PreGameGuide/" + i, "frames 2", "click PreGameGuide/" + i);
        }
        Play.Run("frames 2");

        Assert.Equal("Story", StandIn.Engine.ActiveScene);
        Assert.True(Mainload.IsPreGuideFinish);
    }
}

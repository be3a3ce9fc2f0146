/*
 * Tests when the tip bar shows and how it is marked seen. Step 0 opens with the build panel and is
 * paged through with NextBT until it closes and Guide_Nei[0] becomes 1; it does not show again.
 * Step 1 opens on entering a bought farm and is closed by Escape. Neither shows in a first game
 * nor in a saved game whose in-game guide is unfinished.
 */
using UnityEngine.UI;
using Xunit;
using static Play;

/// <summary>
/// The inner guide's tip bar PerNeiGameGuide, shown while its step is set and not yet seen.
/// Each test keeps its saves in a folder of its own.
/// </summary>
public class InnerGuideTests : OwnDataDir
{
    [Fact]
    public void TheBuildPanelShowsStep0UntilItsLastPageAndNotOnceSeen()
    {
        Play.SavedGame(() => Mainload.Guide_order = 10000);
        Play.Run("click MainUI_BottomUI/BuildBT", "frames 20");
        string[] Pages = AllText.NeiGameGuideText[0][Mainload.SetData[4]].Split('|');
        // Each page's @ is replaced by the name of FastKey[2] before it is shown.
        Assert.Equal(Pages[0].Replace("@", Mainload.FastKey[2].ToString()), At("PerNeiGameGuide/Panel/Tip").GetComponent<Text>().text);

        // One NextBT click per page: the bar is still open before each, and the last click closes
        // it and marks step 0 seen.
        for (int i = 0; i < Pages.Length; i++)
        {
            Assert.True(At("Canvas/PerNeiGameGuide").activeSelf);
            Play.Run("click PerNeiGameGuide/NextBT", "frames 2");
        }
        Assert.False(At("Canvas/PerNeiGameGuide").activeSelf);
        Assert.Equal(1, Mainload.Guide_Nei[0]);

        Play.Run("key Escape", "frames 2", "click MainUI_BottomUI/BuildBT", "frames 20");
        Assert.True(At("Canvas/BuildPanel").activeSelf);
        Assert.False(At("Canvas/PerNeiGameGuide").activeSelf);
    }

    [Fact]
    public void EnteringAFarmShowsStep1AndTheCloseKeyClosesItAsSeen()
    {
        FarmTests.BoughtFarm();
        Assert.True(At("Canvas/PerNeiGameGuide").activeSelf);
        Assert.Equal(AllText.NeiGameGuideText[1][Mainload.SetData[4]].Split('|')[0], At("PerNeiGameGuide/Panel/Tip").GetComponent<Text>().text);
        Play.Run("key Escape", "frames 2");
        Assert.False(At("Canvas/PerNeiGameGuide").activeSelf);
        Assert.Equal(1, Mainload.Guide_Nei[1]);
    }

    [Fact]
    public void NothingShowsInTheFirstGameNorDuringTheInGameGuide()
    {
        Play.Start("MainScene");
        // The in-game guide is marked finished, so here only the first game keeps the tip hidden.
        Mainload.Guide_order = 10000;
        Play.Run("click MainUI_BottomUI/BuildBT", "frames 20");
        Assert.False(At("Canvas/PerNeiGameGuide").activeSelf);

        Play.SavedGame();
        Play.Run("click MainUI_BottomUI/BuildBT", "frames 20");
        Assert.True(At("Canvas/BuildPanel").activeSelf);
        Assert.False(At("Canvas/PerNeiGameGuide").activeSelf);
    }
}

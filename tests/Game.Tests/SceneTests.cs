// Each scene built by the player's builder holds the scripts that drive it.
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

/// <summary>
/// Starts each scene through the player's builder and checks what its scripts set up: the area's
/// left panel, the settings' key rebinding and the story's exit.
/// </summary>
public class SceneTests
{
    [Fact]
    public void MainSceneShowsTheLeftDataPanelOfTheAreaItStartsIn()
    {
        Play.Start("MainScene");
        Play.Run("frames 2");
        // Area type (SceneID's first field) -> its data panel, and a caption that panel's own script sets.
        Dictionary<string, string[]> panels = new Dictionary<string, string[]>
        {
            ["M"] = new[] { "Fudi_Data", "ManageBT", "Text_UIA 962" },
            ["F"] = new[] { "Fengdi_Data", "ActBT", "Text_UIA 957" },
            ["Z"] = new[] { "NongZ_Data", "ManageBT", "Text_UIA 962" },
            ["S"] = new[] { "ShopS_Data", "ManageBT", "Text_UIA 962" },
            ["H"] = new[] { "KingCity_Data", "KingBT", "Text_UIA 53" },
        };
        // The first part of SceneID picks the expected row, e.g. "M|..." selects Fudi_Data.
        string[] shown = panels[Mainload.SceneID.Split('|')[0]];
        foreach (string[] panel in panels.Values)
        {
            // Exactly the matching panel is active; the other four must be inactive.
            Assert.Equal(panel == shown, At("Canvas/MainUI_LeftUI/" + panel[0]).activeSelf);
        }
        Assert.Equal(shown[2], At("MainUI_LeftUI/" + shown[0] + "/" + shown[1] + "/Text").GetComponent<Text>().text);
    }

    [Fact]
    public void StartMenuOpensSettingsWhoseKeyRowsRebindTheHotKeys()
    {
        Play.Start("StartGame");
        // FastKey is static on Mainload, so the old binding is restored in the finally, or F5
        // would carry into later tests.
        KeyCode bound = Mainload.FastKey[3];
        try
        {
            // The first start shows the announcement once; closing it brings the menu back.
            Play.Run("click GongGaoPanel/CloseBT");
            Assert.Equal("Text_UIA 1", At("StartGameUI/0/SetBT/Text").GetComponent<Text>().text);
            Play.Run("click StartGameUI/0/SetBT");
            Assert.True(At("Canvas/SetPanel").activeSelf);
            Assert.False(At("Canvas/StartGameUI").activeSelf);
            // Clicking KeyShow and then pressing F5 rebinds row 3; both the array and the row's
            // label must change.
            Play.Run("click SetPanel/Key_3/KeyShow", "key F5");
            Assert.Equal(KeyCode.F5, Mainload.FastKey[3]);
            Assert.Equal("F5", At("SetPanel/Key_3/KeyShow/Text").GetComponent<Text>().text);
        }
        finally
        {
            Mainload.FastKey[3] = bound;
        }
    }

    [Fact]
    public void ClosingTheStoryOpensTheNewGameSetUp()
    {
        Play.Start("Story");
        // The story opens on its first guide line.
        Assert.Equal("PreGameGuideText 39", At("StoryUI/4/ManLog/Text").GetComponent<Text>().text);
        // Pressing the key bound in FastKey[0] leaves the story for the new game set-up.
        Play.Run("key " + Mainload.FastKey[0]);
        Assert.True(At("Canvas/InitGameUI").activeSelf);
        Assert.False(At("Canvas/StoryUI").activeSelf);
    }
}

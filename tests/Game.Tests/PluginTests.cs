// The jobs that run through the plug-ins (Easy Save, Steam stats, DOTween), through the game's code.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// Runs save deletion, store stat output and a panel's slide-in through the game's own code.
/// </summary>
public class PluginTests
{
    [Fact]
    public void DeletingTheSavesFromTheStartMenuRemovesTheSaveFolder()
    {
        Play.Start("StartGame");
        Play.Run("click GongGaoPanel/CloseBT");
        // Writes the settings first, so the FW folder exists before the delete is tried.
        SaveData.SaveSetData();
        string saves = Path.Combine(Application.persistentDataPath, "FW");
        Assert.True(Directory.Exists(saves));
        // The start menu's buttons sit under child 0 in language 0 and under child 1 in any other
        // language.
        string layout = Mainload.SetData[4] == 0 ? "0" : "1";
        Play.Run("click StartGameUI/" + layout + "/DelCunBT", "click ClearDataPanel/SureBT");
        Assert.False(Directory.Exists(saves));
    }

    [Fact]
    public void AQueuedRecordReachesTheStoreStats()
    {
        Play.Start("MainScene");
        StringWriter output = new StringWriter();
        TextWriter console = Console.Out;
        // The stat upload is seen only through console output; the finally restores the console
        // even if the frames throw.
        Console.SetOut(output);
        try
        {
            // A queued pair; after three frames the output must hold its second value as
            // stat_chiid=1000.
            Mainload.AchDataUpdate.Add(new List<int> { 22, 1000 });
            Play.Run("frames 3");
        }
        finally
        {
            Console.SetOut(console);
        }
        Assert.Contains("stat_chiid=1000", output.ToString());
    }

    [Fact]
    public void ThePauseMenuSlidesInToItsPlace()
    {
        Play.Start("MainScene");
        Play.Run("key Escape");
        Transform pause = Commands.Find("Canvas", TextWriter.Null).transform.Find("GamePausePanel");
        // Right after Escape the panel still sits above its place; thirty frames later it rests at
        // the origin.
        Assert.True(pause.Find("PanelA").localPosition.y > 0);
        Play.Run("frames 30");
        Assert.Equal(Vector3.zero, pause.Find("PanelA").localPosition);
    }
}

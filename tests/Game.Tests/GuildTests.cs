using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

/// <summary>The guild (CityShangHuiPanel) opens from its building in a city area.</summary>
public class GuildTests : OwnDataDir
{
    [Fact]
    public void TheKind30BuildingInACityOpensTheGuildAndItsTaskPageListsTheGuildsTasks()
    {
        Play.SavedGame();
        Transform tasks = null;
        // The guild posts a task at its first look of a month four times in five
        // (CityShangHuiPanelA): the saved game is loaded again until one is posted.
        for (int i = 0; i < 10 && (tasks == null || tasks.childCount == 0); i++)
        {
            if (i > 0)
            {
                Play.Start("MainScene");
            }
            Play.Run("pick KuaiToScene 1", "frames 90");
            string guild = "CBI" + Mainload.BuildInto_c.FindIndex(b => Mainload.AllBuilddata[int.Parse(b[1])][5] == "30") + "/Show/UI/OpenBT";
            Play.Run("enter " + guild, "down " + guild, "up " + guild, "frames 2");
            Assert.True(At("Canvas/CityShangHuiPanel").activeSelf);
            tasks = At("CityShangHuiPanel/PanelA/AllTask/Viewport/Content").transform;
        }

        string[] guildTasks = Mainload.ShangHui_now[int.Parse(Mainload.SceneID.Split('|')[1])][1].Split('|');
        Assert.Equal(guildTasks.Length, tasks.childCount);
        for (int i = 0; i < guildTasks.Length; i++)
        {
            Assert.Contains(AllText.Text_AllProp[int.Parse(guildTasks[i].Split('@')[2])][Mainload.SetData[4]], tasks.Find(i.ToString()).GetComponent<Text>().text);
        }
    }
}

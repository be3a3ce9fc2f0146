using System.Collections.Generic;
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

    [Fact]
    public void AMemberLeavingTheGuildLeavesTheOthersTheYearsSinceItsLastSettlement()
    {
        Play.SavedGame();
        Play.Run("pick KuaiToScene 1", "frames 90");
        int city = int.Parse(Mainload.SceneID.Split('|')[1]);
        string guild = "CBI" + Mainload.BuildInto_c.FindIndex(b => Mainload.AllBuilddata[int.Parse(b[1])][5] == "30") + "/Show/UI/OpenBT";
        Play.Run("enter " + guild, "down " + guild, "up " + guild, "frames 2");
        // The player's seat, with the most contribution so that it is listed first, is given to the head.
        Mainload.ShangHui_now[city][0] = Mainload.ShangHui_now[city][0].Replace("-1@0^null@0", "-1@0^null@1000");
        Play.Run("click CityShangHuiPanel/PanelA/MemberBT", "frames 2", "click CityShangHuiPanel/PanelB/AllMember/Viewport/Content/0", "frames 2");
        Assert.StartsWith("-1@0^" + Mainload.Member_now[0][0] + "@", Mainload.ShangHui_now[city][0]);

        // Four years after the guild's last settlement the head leaves it.
        Mainload.ShangHui_now[city][2] = (Mainload.Time_now[0] - 4).ToString();
        string[] before = Mainload.ShangHui_now[city][0].Split('|');
        Play.Run("click CityShangHuiPanel/PanelA/MemberBT", "frames 2", "click CityShangHuiPanel/PanelA/AllMember/Viewport/Content/PerMBShangHui(Clone)/Icon/0", "frames 2");

        string[] after = Mainload.ShangHui_now[city][0].Split('|');
        Assert.StartsWith("-1@-1^null@", after[0]);
        for (int i = 1; i < before.Length; i++)
        {
            List<string> member = Mainload.Member_other[int.Parse(before[i].Split('@')[0])].Find(m => m[0] == before[i].Split('@')[1]);
            Assert.Equal(float.Parse(before[i].Split('@')[2]) + float.Parse(member[6]) * 4 / 100, float.Parse(after[i].Split('@')[2]), 3);
        }
    }
}

using System.Collections.Generic;
using System.IO;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The parts inside panels, buildings and prefabs that only the scene or prefab held.
/// Each test keeps its saves in a folder of its own.
/// </summary>
public class PartsTests : OwnDataDir
{
    static Transform At(string path) => Commands.Find(path, new StringWriter()).transform;

    [Fact]
    public void TheLedgersTotalsFollowTheGamesFigures()
    {
        Play.Start("MainScene");
        Play.Run("key M", "frames 10");
        ZhangMuPanelA Ledger = At("ZhangMuPanel/PanelA").GetComponent<ZhangMuPanelA>();
        int Coins = Ledger.Coins_JieYu;
        int Golds = Ledger.Gold_JieYu;

        // The month's income (row "2"), a duty's cost (a "4" row) and a duty's gold (another).
        Mainload.GetMoney_Month[0] += 300;
        Mainload.ZhiZeData_ZhangMu[0] = 40;
        Mainload.ZhiZeData_ZhangMu[5] = 7;
        Play.Run("key Escape", "frames 2", "key M", "frames 10");

        Assert.Equal(FormulaData.NumShow(Coins + 300 - 40), At("ZhangMuPanel/PanelA/Coins/Num").GetComponent<Text>().text);
        Assert.Equal(FormulaData.NumShow(Golds + 7), At("ZhangMuPanel/PanelA/Gold/Num").GetComponent<Text>().text);
    }

    [Fact]
    public void TheMembersTabsOpenFromTheTreesPopUpAndChangeTheReading()
    {
        Play.Start("MainScene");
        Mainload.Member_now[0][19] = "1@100@null";
        Play.Run("click MainUI_BottomUI/ZupuBT", "frames 5", "click ZupuPanel/PanelA/AllMember/Viewport/Content/Member/0|0/Show/0|0", "frames 20");

        Play.Run("click ZupuPanel/PerMemberNowPanel/ActBT3", "pick ZupuPanel/PanelB/ShowA/SelectClass 2");

        Assert.StartsWith("3@", Mainload.Member_now[0][19]);
    }

    [Fact]
    public void TheRotateKeyTurnsTheSelectedBuilding()
    {
        string building = AreaTests.Estate() + "/M/TMB1";
        PerBuildScene Build = Engine.FindPath(building).GetComponent<PerBuildScene>();
        // The cursor is over the building's own cell as it is pressed.
        string[] Cell = Mainload.BuildInto_m[1][5].Split('|');
        Play.Run("click MainUI_BottomUI/BuildBT", "frames 2", "touch MousePoint/Point PoisA/" + Cell[0] + " PoisB/" + Cell[1], "down " + building + "/Show/UI/AllDrag/0|0", "up " + building + "/Show/UI/AllDrag/0|0", "frames 40");
        int State = Build.buildstateID;

        Play.Run("key " + Mainload.FastKey[2], "frames 1");

        Assert.Equal(State >= 0 ? (State + 1) % 4 : State == -4 ? -1 : State - 1, Build.buildstateID);
        Assert.Equal(Build.buildstateID.ToString(), Mainload.BuildInto_m[1][6]);
    }

    [Fact]
    public void InTheCapitalARoyalsRowOpensTheAudience()
    {
        Play.Capital();
        // Each palace building shows a royal now and then, at random.
        string Row = null;
        for (int i = 0; i < 100 && Row == null; i++)
        {
            Play.Run("frames 60");
            Transform Shows = At("KingMember");
            for (int k = 0; k < Shows.childCount && Row == null; k++)
            {
                Row = Shows.GetChild(k).childCount > 0 ? "KingMember/" + k + "/PerKMShow(Clone)" : null;
            }
        }

        Play.Run("click " + Row, "frames 2");

        Assert.True(At("Canvas/KingPostMeetPanel").gameObject.activeSelf);
    }

    [Fact]
    public void HoveringACourtOfficeShowsItsTip()
    {
        Play.Capital();
        Play.Run("click MainUI_LeftUI/KingCity_Data/InfoBT", "frames 10");

        // The first row is the highest office (level 2, the first): its tip is GuanInfo row 16.
        Play.Run("enter KingCityDataPanel/PanelA/AllGuan/Viewport/Content/PerWenGuanPosi(Clone)/GuanTipPoint", "frames 2");

        Assert.True(At("GuanInfoTip/Show").gameObject.activeSelf);
        Assert.Equal(AllText.GuanInfo[16][Mainload.SetData[4]], At("GuanInfoTip/Show/Info").GetComponent<Text>().text);
    }

    [Fact]
    public void HiringThroughTheServantsRoomAddsServants()
    {
        // TMB1, a servants' room of the new estate, repaired, opened and raised to level 2 (room for two).
        string room = AreaTests.Estate() + "/M/TMB1";
        int Servants = int.Parse(Mainload.Fudi_now[0][2]);
        Play.Run("click " + room + "/Show/UI/Fix/FixBuild", "enter " + room + "/Show/UI/OpenBT", "up " + room + "/Show/UI/OpenBT", "frames 2", "click H_PuRoom_Panel/PanelA/UpBT");

        Play.Run("click H_PuRoom_Panel/PanelA/ZhaoMuBT", "type H_PuRoom_Panel/PanelB/RenNum 2", "click H_PuRoom_Panel/PanelB/SureBT", "frames 100");

        Assert.Equal(Servants + 2, int.Parse(Mainload.Fudi_now[0][2]));
        Assert.Equal("2", Mainload.BuildInto_m[1][3]);
        Assert.Equal(AllText.Text_UIA[704][Mainload.SetData[4]].Replace("@", "2"), At("H_PuRoom_Panel/PanelC/TipD").GetComponent<Text>().text);
    }

    [Fact]
    public void AResidentsHouseShowsItsEventWhoseClickOpensTheEventPanel()
    {
        // A saved game past the in-game guide (the pause menu's save and exit) loaded again, in its
        // first city.
        Play.SavedGame(() => Mainload.Guide_order = 10000);
        Play.Run("pick KuaiToScene 1", "frames 120");
        string Button = Mainload.BuildInto_c.Find(Row => Mainload.AllBuilddata[int.Parse(Row[1])][5] == "26")[0] + "/Show/UIBT/MinJuEventBT/";
        // Events 0 and 1 have buttons (MinJuEven_0, MinJuEven_1), each as likely as its row says.
        Mainload.AllEventMinJuData = new List<List<string>> { new List<string> { "100" }, new List<string> { "100" } };
        for (int i = 0; i < 30 && !At(Button + "0").gameObject.activeSelf && !At(Button + "1").gameObject.activeSelf; i++)
        {
            Play.Run("frames 60");
        }

        Play.Run("click " + Button + (At(Button + "0").gameObject.activeSelf ? "0" : "1"), "frames 2");

        Assert.True(At("Canvas/MinJuEventPanel").gameObject.activeSelf);
    }
}

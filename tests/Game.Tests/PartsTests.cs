using System.IO;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Issue 26: the parts inside panels, buildings and prefabs that only the scene or prefab held.
/// </summary>
public class PartsTests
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
}

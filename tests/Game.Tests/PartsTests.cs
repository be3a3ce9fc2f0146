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

    /// <summary>The capital, as a clan that holds an office there lists it in the area list.</summary>
    static void Capital()
    {
        Play.Start("MainScene");
        Mainload.KingCityData_now[15] = "1";
        Play.Run("frames 5");
        int Index = Engine.FindPath("Canvas/KuaiToScene").GetComponent<Dropdown>().options.FindIndex(o => o.text == AllText.Text_UIA[1281][Mainload.SetData[4]]);
        Play.Run("pick KuaiToScene " + Index, "frames 120");
    }

    [Fact]
    public void InTheCapitalARoyalsRowOpensTheAudience()
    {
        Capital();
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
        Capital();
        Play.Run("click MainUI_LeftUI/KingCity_Data/InfoBT", "frames 10");

        // The first row is the highest office (level 2, the first): its tip is GuanInfo row 16.
        Play.Run("enter KingCityDataPanel/PanelA/AllGuan/Viewport/Content/PerWenGuanPosi(Clone)/GuanTipPoint", "frames 2");

        Assert.True(At("GuanInfoTip/Show").gameObject.activeSelf);
        Assert.Equal(AllText.GuanInfo[16][Mainload.SetData[4]], At("GuanInfoTip/Show/Info").GetComponent<Text>().text);
    }
}

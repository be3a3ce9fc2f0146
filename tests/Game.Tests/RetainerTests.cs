/*
 * Opens the family tree in a fresh main scene and adds one retainer row to Mainload.MenKe_Now. It
 * opens that retainer's pop-up from its card, then uses the pop-up's first action on a clan
 * member. It checks that the pop-up closes, that PanelR's confirm button shows, and that the
 * member's field 30 drops by the current TiliCost.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

/// <summary>The family tree's retainer pop-up (PerMenKePanel) and the pages it opens.</summary>
public class RetainerTests
{
    [Fact]
    public void ARetainersCardOpensItsPopUpAndAMembersSceneWithIt()
    {
        Play.Start("MainScene");
        // The first member whose field 6 reaches OldFenjie[1]; its index is also its card's name
        // in PanelQ's list.
        int member = Mainload.Member_now.FindIndex(m => int.Parse(m[6]) >= Mainload.OldFenjie[1]);
        // The retainer row copies this member's fifth part of field 4.
        string sex = Mainload.Member_now[member][4].Split('|')[4];
        // A new game has no retainer: one row in the shape a hire writes (Event_20_PanelA, ShopPanelRS).
        Mainload.MenKe_Now.Add(new List<string> { "MK1", "0|0|0|0", "Retainer|0|0|0|" + sex + "|0|0|0|0|null", "30", "40", "40", "40", "40", "50",
            "0|null|null", "0", "5", "1", "20", "50", "30", "0", "-1", "0", "100", "0", "0" });
        int stamina = int.Parse(Mainload.Member_now[member][30]);

        Run("click MainUI_BottomUI/ZupuBT", "frames 5", "click ZupuPanel/PanelA/SelectB", "frames 2", "click ZupuPanel/PanelA/AllMenke/Viewport/Content/0", "frames 20");
        Assert.Equal("Retainer", At("ZupuPanel/PerMenKePanel/Name").GetComponent<Text>().text);

        Run("click ZupuPanel/PerMenKePanel/ActBT0", "frames 2", "click ZupuPanel/PanelQ/AllMember/Viewport/Content/" + member, "frames 150");

        Assert.False(At("ZupuPanel/PerMenKePanel").activeSelf);
        Assert.True(At("ZupuPanel/PanelR/SureBT").activeSelf);
        // Stamina before minus TiliCost[TiliCostIndex], e.g. 100 with a cost of 20 leaves 80.
        Assert.Equal(stamina - Mainload.TiliCost[Mainload.TiliCostIndex], int.Parse(Mainload.Member_now[member][30]));
    }
}

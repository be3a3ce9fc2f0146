using System.Collections.Generic;
using Xunit;

/// <summary>
/// The palace event (kind "9": the throne is empty), queued at a ruler's death
/// (FormulaData.Member_King_Dead) or by a month that finds no ruler (MainUpdate), shown by
/// EventShow in Event_9_Panel: the crown prince succeeds, or the member the player backs among the
/// royals, or with none left a family takes the throne.
/// </summary>
public class PalaceTests
{
    // The new game's ruler (Mainload's first royal) dies as his lifespan ends (MainUpdate's year).
    static List<string> KingDies()
    {
        List<string> King = Mainload.Member_King[0];
        FormulaData.Member_King_Dead(0);
        // EventShow shows it the next frame; its buttons are wired in the frame after.
        Play.Run("frames 2");
        Assert.Equal(new List<string> { "9", King[0] }, Mainload.Event_now[0]);
        return King;
    }

    static void AssertClosed()
    {
        Assert.Contains("Event_9_Panel (inactive)", Play.Run("show EventShow/Event_9_Panel"));
        Assert.DoesNotContain(Mainload.Event_now, e => e[0] == "9");
        Assert.Equal(Mainload.Event_now.Count > 0, Mainload.isShowPanel);
        Assert.Single(Mainload.Member_King, m => m[9] == "6@5@0@-1@-1|0");
    }

    [Fact]
    public void TheCrownPrinceSucceedsADeadRuler()
    {
        Play.Start("MainScene");
        // A royal raised to crown prince, as the court's recommendation does (FormuAct.TaiZi_King_TuiJian).
        List<string> TaiZi = Mainload.Member_King[1];
        TaiZi[9] = "6@4@1@-1@-1|0";
        int Month = Mainload.Time_now[1];
        List<string> King = KingDies();

        string Shown = Play.Run("show EventShow/Event_9_Panel/PanelA", "show EventShow/Back");
        Assert.Contains("TipA <Text> \"Text_UIA 495\"", Shown);
        Assert.Contains(King[2].Split('|')[0], Shown);
        Assert.DoesNotContain("(inactive)", Shown);
        Play.Run("frames 240");
        Assert.Equal(Month, Mainload.Time_now[1]);

        Play.Run("click EventShow/Event_9_Panel/PanelA/SureBT");

        Assert.DoesNotContain(King, Mainload.Member_King);
        Assert.Equal("6@5@0@-1@-1|0", TaiZi[9]);
        Assert.Contains("Text_UIA 1365 " + TaiZi[2].Split('|')[0], Play.Run("show EventShow/Event_9_Panel/PanelF"));
        Play.Run("click EventShow/Event_9_Panel/PanelF/SureBT");
        AssertClosed();
    }

    [Fact]
    public void AMonthWithNoRulerCrownsTheRoyalThePlayerBacks()
    {
        Play.Start("MainScene");
        // No ruler, nor a child of his whom the month could make crown prince or vassal king.
        Mainload.Member_King.RemoveAll(m => m[9].StartsWith("6@5") || m[9].StartsWith("6@4") || m[9].StartsWith("6@3"));
        // The player's clan holds the throne: no court decree comes first, and its pick succeeds
        // outright (Event_9_PanelC).
        Mainload.FamilyData[9] = "1";
        Mainload.Time_now[1] = 5;

        // The month's pass over the royals takes a frame a member.
        Play.Run("frames 300");
        Assert.Equal(new List<string> { "9", "nullABC" }, Mainload.Event_now[0]);
        Assert.Contains("TipA <Text> \"Text_UIA 496\"", Play.Run("show EventShow/Event_9_Panel/PanelA"));

        Play.Run("click EventShow/Event_9_Panel/PanelA/SureBT", "pick EventShow/Event_9_Panel/PanelB/AllMember 1",
            "click EventShow/Event_9_Panel/PanelB/SureBT");

        List<string> NewKing = Mainload.Member_King.Find(m => m[9] == "6@5@0@-1@-1|0");
        string Shown = Play.Run("show EventShow/Event_9_Panel/PanelC");
        Assert.Contains("Text_UIA 1384 " + NewKing[2].Split('|')[0], Shown);
        Assert.Contains("Text_UIA 501", Shown);
        Play.Run("click EventShow/Event_9_Panel/PanelC/SureBT");
        AssertClosed();
    }

    [Fact]
    public void ARulerDyingWithoutHeirsLeavesTheThroneToAFamily()
    {
        Play.Start("MainScene");
        Mainload.Member_King.RemoveRange(1, Mainload.Member_King.Count - 1);
        List<string> King = KingDies();

        Play.Run("click EventShow/Event_9_Panel/PanelA/SureBT", "click EventShow/Event_9_Panel/PanelD/CancelBT",
            "click EventShow/Event_9_Panel/PanelE/ShowA/SureBT");
        Assert.DoesNotContain("PanelG (inactive)", Play.Run("show EventShow/Event_9_Panel/PanelG"));
        Play.Run("click EventShow/Event_9_Panel/PanelG/SureBT");

        Assert.DoesNotContain(King, Mainload.Member_King);
        AssertClosed();
    }
}

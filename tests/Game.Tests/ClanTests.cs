using System.Collections.Generic;
using Xunit;

/// <summary>
/// The clan head's resolution of clan events (CreateMemberEvent.ZuZhang_ResolveShiJiaEvent)
/// and the exam timetable (MainUpdate's KejuID), through the running main scene.
/// </summary>
public class ClanTests
{
    [Fact]
    public void AClanEventWithThePlayersClanReachesThePlayer()
    {
        Play.Start("MainScene");
        string Rival = Mainload.Member_other[0][0][0];

        CreateMemberEvent.ZuZhang_ResolveShiJiaEvent(75, -1, 0, 0, 0, 0, 0);

        Assert.Equal(new List<string> { "20", "75|-1@0@" + Mainload.Member_now[0][0] + "|0@0@" + Rival + "|null|0" }, Mainload.Event_now[Mainload.Event_now.Count - 1]);
    }

    [Fact]
    public void AClanEventBetweenTwoRivalsChangesTheirRelation()
    {
        Play.Start("MainScene");
        int Events = Mainload.Event_now.Count;
        float Before = Relation(1, 2), BeforeMirror = Relation(2, 1);

        CreateMemberEvent.ZuZhang_ResolveShiJiaEvent(3, 1, 0, 0, 2, 0, 0, "4@0");

        Assert.Equal(Events, Mainload.Event_now.Count);
        Assert.Equal(Before - 1, Relation(1, 2), 3);
        Assert.Equal(BeforeMirror - 1, Relation(2, 1), 3);
    }

    /// <summary>Clan A's relation to clan B: its "B@value" pair in ShiJia_Now[A][8], else 0.</summary>
    static float Relation(int A, int B)
    {
        foreach (string Pair in Mainload.ShiJia_Now[A][8].Split('|'))
        {
            if (Pair.Split('@')[0] == B.ToString())
            {
                return float.Parse(Pair.Split('@')[1]);
            }
        }
        return 0;
    }

    [Fact]
    public void InAnExamMonthRivalsSitItAndThePlayerIsAsked()
    {
        Play.Start("MainScene");
        Mainload.Time_now[0] = 2;
        Mainload.Time_now[1] = 1;
        // A grown son of clan 0 with no rank yet and enough learning ([4]) to pass round 0.
        List<string> Rival = Mainload.Member_other[0].FindLast(Member => Member[2].Split('|')[4] == "1" && int.Parse(Member[3]) >= Mainload.OldFenjie[1]);
        Rival[10] = "0";
        Rival[4] = "50";
        Rival[17] = "0";

        Play.Run("frames 300");

        Assert.Contains(new List<string> { "3", "0" }, Mainload.Event_now);
        Assert.NotEqual("0", Rival[10]);
    }

    [Fact]
    public void AClanThatBeatsAnotherLosesTheTroopsItsDefenceCost()
    {
        Play.Start("MainScene");
        // Clan 1 sends 500 of its 1000 troops (power 2) against clan 2's 300 at power 2, as the
        // head's staying out of event 115 resolves it (Event_20_PanelA.SelectC).
        Mainload.ShiJia_Now[1][11] = "1000|2";
        Mainload.ShiJia_Now[2][11] = "300|2";

        StayOutOf("1@0@null|32@500@2");

        Assert.Equal("700|2", Mainload.ShiJia_Now[1][11]);
        Assert.Equal("0|0", Mainload.ShiJia_Now[2][11]);
    }

    [Fact]
    public void AClanThatTakesTheCapitalLosesTheTroopsItsGarrisonCost()
    {
        Play.Start("MainScene");
        // Clan 1 sends 500 of its 1000 troops (power 2) against the capital (-2), a garrison of 300
        // at power 2 that no prince comes to help (no prince has more than 1000 troops).
        Mainload.ShiJia_Now[1][11] = "1000|2";
        Mainload.KingCityData_now[0] = "300|2";
        Mainload.WangGData_now.ForEach(Prince => Prince[5] = "0");

        StayOutOf("1@0@null|32@500@-2");

        Assert.Equal("700|2", Mainload.ShiJia_Now[1][11]);
    }

    /// <summary>The head stays out (SelectC) of event 115 between the given sides.</summary>
    static void StayOutOf(string Sides)
    {
        Mainload.Event_now.Add(new List<string> { "20", "115|-1@0@" + Mainload.Member_now[0][0] + "|" + Sides + "|0" });
        Play.Run("frames 3", "click EventShow/Event_20_Panel/PanelA/SelectC", "frames 2");
    }
}

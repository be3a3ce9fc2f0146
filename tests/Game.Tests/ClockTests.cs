using System.Collections.Generic;
using Xunit;

/// <summary>
/// The game clock, MainUpdate's Update: a month every 240 frames of play, then the
/// month's (and at a new year the year's) updates.
/// </summary>
public class ClockTests
{
    [Fact]
    public void AMonthsTickAdvancesTheMonthAndRunsTheMembersMonth()
    {
        Play.Start("MainScene");
        Mainload.Time_now[1] = 5;
        List<string> Member = Mainload.Member_now[0];
        string Age = Member[6];
        Member[21] = "100";
        // [31] field 0 is the member's monthly change of health.
        Member[31] = "-20" + Member[31].Substring(Member[31].IndexOf('|'));

        Play.Run("frames 240");

        Assert.Equal(6, Mainload.Time_now[1]);
        Assert.Equal("80", Member[21]);
        Assert.Equal(Age, Member[6]);
    }

    [Fact]
    public void AMonthsTickTakesOneMonthOffAMembersTimedBuff()
    {
        Play.Start("MainScene");
        Mainload.Time_now[1] = 5;
        // [23] holds the member's buffs, "id@months" ('|' between them).
        Mainload.Member_now[0][23] = "1@5";

        Play.Run("frames 240");

        Assert.Contains("1@4", Mainload.Member_now[0][23].Split('|'));
    }

    [Fact]
    public void AYearChangeAgesAMember()
    {
        Play.Start("MainScene");
        Mainload.Time_now[1] = 12;
        int Year = Mainload.Time_now[0];
        int Age = int.Parse(Mainload.Member_now[0][6]);

        Play.Run("frames 240");

        Assert.Equal(new List<int> { Year + 1, 1 }, Mainload.Time_now.GetRange(0, 2));
        Assert.Equal((Age + 1).ToString(), Mainload.Member_now[0][6]);
    }

    [Fact]
    public void NoMonthPassesWhilePaused()
    {
        Play.Start("MainScene");
        Mainload.PlayTimeRun[0] = 0;
        int Month = Mainload.Time_now[1];

        Play.Run("frames 240");

        Assert.Equal(Month, Mainload.Time_now[1]);
    }
}

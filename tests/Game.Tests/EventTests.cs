using System.Collections.Generic;
using Xunit;

/// <summary>
/// The events the game queues in Mainload.Event_now are shown one at a time by EventShow
/// (Canvas/EventShow): the panel of the head's kind with Back; a choice resolves it and the next
/// follows; the clock stands while one is shown.
/// </summary>
public class EventTests
{
    [Fact]
    public void AClanEventIsShownChosenAndTheNextFollows()
    {
        Play.Start("MainScene");
        List<string> Head = Mainload.Member_now[0];
        // The capital's tax post, held by the head, asks for the levy (event 94) as the year's
        // change does (MainUpdate.UpdateKingCityData), and a child is born behind it. The game's
        // own calls, out of the month's tick, whose chance events would come first.
        Mainload.Guan_JingCheng[0][3] = "-1|" + Head[0];
        CreateMemberEvent.ZuZhang_ResolveShiJiaEvent(94, -1, 0, 0, -1, 0, -1, "0@" + FormulaData.AuroShuiFuContry());
        FormulaData.New_MemberNow(1, 0, -1, 1);

        Play.Run("frames 2");
        Assert.Equal("20", Mainload.Event_now[0][0]);
        Assert.StartsWith("94|", Mainload.Event_now[0][1]);
        string Shown = Play.Run("show EventShow/Event_20_Panel/PanelA", "show EventShow/Back");
        Assert.Contains("Text_AllShijiaEvent_Auto 94", Shown);
        Assert.DoesNotContain("(inactive)", Shown.Split('\n')[1]);
        int Month = Mainload.Time_now[1];
        Play.Run("frames 240");
        Assert.Equal(Month, Mainload.Time_now[1]);

        Play.Run("click EventShow/Event_20_Panel/PanelA/SelectC");

        Assert.Equal("-1000", Head[12].Split('|')[1]);
        Assert.Contains("Event_20_Panel (inactive)", Play.Run("show EventShow/Event_20_Panel"));
        Assert.Equal("1", Mainload.Event_now[0][0]);
        Assert.Contains("Event_1_Panel <Event_1_Panel>", Play.Run("show EventShow/Event_1_Panel"));
    }

    [Fact]
    public void AClanEventWhoseMemberHasLeftIsDroppedAndTheNextShows()
    {
        Play.Start("MainScene");
        // Event 73 is queued for the head and his child, who leaves the clan before it shows.
        List<string> Child = Mainload.Member_now[1];
        Mainload.Event_now.Add(new List<string> { "20", "73|-1@0@" + Mainload.Member_now[0][0] + "|-1@0@" + Child[0] + "|4@0@0|0" });
        Mainload.Event_now.Add(new List<string> { "20", "84|0|null|null|0" });
        Mainload.Member_now.Remove(Child);

        Play.Run("frames 3");

        Assert.Equal("84|0|null|null|0", Mainload.Event_now[0][1]);
        Assert.Contains("Text_AllShijiaEvent_Auto 84", Play.Run("show EventShow/Event_20_Panel/PanelA/Info"));
    }

    [Fact]
    public void AClanEventWhoseSideIsAClanWithNoMemberIsShown()
    {
        Play.Start("MainScene");
        // Event 115 as the head's ruling queues it: clan 1 itself, no member, is the other side.
        Mainload.Event_now.Add(new List<string> { "20", "115|-1@0@" + Mainload.Member_now[0][0] + "|1@0@null|32@500@2|0" });

        Play.Run("frames 3");

        Assert.StartsWith("115|", Mainload.Event_now[0][1]);
        Assert.Contains("Text_AllShijiaEvent_Auto 115", Play.Run("show EventShow/Event_20_Panel/PanelA/Info"));
    }

    [Fact]
    public void AClanEventsGiftAmountLeftAsALoneMinusIsResetToNothing()
    {
        Play.Start("MainScene");
        // Event 20 of another clan's member asks the head for coins (Event_20_PanelC).
        CreateMemberEvent.ZuZhang_ResolveShiJiaEvent(20, 0, 0, 0, -1, 0, 0);
        Play.Run("frames 2", "click EventShow/Event_20_Panel/PanelA/SelectB");
        Assert.DoesNotContain("(inactive)", Play.Run("show EventShow/Event_20_Panel/PanelC").Split('\n')[0]);

        Play.Run("type EventShow/Event_20_Panel/PanelC/Coins/Num -");

        Assert.Equal("0", Play.At("EventShow/Event_20_Panel/PanelC/Coins/Num").GetComponent<UnityEngine.UI.InputField>().text);
    }

    [Fact]
    public void ANewbornIsNamedAndLeavesTheQueue()
    {
        Play.Start("MainScene");
        // As a mother's month of birth does (MainUpdate.ClanMembers).
        FormulaData.New_MemberNow(1, 0, -1, 1);

        Play.Run("frames 2");
        Assert.Equal("1", Mainload.Event_now[0][0]);
        List<string> Child = Mainload.Member_now.Find(m => m[0] == Mainload.Event_now[0][1]);
        Assert.Contains("TipB <Text>", Play.Run("show EventShow/Event_1_Panel/PanelA"));

        Play.Run("type EventShow/Event_1_Panel/PanelA/NameInPut Lin", "click EventShow/Event_1_Panel/PanelA/SureBT");

        Assert.Equal("Lin", Child[4].Split('|')[0]);
        Assert.DoesNotContain(Mainload.Event_now, e => e[0] == "1");
        Assert.Contains("Event_1_Panel (inactive)", Play.Run("show EventShow/Event_1_Panel"));
        // Back and the clock's stop stay only for a next event.
        Assert.Equal(Mainload.Event_now.Count > 0, Mainload.isShowPanel);
        Assert.Equal(Mainload.Event_now.Count > 0, !Play.Run("show EventShow/Back").Contains("(inactive)"));
    }

    [Fact]
    public void ADeathIsShownAndTheTitlePassesToTheChildChosen()
    {
        Play.Start("MainScene");
        // The head, holding a title and a duty, dies of his age (as MainUpdate.ClanMembers calls
        // it): the game queues his death (kind "2"); his first child is chosen to take the title.
        List<string> Head = Mainload.Member_now[0];
        Head[14] = "1|2";
        Head[41] = "3|0|0";
        string Child = Head[2].Split('|')[0];
        FormulaData.Member_now_Dead(0, "0", 0, "0");

        Play.Run("frames 2");
        Assert.Equal(new[] { "2", Head[0] + "|0|0|0" }, Mainload.Event_now[0]);
        string Shown = Play.Run("show EventShow/Event_2_Panel/PanelA", "show EventShow/Back");
        Assert.Contains("Text_JiaoHuJinDu 370", Shown);
        Assert.DoesNotContain("(inactive)", Shown.Split('\n')[1]);
        int Month = Mainload.Time_now[1];
        Play.Run("frames 240");
        Assert.Equal(Month, Mainload.Time_now[1]);

        Play.Run("click EventShow/Event_2_Panel/PanelA/SureBT");
        Assert.DoesNotContain(Head, Mainload.Member_now);
        int ChildIndex = Mainload.Member_now.FindIndex(m => m[0] == Child);
        Play.Run("frames 2", "click EventShow/Event_2_Panel/PanelC/AllMember/Viewport/Content/" + ChildIndex, "click EventShow/Event_2_Panel/PanelB/SureBT");
        Assert.Equal("1|2", Mainload.Member_now[ChildIndex][14]);
        Assert.Contains("Info <Text> \"AllMemberZhize 3.0\"", Play.Run("show EventShow/Event_2_Panel/PanelD"));

        Play.Run("click EventShow/Event_2_Panel/PanelD/SureBT");
        Assert.Contains("Event_2_Panel (inactive)", Play.Run("show EventShow/Event_2_Panel"));
        Assert.DoesNotContain(Mainload.Event_now, e => e[0] == "2");
        Assert.Equal(Mainload.Event_now.Count > 0, Mainload.isShowPanel);
    }

    [Fact]
    public void ALoanWhoseMonthHasComeIsPutToThePlayerUnlessPutOff()
    {
        Play.Start("MainScene");
        // A loan from a city shop (as ShopPanelP stores it), to repay by this month; one put off.
        string Due = Mainload.Time_now[0] + "|" + Mainload.Time_now[1] + "|1";
        Mainload.JieDai_now.Add(new List<string> { "S0A", "0", "1000", "150", Due, "0" });
        Mainload.JieDai_now.Add(new List<string> { "S0B", "0", "1000", "150", Due, "1" });

        Play.Run("frames 240");

        Assert.Single(Mainload.Event_now, e => e[0] == "5");
        Assert.Contains(new List<string> { "5", "S0A" }, Mainload.Event_now);
    }

    [Fact]
    public void ANewVassalKingsFamiliesKeepTheirFirstLoyalty()
    {
        Play.Start("MainScene");
        // Kingdom 5 is held by a royal, and a second royal of higher standing, whose wife comes
        // from clan 0, challenges him (event 187). Both are made from the ruler's row, the wife
        // from the first royal wife's.
        List<string> Holder = new List<string>(Mainload.Member_King[0]), Challenger = new List<string>(Mainload.Member_King[0]), Wife = new List<string>(Mainload.Member_King_qu[0]);
        Holder[0] = "Holder";
        Holder[9] = "6@3@0@-1@-1|0";
        Holder[10] = "4|5";
        Challenger[0] = "Challenger";
        Challenger[9] = "6@3@0@-1@-1|100";
        Challenger[10] = "0|0";
        string[] WifeData = Wife[2].Split('|');
        WifeData[1] = "0";
        WifeData[9] = Challenger[0];
        Wife[0] = "Wife";
        Wife[2] = string.Join("|", WifeData);
        Mainload.Member_King.AddRange(new[] { Holder, Challenger });
        Mainload.Member_King_qu.Add(Wife);
        Mainload.WangGData_now[5][0] = Holder[0];
        Mainload.Event_now.Add(new List<string> { "20", "187|2|-2@0@" + Challenger[0] + "|34@0@5|0" });

        Play.Run("frames 3", "click EventShow/Event_20_Panel/PanelA/SelectC");

        Assert.Equal(Challenger[0], Mainload.WangGData_now[5][0]);
        Assert.StartsWith("0@", Mainload.WangGData_now[5][3]);
    }
}
